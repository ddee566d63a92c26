/*
 * Connects a canvas model to a WPF view through Prism bindings and commands. It keeps the canvas
 * model, the data tree and the user settings passed to it. At construction it builds the toolbar
 * item lists once, and from then on it mirrors the model's undo, redo, selection and editing
 * changes into bindable flags. When a list item, equation, illuminant, user-defined information or
 * list window setting object is replaced, each Update method passes the new object to the canvas
 * items that use it and asks them to recompute from the data tree. Toolbar commands choose which
 * category menu is open and checked, and auto-fit and print preview are handed to the view through
 * two events.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Shapes;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Derives from BindableBase, so a setter that goes through SetProperty raises PropertyChanged
    /// only when the value actually changes. The plain setters, such as SessionInfo and the command
    /// properties, raise nothing.
    /// </summary>
    public class CanvasViewModel : BindableBase
    {
        /// <summary>
        /// Raised by CanvasAutoFit with empty arguments; the view subscribes and does the fit, and
        /// the view model holds no layout logic.
        /// </summary>
        public event EventHandler<EventArgs> CanvasAutoFitEvent;
        /// <summary>
        /// Raised by ShowPrintPreview in the same way; IsShowPrintPreviewEvent reports whether a
        /// handler is attached.
        /// </summary>
        public event EventHandler<EventArgs> ShowPrintPreviewEvent;

        //ユーザー定義計算式
        private UserEquationCollection _userEquationCollection;

        //ユーザ定義情報
        private UserDefinedInformationList _userDefInfo;

        //観察・照明条件
        private ObservationConditionItem _defaultObs;

        //ユーザ照明UserIlluminant
        private UserIlluminantCollection _userIlluminantCollection;

        // Datalist設定
        /// <summary> 名称入力 </summary>
        public const int MAX_NAMELENGTH = 30;
        /// <summary> 名称入力 </summary>
        public const int MIN_NAMELENGTH = 1;
        /// <summary>
        /// Default list window settings for canvas items, replaceable only through the
        /// ListWindowSetting property.
        /// </summary>
        private ListWindowSetting _listWindowSetting;

        /// <summary>
        /// Mirror the model's undo and redo counts and are recomputed in MyPropertyChanged.
        /// </summary>
        private bool _canUndo;
        private bool _canRedo;

        /// <summary>
        /// Toolbar subsets filled once by SetCanvasToolItemList; they hold the same style instances
        /// as CanvasToolItemList, not copies.
        /// </summary>
        private ObservableCollection<ICanvasItemStyle> _graphCanvasToolItemList;
        private ObservableCollection<ICanvasItemStyle> _shapeCanvasToolItemList;
        private ObservableCollection<ICanvasItemStyle> _dataCanvasToolItemList;
        /// <summary>
        /// Current toolbar choice, written through SelectedCanvasItem and also directly by
        /// SelectCanvasItem.
        /// </summary>
        private ICanvasItemStyle _selectedItem;

        /// <summary>
        /// Which toolbar category is shown as checked. Each Open*Menu method sets exactly one of
        /// them to true, while ClearSelectedCanvasItem and the end of editing clear all three.
        /// </summary>
        private bool _isCheckedGraph;
        private bool _isCheckedShape;
        private bool _isCheckedData;

        private bool _isCanvasNameFocus;

        /// <summary>
        /// Not readonly: UpdateListItemCollection replaces it, and DataListModel items are
        /// refreshed with whichever collection is stored here at that moment.
        /// </summary>
        private ListItemCollection _listItemCollection;

        /// <summary>
        /// Enable ordering and alignment; they are set only through SetSelectionItemCount.
        /// </summary>
        private bool _canOrder;
        private bool _canAlignment;

        private SessionInfo _sessionInfo;

        /// <summary>
        /// Injected and never replaced; the constructor subscribes to its PropertyChanged once.
        /// </summary>
        private readonly CanvasModel _canvasModel;
        private readonly DataTree _dataTree;
        private readonly DataListSetting _dataListSetting;
        private readonly ListItemHistory _dataListItemHistory;
        /// <summary>
        /// Replaceable through the JudgementSettings property, which raises notification.
        /// </summary>
        private JudgementSettings _judgementSettings;

        /// <summary>
        /// Backing fields for the commands created in the constructor. Each can be overwritten
        /// through its public setter without change notification.
        /// </summary>
        private ICommand _selectCanvasItemCommand;
        private ICommand _cleaSelectedCanvasItemCommand;
        private ICommand _graphMenuCommand;
        private ICommand _shapeMenuCommand;
        private ICommand _dataMenuCommand;

        /// <summary>
        /// Bound open state of the three toolbar drop-down menus. SelectCanvasItem closes all of
        /// them after a pick.
        /// </summary>
        private bool _isOpenGraphMenu;
        private bool _isOpenShapeMenu;
        private bool _isOpenDataMenu;

        /// <summary>
        /// Created once in the constructor and exposed read-only, so the view binds to a single
        /// instance for message window interactions.
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;

        //バリデーション情報の有無を表す変数
        private bool _existDataTag;

        /// <summary>
        /// Stores every injected dependency, then builds the toolbar lists, subscribes to model
        /// changes and creates the commands, in that order. canvasModel is dereferenced on the
        /// first line, so it must not be null.
        /// </summary>
        public CanvasViewModel(CanvasModel canvasModel, DataTree dataTree,
                               ListItemCollection listItemCollection,
                               UserEquationCollection userEquationCollection,
                               UserDefinedInformationList userDefinedInformationList,
                               ObservationConditionItem defaultObs,
                               UserIlluminantCollection userIlluminantCollection,
                               ListWindowSetting listWindowSetting,
                               SessionInfo sessionInfo,
                               JudgementSettings judgementSettings,
                               DataListSetting dataListSetting,
                               ListItemHistory history)
        {
            // Gives the user-defined information list to the model before anything else, so the
            // model and this view model start with the same instance. A later
            // UpdateUserDefinedInformationList changes only this view model's reference.
            canvasModel.UserDefinedInformations = userDefinedInformationList; //HTMLC-id:1946-1 #7130

            _canvasModel = canvasModel;
            _dataTree = dataTree;
            _dataListSetting = dataListSetting;
            _dataListItemHistory = history;
            _sessionInfo = sessionInfo;
            _listItemCollection = listItemCollection;
            _userIlluminantCollection = userIlluminantCollection;
            _userEquationCollection = userEquationCollection;
            _userDefInfo = userDefinedInformationList;
            _defaultObs = defaultObs;
            _listWindowSetting = listWindowSetting;
            _judgementSettings = judgementSettings;
            // Goes through SetProperty, but the field already defaults to false, so no change
            // notification results.
            IsCanvasNameFocus = false;

            //ツールボタン生成
            CanvasToolItemList = new ObservableCollection<ICanvasItemStyle>();
            // These three collections must exist before SetCanvasToolItemList runs, because it
            // adds into them.
            GraphCanvasToolItemList = new ObservableCollection<ICanvasItemStyle>();
            ShapeCanvasToolItemList = new ObservableCollection<ICanvasItemStyle>();
            DataCanvasToolItemList = new ObservableCollection<ICanvasItemStyle>();

            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // add前にキャンバスへ追加してキャンバス側へのイベントハンドラー登録を先に行ってください。
            SetCanvasToolItemList();

            //プロパティ変更コールバック関数登録
            _canvasModel.PropertyChanged += MyPropertyChanged;

            //コマンド登録
            SelectCanvasItemCommand = new DelegateCommand<object>(SelectCanvasItem, item => true);
            // Every command's can-execute predicate is a constant true, so bound controls never
            // disable themselves through CanExecute.
            ClearSelectedCanvasItemCommand = new DelegateCommand(ClearSelectedCanvasItem, () => true);
            GraphMenuCommand = new DelegateCommand(OpenGraphMenu, () => true);
            ShapeMenuCommand = new DelegateCommand(OpenShapeMenu, () => true);
            DataMenCommand = new DelegateCommand(OpenDataMenu, () => true);
        }

        //キャンバス作成者情報
        public SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            // Plain accessors without notification: a binding to SessionInfo is not told when it
            // is replaced, while every Update method reads the current value.
            set { _sessionInfo = value; }
        }

        #region "Model Propertyのショートカット"

        /// <summary>
        /// Acts as a one-shot trigger. RenameCanvas sets it to true, and MyPropertyChanged resets
        /// it to false on any IsSelected change of the model. Setting it to true twice with no
        /// reset in between raises no second notification.
        /// </summary>
        public bool IsCanvasNameFocus
        {
            get { return _isCanvasNameFocus; }
            set
            {
                //Canvasの名称変更時に使用
                //キャンバスの名前テキストボックスフォーカスセット
                SetProperty(ref _isCanvasNameFocus, value);
            }
        }

        public CanvasModel CanvasModel
        {
            get
            {
                return _canvasModel;
            }
        }

        public DataTree DataTree
        {
            get
            {
                return _dataTree;
            }
        }

        /// <summary>
        /// 選択しているCanvasItem
        /// </summary>
        public ICanvasItemStyle SelectedCanvasItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Cleared to null by ClearSelectedCanvasItem, by each Open*Menu method and when
                // the model leaves editing.
                SetProperty(ref _selectedItem, value);
            }
        }

        /// <summary>
        /// 各キャンバスアイテムのCanvasItemListWindowsSettingsのデフォの設定
        /// </summary>
        public ListWindowSetting ListWindowSetting
        {
            get
            {
                return _listWindowSetting;
            }
            set
            {
                SetProperty(ref _listWindowSetting, value);
            }
        }

        /// <summary>
        /// コアのJudgementsSettingsと同じ
        /// </summary>
        public JudgementSettings JudgementSettings
        {
            get
            {
                return _judgementSettings;
            }
            set
            {
                SetProperty(ref _judgementSettings, value);
            }
        }

        public ListItemCollection ListItemCollection
        {
            get
            {
                return _listItemCollection;
            }
        }

        public DataListSetting DataListSetting
        {
            get
            {
                return _dataListSetting;
            }
        }

        public ListItemHistory ListItemHistory
        {
            get
            {
                return _dataListItemHistory;
            }
        }

        public UserEquationCollection UserEquationCollection
        {
            get { return _userEquationCollection; }
            // Replaced by UpdateUserEquationCollection before that method refreshes the canvas
            // items.
            set { SetProperty(ref _userEquationCollection, value); }
        }

        public UserDefinedInformationList UserDefinedInformation
        {
            get { return _userDefInfo; }
            set { SetProperty(ref _userDefInfo, value); }
        }

        public ObservationConditionItem DefaultObservationConditionItem
        {
            get { return _defaultObs; }
            set { SetProperty(ref _defaultObs, value); }
        }

        public UserIlluminantCollection UserIlluminantCollection
        {
            get { return _userIlluminantCollection; }
            // Replaced by UpdateUserIlluminantCollection, which also passes the new collection to
            // the stored list item collection.
            set { SetProperty(ref _userIlluminantCollection, value); }
        }

        #endregion "Model Propertyのショートカット"

        #region "Commandがらみ/ViewにBindingされる"

        //有効・無効判定などはバインドされたCommandメソッド側で行うこと
        public ICommand SelectCanvasItemCommand
        {
            get { return _selectCanvasItemCommand; }
            set { _selectCanvasItemCommand = value; }
        }

        public ICommand ClearSelectedCanvasItemCommand
        {
            get { return _cleaSelectedCanvasItemCommand; }
            set { _cleaSelectedCanvasItemCommand = value; }
        }

        public ICommand GraphMenuCommand
        {
            get { return _graphMenuCommand; }
            set { _graphMenuCommand = value; }
        }

        public ICommand ShapeMenuCommand
        {
            get { return _shapeMenuCommand; }
            set { _shapeMenuCommand = value; }
        }

        public ICommand DataMenCommand
        {
            get { return _dataMenuCommand; }
            set { _dataMenuCommand = value; }
        }

        /// <summary>
        /// キャンバスで使用できるもののリスト
        /// </summary>
        public ObservableCollection<ICanvasItemStyle> CanvasToolItemList { get; }

        /// <summary>
        /// グラフキャンバス用リスト
        /// </summary>
        public ObservableCollection<ICanvasItemStyle> GraphCanvasToolItemList
        {
            get { return _graphCanvasToolItemList; }
            private set { _graphCanvasToolItemList = value; }
        }

        /// <summary>
        /// 図形キャンバス用リスト
        /// </summary>
        public ObservableCollection<ICanvasItemStyle> ShapeCanvasToolItemList
        {
            get { return _shapeCanvasToolItemList; }
            private set { _shapeCanvasToolItemList = value; }
        }

        /// <summary>
        /// データキャンバス用リスト
        /// </summary>
        public ObservableCollection<ICanvasItemStyle> DataCanvasToolItemList
        {
            get { return _dataCanvasToolItemList; }
            private set { _dataCanvasToolItemList = value; }
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _myMessageWindowRequest; }
        }

        #endregion "Commandがらみ/ViewにBindingされる"

        #region "Messageの引き取り役"

        /// <summary>
        /// Raises CanvasAutoFitEvent synchronously on the calling thread, so the subscribers' work
        /// finishes before this method returns.
        /// </summary>
        public void CanvasAutoFit()
        {
            //プロパティをViewでサブスクライブし、イベントを受諾したらオートフィット処理を開始すればいい
            //ViewModelにViewが依存することになるが致し方なし
            //データをセットした後、CanvasViewModel.CanvasAutoFitを読んでください
            CanvasAutoFitEvent(this, new EventArgs());
        }

        public void ShowPrintPreview()
        {
            //プロパティをViewでサブスクライブし、イベントを受諾したら、印刷プレビューを開始すればいい
            //ViewModelにViewが依存することになるが致し方なし
            ShowPrintPreviewEvent(this, new EventArgs());
        }

        /// <summary>
        /// True when at least one handler is attached to CanvasAutoFitEvent.
        /// </summary>
        public bool IsEnableCanvasAutoFitEvent
        {
            get { return CanvasAutoFitEvent != null; }
        }

        public bool IsShowPrintPreviewEvent
        {
            get { return ShowPrintPreviewEvent != null; }
        }

        #endregion "Messageの引き取り役"

        /// <summary>
        /// The view sees the focus request through the IsCanvasNameFocus change notification.
        /// </summary>
        public void RenameCanvas()
        {
            IsCanvasNameFocus = true;
        }

        /// <summary>
        /// Example: a count of 0 disables both, 1 enables ordering only, and 2 or more enables
        /// both; negative counts behave like 0.
        /// </summary>
        public void SetSelectionItemCount(int count)
        {
            CanOrder = count >= 1;
            CanAlignment = count >= 2;
        }

        //ツールバーからCanvasアイテムを追加する
        private void SelectCanvasItem(object item)
        {
            // Assigns the backing field directly, so no PropertyChanged for SelectedCanvasItem is
            // raised here. An argument that is not an ICanvasItemStyle becomes null through the as
            // cast.
            _selectedItem = item as ICanvasItemStyle;

            // Closing all three menus after a pick closes the open drop-down, whichever category
            // it belongs to.
            IsOpenGraphMenu = false;
            IsOpenShapeMenu = false;
            IsOpenDataMenu = false;
        }

        public bool CanUndo
        {
            get { return _canUndo; }
            set
            {
                SetProperty(ref _canUndo, value);
            }
        }

        public bool CanRedo
        {
            get { return _canRedo; }
            set
            {
                SetProperty(ref _canRedo, value);
            }
        }

        public bool IsChekedGraph
        {
            get { return _isCheckedGraph; }
            set { SetProperty(ref _isCheckedGraph, value); }
        }

        public bool IsChekedData
        {
            get { return _isCheckedData; }
            set { SetProperty(ref _isCheckedData, value); }
        }

        public bool IsChekedShape
        {
            get { return _isCheckedShape; }
            set { SetProperty(ref _isCheckedShape, value); }
        }

        public bool CanOrder
        {
            get { return _canOrder; }
            private set
            {
                SetProperty(ref _canOrder, value);
            }
        }

        public bool CanAlignment
        {
            get { return _canAlignment; }
            private set
            {
                SetProperty(ref _canAlignment, value);
            }
        }

        public bool IsOpenGraphMenu
        {
            get { return _isOpenGraphMenu; }
            set { SetProperty(ref _isOpenGraphMenu, value); }
        }

        public bool IsOpenShapeMenu
        {
            get { return _isOpenShapeMenu; }
            set { SetProperty(ref _isOpenShapeMenu, value); }
        }

        public bool IsOpenDataMenu
        {
            get { return _isOpenDataMenu; }
            set { SetProperty(ref _isOpenDataMenu, value); }
        }

        public bool ExistDataTag
        {
            get { return _existDataTag; }
            set { SetProperty(ref _existDataTag, value); }
        }

        //---------------------ここからテスト実装用機能----------------------------------
        public void SelectCanvasItemForTest(CanvasItemCode itemCode)
        {
            //テストケースの実装用です

            //UIでのCanvasItem選択の代わりに直接
            //テストケースで呼び出される。
            TheLogger.Info("テスト実装用", "SelectCanvasItemForTest", "");

            // Builds a new style instance from the code rather than reusing one from
            // CanvasToolItemList, then takes the same path as a toolbar pick.
            var newCanvasItem = CanvasItemStyleFactory.Create(itemCode);

            SelectCanvasItem(newCanvasItem);
        }

        /// <summary>
        /// Returns the toolbar to no selection and no checked category, the same state
        /// MyPropertyChanged sets when editing ends.
        /// </summary>
        private void ClearSelectedCanvasItem()
        {
            SelectedCanvasItem = null;
            IsChekedGraph = false;
            IsChekedShape = false;
            IsChekedData = false;
        }

        /// <summary>
        /// Stores the new collection, then walks every canvas item. Items implementing
        /// ICanvasItemListItemCollection receive the collection itself and recompute from DataTree,
        /// while DataListModel items receive it as an argument. Other items are left untouched, and
        /// because of the else-if an item of both kinds is handled only as the first.
        /// </summary>
        public void UpdateListItemCollection(ListItemCollection listItemCollection)
        {
            _listItemCollection = listItemCollection;

            //アイテムを抽出してデータを更新する
            foreach (var item in CanvasModel.Items)
            {
                //ICanvasItemListItemCollectionを実装しているもの
                if (item is ICanvasItemListItemCollection canvasItemListCollection)
                {
                    // The same instance is assigned to every such item, so all of them and this
                    // view model share one collection.
                    canvasItemListCollection.ListItemCollection = _listItemCollection;
                    canvasItemListCollection.UpdateData(DataTree, SessionInfo);
                }
                else if (item is DataListModel dataListModel)
                {
                    dataListModel.UpdateData(DataTree, _listItemCollection, SessionInfo);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateListItemCollection, each item keeps its own ListItemCollection and only has
        /// the new equations applied to it. The IListItemUserCanvasItem check is separate from the
        /// first one, so an item implementing both interfaces is updated both ways.
        /// </summary>
        public void UpdateUserEquationCollection(UserEquationCollection userEquationCollection)
        {
            UserEquationCollection = userEquationCollection;

            //アイテムを抽出してデータを更新する
            foreach (var item in CanvasModel.Items)
            {
                //ICanvasItemListItemCollectionを実装しているもの
                if (item is ICanvasItemListItemCollection canvasItemListCollection)
                {
                    //ユーザー定義計算式更新
                    canvasItemListCollection.ListItemCollection?.UpdateUserEquation(userEquationCollection);

                    // Recomputes after the equation update so the item's data is built with the
                    // new formulas.
                    canvasItemListCollection.UpdateData(DataTree, SessionInfo);
                }
                else if (item is DataListModel dataListModel)
                {
                    dataListModel.UpdateData(DataTree, _listItemCollection, SessionInfo);
                }

                //IListItemUserCanvasItemを実装しているもの
                if (item is IListItemUserCanvasItem listItemUserCanvasItem)
                {
                    //ユーザー定義計算式更新
                    UpdateUserEquation(userEquationCollection, listItemUserCanvasItem);
                }
            }
        }

        /// <summary>
        /// Sets the model's IsCompletedInitialization flag; nothing in this class resets it.
        /// </summary>
        public void CompletedInitialization()
        {
            _canvasModel.IsCompletedInitialization = true;
        }

        #region "Userequationをリストアイテムの中に見る時があるし、ちゃんと更新しないといかんぜよ"

        /// <summary>
        /// For each UserEquationListItem, scans the collection's values and passes the first
        /// equation whose ID matches. An item whose ID is absent keeps its old data. Example: list
        /// items with IDs 3 and 7 and a collection holding only 7: item 7 is updated and item 3
        /// stays as it was.
        /// </summary>
        private static void UpdateUserEquation(UserEquationCollection userEquationCollection,
            IListItemUserCanvasItem listItemUserCanvasItem)
        {
            foreach (var listItem in listItemUserCanvasItem.ListItems)
            {
                if (listItem is UserEquationListItem userEquationListItem)
                {
                    //UserEquationListItemの最新情報をUserEquationから汲み出して渡す
                    foreach (var userEquation in userEquationCollection.UserEquationList.Values)
                    {
                        if (userEquationListItem.EquationData.ID == userEquation.ID)
                        {
                            userEquationListItem.UpdateUserEquationData(userEquation);
                            // Stops at the first match, so if two equations share an ID only the
                            // earlier one in enumeration order is applied.
                            break;
                        }
                    }
                }
            }
        }

        //ユーザ照明
        public void UpdateUserIlluminantCollection(UserIlluminantCollection userIlluminantCollection)
        {
            UserIlluminantCollection = userIlluminantCollection;
            // The stored list item collection gets the new illuminants before the loop, because
            // DataListModel items below are refreshed with that collection.
            _listItemCollection.UpdateUserIlluminant(userIlluminantCollection);

            foreach (var item in CanvasModel.Items)
            {
                if (item is ICanvasItemListItemCollection canvasItemListCollection)
                {
                    // The null-conditional skips items whose ListItemCollection is null, but
                    // UpdateData still runs for them.
                    canvasItemListCollection.ListItemCollection?.UpdateUserIlluminant(userIlluminantCollection);
                    canvasItemListCollection.UpdateData(DataTree, SessionInfo);
                }
                else if (item is DataListModel dataListModel)
                {
                    dataListModel.UpdateData(DataTree, _listItemCollection, SessionInfo);
                }

                //IListItemUserCanvasItemを実装しているもの
                if (item is IListItemUserCanvasItem listItemUserCanvasItem)
                {
                    UpdateUserIlluminant(userIlluminantCollection, listItemUserCanvasItem);
                }
            }
        }

        /// <summary>
        /// Touches only observation conditions that report HasUserIlluminant, replacing their
        /// illuminant with the one fetched from the new collection by the old illuminant's GUID.
        /// Multi-condition items have their primary and secondary conditions checked separately, so
        /// either may be updated without the other.
        /// </summary>
        private static void UpdateUserIlluminant(UserIlluminantCollection userIlluminantCollection,
            IListItemUserCanvasItem listItemUserCanvasItem)
        {
            foreach (var listItem in listItemUserCanvasItem.ListItems)
            {
                if (listItem is ICalcColorListItem calcColorListItem)
                {
                    // 観察・照明条件
                    if (calcColorListItem.ObservationConditionItem != null)
                    {
                        // ユーザ照明
                        if (calcColorListItem.ObservationConditionItem.HasUserIlluminant())
                        {
                            // The lookup key is read from the current UserIlluminant before the
                            // assignment replaces it; the same order holds in the primary and
                            // secondary branches.
                            calcColorListItem.ObservationConditionItem.UserIlluminant =
                                userIlluminantCollection.FetchUserIlluminant(
                                    calcColorListItem.ObservationConditionItem.UserIlluminant.GUID);
                        }
                    }
                }
                else if (listItem is IMultiConditionColorListItem multiConditionColorListItem)
                {
                    // なし/観察・照明条件（1層目）
                    if (multiConditionColorListItem.PrimaryObservationConditionItem != null)
                    {
                        // ユーザ照明
                        if (multiConditionColorListItem.PrimaryObservationConditionItem.HasUserIlluminant())
                        {
                            multiConditionColorListItem.PrimaryObservationConditionItem.UserIlluminant =
                                userIlluminantCollection.FetchUserIlluminant(
                                    multiConditionColorListItem.PrimaryObservationConditionItem.UserIlluminant.GUID);
                        }
                    }
                    // なし/観察・照明条件（2層目）
                    if (multiConditionColorListItem.SecondaryObservationConditionItem != null)
                    {
                        // ユーザ照明
                        if (multiConditionColorListItem.SecondaryObservationConditionItem.HasUserIlluminant())
                        {
                            multiConditionColorListItem.SecondaryObservationConditionItem.UserIlluminant =
                                userIlluminantCollection.FetchUserIlluminant(
                                    multiConditionColorListItem.SecondaryObservationConditionItem.UserIlluminant.GUID);
                        }
                    }
                }
            }
        }

        //ユーザ定義情報
        public void UpdateUserDefinedInformationList(UserDefinedInformationList userDefinedInformationList)
        {
            // Only this view model's reference changes; the model keeps the list it was given in
            // the constructor.
            UserDefinedInformation = userDefinedInformationList;

            foreach (var item in CanvasModel.Items)
            {
                if (item is ICanvasItemListItemCollection canvasItemListCollection)
                {
                    //ユーザー定義情報列更新

                    canvasItemListCollection.ListItemCollection?.UpdateContent(UserDefinedInformation.Records);
                    // The new records are passed to each item's own collection before it
                    // recomputes.
                    canvasItemListCollection.UpdateData(DataTree, SessionInfo);
                }
                else if (item is DataListModel dataListModel)
                {
                    dataListModel.UpdateData(DataTree, _listItemCollection, SessionInfo);
                }

                //IListItemUserCanvasItemを実装しているもの
                if (item is IListItemUserCanvasItem listItemUserCanvasItem)
                {
                    //ユーザー定義情報列更新
                    UpdateUserDefInfo(userDefinedInformationList, listItemUserCanvasItem);
                }
            }
        }

        /// <summary>
        /// Only DataListModel items react. The setting is passed straight to them and not stored,
        /// so the ListWindowSetting property keeps its previous value.
        /// </summary>
        public void UpdateListWindowSettings(ListWindowSetting listWindowSetting)
        {
            foreach (var item in CanvasModel.Items)
            {
                if (item is DataListModel dataListModel)
                {
                    dataListModel.UpdateData(DataTree, listWindowSetting, SessionInfo);
                }
            }
        }

        /// <summary>
        /// Unlike UpdateUserEquation, the inner loop has no break, so every record whose GUID
        /// matches is passed to the item, in the order Records enumerates them.
        /// </summary>
        private static void UpdateUserDefInfo(UserDefinedInformationList userDefinedInformationList,
            IListItemUserCanvasItem listItemUserCanvasItem)
        {
            foreach (var listItem in listItemUserCanvasItem.ListItems)
            {
                if (listItem is UserDefInfoListItem userDefInfoListItem)
                {
                    //UserDefInfoListItemの最新情報をUserDefInfoからレコードを汲み出して渡す
                    foreach (var userDefInfo in userDefinedInformationList.Records)
                    {
                        // The null-conditionals turn a null record value or a null item record
                        // into a null GUID instead of an exception before the == comparison.
                        if (userDefInfo.Value?.GUID == userDefInfoListItem?.ItemRecord?.GUID)
                        {
                            userDefInfoListItem.UpdateUserDefInfoData(userDefInfo.Value);
                        }
                    }
                }
            }
        }

        #endregion "Userequationをリストアイテムの中に見る時があるし、ちゃんと更新しないといかんぜよ"

        /// <summary>
        /// Creates one style per code from HtCanvasItemConst, then sorts the styles by ObjectType
        /// into the graph, shape and data lists. A style whose type is none of those appears only
        /// in CanvasToolItemList.
        /// </summary>
        private void SetCanvasToolItemList()
        {
            foreach (var itemCode in HtCanvasItemConst.GetCanvasItemCodeList())
            {
                CanvasToolItemList.Add(CanvasItemStyleFactory.Create(itemCode));
            }

            // Separate ifs rather than else-ifs, although one ObjectType value can match only one
            // category.
            foreach (var item in CanvasToolItemList)
            {
                if (item.ObjectType == CanvasObjectType.Graph)
                {
                    GraphCanvasToolItemList.Add(item);
                }
                if (item.ObjectType == CanvasObjectType.Shape || item.ObjectType == CanvasObjectType.Shape)
                {
                    ShapeCanvasToolItemList.Add(item);
                }
                if (item.ObjectType == CanvasObjectType.Data)
                {
                    DataCanvasToolItemList.Add(item);
                }
            }
        }

        //CanvasModel　のプロパティの変更を捕捉している。
        private void MyPropertyChanged(object source, PropertyChangedEventArgs eventArgs)
        {
            // nameof yields only the member name, for example "UndoCount". If UndoCount goes from
            // 0 to 1, CanUndo becomes true; when it returns to 0, CanUndo becomes false.
            if (eventArgs.PropertyName == nameof(_canvasModel.UndoCount))
            {
                CanUndo =_canvasModel.UndoCount > 0;
            }
            else if (eventArgs.PropertyName == nameof(_canvasModel.RedoCount))
            {
                CanRedo = _canvasModel.RedoCount > 0;
            }
            else if (eventArgs.PropertyName == nameof(_canvasModel.IsSelected))
            {
                //あらかじめ選択されているオブジェクトがあるときは
                IsCanvasNameFocus = false;
            }
            else if (eventArgs.PropertyName == nameof(_canvasModel.Editing))
            {
                // Acts only when the model reports that it is no longer editing: the selection and
                // all checked categories are cleared. A change into editing changes nothing here.
                if (!_canvasModel.Editing)
                {
                    SelectedCanvasItem = null;
                    IsChekedGraph = false;
                    IsChekedData = false;
                    IsChekedShape = false;
                }
            }
        }

        //ツールバーのCanvasItem追加アクション分岐
        private void OpenGraphMenu()
        {
            // Clearing the selection first means that opening a menu discards an earlier pick.
            // Exactly one category ends up checked and its menu opened; the open flags of the
            // other menus are left as they were.
            SelectedCanvasItem = null;
            IsChekedData = false;
            IsChekedShape = false;
            IsChekedGraph = true;
            IsOpenGraphMenu = true;
        }

        private void OpenShapeMenu()
        {
            SelectedCanvasItem = null;
            IsChekedGraph = false;
            IsChekedData = false;
            IsChekedShape = true;
            IsOpenShapeMenu = true;
        }

        private void OpenDataMenu()
        {
            SelectedCanvasItem = null;
            IsChekedGraph = false;
            IsChekedShape = false;
            IsChekedData = true;
            IsOpenDataMenu = true;
        }
    }
}
