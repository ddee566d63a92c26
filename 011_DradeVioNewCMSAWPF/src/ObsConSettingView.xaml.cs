/*
 * Window for editing an observation condition item: the constructor sets the localized title,
 * builds the view model around the given item and binds it as the data context, and callers can
 * read that same view model back through ObsConSettingVM.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using System.Windows;

namespace DradeVio.NewCMSA.WPF {
    /// <summary>
    /// ObsConSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class ObsConSettingView : HtWindow {

        public ObsConSettingViewModel _obsConSettingVM;

        public ObsConSettingView(ObservationConditionItem obsConItem) {
            Title = TheGlobalization.Default.T(IDS.IDS_CMSA_WPF_OBS_ILL_SETTING_TITLE);

            InitializeComponent();
            _obsConSettingVM = new ObsConSettingViewModel(obsConItem);
            DataContext = _obsConSettingVM;
        }

        public ObsConSettingViewModel ObsConSettingVM {
            get {
                return _obsConSettingVM;
            }
        }

        /// <summary>
        /// The button only closes the window and does not touch the view model.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
