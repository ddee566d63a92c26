using System;
using System.Windows;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    ///     Interaction logic for MessageWindowWithImage.xaml
    /// </summary>
    public partial class MessageWindowWithImage
    {
        private readonly Cursor _previousCursor;
        private readonly System.Drawing.Bitmap _bitmap;

        private WelrevelStandardButton _buttons;
        private WelrevelStandardButton _pressedButton;

        /// <summary>
        ///     Gets image which is displayed
        /// </summary>
        public System.Drawing.Bitmap Bitmap
        {
            get
            {
                return _bitmap;
            }
        }

        #region constructors

        /// <summary>
        /// This constructor skips the cursor override and the DataContext. _previousCursor stays
        /// null, so closing clears any override cursor.
        /// </summary>
        public MessageWindowWithImage()
        {
            DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = DevExpress.Xpf.Core.Theme.MetropolisLight.Name;

            InitializeComponent();
        }

        /// <summary>
        ///     Message window constructor
        /// </summary>
        /// <param name="message">Message string to be displayed</param>
        /// <param name="image">Instance of image to be displayed</param>
        /// <param name="buttons">Buttons which use wants to use for this message window</param>
        /// <param name="defaultButton">Default button. Default button is the button which gets focus.</param>
        public MessageWindowWithImage(string message, System.Drawing.Bitmap image, WelrevelStandardButton buttons, WelrevelStandardButton defaultButton)
        {
            // Sets the theme for the whole application on every construction. It runs before
            // InitializeComponent so this window is built with it.
            DevExpress.Xpf.Core.ApplicationThemeHelper.ApplicationThemeName = DevExpress.Xpf.Core.Theme.MetropolisLight.Name;

            InitializeComponent();
            DataContext = this;

            // Any override cursor is replaced by Arrow while the box is open, and restored on
            // Closed. A window that is created but never closed leaves Arrow in place.
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Arrow;

            // Show or Hide
            ShowOrHideButton(buttons, defaultButton, BtnOk, WelrevelStandardButton.OK);
            ShowOrHideButton(buttons, defaultButton, BtnCancel, WelrevelStandardButton.Cancel);
            ShowOrHideButton(buttons, defaultButton, BtnYes, WelrevelStandardButton.Yes);
            ShowOrHideButton(buttons, defaultButton, BtnNo, WelrevelStandardButton.No);

            // Setup Message
            MessageLabel.WelrevelText = message;

            // Setup Image
            _bitmap = image;
            if (image != null)
            {
                Image.Visibility = Visibility.Visible;
            }
            else
            {
                Image.Visibility = Visibility.Collapsed;
            }

            // Setup Buttons
            Buttons = buttons;

            // Stays None when the window is closed without a button, e.g. from the title bar.
            PressedButton = WelrevelStandardButton.None;
        }
        #endregion constructors

        /// <summary>
        ///     Restores the previous cursor
        /// </summary>
        private void HtWindow_Closed(object sender, System.EventArgs e)
        {
            Mouse.OverrideCursor = _previousCursor;
        }

        /// <summary>
        /// Focus order is fixed: Cancel, then Ok, then No. defaultButton only sets IsDefault and
        /// does not choose focus.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Setup foucs
            if (BtnCancel.Visibility == Visibility.Visible)
            {
                BtnCancel.Focus();
                return;
            }

            if (BtnOk.Visibility == Visibility.Visible)
            {
                BtnOk.Focus();
                return;
            }

            BtnNo.Focus();
        }

        #region properties

        /// <summary>
        ///     Gets or sets buttons which user wants to use for this message window
        /// </summary>
        public WelrevelStandardButton Buttons
        {
            get { return _buttons; }
            protected set { _buttons = value; }
        }

        /// <summary>
        ///     Gets or sets button which user pressed
        /// </summary>
        public WelrevelStandardButton PressedButton
        {
            get { return _pressedButton; }
            protected set { _pressedButton = value; }
        }
        #endregion properties

        private void ShowOrHideButton(WelrevelStandardButton buttons, WelrevelStandardButton defaultButton, System.Windows.Controls.Button button, WelrevelStandardButton target)
        {
            // Flag test, so Ok|Cancel shows both buttons. IsDefault needs defaultButton to equal
            // target exactly, so a combined value makes no button default.
            if ((buttons & target) != 0)
            {
                // should visible
                button.Visibility = Visibility.Visible;
                button.IsDefault = (defaultButton == target);
            }
            else
            {
                button.Visibility = Visibility.Collapsed;
            }
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            PressedButton = WelrevelStandardButton.OK;
            // Setting DialogResult closes a window opened with ShowDialog. Ok and Yes give true;
            // Cancel and No give false.
            DialogResult = true;
        }

        private void BtnYes_Click(object sender, RoutedEventArgs e)
        {
            PressedButton = WelrevelStandardButton.Yes;
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            PressedButton = WelrevelStandardButton.Cancel;
            DialogResult = false;
        }

        private void BtnNo_Click(object sender, RoutedEventArgs e)
        {
            PressedButton = WelrevelStandardButton.No;
            DialogResult = false;
        }
    }
}
