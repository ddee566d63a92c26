/*
 * Backs a dialog that edits a named list of xy points, each either a plain point or one half of a
 * pair built from a start and end wavelength for the chosen observer. The constructor fills the
 * observer and illuminant lists from the enums and the model, copies the model's parameters into
 * XYPointsForBind and draws the graph. Add, delete, observer-change and file-load paths then edit
 * that list, ask PolygonToleranceJudgement whether the points can still be drawn, renumber IDs,
 * call XyTableViewUpdate and push the list back to the model's graph. OK checks the name and point
 * count, saves through the model and calls CloseAction.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.Commands;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;

#pragma warning disable //MPF

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// 信号色設定モデル
    /// </summary>
    public class SignalColorSettingViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Taken from the model at construction. Only WriteFile and JudgeCanUseSelectedObserver
        /// refresh it from the table, so at other times it can differ from XYPointsForBind.
        /// </summary>
        private Libs.Core.SignalColorParameterCollection _signalColorParameterCollection;
        private SignalColorSettingModel _model;
        /// <summary>
        /// The one working list behind both the data grid and the graph. Adds, deletes and observer
        /// changes edit it in place, and ReadFileFlow replaces it. A wavelength add appends
        /// adjacent points, the first marked lower and the rest upper.
        /// </summary>
        private List<XYPoint> _xyPoints;
        private XYPoint _selectedXYpoint;
        private ObservableCollection<WelrevelComboBoxItem<ObserverItem>> _observerItemList;
        private ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> _illuminantItemList;
        private ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> _userIlluminantItemList;
        private WelrevelComboBoxItem<ObserverItem> _selectedObserverItem;
        private WelrevelComboBoxItem<IlluminantItem> _selectedIlluminantItem;
        private WelrevelComboBoxItem<UserIlluminantItem> _selectedUserIlluminat;
        private double _inputX;
        private double _inputY;
        private double _inputWavelengthStart;
        private double _inputWavelengthEnd;
        private string _name;
        private bool _isSelectedIlluminatUser;
        private bool _isParameterListSelected;
        private bool _inputWavelengthErrorMessageFlag;
        private bool _inputPointErrorMessageFlag;
        /// <summary>
        /// Dirty flag. Any PropertyChanged raised after the constructor subscribes sets it, and
        /// Cancel asks for a discard confirmation only while it is true.
        /// </summary>
        private bool _isChangedVMProperty;
        private bool _inputXyBtnIsEnabled;
        private bool _inputWavelengthBtnIsEnabled;
        /// <summary>
        /// True while ReadFileFlow applies file data. While it is true, the SelectedObserverItem
        /// setter accepts any observer without the redraw check. Only SetEnabled and the
        /// constructor set it back to false.
        /// </summary>
        private bool _isReadingFileData;
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;
        private System.Windows.Input.ICommand okCommand;
        private System.Windows.Input.ICommand cancelCommand;
        private System.Windows.Input.ICommand addXyCommand;
        private System.Windows.Input.ICommand addWavelengthCommand;

        private System.Windows.Input.ICommand deleteCommand;
        /// <summary>
        /// Set by the view to close the dialog. Cancel and OK invoke it directly, so it must be
        /// assigned before either command runs.
        /// </summary>
        private Action closeAction;
        /// <summary>
        /// Optional refresh callback for the table view. Every caller uses ?.Invoke, so when it is
        /// null the refresh is skipped.
        /// </summary>
        private Action xyTableViewUpdate;

        private DelegateCommand _xyPointInputDialogCommand;
        private WelrevelInteractionRequest<XYPointInputDialogRequest> _xYPointInputDialogRequest;

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SignalColorSettingViewModel(SignalColorSettingModel model)
        {
            // The lists are created first because SetObserverIlluminant and SetInitialXYpoints add
            // into them rather than replacing them.
            _xyPoints = new List<XYPoint>();
            _selectedXYpoint = new XYPoint();
            _observerItemList = new ObservableCollection<WelrevelComboBoxItem<ObserverItem>>();
            _illuminantItemList = new ObservableCollection<WelrevelComboBoxItem<IlluminantItem>>();
            _userIlluminantItemList = new ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>>();

            _model = model;
            // Assigns the field directly, so no PropertyChanged is raised. SetInitialXYpoints
            // later reads this collection through the property to build the rows.
            _signalColorParameterCollection = Model.SignalColorParameterCollection;
            SetInitialInputValue();
            // The combo lists must be filled before SetSelectedObserverIlluminat, which selects by
            // searching them. A value that is not in a list leaves that selection unset.
            SetObserverIlluminant();
            // The observer setter runs JudgeCanUseSelectedObserver here. XYPointsForBind is still
            // empty, so IsWavelengthPointExisted is false and the selection is accepted. This call
            // also sets IsSelectedIlluminatUser, which SetSelectedUserIlluminat reads next.
            SetSelectedObserverIlluminat(_model.GetObserverItem().Value, _model.GetIlluminatItem().Value);
            // When the model carries user illuminant data, the item with its GUID is picked.
            // Otherwise the first user illuminant is preselected whenever the list has entries.
            if (Model.UserIlluminatData != null)
            {
                SetSelectedUserIlluminat(Model.GetIlluminatItem().Value, Model.UserIlluminatData.GUID);
            }
            else if ((Model.UserIlluminantCollection != null) && (UserIlluminantItemList.Count > 0))
            {
                SelectedUserIlluminantItem = UserIlluminantItemList[0];
            }

            // Points are loaded only after the observer is chosen, so the setter's check above saw
            // an empty table.
            SetInitialXYpoints();
            // Draws the initial graph from the loaded points with the selected observer and
            // illuminant.
            UpdateGraph();
            XYPointInputDialogRequest = new WelrevelInteractionRequest<XYPointInputDialogRequest>();
            XYPointInputDialogCommand = new XYPointInputDialogCommand(this);

            Name = Model.Name;
            IsParameterListSelected = false;
            InputWavelengthErrorMessageFlag = false;
            _isReadingFileData = false;

            #region　ok and cancel command
            // Cancel and OK can always execute. Each of the three editing commands re-queries
            // CanExecute when its observed flag raises PropertyChanged.
            CancelCommand = new DelegateCommand(Cancel, () => { return true; });
            OkCommand = new DelegateCommand(OK, () => { return true; });
            AddXyCommand = new DelegateCommand(AddXY, () => InputXyBtnIsEnabled).ObservesProperty(() => InputXyBtnIsEnabled);
            AddWavelengthCommand = new DelegateCommand(AddWavelength, () => InputWavelengthBtnIsEnabled).ObservesProperty(() => InputWavelengthBtnIsEnabled);
            // Delete is enabled only while IsParameterListSelected is true. The property-changed
            // handler ties that flag to SelectedXYPoint being non-null.
            DeleteCommand = new DelegateCommand(DeletePoint, () => IsParameterListSelected).ObservesProperty(() => IsParameterListSelected);
            #endregion

            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // Subscribed last so that none of the setters above mark the dialog as changed. The
            // reset that follows makes the dialog start unchanged.
            PropertyChanged += new PropertyChangedEventHandler(OnViewModelProertyChanged);
            _isChangedVMProperty = false;
        }
        #endregion

        #region Properties
        public bool IsParameterListSelected
        {
            get { return _isParameterListSelected; }
            set { SetProperty(ref _isParameterListSelected, value, nameof(IsParameterListSelected)); }
        }

        public bool InputWavelengthErrorMessageFlag
        {
            get { return _inputWavelengthErrorMessageFlag; }
            set { SetProperty(ref _inputWavelengthErrorMessageFlag, value, nameof(InputWavelengthErrorMessageFlag)); }
        }

        public bool InputPointErrorMessageFlag
        {
            get { return _inputPointErrorMessageFlag; }
            set { SetProperty(ref _inputPointErrorMessageFlag, value, nameof(InputPointErrorMessageFlag)); }
        }

        /// <summary>
        /// Drives CanExecute of AddXyCommand. It starts false, and SetEnabled sets it from the
        /// current point count.
        /// </summary>
        public bool InputXyBtnIsEnabled
        {
            get { return _inputXyBtnIsEnabled; }
            set { SetProperty(ref _inputXyBtnIsEnabled, value, nameof(InputXyBtnIsEnabled)); }
        }

        /// <summary>
        /// Drives CanExecute of AddWavelengthCommand. SetEnabled sets it false at 7 or 8 points,
        /// because a wavelength add appends two.
        /// </summary>
        public bool InputWavelengthBtnIsEnabled
        {
            get { return _inputWavelengthBtnIsEnabled; }
            set { SetProperty(ref _inputWavelengthBtnIsEnabled, value, nameof(InputWavelengthBtnIsEnabled)); }
        }

        /// <summary>
        /// 選択した照明光データがユーザー照明光の判定
        /// </summary>
        /// <remarks>
        /// 2020/01/11 show user illuminant User
        /// </remarks>
        public bool IsSelectedIlluminatUser
        {
            get { return _isSelectedIlluminatUser; }
            set { SetProperty(ref _isSelectedIlluminatUser, value, nameof(IsSelectedIlluminatUser)); }
        }

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value, nameof(Name)); }
        }
        /// <summary>
        /// グラフ上に表示しているデータポイント
        /// </summary>
        public List<XYPoint> XYPointsForBind
        {
            get { return _xyPoints; }
            // Assigning a new list raises PropertyChanged. The in-place Add, RemoveAt and indexer
            // writes used elsewhere do not, so those edits reach the view only through
            // XyTableViewUpdate.
            set { SetProperty(ref _xyPoints, value, nameof(XYPointsForBind)); }
        }

        /// <summary>
        /// A change here runs OnViewModelProertyChanged, which sets IsParameterListSelected to true
        /// for a non-null value and false for null.
        /// </summary>
        public XYPoint SelectedXYPoint
        {
            get { return _selectedXYpoint; }
            set { SetProperty(ref _selectedXYpoint, value, nameof(SelectedXYPoint)); }
        }


        /// <summary>
        /// モデル
        /// </summary>
        public SignalColorSettingModel Model
        {
            get => _model;
        }

        /// <summary>
        /// 信号色コレクション
        /// </summary>
        public SignalColorParameterCollection SignalColorParameterCollection
        {
            get { return _signalColorParameterCollection; }
            set { SetProperty(ref _signalColorParameterCollection, value, nameof(SignalColorParameterCollection)); }
        }

        /// <summary>
        /// 線を描くために選択した観測者
        /// </summary>
        public WelrevelComboBoxItem<ObserverItem> SelectedObserverItem
        {
            get { return _selectedObserverItem; }
            // The setter asks JudgeCanUseSelectedObserver first. If that returns false, the field
            // keeps its old value and no PropertyChanged is raised, so the new choice is not
            // taken.
            set
            {
                //貼りたい点を描くことができる場合
                if (JudgeCanUseSelectedObserver(value.Value.Value, _isReadingFileData))
                {
                    // Only an accepted change raises PropertyChanged. That event makes the handler
                    // recompute the wavelength pairs for the new observer and redraw.
                    SetProperty(ref _selectedObserverItem, value, nameof(SelectedObserverItem));
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// 線を描くために選択した照明光
        /// </summary>
        /// <remarks>
        /// 2020/01/11 show user illuminant User
        /// </remarks>
        public WelrevelComboBoxItem<IlluminantItem> SelectedIlluminantItem
        {
            get { return _selectedIlluminantItem; }
            set
            {
                // SetProperty runs first so that the USER test below reads the new value.
                // IsSelectedIlluminatUser then follows the illuminant on every set.
                SetProperty(ref _selectedIlluminantItem, value, nameof(SelectedIlluminantItem));
                if (_selectedIlluminantItem.Value.Value == Core.IlluminantEnum.USER)
                {
                    IsSelectedIlluminatUser = true;
                }
                else
                {
                    IsSelectedIlluminatUser = false;
                }
            }
        }
        /// <summary>
        /// リストから選択したユーザー照明光
        /// </summary>
        /// <remarks>
        /// 2020/01/11 show user illuminant User
        /// </remarks>
        public WelrevelComboBoxItem<UserIlluminantItem> SelectedUserIlluminantItem
        {
            get { return _selectedUserIlluminat; }
            set { SetProperty(ref _selectedUserIlluminat, value, nameof(SelectedUserIlluminantItem)); }
        }
        /// <summary>
        /// InputXに入れる値
        /// </summary>
        public double InputX
        {
            get { return _inputX; }
            // Read by UpdateTable, CanDraw and CheckInputExisted. When InputX and InputY both
            // equal an existing point's coordinates, CanDraw returns false.
            set { SetProperty(ref _inputX, value, nameof(InputX)); }
        }

        /// <summary>
        /// InputYに入れる値
        /// </summary>
        public double InputY
        {
            get { return _inputY; }
            set { SetProperty(ref _inputY, value, nameof(InputY)); }
        }

        /// <summary>
        /// InputWavelengthStartに入れる値
        /// </summary>
        public double InputWavelengthStart
        {
            get { return _inputWavelengthStart; }
            // ConvertWavelengthToXY matches this value against DomiWaveData frequencies by exact
            // equality. A value that is not in that array produces no point.
            set { SetProperty(ref _inputWavelengthStart, value, nameof(InputWavelengthStart)); }
        }

        /// <summary>
        /// InputWavelengthEndに入れる値
        /// </summary>
        public double InputWavelengthEnd
        {
            get { return _inputWavelengthEnd; }
            set { SetProperty(ref _inputWavelengthEnd, value, nameof(InputWavelengthEnd)); }
        }

        /// <summary>
        /// 観測者リスト
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<ObserverItem>> ObserverItemList
        {
            get { return _observerItemList; }
            // The setter is private, and the constructor only clears and adds, so the same
            // collection instance stays bound for the dialog's lifetime.
            private set { SetProperty(ref _observerItemList, value, nameof(ObserverItemList)); }
        }

        /// <summary>
        /// 照明光リスト
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> IlluminantItemList
        {
            get { return _illuminantItemList; }
            private set { SetProperty(ref _illuminantItemList, value, nameof(IlluminantItemList)); }
        }

        /// <summary>
        /// ユーザー照明光リスト
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> UserIlluminantItemList
        {
            get { return _userIlluminantItemList; }
            private set { SetProperty(ref _userIlluminantItemList, value, nameof(UserIlluminantItemList)); }
        }
        #endregion

        /// <summary>
        /// Every error, warning and confirmation window in this class is raised through this single
        /// request object.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return _messageWindowRequest;
            }
        }

        public System.Windows.Input.ICommand OkCommand
        {
            set
            {
                okCommand = value;
            }
            get
            {
                return okCommand;
            }
        }

        public System.Windows.Input.ICommand CancelCommand
        {
            set
            {
                cancelCommand = value;
            }
            get
            {
                return cancelCommand;
            }
        }

        public System.Windows.Input.ICommand AddXyCommand
        {
            set
            {
                addXyCommand = value;
            }
            get
            {
                return addXyCommand;
            }
        }

        public System.Windows.Input.ICommand AddWavelengthCommand
        {
            set
            {
                addWavelengthCommand = value;
            }
            get
            {
                return addWavelengthCommand;
            }
        }

        public System.Windows.Input.ICommand DeleteCommand
        {
            set
            {
                deleteCommand = value;
            }
            get
            {
                return deleteCommand;
            }
        }

        public Action CloseAction
        {
            set
            {
                closeAction = value;
            }
            get
            {
                return closeAction;
            }
        }

        public Action XyTableViewUpdate
        {
            set
            {
                xyTableViewUpdate = value;
            }
            get
            {
                return xyTableViewUpdate;
            }
        }

        /// <summary>
        /// DelegateCommand
        /// </summary>
        public DelegateCommand XYPointInputDialogCommand
        {
            get
            {
                return _xyPointInputDialogCommand;
            }
            private set
            {
                _xyPointInputDialogCommand = value;
            }
        }

        /// <summary>
        /// WelrevelInteractionRequest
        /// </summary>
        public WelrevelInteractionRequest<XYPointInputDialogRequest> XYPointInputDialogRequest
        {
            get
            {
                return _xYPointInputDialogRequest;
            }
            private set
            {
                _xYPointInputDialogRequest = value;
            }
        }

        #region 公開メソッド
        /// <summary>
        /// 点の数に応じて入力ボタンの有効・無効を設定する
        /// </summary>
        public void SetEnabled()
        {
            // Clearing the flag ends the file-reading mode that ReadFileFlow turns on. Later
            // observer changes then go through the redraw check again.
            _isReadingFileData = false;
            // At 8 points both adds are disabled. At 7 only the xy add stays on, since a
            // wavelength add appends two points and 7 + 2 would exceed 8. Any other count enables
            // both.
            if (XYPointsForBind.Count == 8)
            {
                InputXyBtnIsEnabled = false;
                InputWavelengthBtnIsEnabled = false;
            }
            else if (XYPointsForBind.Count == 7)
            {
                InputXyBtnIsEnabled = true;
                InputWavelengthBtnIsEnabled = false;
            }
            else
            {
                InputXyBtnIsEnabled = true;
                InputWavelengthBtnIsEnabled = true;
            }
        }

        /// <summary>
        /// 波長データを含む場合
        /// </summary>
        public bool IsWavelengthPointExisted()
        {
            // Throughout this class a wavelength of exactly 0.0 marks a plain xy point, and any
            // other value marks half of a wavelength pair. An empty table returns false.
            foreach (var xyPoint in XYPointsForBind)
            {
                if (xyPoint.Wavelength != 0.0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty table returns true, because no element fails the test.
        /// </summary>
        public bool IsOnlyWavelengthPoints()
        {
            foreach (var xyPoint in XYPointsForBind)
            {
                if (xyPoint.Wavelength == 0.0)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same test to a parameter collection instead of the table. CanXyPointsDraw
        /// uses it for points that are not yet in the table.
        /// </summary>
        public bool IsWavelengthPointExisted(SignalColorParameterCollection signalColorParameterCollection)
        {
            foreach (var point in signalColorParameterCollection.Parameters)
            {
                if (point.Wavelength != 0.0)
                {
                    return true;
                }
            }

            return false;
        }

        public void UpdateTable()
        {
            // The ID is the 1-based position the point will take; with three points present, the
            // new one gets 4. Wavelength is left at 0.0, so the row counts as a plain point.
            var xyPoint = new XYPoint
            {
                ID = XYPointsForBind.Count + 1,
                PointX = InputX,
                PointY = InputY
            };

            XYPointsForBind.Add(xyPoint);
        }

        /// <summary>
        /// The count is re-read on each pass, so IDs run on: with 3 rows present, the two new
        /// points get IDs 4 and 5. The first parameter is marked lower and every later one upper,
        /// which gives a lower/upper pair for a two-entry result.
        /// </summary>
        public void UpdateTableByWavelength(SignalColorParameterCollection signalColorParameters)
        {
            for (int index = 0; index < signalColorParameters.Parameters.Count; index++)
            {
                var xyPoint = new XYPoint
                {
                    ID = XYPointsForBind.Count + 1,
                    PointX = signalColorParameters.Parameters[index].X,
                    PointY = signalColorParameters.Parameters[index].Y,
                    Wavelength = signalColorParameters.Parameters[index].Wavelength
                };

                if (index == 0)
                {
                    xyPoint.Upper = false;
                }
                else
                {
                    xyPoint.Upper = true;
                }

                XYPointsForBind.Add(xyPoint);
            }
        }

        /// <summary>
        /// 入力した点を追加した場合に線が描けるかどうかを判定する
        /// </summary>
        public bool CanDraw()
        {
            // A candidate equal to an existing point is rejected at once. Otherwise a copy of the
            // table with the candidate appended is judged, and the table itself is left unchanged.
            if (!CheckInputExisted())
            {
                // GetRange copies the list but shares the XYPoint objects, so the Add below
                // touches only the copy.
                var points = XYPointsForBind.GetRange(0, XYPointsForBind.Count);
                var xyPoint = new XYPoint
                {
                    ID = XYPointsForBind.Count + 1,
                    PointX = InputX,
                    PointY = InputY
                };

                points.Add(xyPoint);
                // The judgement is built for the currently selected observer. This needs a
                // non-null selection.
                var judgementClass = new PolygonToleranceJudgement(SelectedObserverItem.Value.Value);
                return judgementClass.IsPossibleToDrawLineAddPoint(ConvertXyPointsToSignalColorParmeters(points));
            }

            return false;
        }

        /// <summary>
        /// 指定した点で線が描けるかどうかを判定する
        /// </summary>
        public bool CanDraw(List<XYPoint> xYPoints)
        {
            var judgementClass = new PolygonToleranceJudgement(SelectedObserverItem.Value.Value);
            return judgementClass.IsPossibleToDrawLineAddPoint(ConvertXyPointsToSignalColorParmeters(xYPoints));
        }

        /// <summary>
        /// 波長の点を追加した場合に線が描けるかどうかを判定する
        /// </summary>
        public bool CanInputWavelength(SignalColorParameterCollection signalColorParameters)
        {
            // All candidate points get the same ID. That does no harm here because conversion to
            // parameters keeps only X, Y, wavelength and the upper/lower status.
            var points = XYPointsForBind.GetRange(0, XYPointsForBind.Count);
            foreach (var parameter in signalColorParameters.Parameters)
            {
                var xyPoint = new XYPoint
                {
                    ID = XYPointsForBind.Count + 1,
                    PointX = parameter.X,
                    PointY = parameter.Y,
                    Wavelength = parameter.Wavelength
                };

                points.Add(xyPoint);
            }

            var judgementClass = new PolygonToleranceJudgement(SelectedObserverItem.Value.Value);
            return judgementClass.IsPossibleToDrawLineWhenAddWavelength(ConvertXyPointsToSignalColorParmeters(points));
        }

        /// <summary>
        /// 波形を描けるか
        /// </summary>
        public bool CanDrawDataIncludingWavelengthForLoadData(SignalColorParameterCollection signalColorParameter, ObserverEnum observerEnum)
        {
            // Hands the judgement a deep copy, not the caller's collection. The observer is a
            // parameter, so file loading and observer changes can test one that is not selected
            // yet.
            var judgementClass = new PolygonToleranceJudgement(observerEnum);
            return judgementClass.IsPossibleToDrawLineWhenAddWavelength(signalColorParameter.DeepCopy());
        }

        /// <summary>
        /// dグリッドで「編集・削除」操作をする際に導入された波形を描けるかの判定
        /// </summary>
        public bool CanDrawForModify(int id, List<XYPoint> xYPoints)
        {
            //コピーして渡す
            var points = xYPoints.GetRange(0, xYPoints.Count);
            // The judgement gets the edited or removed row's ID together with the converted list.
            var judgementClass = new PolygonToleranceJudgement(SelectedObserverItem.Value.Value);
            return judgementClass.IsPossibleToDrawLineDeleteOrModifyPoint(ConvertXyPointsToSignalColorParmeters(points), id);
        }

        #region 変更 NotifyAddXYBtnClick
        /// <summary>
        /// XY座標の点を追加する
        /// </summary>
        public bool NotifyAddXYBtnClick()
        {
            // The rule depends on the current count. At 3 or more points the candidate must pass
            // CanDraw. At exactly 2 it must pass only if a wavelength point is present. At 0 or 1
            // it is added unchecked. Success clears InputPointErrorMessageFlag and redraws;
            // failure sets the flag and leaves the table unchanged.
            if (XYPointsForBind.Count >= 3)
            {
                if (CanDraw())
                {
                    UpdateTable();
                    Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                    InputPointErrorMessageFlag = false;
                    return true;
                }

                InputPointErrorMessageFlag = true;
                return false;
            }
            else if (XYPointsForBind.Count == 2)
            {
                // For example, a lower/upper wavelength pair plus the new point is judged, while
                // two plain points take a third without a check.
                if (IsWavelengthPointExisted())
                {
                    if (CanDraw())
                    {
                        UpdateTable();
                        Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                        InputPointErrorMessageFlag = false;
                        return true;
                    }

                    InputPointErrorMessageFlag = true;
                    return false;
                }
                else
                {
                    UpdateTable();
                    Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                    InputPointErrorMessageFlag = false;
                    return true;
                }
            }
            else
            {
                UpdateTable();
                Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                InputPointErrorMessageFlag = false;
                return true;
            }
        }
        #endregion
        #region 変更 NotifyAddWavelengthBtnClick
        /// <summary>
        /// 波長データを追加
        /// </summary>
        public bool NotifyAddWavelengthBtnClick()
        {
            // The wavelengths are converted for the selected observer before any check. For
            // example, 380 and 700 yield the bound-data entries with those frequencies, if they
            // exist.
            var signalColorParameters = ConvertWavelengthToXY(InputWavelengthStart, InputWavelengthEnd, SelectedObserverItem.Value.Value);

            // With 2 or more rows the new points must pass CanInputWavelength. With fewer rows
            // they are appended unchecked. InputWavelengthErrorMessageFlag reports the outcome.
            if (XYPointsForBind.Count >= 2)
            {
                if (CanInputWavelength(signalColorParameters))
                {
                    UpdateTableByWavelength(signalColorParameters);
                    Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                    InputWavelengthErrorMessageFlag = false;
                    return true;
                }

                InputWavelengthErrorMessageFlag = true;
                return false;
            }
            else
            {
                UpdateTableByWavelength(signalColorParameters);
                Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
                InputWavelengthErrorMessageFlag = false;
                return true;
            }
        }
        #endregion

        /// <summary>
        /// グラフを更新する
        /// </summary>
        public void UpdateGraph()
        {
            // Converts the whole table to parameters and hands it to the model with the selected
            // observer and illuminant. Both selections must be non-null here.
            Model.UpdateGraph(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), SelectedObserverItem.Value, SelectedIlluminantItem.Value);
        }

        /// <summary>
        /// XYPointsForBindから削除
        /// </summary>
        public void DeleteXYPoint(int xyPointsForBindIndex)
        {
            // Takes a 0-based list index, unlike the 1-based ID shown in the grid.
            XYPointsForBind.RemoveAt(xyPointsForBindIndex);
        }

        /// <summary>
        /// Removes the entry for the 1-based id and returns the same collection instance, changed
        /// in place.
        /// </summary>
        public SignalColorParameterCollection DeletePoint(SignalColorParameterCollection signalColorParameterCollection, int id)
        {
            signalColorParameterCollection.Parameters.RemoveAt(id - 1);
            return signalColorParameterCollection;
        }
        /// <summary>
        /// wavelengthがある点は2つ同時に消す
        /// </summary>
        public void DeleteXYWavelength(int id)
        {
            // Does nothing for ids below 1 or for a table with fewer than two rows.
            if ((id <= 0) || XYPointsForBind.Count < 2)
            {
                return;
            }

            // The higher index is removed first so the lower index still points at the partner.
            // Example: a pair at indexes 3 and 4 has IDs 4 and 5. ID 5 is upper and removes index
            // 4 then 3. ID 4 is lower and also removes 4 then 3.
            if (XYPointsForBind[id - 1].Upper)
            {
                DeleteXYPoint(id - 1);
                DeleteXYPoint(id - 2);
            }
            else
            {
                DeleteXYPoint(id);
                DeleteXYPoint(id - 1);
            }
        }

        /// <summary>
        /// datagridの「ID」を入れ替える
        /// </summary>
        public void AdjustIDIndex(List<XYPoint> xYPoints)
        {
            // Renumbers from 1 in list order after any insert or delete. XYPoint raises no
            // PropertyChanged for ID, so the refresh callback follows.
            for (int index = 0; index < xYPoints.Count; index++)
            {
                xYPoints[index].ID = index + 1;
            }

            XyTableViewUpdate?.Invoke();
        }

        /// <summary>
        /// 該当行が波長を持つかどうかを調べるメソッド
        /// </summary>
        public bool JudgeHasWavelength(int id)
        {
            // Throws for an id of 0 or below. An id past the row count throws from the list
            // indexer.
            if (id <= 0)
            {
                throw new WelrevelApplicationException(Properties.Resources.Throw_0050, "Id is Zero");
            }

            if (XYPointsForBind[id - 1].Wavelength != 0.0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Selects by matching each enum against the combo lists. When nothing matches, the
        /// selection stays as it was. USER is only in the illuminant list when the model has user
        /// illuminants, so USER finds no match without them. Going through the properties runs the
        /// observer setter's check and the change handler.
        /// </summary>
        private void SetSelectedObserverIlluminat(Core.ObserverEnum observerEnum, Core.IlluminantEnum illuminantEnum)
        {
            foreach (var item in ObserverItemList)
            {
                if (observerEnum.CompareTo(item.Value.Value) == 0)
                {
                    SelectedObserverItem = item;
                    break;
                }
            }

            foreach (var item in IlluminantItemList)
            {
                if (illuminantEnum.CompareTo(item.Value.Value) == 0)
                {
                    SelectedIlluminantItem = item;
                    if (SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                    {
                        IsSelectedIlluminatUser = true;
                    }
                    else
                    {
                        IsSelectedIlluminatUser = false;
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// ユーザー照明光
        /// 照明光に応じてユーザー照明光を選択
        /// 2020/01/12 show user illuminant User
        /// </summary>
        private void SetSelectedUserIlluminat(Core.IlluminantEnum illuminantEnum, string guid)
        {
            // With a null or empty user illuminant list, the selection is left untouched.
            if (UserIlluminantItemList == null)
            {
                return;
            }

            if (UserIlluminantItemList.Count == 0)
            {
                return;
            }

            // When USER is the chosen illuminant, the item whose GUID equals guid is picked. With
            // no match the earlier selection stays, and with several matches the last one wins.
            // Otherwise the first user illuminant becomes the default.
            if (IsSelectedIlluminatUser)
            {
                foreach (var item in UserIlluminantItemList)
                {
                    if (item.Value != null)
                    {
                        if (guid == item.Value.Value.GUID)
                        {
                            SelectedUserIlluminantItem = item;
                        }
                    }
                }
            }
            else
            {
                SelectedUserIlluminantItem = UserIlluminantItemList[0];
            }
        }

        /// <summary>
        /// Works on copies so the table stays untouched. Each wavelength point and the one after it
        /// are replaced by the points ConvertWavelengthToXY gives for their two wavelengths under
        /// the given observer. The copies have ID 0.
        /// </summary>
        private List<XYPoint> UpdateXYPointsByObserver(List<XYPoint> original, ObserverEnum observer)
        {

            var newPoints = new List<XYPoint>();
            for (int index = 0; index < original.Count; index++)
            {
                newPoints.Add(original[index].Copy());
            }

            if (IsWavelengthPointExisted() == false)
            {
                return newPoints;
            }

            for (int index = 0; index < newPoints.Count; index++)
            {
                if (newPoints[index].Wavelength != 0.0)
                {
                    // The element after a wavelength point is taken as its partner. The conversion
                    // must return at least two entries for tmp[1] to exist. The extra increment
                    // skips that partner.
                    var tmp = ConvertSignalCollectionToXypoints(ConvertWavelengthToXY(newPoints[index].Wavelength, newPoints[index + 1].Wavelength, observer));
                    newPoints[index] = tmp[0];
                    newPoints[index + 1] = tmp[1];
                    index++;
                }
            }

            return newPoints;
        }

        /// <summary>
        /// Reads the file, removes out-of-range parameters, and judges drawability with the file's
        /// observer. It then replaces the table and Name and settles the illuminant. If the points
        /// cannot be drawn, it strips wavelength points and trims trailing rows. Returns false when
        /// anything was removed or the points could not be drawn.
        /// </summary>
        public bool ReadFileFlow(FilePath filePath)
        {
            bool canDraw = true;

            // Set before the selections below, so the observer setter takes the file's observer
            // without a check or a confirmation window. SetEnabled clears it later.
            _isReadingFileData = true;

            SignalColorFileInfo fileInfo;
            // Both handlers rethrow, so a read error leaves this method with the flag still set
            // and the table unchanged.
            try
            {
                fileInfo = ReadFileContents(filePath);
            }
            catch (WelrevelApplicationException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }

            //観測者 0.0の場合はダイアログで選択された項目 
            //0.0の観測者は既存データ；選択不可に設定
            if (fileInfo.ObserverEnum == ObserverEnum.Unknown)
            {
                // An Unknown observer in the file means the current dialog selections are used for
                // both observer and illuminant.
                fileInfo.ObserverEnum = SelectedObserverItem.Value.Value;
                fileInfo.IlluminantEnum = SelectedIlluminantItem.Value.Value;
            }

            var outParam = new List<SignalColorParameter>();
            // A parameter is removed when X or Y lies outside 0 to 1, or when its wavelength is
            // nonzero and above 700 or below 380. Example: X = 1.2 is removed, wavelengths 380 and
            // 700 are kept, and wavelength 0.0 is never range-checked.
            for (int i = 0; i < fileInfo.SignalColorParameterCollection.Parameters.Count; i++)
            {
                //xまたはyが0～1の範囲外の場合　範囲外
                if (((fileInfo.SignalColorParameterCollection.Parameters[i].X > 1.0) || (fileInfo.SignalColorParameterCollection.Parameters[i].X < 0.0))
                    || ((fileInfo.SignalColorParameterCollection.Parameters[i].Y > 1.0) || (fileInfo.SignalColorParameterCollection.Parameters[i].Y < 0.0)))
                {
                    outParam.Add(fileInfo.SignalColorParameterCollection.Parameters[i]);
                }
                else if ((fileInfo.SignalColorParameterCollection.Parameters[i].Wavelength != 0.0)
                    && (fileInfo.SignalColorParameterCollection.Parameters[i].Wavelength > 700.0))
                {
                    outParam.Add(fileInfo.SignalColorParameterCollection.Parameters[i]);
                }
                else if ((fileInfo.SignalColorParameterCollection.Parameters[i].Wavelength != 0.0)
                    && (fileInfo.SignalColorParameterCollection.Parameters[i].Wavelength < 380.0))
                {
                    outParam.Add(fileInfo.SignalColorParameterCollection.Parameters[i]);
                }
            }

            // Removal happens after the scan, so the loop's indexes stay valid while it runs.
            foreach (var out_p in outParam)
            {
                fileInfo.SignalColorParameterCollection.DeleteParameter(out_p);
            }

            var xyPoints = ConvertSignalCollectionToXypoints(fileInfo.SignalColorParameterCollection);
            // The point count is refreshed after the removals. CanXyPointsDraw judges only when
            // that count is above 3.
            fileInfo.UpdateNumOfPoints();
            canDraw = CanXyPointsDraw(fileInfo.NumOfParameter, xyPoints, fileInfo.ObserverEnum);

            // Replacing the list raises PropertyChanged for the binding. The rows still have ID 0
            // until AdjustIDIndex runs below.
            XYPointsForBind = xyPoints;
            Name = fileInfo.IndexName;

            //ユーザー照明光
            // ユーザー照明光リストに名前・GUIDが一致する照明光が存在しない場合は、ユーザー照明光で初期化
            // グラフには反映されない
            // ファイルにセットされているGUIDが一致するユーザー照明光が有るかどうか 2020/01/12 show user illuminant User
            if ((fileInfo.IlluminantEnum == IlluminantEnum.USER) && (_model.IsExitItemInDB(fileInfo.GUID) == false))
            {
                // A USER illuminant whose GUID the model does not find, and that no listed user
                // illuminant carries, falls back to illuminant A after a warning.
                var hasIlluminant = false;
                foreach (var item in UserIlluminantItemList)
                {
                    if (fileInfo.GUID == item.Value.Value.GUID)
                    {
                        hasIlluminant = true;
                        break;
                    }
                }

                if (hasIlluminant == false)
                {
                    ShowWarningAboutUserIlluminatMessageWindow();
                    fileInfo.IlluminantEnum = IlluminantEnum.A;
                }
            }

            // With the reading flag still set, the observer setter accepts the file's observer.
            // The change handler then recomputes the wavelength pairs for it and redraws.
            SetSelectedObserverIlluminat(fileInfo.ObserverEnum, fileInfo.IlluminantEnum);
            if (fileInfo.IlluminantEnum == IlluminantEnum.USER)
            {
                SetSelectedUserIlluminat(fileInfo.IlluminantEnum, fileInfo.GUID);
            }

            // When the points can be drawn, only the IDs are renumbered. Otherwise every
            // wavelength point is removed, and trailing plain rows are deleted from the end back
            // to the last ID the judgement accepts.
            if (canDraw)
            {
                AdjustIDIndex(XYPointsForBind);
            }
            else
            {
                //Wavelengthが0.0以外の要素を削除
                XYPointsForBind.RemoveAll(point => point.Wavelength != 0.0);

                SignalColorParameterCollection allSignalColorParameterCollection = ConvertXyPointsToSignalColorParmeters(XYPointsForBind);
                DeleteXyPointsUntilAvailableParameter(allSignalColorParameterCollection, fileInfo.ObserverEnum);
                AdjustIDIndex(XYPointsForBind);
            }

            // Removed out-of-range parameters make the result false even when the remaining points
            // could be drawn.
            if (outParam.Count > 0)
            {
                canDraw = false;
            }

            return canDraw;
        }

        /// <summary>
        /// 点が描けるかどうか
        /// </summary>
        public bool CanXyPointsDraw(int numOfPoints, List<XYPoint> xYPoints, ObserverEnum observer)
        {
            // With 3 or fewer points nothing is judged and the result is true. Sets of plain
            // points use CanDraw, which reads the selected observer. Sets with wavelength points
            // use the observer passed in.
            var canDraw = true;
            if (numOfPoints > 3)
            {
                if (!IsWavelengthPointExisted(ConvertXyPointsToSignalColorParmeters(xYPoints)))
                {
                    canDraw = CanDraw(xYPoints);
                }
                else
                {
                    canDraw = CanDrawDataIncludingWavelengthForLoadData(ConvertXyPointsToSignalColorParmeters(xYPoints), observer);
                }
            }

            return canDraw;
        }

        /// <summary>
        /// データを csv に出力する
        /// </summary>
        public void WriteFile(FilePath filePath)
        {
            // Refreshes the collection property from the table before the writer, which receives
            // this view model, is created.
            SignalColorParameterCollection = ConvertXyPointsToSignalColorParmeters(XYPointsForBind);

            var writer = new SignalColorInfoWriter(this);
            writer.WriteSignalColorInfo(filePath);
        }

        /// <summary>
        /// 保存する
        /// </summary>
        public void Save()
        {
            // Saves the table's current points under Name. OK runs its name and point-count checks
            // before calling this.
            Model.Save(ConvertXyPointsToSignalColorParmeters(XYPointsForBind), Name);
        }

        /// <summary>
        /// InputWavelengthの値からSignalColorParameterList(XY追加用)に変換
        /// </summary>
        public SignalColorParameterCollection ConvertWavelengthToXY(double startWavelength, double endWavelength, ObserverEnum observerEnum)
        {
            // Scans the observer's bound data and keeps each entry whose frequency equals either
            // wavelength exactly. Entries come out in array order, not start-then-end order. When
            // neither matches the result is empty, and when start equals end each matching entry
            // appears once.
            var list = new List<SignalColorParameter>();
            var boundDataArray = DomiWaveData.GetBoundDataArray(observerEnum);

            foreach (var point in boundDataArray)
            {
                if (point.Frequency == startWavelength)
                {
                    // The frequency is kept as the wavelength so the point can be rebuilt later
                    // for another observer.
                    list.Add(new SignalColorParameter(point.Point.X, point.Point.Y, (double)point.Frequency));
                }
                else if (point.Frequency == endWavelength)
                {
                    list.Add(new SignalColorParameter(point.Point.X, point.Point.Y, (double)point.Frequency));
                }
            }

            return new SignalColorParameterCollection(list);
        }

        /// <summary>
        /// データグリッド用のデータからリスト用のパラメータを作る
        /// </summary>
        public SignalColorParameterCollection ConvertXyPointsToSignalColorParmeters(List<XYPoint> xYPoints)
        {
            // Copies X and Y. Only points with a nonzero wavelength get that wavelength and a
            // Lower or Upper status taken from the Upper flag. IDs are not carried over.
            var list = new List<SignalColorParameter>();
            foreach (var xyPoint in xYPoints)
            {
                var parameter = new SignalColorParameter(xyPoint.PointX, xyPoint.PointY, 0.0);
                if (xyPoint.Wavelength != 0.0)
                {
                    parameter.Wavelength = xyPoint.Wavelength;
                    if (xyPoint.Upper)
                    {
                        parameter.Status = SignalColorParameter.SCIPointStatus.Upper;
                    }
                    else
                    {
                        parameter.Status = SignalColorParameter.SCIPointStatus.Lower;
                    }
                }
                list.Add(parameter);
            }
            return new SignalColorParameterCollection(list);
        }

        /// <summary>
        /// リスト用のパラメータからデータグリッド用のデータを作る
        /// </summary>
        public List<XYPoint> ConvertSignalCollectionToXypoints(SignalColorParameterCollection signalColorParameterCollection)
        {
            // The reverse mapping. Upper status becomes Upper = true and any other status false.
            // IDs stay 0, so callers renumber with AdjustIDIndex.
            var xYPoints = new List<XYPoint>();
            foreach (var signalColorParameter in signalColorParameterCollection.Parameters)
            {
                var xyPoint = new XYPoint();
                xyPoint.PointX = signalColorParameter.X;
                xyPoint.PointY = signalColorParameter.Y;
                if (signalColorParameter.Status == SignalColorParameter.SCIPointStatus.Upper)
                {
                    xyPoint.Upper = true;
                }
                else
                {
                    xyPoint.Upper = false;
                }
                xyPoint.Wavelength = signalColorParameter.Wavelength;

                xYPoints.Add(xyPoint);
            }

            return xYPoints;
        }

        /// <summary>
        /// ファイルから読み込みした際に描けない点を以降の点を全て削除
        /// </summary>
        private void DeleteXyPointsUntilAvailableParameter(SignalColorParameterCollection allSignalColorParameterCollection, ObserverEnum observerEnum)
        {
            //点描画可能な最後のID
            var polygonToleranceJudgement = new PolygonToleranceJudgement(observerEnum);
            // The judgement returns the last drawable ID. Rows after that ID are removed, working
            // back from the end of the table.
            int IDLastAvailable = polygonToleranceJudgement.GetAvailablePointsId(allSignalColorParameterCollection, observerEnum);
            int IDIndexLast = XYPointsForBind.Count;

            //最後まで点を描けるならば処理終了
            if (IDLastAvailable == IDIndexLast)
            {
                return;
            }

            //最後方から要素排除
            for (int i = IDIndexLast - 1; i >= IDLastAvailable; i--)
            {
                // Plain rows are removed one at a time. Seen from the end, a wavelength row's
                // partner lies just before it, so DeleteXYWavelength(i + 1) removes both and the
                // extra decrement skips the partner. Example: 6 plain rows with last available ID
                // 4 remove indexes 5 and 4.
                if (XYPointsForBind[i].Wavelength == 0.0)
                {
                    DeleteXYPoint(i);
                    continue;
                }
                else
                {
                    DeleteXYWavelength(i + 1);
                    i--;
                }
            }

        }

        /// <summary>
        /// ファイルから読み込んだデータをこのViewModelデータ型に変換する
        /// </summary>
        private SignalColorFileInfo ReadFileContents(FilePath filePath)
        {
            // The importer receives this view model as well as the path, converted to a string.
            var importer = new SignalColorResultDataImporter(this);
            return importer.ReadResultData((string)filePath);
        }

        /// <summary>
        /// input xyで入力された値がxypointsに同値のものが存在するかを判定するメソッド
        /// </summary>
        private bool CheckInputExisted()
        {
            // Uses exact double equality, so 0.1 and 0.10000001 count as different points.
            foreach (var xyPoint in XYPointsForBind)
            {
                if ((InputX == xyPoint.PointX) && (InputY == xyPoint.PointY))
                {
                    return true;
                }
            }

            return false;
        }

        private void SetInitialXYpoints()
        {
            // Assigns IDs from 1 in collection order. Wavelength and upper status are copied, so
            // pairs loaded from the model keep their lower/upper roles.
            int id = 0;
            foreach (var signalColorParameter in SignalColorParameterCollection.Parameters)
            {
                var xyPoint = new XYPoint
                {
                    ID = id + 1,
                    PointX = signalColorParameter.X,
                    PointY = signalColorParameter.Y,
                    Wavelength = signalColorParameter.Wavelength
                };

                if (signalColorParameter.Status == SignalColorParameter.SCIPointStatus.Upper)
                {
                    xyPoint.Upper = true;
                }
                else
                {
                    xyPoint.Upper = false;
                }

                XYPointsForBind.Add(xyPoint);
                id++;
            }
        }

        /// <summary>
        /// 観測者と照明光のリストを設定する。
        /// 2020/01/12 show user illuminant User
        /// </summary>
        private void SetObserverIlluminant()
        {
            // The Unknown observer is never offered, and the enum loop skips NONE and USER. USER
            // is appended last only when the model has at least one user illuminant, along with
            // one entry per user illuminant.
            ObserverItemList.Clear();
            IlluminantItemList.Clear();
            var observerAllItems = Enum.GetValues(typeof(ObserverEnum));

            foreach (ObserverEnum observer in observerAllItems)
            {
                if (observer != ObserverEnum.Unknown)
                {
                    var observerItem = new WelrevelComboBoxItem<ObserverItem>(new ObserverItem(observer, observer.DispString()), observer.DispString());
                    ObserverItemList.Add(observerItem);
                }
            }

            //ユーザー照明光はリストを個別で作成
            var allItems = Enum.GetValues(typeof(IlluminantEnum));

            foreach (IlluminantEnum illuminant in allItems)
            {
                switch (illuminant)
                {
                    case IlluminantEnum.NONE:
                    case IlluminantEnum.USER:
                        break;
                    default:
                        var illuminantItem2 = new WelrevelComboBoxItem<IlluminantItem>(new IlluminantItem(illuminant, illuminant.DispString()), illuminant.DispString());
                        IlluminantItemList.Add(illuminantItem2);
                        break;
                }
            }

            if ((Model.UserIlluminantCollection != null) && (Model.UserIlluminantCollection.UserIlluminantList.Count != 0))
            {
                var i1 = new WelrevelComboBoxItem<IlluminantItem>(new IlluminantItem(IlluminantEnum.USER, IlluminantEnum.USER.DispString()), IlluminantEnum.USER.DispString());
                IlluminantItemList.Add(i1);

                // ユーザー照明光
                foreach (Core.QC.UserIlluminantDocumentData user in Model.UserIlluminantCollection.UserIlluminantList)
                {
                    var userIlluminantItem2 = new WelrevelComboBoxItem<UserIlluminantItem>(new UserIlluminantItem(user, user.Name), user.Name);
                    UserIlluminantItemList.Add(userIlluminantItem2);
                }
            }
        }

        /// <summary>
        /// 各inputの値を初期化する
        /// </summary>
        private void SetInitialInputValue()
        {
            // The defaults match the 380 to 700 wavelength range that ReadFileFlow accepts. X and
            // Y start at 0.01.
            InputWavelengthStart = 380;
            InputWavelengthEnd = 700;
            InputX = 0.01;
            InputY = 0.01;
        }

        /// <summary>
        /// インデックス名に使用できない文字が使用されているかどうかの判定
        /// </summary>
        private bool CheckIndexNameIncludingInvalidChars(string fileName)
        {
            // Returns true when the name contains none of the invalid file-name characters, so OK
            // treats false as an error.
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            if (fileName.IndexOfAny(invalidFileNameChars) < 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// ファイルから読み込みの場処理
        /// csvに波長データを含む場合
        /// 観測者を変更することで描画可能になる場合は描画
        /// 観測者を変更しても描画不可能
        /// または波長のみの場合は描画
        /// 波長データが無い場合は描画
        /// 決定した場合、観測者を変更し、
        /// csvから読みとった波長を保持
        /// 完全に描けない場合は描けない点を消す
        /// </summary>
        private bool JudgeCanUseSelectedObserver(ObserverEnum selectedObserverEnum, bool isReadingFile)
        {
            // The observer is accepted without asking while a file is being read, when the table
            // has no wavelength points, or when it has only wavelength points. Otherwise the pairs
            // are recomputed on copies for the new observer and judged. A drawable result is
            // accepted at once. If not, Yes to the confirmation trims trailing rows and accepts,
            // and No keeps the old observer.
            if (isReadingFile == true)
            {
                return true;
            }
            if (IsWavelengthPointExisted() == false)
            {
                return true;
            }
            if (IsOnlyWavelengthPoints())
            {
                return true;
            }

            // Brings the collection property up to date with the table before the copies are built
            // from it.
            SignalColorParameterCollection = ConvertXyPointsToSignalColorParmeters(XYPointsForBind);
            var newSignalCollection = ConvertXyPointsToSignalColorParmeters(UpdateXYPointsByObserver(ConvertSignalCollectionToXypoints(SignalColorParameterCollection), selectedObserverEnum));
            
            if (CanDrawDataIncludingWavelengthForLoadData(newSignalCollection, selectedObserverEnum))
            {
                //再描画
                return true;
            }

            if (ShowConfirmChangeOfMessageWindow())
            {
                DeleteInValidData(selectedObserverEnum);
                return true;
            }
            return false;

        }
        /// <summary>
        /// 観測者の違いによって描画不能になる点を削除する
        /// </summary>
        private void DeleteInValidData(ObserverEnum observerEnum)
        {
            // The judgement uses the new observer while the table still holds points computed for
            // the previous one. The change handler recomputes the pairs after the setter accepts.
            SignalColorParameterCollection allSignalColorParameterCollection = ConvertXyPointsToSignalColorParmeters(XYPointsForBind);
            DeleteXyPointsUntilAvailableParameter(allSignalColorParameterCollection, observerEnum);
        }

        private void OnViewModelProertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every property change, including flags and selections, marks the dialog as changed.
            _isChangedVMProperty = true;
            if (e.PropertyName == $"{nameof(SelectedObserverItem)}")
            {
                // Rebuilds each wavelength pair for the newly selected observer and keeps its
                // lower/upper flags. The index jumps past the partner, then the graph, IDs and
                // table are refreshed.
                for (int index = 0; index < XYPointsForBind.Count; index++)
                {
                    if (XYPointsForBind[index].Wavelength != 0.0)
                    {
                        var tmp = ConvertSignalCollectionToXypoints(ConvertWavelengthToXY(XYPointsForBind[index].Wavelength, XYPointsForBind[index + 1].Wavelength, SelectedObserverItem.Value.Value));
                        tmp[0].Upper = XYPointsForBind[index].Upper;
                        tmp[1].Upper = XYPointsForBind[index + 1].Upper;
                        XYPointsForBind[index] = tmp[0];
                        XYPointsForBind[index + 1] = tmp[1];
                        index++;
                    }
                }

                UpdateGraph();
                AdjustIDIndex(XYPointsForBind);
                XyTableViewUpdate?.Invoke();
            }
            else if (e.PropertyName == $"{nameof(SelectedXYPoint)}")
            {
                // Keeps the delete command's enabled state in step with whether a grid row is
                // selected.
                if (SelectedXYPoint != null)
                {
                    IsParameterListSelected = true;
                }
                else
                {
                    IsParameterListSelected = false;
                }
            }
        }

        private void Cancel()
        {
            // With no changes the dialog closes directly. Otherwise it closes only after Yes to
            // the discard confirmation, and No returns with the dialog open.
            if (_isChangedVMProperty)
            {
                if (ShowConfirmMessageForDiscard())
                {
                    CloseAction();
                }
                else
                {
                    return;
                }
            }

            CloseAction();
        }

        private void OK()
        {
            // Checks run in this order: invalid characters, an empty or whitespace name, a name
            // the model already has, then the point count. Zero or one point fails. Two points
            // save only when a wavelength point is among them, and three or more save. Saving sets
            // Model.IsSaved before CloseAction.
            if ((CheckIndexNameIncludingInvalidChars(Name) == false) || string.IsNullOrEmpty(Name) || string.IsNullOrWhiteSpace(Name))
            {
                ShowIndexNameErrorMessageWindow();
                return;
            }

            if (Model.IsExistName(Name))
            {
                ShowAlreadyNameIsExistedMessageWindow();
                return;
            }
            if ((XYPointsForBind.Count == 1) || (XYPointsForBind.Count == 0))
            {
                ShowLessThanThreePointsMessageWindow();
                return;
            }
            else if (XYPointsForBind.Count == 2)
            {
                if (IsWavelengthPointExisted())
                {
                    Save();
                    Model.IsSaved = true;

                    CloseAction();
                    return;
                }
                else
                {
                    ShowLessThanThreePointsMessageWindow();
                    return;
                }
            }

            Save();
            Model.IsSaved = true;

            CloseAction();
        }

        private void AddXY()
        {
            // IDs, button states and the table are refreshed whether or not the add succeeded. A
            // failure shows only through InputPointErrorMessageFlag.
            NotifyAddXYBtnClick();
            AdjustIDIndex(XYPointsForBind);
            SetEnabled();
            XyTableViewUpdate?.Invoke();
        }

        private void AddWavelength()
        {
            // Same sequence as AddXY. A rejected pair shows only through
            // InputWavelengthErrorMessageFlag.
            NotifyAddWavelengthBtnClick();
            AdjustIDIndex(XYPointsForBind);
            SetEnabled();
            XyTableViewUpdate?.Invoke();
        }

        private void DeletePoint()
        {
            // Nothing is deleted when no row is selected or its ID is 0. A plain row is removed at
            // index ID − 1, and a wavelength row takes its partner with it.
            if ((SelectedXYPoint == null) || (SelectedXYPoint.ID == 0))
            {
                return;
            }

            if (SelectedXYPoint.Wavelength == 0.0)
            {
                DeleteXYPoint(SelectedXYPoint.ID - 1);
            }
            else
            {
                DeleteXYWavelength(SelectedXYPoint.ID);
            }

            AdjustIDIndex(XYPointsForBind);
            UpdateGraph();
            SetEnabled();
            XyTableViewUpdate?.Invoke();
        }


        //メッセージウィンドウ系

        /// <summary>
        /// 点が足りないときに表示される
        /// </summary>
        private void ShowLessThanThreePointsMessageWindow()
        {
            // Raised by OK for zero or one point, or for two plain points.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0907), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// 読み込んだデータが制限範囲外のため描画しない
        /// </summary>
        public void ShowFileConfirmForOTRMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0198), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// IndexName設定エラー
        /// </summary>
        private void ShowIndexNameErrorMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0200), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// 重複する名前が登録されている場合
        /// </summary>
        private void ShowAlreadyNameIsExistedMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0201), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        public void ShowFileConfirmForOTRXMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0230), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// 観測者変更の確認メッセージを表示する
        /// </summary>
        public bool ShowConfirmChangeOfMessageWindow()
        {
            var confirmButtonResult = WelrevelStandardButton.None;
            // The callback records only a Yes. The method returns true only when Raise runs the
            // callback with Yes before it returns.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(TheGlobalization.Default.T(Properties.Resources.Exception_0333), TheGlobalization.Default.T(Properties.Resources.Caption_often_00009_Warning), WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High), request =>
            {
                confirmButtonResult = WelrevelStandardButton.None;
                if (WelrevelStandardButton.Yes == request.ButtonResult)
                {
                    confirmButtonResult = request.ButtonResult;
                }
            });
            if (confirmButtonResult == WelrevelStandardButton.Yes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 破棄の確認メッセージを表示する
        /// </summary>
        public bool ShowConfirmMessageForDiscard()
        {
            var confirmButtonResult = WelrevelStandardButton.None;
            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(TheGlobalization.Default.T(Properties.Resources.Exception_0334), TheGlobalization.Default.T(Properties.Resources.Caption_often_00009_Warning), WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High), request =>
            {
                confirmButtonResult = WelrevelStandardButton.None;
                if (WelrevelStandardButton.Yes == request.ButtonResult)
                {
                    confirmButtonResult = request.ButtonResult;
                }
            });

            if (confirmButtonResult == WelrevelStandardButton.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ファイルのエラーメッセージを表示する
        /// </summary>
        public void ShowFileConfirmForFileMessageWindow()
        {
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.Exception_0266), TheGlobalization.Default.T(Properties.Resources.Caption_often_00007_OK), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// ユーザー照明光の警告を表示
        /// 2020/01/12 user illuminant User
        /// </summary>
        private void ShowWarningAboutUserIlluminatMessageWindow()
        {
            // Raised by ReadFileFlow just before it falls back to illuminant A.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Warning(TheGlobalization.Default.T(Properties.Resources.Caption_0266_Warning), TheGlobalization.Default.T(Properties.Resources.Exception_0290), WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// xypoint
        /// </summary>
        public class XYPoint : BindableBase
        {

            /// <summary>
            /// A row of the data grid. PointX, PointY and Wavelength raise PropertyChanged, while
            /// ID and Upper are plain fields with no notification.
            /// </summary>
            private int id;

            private double _x;
            private double _y;
            private double _wavelength;
            private bool _isUpper;

            /// <summary>
            /// ID
            /// </summary>
            public int ID
            {
                get { return id; }
                set { id = value; }
            }

            /// <summary>
            /// X
            /// </summary>
            public double PointX
            {
                get { return _x; }
                set { SetProperty(ref _x, value, nameof(PointX)); }
            }

            /// <summary>
            /// Y
            /// </summary>
            public double PointY
            {
                get { return _y; }
                set { SetProperty(ref _y, value, nameof(PointY)); }
            }

            /// <summary>
            /// waveLenght
            /// </summary>
            public double Wavelength
            {
                get { return _wavelength; }
                set { SetProperty(ref _wavelength, value, nameof(Wavelength)); }
            }

            /// <summary>
            /// IsUpper
            /// </summary>
            public bool Upper
            {
                get { return _isUpper; }
                set { _isUpper = value; }
            }

            /// <summary>
            /// ID is not copied, so the copy has ID 0 until it is renumbered.
            /// </summary>
            public XYPoint Copy()
            {
                var point = new XYPoint()
                {
                    PointX = PointX,
                    PointY = PointY,
                    Wavelength = Wavelength,
                    Upper = Upper
                };

                return point;
            }
        }
    }
}
