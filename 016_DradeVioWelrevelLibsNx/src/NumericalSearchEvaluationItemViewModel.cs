/*
 * Edits a numeric range search criterion, a lower and an upper bound, for one list item, and flags
 * bounds that cannot be used. A new criterion starts from a list item. An existing
 * NumericalSearchEvaluationItem is edited and kept as OriginalItem. Setting either bound
 * recomputes EvaluationModified against the saved bounds. A handler the object subscribes to its
 * own PropertyChanged recomputes UpperInvalid and LowerInvalid after property changes. The list
 * item's Id selects the edit box mask and step, and GetItem builds a new item from the current
 * bounds only when modified.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class NumericalSearchEvaluationItemViewModel : BindableBase, ISearchEvaluationItemViewModel
    {
        #region Fields

        double? _upper;
        double? _lower;
        bool _modified;
        bool _lowerInvalid;
        bool _upperInvalid;
        IListItem _listItem = null;

        readonly string name;
        readonly ISearchEvaluationItem originalItem;

        #endregion Fields

        #region Constructors

        public NumericalSearchEvaluationItemViewModel(IListItem item)
        {
            _listItem = item;
            name = item.DispString_Selected();
            EvaluationModified = true;

            SetNumericalEditBoxProperty();

            // The handler is subscribed before the flags are set. The two assignments below
            // therefore raise PropertyChanged, and the handler, seeing both bounds null, keeps
            // both flags true.
            PropertyChanged += NumericalSearchEvaluationItemViewModel_PropertyChanged;

            UpperInvalid = true;
            LowerInvalid = true;
        }

        public NumericalSearchEvaluationItemViewModel(NumericalSearchEvaluationItem item)
        {
            name = item.Name;
            // The bounds are assigned before originalItem, so their setters see no original and
            // mark the item modified. The assignment further down resets that to false. The
            // handler is not yet subscribed, so loaded bounds start with both invalid flags false.
            Upper = item.Upper;
            Lower = item.Lower;
            originalItem = item;
            _listItem = item.OriginalItem;
            EvaluationModified = false;

            SetNumericalEditBoxProperty();

            PropertyChanged += NumericalSearchEvaluationItemViewModel_PropertyChanged;
        }

        #endregion Constructors

        #region Properties

        public string Name => name;

        public double? Lower
        {
            get => _lower;
            set
            {
                SetProperty(ref _lower, value);

                JudgeModification();
            }
        }

        public double? Upper
        {
            get => _upper;
            set
            {
                SetProperty(ref _upper, value);

                JudgeModification();
            }
        }

        public bool UpperInvalid
        {
            get => _upperInvalid;
            set => SetProperty(ref _upperInvalid, value);
        }

        public bool LowerInvalid
        {
            get => _lowerInvalid;
            set => SetProperty(ref _lowerInvalid, value);
        }

        public ISearchEvaluationItem OriginalItem => originalItem;

        public bool EvaluationModified
        {
            get => _modified;
            set => SetProperty(ref _modified, value);
        }

        /// <summary>
        /// Mask and Increment are set only by the constructors and raise no change notification.
        /// </summary>
        string mask;
        public string Mask
        {
            get => mask;
            private set => mask = value;
        }

        decimal increment;
        public decimal Increment
        {
            get => increment;
            private set => increment = value;
        }

        #endregion Properties

        #region Methods

        public ISearchEvaluationItem GetItem()
        {
            if (EvaluationModified)
                return new NumericalSearchEvaluationItem(name, Lower, Upper, _listItem);

            return OriginalItem;
        }

        #endregion Methods

        #region Event Handlers

        /// <summary>
        /// Both bounds empty marks both invalid. A single bound is accepted. Two bounds are valid
        /// unless lower exceeds upper.
        /// </summary>
        private void NumericalSearchEvaluationItemViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!_upper.HasValue && !_lower.HasValue)
            {
                LowerInvalid = true;
                UpperInvalid = true;
            }
            else if (_upper.HasValue && _lower.HasValue)
            {
                var low = _lower;
                var up = _upper;
                if (low.GetValueOrDefault() > up.GetValueOrDefault() && low.HasValue && up.HasValue)
                {
                    // Only the flag of the bound just edited is raised. With Upper 3, setting
                    // Lower to 5 makes LowerInvalid true and leaves UpperInvalid as it was.
                    // Changes to any other property leave both flags untouched in this case.
                    if (e.PropertyName == "Lower")
                        LowerInvalid = true;
                    else if (e.PropertyName == "Upper")
                        UpperInvalid = true;
                }
                else
                {
                    LowerInvalid = false;
                    UpperInvalid = false;
                }
            }
            else
            {
                LowerInvalid = false;
                UpperInvalid = false;
            }
        }


        #endregion Event Handlers

        #region ModificationTest

        void JudgeModification()
        {
            if (OriginalItem == null)
            {
                EvaluationModified = true;
                return;
            }

            var original = OriginalItem as NumericalSearchEvaluationItem;
            // Nullable comparison, so clearing a saved bound (a value becoming null) also counts
            // as a change.
            EvaluationModified = Upper != original.Upper ||
                                 Lower != original.Lower;
        }
        #endregion ModificationTest

        #region UI

        void SetNumericalEditBoxProperty()
        {
            // Ids 2030 and 2032 allow one fractional digit with step 0.1. Id 2031 allows whole
            // numbers with step 1. Any other item allows four fractional digits with step 0.0001.
            switch (_listItem.Id)
            {
                case 2030:
                case 2032:
                    Mask = "#####.0";
                    Increment = 0.1m;
                    break;
                case 2031:
                    Mask = "#####";
                    Increment = 1;
                    break;
                default:
                    Mask = "#####.####";
                    Increment = 0.0001m;
                    break;
            }
        }

        #endregion UI
    }
}
