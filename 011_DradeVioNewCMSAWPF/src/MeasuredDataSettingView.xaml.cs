/*
 * Settings window for measured data with two tabs, one for default data and one for other data.
 * The constructor gives the view model a close action that closes this window, makes the view
 * model the DataContext and then builds the tabs. Each tab gets one of the view model's
 * sub-view-models as its own DataContext, so the controls inside it bind to that part.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF
{
    public partial class MeasuredDataSettingView : HtWindow
    {
        // 初期データ設定と他設定のページを含む
        public MeasuredDataSettingView(MeasuredDataSettingViewModel settingVM)
        {
            this.Title = TheGlobalization.Default.T(IDS.IDS_CMSA_DATA_EDIT_MEAS_DATA_SETTING_TITLE);

            // 設定ページを閉じるのAction情報
            settingVM.CloseAction = this.Close;
            // ViewModelの依存を指定
            this.DataContext = settingVM;
            // SetTabItem must follow InitializeComponent, because it adds to SettingTabControl,
            // which the XAML creates.
            this.InitializeComponent();

            // TabItemを追加する
            this.SetTabItem(settingVM);
        }

        /// <summary>
        /// タブアイテムを追加する．
        /// </summary>
        /// <param name="vm">対象データ編集の対象データ設定画面．</param>
        private void SetTabItem(MeasuredDataSettingViewModel vm)
        {
            // Default Data SettingTabItem
            DefaultNameSettingControl defaultNameSettingControl = new DefaultNameSettingControl();
            // Tabs appear in the order they are added: default data first, then others.
            this.AddChildTab(this.SettingTabControl, defaultNameSettingControl,
                IDS.IDS_CMSA_WPF_MEASUREDDATASETTING_DEFAULTDATA, vm.DefaultDataSettingViewModel);

            // Others Data SettingTabItem
            OthersMeasuredDataSettingView othersMeasuredDataSettingControl = new OthersMeasuredDataSettingView();
            this.AddChildTab(this.SettingTabControl, othersMeasuredDataSettingControl,
                IDS.IDS_CMSA_WPF_MEASUREDDATASETTING_OTHERS, vm.OthersMeasuredDataSettingViewModel);
        }

        /// <summary>
        /// 子タブを追加する．
        /// </summary>
        /// <param name="parentTab">親となるTabControl．</param>
        /// <param name="e">追加したいUserControl．</param>
        /// <param name="welrevelText">WelrevelText.</param>
        /// <param name="dataContext">パラメータ．</param>
        private void AddChildTab(TabControl parentTab, object e, string welrevelText, object dataContext)
        {
            // 指定したViewを含むTabItemを作成する
            var tabItem = new WelrevelTabItem1
            {
                Content = e,
                WelrevelText = welrevelText,
            };
            // Styleを登録する
            if (this.TryFindResource("WelrevelTabItem1Style") is Style style)
            {
                // If the style resource is not found, the tab keeps its default style rather than
                // failing.
                tabItem.Style = style;
            }

            // binding情報を作成する
            tabItem.DataContext = dataContext;

            // タブの中に入れる
            this.SettingTabControl.Items.Add(tabItem);
        }
    }
}
