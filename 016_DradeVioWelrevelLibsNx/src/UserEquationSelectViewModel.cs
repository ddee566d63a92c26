/*
 * Lets the user add a user equation to the parent setting view model, either as a blank item with
 * a numbered default name or by importing one from a file. Both paths append a new
 * UserEquationSettingItem to the parent's UserEquationDataList, make it the current editing item
 * and then call CloseAction. The file path raises a file-picker request and reads and
 * JSON-deserializes the file. It then rejects name clashes, asks before importing an equation
 * whose origin is already registered, and merges the equation's user illuminants into the model
 * after up to two confirmations. Any WelrevelRuntimeException is turned into text by the model and
 * shown through the message request.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.DTO;
using System.Windows.Input;
using Prism.Mvvm;
using Prism.Commands;
using DradeVio.Welrevel.Libs.Infrastructure;
using Request = DradeVio.Welrevel.Libs.Infrastructure.Request;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary> ユーザ式追加画面用VM
    /// 
    /// </summary>
    public class UserEquationSelectViewModel : BindableBase
    {
        /// <summary> ユーザ式設定画面用VM
        /// 
        /// </summary>
        UserEquationSettingViewModel _vm;

        /// <summary> アイテム入力コマンド
        /// 
        /// </summary>
        ICommand _manualInputCommand;
        /// <summary> ファイル入力コマンド
        /// 
        /// </summary>
        ICommand _fileInputCommand;
        /// <summary> DB入力コマンド
        /// 
        /// </summary>
        ICommand _DBInputCommand;
        /// <summary> 画面を終了させる(ビュー側へ通知)
        /// 
        /// </summary>
        Action _closeAction;

        /// <summary> ファイル選択ビューを表示する
        /// 
        /// </summary>
        readonly WelrevelInteractionRequest<SelectOpenFileRequest> _selectopenfilerequest;
        /// <summary> メッセージを表示する
        /// 
        /// </summary>
        readonly WelrevelInteractionRequest<Request::MessageWindowRequest> _messagewindowrequest;

        UserEquationSettingItem _userEquationSettingItem;

        /// <summary>
        /// Every command reads and changes state owned by the parent view model passed here. The
        /// two interaction requests are created once, so the view can bind to them for the life of
        /// this object.
        /// </summary>
        public UserEquationSelectViewModel(UserEquationSettingViewModel vm)
        {
            _vm = vm;

            _selectopenfilerequest = new WelrevelInteractionRequest<SelectOpenFileRequest>();
            _messagewindowrequest = new WelrevelInteractionRequest<Request::MessageWindowRequest>();

            // CloseAction is not set here. The view must assign it before either command runs,
            // because both commands call Invoke on it without a null check.
            ManualInputCommand = new DelegateCommand(ManualInput);
            FileInputCommand = new DelegateCommand(ReadFromFile);
        }

        /// <summary> アイテム入力コマンド
        /// 
        /// </summary>
        public ICommand ManualInputCommand
        {
            get { return _manualInputCommand; }
            set { _manualInputCommand = value; }
        }
        /// <summary> ファイル入力コマンド
        /// 
        /// </summary>
        public ICommand FileInputCommand
        {
            get { return _fileInputCommand; }
            set { _fileInputCommand = value; }
        }
        /// <summary> DB入力コマンド
        /// 
        /// </summary>
        public ICommand DBInputCommand
        {
            get { return _DBInputCommand; }
            set { _DBInputCommand = value; }
        }
        /// <summary> 画面を終了させる(ビュー側へ通知)
        /// 
        /// </summary>
        public Action CloseAction
        {
            get { return _closeAction; }
            set { _closeAction = value; }
        }

        /// <summary> ファイル選択ビューを表示する
        /// 
        /// </summary>
        public WelrevelInteractionRequest<SelectOpenFileRequest> SelectOpenFileRequest
        {
            get { return _selectopenfilerequest; }
        }

        /// <summary> メッセージを表示する
        /// 
        /// </summary>
        public WelrevelInteractionRequest<Request::MessageWindowRequest> MyMessageWindowRequest
        {
            get { return _messagewindowrequest; }
        }

        public UserEquationSettingItem UserEquationSettingItem
        {
            get => _userEquationSettingItem;
            private set => _userEquationSettingItem = value;
        }

        private void ManualInput()
        {
            UserEquationSettingItem item = new UserEquationSettingItem();
            // The name is the localized default followed by the parent's counter, which is read
            // before it is advanced below. With a counter of 3, the new item gets the default text
            // followed by "3".
            item.DataName = TheGlobalization.Default.T(Properties.Resources.UserEquationSettingItemDefaultName) + _vm.CurrentDataIncrement.ToString();/*ユーザ式*/
            _vm.UserEquationDataList.Add(item);
            // Add appends, so Last returns the item just created and the editor switches to it.
            _vm.CurrentEditingItem = _vm.UserEquationDataList.Last();
            // The counter is advanced only after its current value has been used in the name.
            _vm.IncreamentCurrentDataNameIndex();

            CloseAction.Invoke();
        }

        private void ReadFromFile()
        {
            string filepath;

            var request = new SelectOpenFileRequest();
            // The picker gets a single filter entry from the resources and opens in the model's
            // load path.
            request.Filter = new System.Collections.Generic.List<string>() { Properties.Resources.UserEquation_SettingFilterView };
            request.FileDialogInitialDirectory = _vm.Model.Loadpath;
            // FileName is read straight after Raise, so the view must fill it before Raise
            // returns. A null or empty name is treated as no selection, and the method returns
            // with nothing changed.
            SelectOpenFileRequest.Raise(request);
            filepath = request.FileName;
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }
            try
            {
                if (!System.IO.File.Exists(filepath))
                {
                    throw new OpenFileNotFoundApplicationException(Properties.Resources.OpenFileNotFoundApplicationException_Message, filepath);
                }

                UserEquation readEquation = GetUserEquationFromFile(filepath);
                // Names are compared with ordinal, case-sensitive string equality against every
                // existing item, so "Eq" and "eq" count as different. A clash stops the import
                // before any illuminant is registered.
                if (_vm.UserEquationDataList.Any(i => i.DataName == readEquation.Name))
                {
                    throw new WelrevelApplicationException(Properties.Resources.SameNameAlreadyExistise, "");/*同じ名前のユーザ式がすでに存在しています。*/
                }

                // An equation whose origin the parent already holds is imported only if the user
                // answers Yes. In that case the read equation is replaced by the result of
                // DeepCloneWithNewID before anything else uses it.
                if (IsRegisteredUserEquation(readEquation))
                {
                    Request::MessageWindowRequest msg3 = Request::MessageWindowRequest.Confirmation(Properties.Resources.Confirm_OverwriteUserEquation_Message, Properties.Resources.Confirm_OverwriteUserEquation_Caption, WelrevelStandardButton.YesNo, WelrevelStandardButton.No);/*Confirm OverwriteUserEquation*/
                    this.MyMessageWindowRequest.Raise(msg3);
                    if (msg3.ButtonResult != WelrevelStandardButton.Yes)
                    {
                        return;
                    }
                    readEquation = readEquation.DeepCloneWithNewID();
                }
                if (readEquation.HasUserIlluminant())
                {
                    // If some used illuminant differs from the registered one, Yes overwrites the
                    // registered data, No leads to a second question, and any other answer cancels
                    // the import. If none differ, missing illuminants are added without
                    // overwriting.
                    if (_vm.Model.HasDuplicatedUserIlluminat(readEquation))
                    {
                        Request::MessageWindowRequest msg2 = Request::MessageWindowRequest.Confirmation(Properties.Resources.Confirm_OverwriteImportedUserEquationUserIlluminantData_Message, Properties.Resources.Confirm_OverwriteUserEquation_Caption, WelrevelStandardButton.YesNo, WelrevelStandardButton.No);/*Confirm OverwriteUserIlluminantData*/
                        MyMessageWindowRequest.Raise(msg2);

                        if (msg2.ButtonResult == WelrevelStandardButton.Yes)
                        {
                            _vm.Model.RegisterUserIlluminantData(readEquation, true);
                        }
                        else if (msg2.ButtonResult == WelrevelStandardButton.No)
                        {
                            // After the overwrite is declined, Yes here keeps the registered
                            // illuminants and adds only the missing ones. Any other answer
                            // cancels, leaving the list unchanged and the dialog open.
                            Request::MessageWindowRequest msg = Request::MessageWindowRequest.Confirmation(Properties.Resources.Confirm_ContinueWith_ExistingUserIlluminant, Properties.Resources.Confirm_OverwriteUserEquation_Caption, WelrevelStandardButton.YesNo, WelrevelStandardButton.No);/*Confirm ContinueWith ExistingUserIlluminant*/
                            MyMessageWindowRequest.Raise(msg);
                            if (msg.ButtonResult == WelrevelStandardButton.Yes)
                            {
                                _vm.Model.RegisterUserIlluminantData(readEquation, false);
                            }
                            else
                            {
                                // Do Nothing
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        _vm.Model.RegisterUserIlluminantData(readEquation, false);
                    }
                }

                //登録
                UserEquationSettingItem newItem = new UserEquationSettingItem(readEquation);
                // Every cancelling return above happens before this point, so a cancelled import
                // adds no item and does not close the dialog.
                _vm.UserEquationDataList.Add(newItem);
                _vm.CurrentEditingItem = _vm.UserEquationDataList.Last();

                CloseAction.Invoke();
            }
            catch (WelrevelRuntimeException exp)
            {
                // Only WelrevelRuntimeException is caught. Passing read=true makes the model fall
                // back to its read-failure text for runtime errors that have no specific message,
                // and the dialog stays open.
                RaiseErrorMessage(_vm.Model.ErrorMessage(exp, true));
            }
        }

        /// <summary>
        /// The reader's file text is deserialized as JSON into an IUserEquationDTO, which
        /// UserEquation.FromDTO turns into the equation object. A failure at any step goes to
        /// ReadFromFile's catch if it is a WelrevelRuntimeException.
        /// </summary>
        private UserEquation GetUserEquationFromFile(string filePath)
        {
            WelrevelDataFileReader reader = new WelrevelDataFileReader();
            var data = reader.Read(filePath, true, true);
            IUserEquationDTO dto = DeserializeUserEquationData(data);
            return UserEquation.FromDTO(dto);
        }

        private IUserEquationDTO DeserializeUserEquationData(string readdata)
        {
            var serializer = new JsonSerializer<IUserEquationDTO>();
            IUserEquationDTO eqdata = serializer.Deserialize(readdata);
            return eqdata;
        }

        private bool IsRegisteredUserEquation(UserEquation neweq)
        {
            if (_vm.ExistUserEquationSettingItemFromSameOrigin(neweq))
            {
                return true;
            }
            return false;
        }

        public void RaiseErrorMessage(string message)
        {
            // Shows an error window with a single OK button and an empty callback, so nothing runs
            // after it is dismissed.
            this.MyMessageWindowRequest.Raise(Request::MessageWindowRequest.Error(message, TheGlobalization.Default.T(Properties.Resources.ErrorMessage_Title), WelrevelStandardButton.OK, WelrevelStandardButton.OK), request => { });
        }

    }
}
