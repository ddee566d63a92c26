/*
 * Lets the user pick one instrument by serial number from the settings passed in and connects to
 * it. The constructor sorts the settings by serial number in descending order, wraps each one as a
 * combo box item showing its serial number, and preselects the first. Setting SelectedSerialNumber
 * updates CanExecuteConnect, which ConnectCommand observes to enable or disable itself. Connect
 * passes the selected setting to the model and closes through CloseAction when that succeeds.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    public class InstrumentSerialNumberSettingViewModel : BindableBase
    {
        private ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSetting>> _serialNumberList;
        private InstrumentCommunicationSetting _selectedSerialNumber;
        private bool _canExecuteConnect;

        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        private readonly ICommand _connectCommand;

        private InstrumentCommunicationModel _model;

        private Action _closeAction;

        public InstrumentSerialNumberSettingViewModel(InstrumentCommunicationModel model, IEnumerable<InstrumentCommunicationSetting> settings)
        {
            // Serial numbers are compared as strings in descending order, e.g. "A1", "B2" becomes
            // "B2", "A1".
            SerialNumberList = new ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSetting>>(CreateComboBoxItemList(settings.OrderByDescending(x => x.SerialNumber)));

            _canExecuteConnect = false;
            // Requires a non-empty settings sequence, since indexing [0] throws otherwise;
            // preselecting makes CanExecuteConnect true when that setting is non-null.
            SelectedSerialNumber = SerialNumberList[0].Value;

            _model = model;

            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // ObservesProperty re-queries CanExecute whenever CanExecuteConnect changes, so the
            // button follows the selection.
            _connectCommand = new DelegateCommand(Connect, () => CanExecuteConnect).ObservesProperty(() => CanExecuteConnect);
        }

        /// <summary>
        /// 汎用メッセージ表示用のインタラクション・リクエスト
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return _myMessageWindowRequest;
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<InstrumentCommunicationSetting>> SerialNumberList
        {
            get
            {
                return _serialNumberList;
            }
            set
            {
                SetProperty(ref _serialNumberList, value);
            }
        }
        public InstrumentCommunicationSetting SelectedSerialNumber
        {
            get
            {
                return _selectedSerialNumber;
            }
            set
            {
                SetProperty(ref _selectedSerialNumber, value);
                // A null selection, e.g. when the view clears the combo box, disables
                // ConnectCommand.
                CanExecuteConnect = _selectedSerialNumber != null;
            }
        }

        /// <summary>
        /// OKボタンが押下可能かどうかを取得/設定します。
        /// </summary>
        public bool CanExecuteConnect
        {
            get
            {
                return _canExecuteConnect;
            }
            set
            {
                SetProperty(ref _canExecuteConnect, value);
            }
        }

        public ICommand ConnectCommand
        {
            get
            {
                return _connectCommand;
            }
        }

        /// <summary>
        /// ダイアログを閉じるアクションを設定/取得します。
        /// </summary>
        public Action CloseAction
        {
            get
            {
                return _closeAction;
            }
            set
            {
                _closeAction = value;
            }
        }

        private void Connect()
        {
            try
            {
                // The model receives a list holding only the selected setting; the dialog closes
                // only if this call does not throw.
                _model.Connect(new List<InstrumentCommunicationSetting>() { this._selectedSerialNumber });
                CloseAction?.Invoke();
            }
            catch (WelrevelRuntimeException hre)
            {
                // Only WelrevelRuntimeException is caught and shown; the dialog stays open so the
                // user can choose another device.
                _myMessageWindowRequest.Raise(MessageWindowRequest.Error(hre.Message, TheGlobalization.Default.T(Properties.Resources.Error),
                    WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High), _ => { });
            }
        }

        /// <summary>
        /// Items are produced lazily through yield; the ObservableCollection constructor enumerates
        /// them once when it copies them.
        /// </summary>
        private IEnumerable<WelrevelComboBoxItem<T>> CreateComboBoxItemList<T>(IEnumerable<T> collection)
        {
            foreach (T item in collection)
            {
                string itemString = string.Empty;
                object obj = item;
                // The type test is on T, not on the item, so only an exact
                // InstrumentCommunicationSetting type shows its SerialNumber. Any other T uses
                // ToString. The cast goes through object because T cannot be cast directly.
                if (typeof(T) == typeof(InstrumentCommunicationSetting))
                {
                    itemString = ((InstrumentCommunicationSetting)obj).SerialNumber;
                }
                else
                {
                    itemString = item.ToString();
                }
                yield return new WelrevelComboBoxItem<T>(item, itemString);
            }
        }
    }
}
