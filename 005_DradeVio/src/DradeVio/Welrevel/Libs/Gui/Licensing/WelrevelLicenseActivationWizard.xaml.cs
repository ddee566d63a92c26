/*
 * Code-behind for the license activation window: it creates and binds its view model, centers over
 * the application main window when that can be set, and closes itself once the view model's
 * current page becomes null. After every view model property change it also strips each match of
 * the license-key pattern from ProductKey.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Text.RegularExpressions;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// WelrevelLicenseActivationWizard.xaml の相互作用ロジック
    /// </summary>
    public partial class WelrevelLicenseActivationWizard : HtWindow
    {
        public WelrevelLicenseActivationWizard()
        {
            this.InitializeComponent();

            var vm = new WelrevelLicenseActivationWizardViewModel();
            this.DataContext = vm;
            vm.PropertyChanged += Vm_PropertyChanged;
            this.ShowInTaskbar = true;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            try
            {
                // 親ウインドウが可視でない場合にここでエラーが発生することがあるのでtry
                this.Owner = Application.Current.MainWindow;
            }
            catch (ArgumentException)
            {
                // 何もしない
            }
            this.CanCloseWindow = false;
        }

        private void Vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var vm = sender as WelrevelLicenseActivationWizardViewModel;
            if (e.PropertyName == nameof(WelrevelLicenseActivationWizardViewModel.CurrentViewModel))
            {
                if ((this.DataContext as WelrevelLicenseActivationWizardViewModel).CurrentViewModel == null)
                {
                    this.Close();
                }
            }
            // Runs after every property change, not only ProductKey, removing each match of the
            // license-key pattern.
            vm.ProductKey = Regex.Replace(vm.ProductKey, Symbols.LicenseKeyRegexP, "");
        }
    }
}
