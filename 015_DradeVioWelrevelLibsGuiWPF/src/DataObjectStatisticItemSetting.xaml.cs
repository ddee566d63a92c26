/*
 * A dialog window that lets the user choose or create the list item a statistic item uses. The
 * constructor stores session and user collections, seeds a new view model with the statistic item
 * and the available list items, and binds it as the DataContext. When the view model raises
 * CloseView, the window closes with a true DialogResult, while Cancel closes without one. The list
 * item button opens a single-selection list item settings dialog; a confirmed result is added to
 * the view model, selected, and assigned to its ListItem.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Interaction logic for DataObjectStatisticItemSetting.xaml
    /// </summary>
    public partial class DataObjectStatisticItemSetting : HtWindow
    {
        #region Field
        /// <summary>
        /// Created once in the constructor and exposed through ViewModel, so the caller can read
        /// the chosen list item after ShowDialog returns.
        /// </summary>
        private readonly DataObjectStatisticItemSettingViewModel _vm;
        /// <summary>
        /// Held in a field rather than passed inline so the lambda can refer to itself and
        /// unsubscribe from CloseView after the first close.
        /// </summary>
        private EventHandler<EventArgs> _closeViewHandler;

        /// <summary>
        /// This field and those that follow, including _dataTag, are passed unchanged into
        /// ListItemSettingParameter each time the list item dialog opens.
        /// </summary>
        private UserEquationCollection _userEquationCollection;

        private ObservationConditionItem _defaultObsIll;

        private UserIlluminantCollection _userIlluminantCollection;

        private UserDefinedInformationList _userDefInfo;

        private SessionInfo _sessionInfo;

        private ListItemHistory _listItemHistory;

        // true : Data
        // false: Sample
        private bool _dataTag;
        #endregion

        #region Constructor
        public DataObjectStatisticItemSetting(StatisticItem statisticItem,
                                              UserEquationCollection userEquationCollection,
                                              ObservationConditionItem observationConditionItem,
                                              UserIlluminantCollection userIlluminantCollection,
                                              UserDefinedInformationList userDefInfo,
                                              SessionInfo sessionInfo,
                                              ListItemHistory listItemHistory,
                                              IEnumerable<IListItem> currentListItems,
                                              bool dataTag)
        {
            this.InitializeComponent();

            // The title text is looked up in the globalization table for the current language
            // rather than written as a literal.
            Title = TheGlobalization.Default.T(new IDString(TheGlobalization.Default.LanguageId, 8508));

            _userEquationCollection = userEquationCollection;
            _defaultObsIll = observationConditionItem;
            _userIlluminantCollection = userIlluminantCollection;
            _userDefInfo = userDefInfo;
            _sessionInfo = sessionInfo;

            _dataTag = dataTag;

            _vm = new DataObjectStatisticItemSettingViewModel();

            // View初期化
            _vm.SetStatisticItem( statisticItem );

            // The statistic item's own list item is passed alongside the available ones, after
            // SetStatisticItem has run.
            _vm.SetListItems( currentListItems, statisticItem.ListItem );

            // DataContext is assigned only after the view model is filled, so the bindings read
            // the initial values the first time they evaluate.
            DataContext = _vm;

            // In WPF, setting DialogResult is only allowed on a window opened with ShowDialog and
            // is what makes ShowDialog return true; the handler then detaches itself so a later
            // CloseView never reaches the closed window.
            _closeViewHandler = (sender, arg) =>
            {
                this.DialogResult = true;
                this.Close();
                _vm.CloseView -= _closeViewHandler;
            };

            _vm.CloseView += _closeViewHandler;

            _listItemHistory = listItemHistory;
        }
        #endregion

        #region property
        /// <summary>
        /// Read by the caller once the dialog returns, to pick up the statistic settings edited
        /// here.
        /// </summary>
        public DataObjectStatisticItemSettingViewModel ViewModel
        {
            get
            {
                return _vm;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// リストアイテムボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListItemButton_Click(object sender, RoutedEventArgs e)
        {
            this.ShowListItemSettingDialog();
        }

        /// <summary>
        /// キャンセルボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult is left unset, so a modal ShowDialog returns false and the caller can
            // tell Cancel apart from a confirmed close.
            this.Close();
        }
        #endregion

        #region Method
        /// <summary>
        /// リストアイテムの追加・編集ダイアログを開く
        /// </summary>
        private void ShowListItemSettingDialog()
        {
            // The settings dialog opens with either zero or one preset item: the view model's
            // custom item when there is one, otherwise an empty collection.
            IList<IListItem> defaultListItems = new List<IListItem>();
            if (_vm.HasCustomListItem())
            {
                defaultListItems.Add( _vm.GetCustomListItem() );
            }

            HtWindow dialog = new ListItemSettingsDialog( new ListItemSettingParameter(
                                                                    viewType: ListItemSettingsViewModel.ViewTypeEnum.Document,
                                                                    selectMode: ListItemSettingsViewModel.SelectionModeEnum.Single,
                                                                    _sessionInfo,
                                                                    new ListItemCollection( defaultListItems ),
                                                                    _listItemHistory,
                                                                    _userIlluminantCollection,
                                                                    _userEquationCollection,
                                                                    _userDefInfo,
                                                                    _defaultObsIll,
                                                                    null,
                                                                    _dataTag,
                                                                    false,
                                                                    true,
                                                                    false,
                                                                    false));
            // The owner is the application's main window, not this dialog, so the nested dialog is
            // centered over the main window.
            dialog.Owner = Application.Current.MainWindow;
            dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // ShowDialog returns a nullable bool, and only an explicit true counts as
            // confirmation.
            var result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
            {
                IListItem addedWorkingItem = null;

                // The dialog was built as a ListItemSettingsDialog a few lines above, so this cast
                // cannot produce null.
                ListItemSettingsDialog listSetting = (dialog as ListItemSettingsDialog);

                // Because the dialog opens in Single selection mode, only the first returned item
                // is used; with an empty result, addedWorkingItem stays null.
                if (listSetting.WelrevelDialogResult.Items.Count > 0)
                {
                    addedWorkingItem = listSetting.WelrevelDialogResult.Items[0];

                    _vm.AddAndSelectListItem(addedWorkingItem);
                }

                // This assignment runs even when nothing was returned, so confirming with zero
                // items sets the view model's ListItem to null and clears the previous choice.
                _vm.ListItem = addedWorkingItem;
            }
        }
        #endregion
    }
}
