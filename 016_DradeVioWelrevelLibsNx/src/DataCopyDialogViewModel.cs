/*
 * Holds the state of a copy dialog for either one sample or several samples. The single-sample
 * constructor copies the sample's group traits and decides whether the group-trait section is
 * shown. It also picks target or sample as the copy kind from the sample's runtime type, and
 * proposes a name built from a localized text and the original name. The multi-sample constructor
 * hides the name input and the group traits, enables OK directly and turns conversion off.
 * Assigning CopiedDataName recomputes IsOkButtonEnabled against DataName.MAX_LENGTH.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataCopyDialogViewModel : BindableBase
    {
        public DataCopyDialogViewModel(Sample original)
        {
            // The traits are copied into a new list, so later changes to the sample's trait
            // collection do not alter what the dialog holds.
            _originalGroupTraits = new List<GroupTrait>();
            foreach (var t in original.Data.Traits.GroupTraits)
            {
                _originalGroupTraits.Add(t);
            }

            OriginalGroupTraits = _originalGroupTraits;
            ExceptGroupTraits = new List<GroupTrait>();

            // This must run after the list above is filled, because the visibility is derived from
            // the count of that list.
            GroupTraitVisibility = IsVisibleGroupTraitSetting();

            DataNameInputVisibility = true;

            // The sample copies as a target only when it is a Target, WorkingTarget or
            // MasterTarget; any other type copies as a sample. CanConvert is computed the same way
            // on both branches.
            if (original is Target || original is WorkingTarget || original is MasterTarget)
            {
                IsCopiedAsTarget = true;
                IsCopiedAsSample = false;
                CanConvert = CanConvertData(original);
            }
            else
            {
                IsCopiedAsTarget = false;
                IsCopiedAsSample = true;
                CanConvert = CanConvertData(original);
            }

            // Assigning through the property also sets IsOkButtonEnabled, which is how this
            // constructor gives the OK button its first state.
            CopiedDataName = $"{TheGlobalization.Default.T(Properties.Resources.ID5E017CF66AFF41B18FC5DA1E9A43E186)} ({original.Name.DispString}";
        }

        public DataCopyDialogViewModel(IEnumerable<Sample> samples)
        {
            DataNameInputVisibility = false;
            _originalGroupTraits = new List<GroupTrait>();
            GroupTraitVisibility = false;
            // No name is entered in this mode, so OK is enabled here instead of through
            // CopiedDataName.
            IsOkButtonEnabled = true;

            // The copy is a target only if every sample is a target type, so a mixed selection
            // copies as samples. All returns true for an empty sequence, so an empty input also
            // copies as a target.
            if (samples.All(i => i is Target || i is WorkingTarget || i is MasterTarget))
            {
                IsCopiedAsTarget = true;
                IsCopiedAsSample = false;
                CanConvert = false;
            }
            else
            {
                IsCopiedAsTarget = false;
                IsCopiedAsSample = true;
                CanConvert = false;
            }
        }

        public List<GroupTrait> ExceptGroupTraits
        {
            get { return _exceptGroupTraits; }
            set { _exceptGroupTraits = value; }
        }

        public List<GroupTrait> OriginalGroupTraits { get; }

        public bool GroupTraitVisibility { get; }

        public bool IsCopiedAsTarget
        {
            get { return _isCopiedAsTarget; }
            set
            {
                SetProperty(ref _isCopiedAsTarget, value, nameof(IsCopiedAsTarget));
            }
        }

        public bool IsCopiedAsSample
        {
            get { return _isCopiedAsSample; }
            set
            {
                SetProperty(ref _isCopiedAsSample, value, nameof(IsCopiedAsSample));
            }
        }

        public bool CanConvert { get; }

        public bool DataNameInputVisibility { get; }

        public bool IsOkButtonEnabled
        {
            get { return _isOkButtonEnabled; }
            set
            {
                SetProperty(ref _isOkButtonEnabled, value, nameof(IsOkButtonEnabled));
            }
        }

        /// <summary>
        /// 複写データ名の最大文字数
        /// </summary>
        public int DataNameMaxLength
        {
            get
            {
                return DataName.MAX_LENGTH;
            }
        }

        public string CopiedDataName
        {
            get { return _name; }
            set
            {
                SetProperty(ref _name, value, nameof(CopiedDataName));
                // A name exactly DataNameMaxLength characters long keeps OK enabled; one more
                // character disables it.
                IsOkButtonEnabled = !IsDataNameOverMaxLength(value);
            }
        }

        private bool IsDataNameOverMaxLength(string dataName)
        {
            return dataName.Length > DataNameMaxLength;
        }

        private bool IsVisibleGroupTraitSetting()
        {
            // Only traits whose CanCopy returns true are counted. The section is shown for one or
            // two such traits, and hidden for zero or for three and more.
            int cnt = _originalGroupTraits.Count(i => i.CanCopy());
            return cnt > 0 && cnt < 3;
        }

        private bool CanConvertData(Sample sample)
        {
            // The Total and Daily reference-target attributes cannot be converted; every other
            // attribute can.
            var attrib = sample.Data.DataAttribute;
            if (attrib == DataAttribute.RefTarget_Total || attrib == DataAttribute.RefValTarget_Total)
                return false;

            if (attrib == DataAttribute.RefTarget_Daily || attrib == DataAttribute.RefValTarget_Daily)
            {
                return false;
            }

            return true;
        }

        private bool _isCopiedAsTarget;
        private bool _isCopiedAsSample;
        private string _name;
        private List<GroupTrait> _exceptGroupTraits;
        private List<GroupTrait> _originalGroupTraits;
        private bool _isOkButtonEnabled;
    }
}
