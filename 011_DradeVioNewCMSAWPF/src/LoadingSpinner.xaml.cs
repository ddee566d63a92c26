/*
 * Spinning busy indicator: one storyboard turns SpinnerCanvas from 0 to 360 degrees each second
 * and repeats forever. It begins when the control is loaded and stops when it is unloaded, so it
 * runs only while the control is in the visual tree.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DradeVio.NewCMSA.WPF
{
    public partial class LoadingSpinner : UserControl
    {
        private readonly Storyboard _spinnerStoryboard;

        public LoadingSpinner()
        {
            InitializeComponent();

            _spinnerStoryboard = new Storyboard { RepeatBehavior = RepeatBehavior.Forever };
            var animation = new DoubleAnimation
            {
                From = 0,
                To = 360,
                Duration = new Duration(TimeSpan.FromSeconds(1))
            };

            Storyboard.SetTarget(animation, SpinnerCanvas);
            // The path animates the Angle of SpinnerCanvas's RenderTransform, so that transform
            // must be a RotateTransform or the animation has nothing to drive.
            Storyboard.SetTargetProperty(animation,
                new PropertyPath("(UIElement.RenderTransform).(RotateTransform.Angle)"));

            _spinnerStoryboard.Children.Add(animation);

            Loaded += LoadingSpinner_Loaded;
            Unloaded += LoadingSpinner_Unloaded;
        }

        // Load Load Spinner
        private void LoadingSpinner_Loaded(object sender, RoutedEventArgs e)
        {
            _spinnerStoryboard?.Begin();
        }

        // UnLoad Load Spinner
        private void LoadingSpinner_Unloaded(object sender, RoutedEventArgs e)
        {
            _spinnerStoryboard?.Stop();
        }
    }
}
