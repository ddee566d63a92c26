/*
 * Window that shows version and license information in the requested language. The constructor
 * loads the XAML, then binds a new VersionInfoViewModel as DataContext and sets a localized title.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using System.Windows;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// VersionInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class VersionInfoView : HtWindow
    {
        #region Constructor

        public VersionInfoView(LanguageSettingEnum language)
        {
            // Runs first so the elements declared in XAML exist before the title and DataContext
            // are set.
            InitializeComponent();

            VersionInfoViewModel viewModel = new VersionInfoViewModel(language);
            this.Title = TheGlobalization.Default.T(IDString.IDS_CMSA_WPF_VERSION_LICENSE_VIEW_TITLE);
            this.DataContext = viewModel;
            this.CanCloseWindow = true;
        }
        #endregion  
    }
}
