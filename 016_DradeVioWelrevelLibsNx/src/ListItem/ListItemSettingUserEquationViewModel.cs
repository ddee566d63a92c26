/*
 * Shows one user equation as a list item with a bound name and display string, and opens an
 * editing dialog for it. Setting UserEquation copies the equation's DispEquation and Name into the
 * two bound string properties. EditCommand puts the current equation alone into a working
 * collection and wraps that in a setting model and view model. It then hands the view model to
 * EditUserEquationAction, which the host supplies to show the dialog. When that callback returns
 * true, the edited equation is written back into the shared collection and becomes this item's
 * equation.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingUserEquationViewModel : BindableBase
    {
        public ICommand EditCommand
        {
            get { return _editCommand; }
            set { _editCommand = value; }
        }
        
        public Func<UserEquationSettingViewModel, bool> EditUserEquationAction { get => _editUserEquationAction; set => _editUserEquationAction = value; }
        
        public bool Visibility
        {
            get { return _visibility; }
            set { SetProperty(ref _visibility, value, nameof(Visibility)); }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, nameof(Enabled)); }
        }
        public UserEquation UserEquation
        {
            get { return _equation; }
            set
            {
                // UserEquation itself raises no change notification; only the two derived string
                // properties notify. A null value throws here when DispEquation is read.
                _equation = value;
                UserEquationString = _equation.DispEquation;
                UserEquationName = _equation.Name;
            }
        }

        public string UserEquationName
        {
            get { return _userEquName; }
            set { SetProperty(ref _userEquName, value, nameof(UserEquationName)); }
        }

        public string UserEquationString
        {
            get { return _userEquString; }
            set { SetProperty(ref _userEquString, value, nameof(UserEquationString)); }
        }

        public ListItemSettingUserEquationViewModel(UserEquationCollection collection, SessionInfo sessionInfo, UserIlluminantCollection illuminants,ListItemCollection listItemCollection, ListItemHistory history,string loadpath,string savepath)
        {
            _collection = collection;
            _sessionInfo = sessionInfo;
            _illuminants = illuminants;
            _listItemCollection = listItemCollection;
            _listItemHistory = history;
            _loadPath = loadpath;
            _savePath = savepath;

            // Feature availability is read once, at construction. The command's CanExecute returns
            // this captured value, so a later change in the session does not enable or disable
            // editing.
            var canEdit = sessionInfo.IsFeatureAvailable(10325);
            EditCommand = new DelegateCommand(EditMethod, () => canEdit);
        }

        private void EditMethod()
        {
            // Edits go into this separate one-entry collection, so the shared _collection is left
            // as it was if the dialog is not confirmed. The working collection is given the shared
            // collection's ListItemCollectionHistory.
            UserEquationCollection current = new UserEquationCollection(new System.Collections.Generic.List<UserEquation>());
            current.ListItemCollectionHistory = _collection.ListItemCollectionHistory;
            current.Add(_equation);
            UserEquationSettingModel model = new UserEquationSettingModel(current, _illuminants,_listItemCollection,_listItemHistory,_loadPath,_savePath);
            UserEquationSettingViewModel vm = new UserEquationSettingViewModel(model, _sessionInfo, true);
            // If no callback is set, dialogResult is null and nothing is written back; a false
            // result is treated the same way.
            bool? dialogResult = EditUserEquationAction?.Invoke(vm);
            if (dialogResult == true)
            {
                // Takes the first value of the working collection, which started with just the
                // current equation. First throws if the collection is empty.
                var equation = current.UserEquationList.Values.First();
                ReflectEquationData(equation);
            }
        }

        private void ReflectEquationData(UserEquation equaiton)
        {
            // Writes the edited equation into the shared collection, then refreshes this item's
            // bound name and display string through the UserEquation setter.
            _collection.UpdateData(equaiton);
            UserEquation = equaiton;
        }

        private UserEquationCollection _collection;
        private SessionInfo _sessionInfo;
        private UserIlluminantCollection _illuminants;
        private ListItemCollection _listItemCollection;
        private ListItemHistory _listItemHistory;
        private string _loadPath;
        private string _savePath;
        private ICommand _editCommand;
        private Func<UserEquationSettingViewModel, bool> _editUserEquationAction;
        private bool _visibility;
        private bool _enabled;
        private UserEquation _equation;
        private string _userEquName;
        private string _userEquString;
    }
}
