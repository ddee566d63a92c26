/*
 * Backs the signal color entry of the list item settings screen. The constructor takes the parent
 * ListItemSettingsViewModel, copies its SessionInfo and builds a SignalColorSettingCommand from
 * it. It also creates a fresh interaction request through which a signal color setting dialog can
 * be raised. Observer, illuminant, user illuminant, name and visibility state are bindable
 * properties that notify through SetProperty. The session, command, request, save and load flags
 * and Names are plain properties with no change notification. Names holds the display names of the
 * other signal color items so that a new name can be checked for duplicates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using IF = DradeVio.Welrevel.Libs.Infrastructure;
using CO = DradeVio.Welrevel.Libs.Core;
using RT = DradeVio.Welrevel.Libs.Runtime;
using SO = DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Nx.Commands;
using DradeVio.Welrevel.Libs.Nx.Requests;
using Prism.Commands;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    /// <summary>
    /// 仕上がり色
    /// </summary>
    public class ListItemSettingSignalColorViewModel:BindableBase
    {
        /// <summary>
        /// Set once in the constructor from the parent view model; the private setter raises no
        /// change notification.
        /// </summary>
        private RT.SessionInfo _sessionInfo;
        public RT.SessionInfo SessionInfo
        {
            get { return _sessionInfo; }
            private set { _sessionInfo = value; }
        }

        private DelegateCommand _signalColorSettingCommand;
        public DelegateCommand SignalColorSettingCommand
        {
            get { return _signalColorSettingCommand; }
            private set { _signalColorSettingCommand = value; }
        }

        /// <summary>
        /// Created anew for each view model, so every instance has its own request channel to the
        /// view.
        /// </summary>
        private IF.WelrevelInteractionRequest<SignalColorSettingRequest> _signalColorSettingRequest;
        public IF.WelrevelInteractionRequest<SignalColorSettingRequest> SignalColorSettingRequest
        {
            get { return _signalColorSettingRequest; }
            private set { _signalColorSettingRequest = value; }
        }

        private SignalColorParameterCollection _signalColorParameters;

        public SignalColorParameterCollection SignalColorParameters
        {
            get { return _signalColorParameters; }
            set { SetProperty(ref _signalColorParameters, value); }
        }
        
        private bool _visibility;

        /// <summary>
        /// 表示フラグ。
        /// Visibleに対してBindし、必ずこのプロパティを更新すること。
        /// </summary>
        public bool Visibility
        {
            get { return _visibility; }
            set { SetProperty(ref _visibility, value); }
        }

        private bool _enabled;

        /// <summary>
        /// 有効化フラグ。
        /// IsEnabledに対してBindし、必ずこのプロパティを更新すること。
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value); }
        }

        private string _baseListItem;
        public string BaseListItem
        {
            get { return _baseListItem; }
            set { SetProperty(ref _baseListItem, value); }
        }


        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        private ObserverEnum _observerEnum;

        public ObserverEnum ObserverEnum
        {
            get { return _observerEnum; }
            set { SetProperty(ref _observerEnum, value); }
        }

        private IlluminantEnum _illuminantEnum;

        public IlluminantEnum IlluminantEnum
        {
            get { return _illuminantEnum; }
            set { SetProperty(ref _illuminantEnum, value); }
        }

        private UserIlluminantCollection _userIlluminantCollection;
        public UserIlluminantCollection UserIlluminantCollection
        {
            get { return _userIlluminantCollection; }
            set { SetProperty(ref _userIlluminantCollection,value); }
        }

        private CO.QC.UserIlluminantDocumentData _userIlluminatData;
        /// <summary>
        /// ユーザ照明体の型を持つプロパティ
        /// ユーザ照明体読み込みをコールする際に、本プロパティをパラメーターにセットすると、ユーザ照明体の数値が入ったこのプロパティを引数としたコールバックメソッドが実行される。
        /// </summary>
        public UserIlluminantDocumentData UserIlluminatData
        {
            get { return _userIlluminatData; }
            set { SetProperty(ref _userIlluminatData, value); }
        }

        //重複エラー出力用のプロパティ
        List<String> _names;
        /// <summary>
        /// Replaced wholesale by SetSCINames or the constructor rather than appended to across
        /// calls, and it is never null once construction finishes.
        /// </summary>
        public List<String> Names
        {
            get { return _names; }
            set { _names = value; }
        }
        // 重複エラー判定用。
        public void SetSCINames(ObservableCollection<EditListItemViewModel> listItems,EditListItemViewModel selectedListItem)
        {
            // A new list is made on every call, so names from an earlier call never linger.
            Names = new List<String>();
            foreach(EditListItemViewModel elivm in listItems)
            {
                // Any ListItem that is not a SignalColorListItem yields null from the as cast and
                // is skipped, so only signal color names are collected.
                CO.QC.SignalColorListItem scli = elivm.ListItem as SignalColorListItem;
                if (scli != null)
                {
                    Names.Add(scli.DispStringSelectedForSet);
                }
            }
            // Removes the selected item's own name so that editing it is not reported as a
            // duplicate of itself. List.Remove drops only the first equal entry and does nothing
            // when none matches. For example, with signal color names Red, Blue, Red and a
            // selected Red item, Names ends as Blue, Red. selectedListItem must not be null.
            if (selectedListItem.ListItem is SignalColorListItem)
            {
                Names.Remove(selectedListItem.ListItem.DispString_Selected());
            }
        }


        /// <summary>
        /// 他色保存フラグ
        /// このフラグがtrueのときは
        /// 他色保存操作をトリガとしてSignalColorSettingWindowを呼び出す。
        /// falseのときは、通常作成操作をトリガとして呼び出す。
        /// </summary>
        private bool _onOtherSave;
        /// <summary>
        /// OnOtherSave and OnOtherLoad are plain field-backed flags without PropertyChanged, so a
        /// bound view does not see later changes.
        /// </summary>
        public bool OnOtherSave
        {
            get { return _onOtherSave; }
            set { _onOtherSave = value; }
        }

        /// <summary>
        /// 他色呼出しフラグ
        /// このフラグがtrueのときは
        /// 他色呼出し操作をトリガとしてShowDialogを呼び出す。
        /// falseのときは、通常作成操作をトリガとして呼び出す。
        /// </summary>
        private bool _onOtherLoad;
        public bool OnOtherLoad
        {
            get { return _onOtherLoad; }
            set { _onOtherLoad = value; }
        }

        /// <summary>
        /// 他色保存操作をトリガとして呼び出したかの判定するフラグ
        /// </summary>
        private string _otherSave;
        /// <summary>
        /// Stored as a string; this class only holds the value and never reads it.
        /// </summary>
        public string OtherSave
        {
            get { return _otherSave; }
            set { _otherSave = value; }
        }

        /// <summary>
        /// 他色読み出し操作をトリガとして呼び出したかの判定するフラグ
        /// </summary>
        private string _otherLoad;
        public string OtherLoad
        {
            get { return _otherLoad; }
            set { _otherLoad = value; }
        }

        #region constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public ListItemSettingSignalColorViewModel(ListItemSettingsViewModel vm)
        {
            SessionInfo = vm.SessionInfo;
            
            SignalColorSettingRequest = new IF.WelrevelInteractionRequest<SignalColorSettingRequest>();
            // The command receives the parent view model rather than this one, so it works on the
            // parent's state.
            SignalColorSettingCommand = new SignalColorSettingCommand(vm);
            // Both branches leave Names non-null, so later duplicate checks can read it without a
            // null test. GetSelectedSignalColorListItem is called twice, once for the test and
            // once to supply the argument.
            if (vm.GetSelectedSignalColorListItem() != null)
            {//仕上がり色インスタンスが存在していたら、GDV保存されている仕上がり色の名前のみを取り出しておく
                SetSCINames(vm.AddedItemListViewModel.ListItems, vm.GetSelectedSignalColorListItem());
            }
            else
            {//仕上がり色インスタンスが生成直後など、存在していないときは、SCIの名前は存在しないので、Listを初期化しておくしかない
                Names = new List<String>();
            }
        }
        #endregion constructor
    }
}
