/*
 * Holds the editable copy of one user equation for a settings view: name, comment and displayed
 * formula text, alongside the original equation they came from. HasChanged becomes true on the
 * first edit that differs from the current value and stays set until Discard or SetUserEquation
 * resets it. Discard restores the fields from the original. Duplicate builds a new UserEquation
 * from the original's data.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class UserEquationSettingItem : BindableBase
    {
        /// <summary>
        /// Null for an item created with the parameterless constructor; HasOriginal reports which
        /// case applies.
        /// </summary>
        private UserEquation _originalData = default!;
        private bool _isEditing = default!;
        private string _equation;
        private string _comment;
        private string _dataName;
        private bool _hasChanged = default!;
        private bool _canEdit = default!;

        /// <summary>
        /// A new item with no original starts as changed, so it counts as unsaved from the start.
        /// </summary>
        public UserEquationSettingItem()
        {
            _equation = string.Empty;
            _comment = string.Empty;
            _dataName = string.Empty;

            CanEdit = true;
            HasChanged = true;
        }

        /// <summary>
        /// Starts from the original's data, with the formula shown in display form, and counts as
        /// unchanged.
        /// </summary>
        public UserEquationSettingItem(UserEquation equation)
        {
            _equation = string.Empty;
            _comment = string.Empty;
            _dataName = string.Empty;

            _originalData = equation;

            // Needs _originalData set, which is why the assignment comes first.
            _equation = ConvertDisplayEquation();

            _dataName = _originalData.Name;

            _comment = _originalData.Comment;

            CanEdit = true;

            HasChanged = false;
        }

        public UserEquation OriginalData
        {
            get { return _originalData; }
        }

        public string Equation
        {
            get
            {
                return _equation;
            }

            set
            {
                // HasChanged stays set once any field has been edited, until it is reset explicitly.
                HasChanged = HasChanged || !string.Equals(_equation, value);
                this.SetProperty(ref _equation, value);
            }
        }
        public string DataName
        {
            get
            {
                return _dataName;
            }

            set
            {
                // While the name is empty, any value at all marks the item as changed.
                if (_dataName == string.Empty)
                {
                    // Covers the parameterless constructor, whose name starts empty: any
                    // assignment, even an empty string, marks the item as changed.
                    HasChanged = true;
                }
                else
                {
                    // For a non-empty name, an assignment marks a change only when the new value
                    // differs, and an earlier change is never cleared here.
                    HasChanged = HasChanged || !string.Equals(_dataName, value);
                }
                this.SetProperty(ref _dataName, value);
            }
        }
        public string Comment
        {
            get
            {
                return _comment;
            }

            set
            {
                // Same sticky rule as Equation: an identical value does not mark a change, but an
                // earlier change is kept.
                HasChanged = HasChanged || !string.Equals(_comment, value);
                this.SetProperty(ref _comment, value);
            }
        }
        /// <summary>
        /// Plain flag without change notification, so a bound view is not told when it changes.
        /// </summary>
        public bool CanEdit
        {
            get { return _canEdit; }
            set
            {
                _canEdit = value;
            }
        }

        public bool IsEditing
        {
            get { return _isEditing; }
            set { this.SetProperty(ref _isEditing, value); }
        }

        /// <summary>
        /// Settable only inside the assembly; the edit setters, Discard and SetUserEquation manage
        /// it.
        /// </summary>
        public bool HasChanged
        {
            get
            {
                return _hasChanged;
            }

            internal set
            {
                this.SetProperty(ref _hasChanged, value);
            }
        }

        public bool HasOriginal
        {
            get { return _originalData != null; }
        }

        /// <summary>
        /// Restores the fields from the original; without an original the edited text stays, but
        /// the item is marked unchanged.
        /// </summary>
        public void Discard()
        {
            
            if (_originalData != null)
            {
                DataName = _originalData.Name;
                Equation = _originalData.DispEquation;
                Comment = _originalData.Comment;
            }
            // Must follow the restoring assignments, because those setters can set HasChanged to
            // true.
            HasChanged = false;
        }

        /// <summary>
        /// Requires an original: OriginalData is dereferenced directly, so an item without one
        /// throws NullReferenceException.
        /// </summary>
        public UserEquation Duplicate()
        {
            var clonedDict = new Dictionary<string, ListItemContent>();
            foreach (var kvp in OriginalData.ColorValueList)
            {
                IListItem clonedItem = kvp.Value.Item.DeepClone();
                // Each operand entry is deep-cloned under a copied key, so the duplicate does not
                // share content objects with the original.
                clonedDict.Add(string.Copy(kvp.Key), kvp.Value.DeepClone());
            }

            var clonedIlluminantList = new Dictionary<string, System.Guid>();
            foreach (var kvp in OriginalData.UsedUserIlluminantList)
            {
                clonedIlluminantList.Add(string.Copy(kvp.Key), kvp.Value);
            }


            // Uses the original's stored formula text, name and comment, not the edited fields,
            // and keeps its in-document flag.
            return new UserEquation(string.Copy(OriginalData.Equation), string.Copy(OriginalData.Name), string.Copy(OriginalData.Comment),
                clonedDict, clonedIlluminantList, OriginalData.IsUsedInDocument);
        }

        //原数式設定
        public void SetUserEquation(UserEquation equation)
        {
            // Replaces the original without refreshing the displayed name, comment or formula, and
            // marks the item unchanged.
            _originalData = equation;

            HasChanged = false;
        }

        /// <summary>
        /// Builds the display formula by replacing each operand key with its content's display
        /// string; for example "A+B" with key "A" shown as "dE" becomes "dE+B".
        /// </summary>
        private string ConvertDisplayEquation()
        {
            string returnStr = _originalData.Equation;
            foreach (var i in _originalData.ColorValueList)
            {
                // Replacements run in dictionary order on the growing string, so text inserted for
                // one key is also searched for keys that come later.
                returnStr = returnStr.Replace(i.Key, i.Value.DispString);
            }
            return returnStr;
        }
    }
}
