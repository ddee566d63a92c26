/*
 * Builds a grid of color-space cells, one per group trait and list-item column, for either
 * entering or showing values. InputColorSpaceViewModel keys Data by the trait's display string and
 * the item Id as text. It fills Data with defaults, or with values worked out from XYZ data in a
 * ColorBankCollection, and GetParameter reads the numbers back for one trait. The Restore
 * overloads and SetColorData set DisplayGroupTraits and DisplayListItems before rebuilding Data,
 * because both CreateInputDictionary overloads iterate those lists. ColorSpaceInputItem is an
 * editable cell with a value range, and ColorSpaceDisplayItem is a fixed cell showing either the
 * trait name or a value.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class InputColorSpaceViewModel : BindableBase
    {
        /// <summary>
        /// Set to true by both Restore overloads and by SetColorData, and read through ExistData();
        /// no shown code sets it back to false.
        /// </summary>
        private bool _existData;
        private bool _isUsed;
        private string _tabName;

        /// <summary>
        /// Starting with empty lists means CreateInputDictionary produces an empty Data, so Data is
        /// never null after construction.
        /// </summary>
        public InputColorSpaceViewModel()
        {
            this.DisplayListItems = new List<IListItem>();
            this.DisplayGroupTraits = new List<GroupTrait>();

            this.CreateInputDictionary();
        }

        /// <summary>
        /// Get list items to show.
        /// </summary>
        public List<IListItem> DisplayListItems { get; private set; }

        /// <summary>
        /// Order matters: CreateInputDictionary(ColorBankCollection) reads collection entries by
        /// each trait's position in this list.
        /// </summary>
        public List<GroupTrait> DisplayGroupTraits { get; set; }

        public ObservationConditionItem ObservationConditionItem { get; set; }

        /// <summary>
        /// Only CreateInputDictionary(ColorBankCollection) reads this flag; the default-value
        /// overload always builds editable cells for non-trait columns.
        /// </summary>
        public bool IsReadOnly { get; set; }

        public bool IsUsed
        {
            get => _isUsed;
            set => SetProperty(ref _isUsed, value);
        }

        /// <summary>
        /// Get caption of GroupTabs that contain ControlView. 
        /// </summary>
        public string TabName
        {
            get => _tabName;
            set => SetProperty(ref _tabName, value);
        }

        /// <summary>
        /// Keys pair the trait's DispString() with the item Id as text, e.g. Id 1001 becomes
        /// "1001". Two traits with the same display string, or two columns with the same Id, make
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<(string, string), IColorSpaceItem> Data { get; private set; }


        /// <summary>
        /// Returns one value per non-trait column for the given trait. A trait or column missing
        /// from Data makes the indexer throw KeyNotFoundException.
        /// </summary>
        public Dictionary<IListItem,double> GetParameter(GroupTrait trait)
        {
            var results = new Dictionary<IListItem, double>();

            foreach (var item in DisplayListItems)
            {
                if (item is GroupTraitListItem)
                {
                    continue;
                }

                var parameter = Data[(trait.DispString(), item.Id.ToString())].Parameter;

                results.Add(item, parameter);
            }

            return results;
        }

        /// <summary>
        /// Takes the other instance's list and dictionary references as they are, so later edits
        /// through either view model are seen by both.
        /// </summary>
        public void Restore(InputColorSpaceViewModel olddata)
        {
            DisplayListItems = olddata.DisplayListItems;
            DisplayGroupTraits = olddata.DisplayGroupTraits;
            Data = olddata.Data;
            ObservationConditionItem = olddata.ObservationConditionItem;

            _existData = true;

            RaisePropertyChanged("ExistData");
        }

        public void Restore(Target target, IEnumerable<IListItem> listItems)
        {
            // The target must be a Sample, or the cast throws InvalidCastException. Traits and
            // columns are set first because CreateInputDictionary and SetObserverIlluminant
            // iterate them.
            DisplayGroupTraits = ((Sample)target).Data.Traits.GroupTraits;
            DisplayListItems = listItems.ToList();
            CreateInputDictionary(((Sample)target).Data.Colors);
            SetObserverIlluminant();

            _existData = true;

            RaisePropertyChanged("ExistData");
        }

        /// <summary>
        /// Display data in this GridTable.
        /// </summary>
        /// <param name="grouptraits"></param>
        /// <param name="listItems"></param>
        public void SetColorData(IEnumerable<GroupTrait> grouptraits, IEnumerable<IListItem> listItems)
        {
            _existData = true;

            // A null listItems gives an empty column list, but a null grouptraits throws at
            // ToList.
            if (listItems != null)
            {
                DisplayListItems = listItems.ToList();
            }
            else
            {
                DisplayListItems = new List<IListItem>();
            }

            DisplayGroupTraits = grouptraits.ToList();

            CreateInputDictionary();
            SetObserverIlluminant();
        }

        /// <summary>
        /// Create dictionary of ColorSpaceItem with default values.
        /// </summary>
        public void CreateInputDictionary()
        {
            // Replaces Data outright, so cells from an earlier build are dropped. With 2 traits
            // and 3 columns this adds 6 cells: trait-name display cells for GroupTraitListItem
            // columns and default editable cells for the rest.
            Data = new Dictionary<(string, string), IColorSpaceItem>();

            foreach (var trait in DisplayGroupTraits)
            {
                foreach (var item in DisplayListItems)
                {
                    if (item is GroupTraitListItem)
                    {
                        Data.Add((trait.DispString(), item.Id.ToString()), new ColorSpaceDisplayItem(trait, item));
                    }
                    else
                    {
                        Data.Add((trait.DispString(), item.Id.ToString()), new ColorSpaceInputItem(trait, item));
                    }
                }
            }

            RaisePropertyChanged("Data");
        }

        /// <summary>
        /// Create dictionary of ColorSpaceItem and set values from ColorCollection<br></br>
        /// called from Restore(Target target, IEnumerable&lt;IListItem&gt; listItems) 
        /// </summary>
        /// <param name="collection"></param>
        public void CreateInputDictionary(ColorBankCollection collection)
        {
            // Trait i reads collection[i], so the collection needs at least as many entries as
            // DisplayGroupTraits has.
            Data = new Dictionary<(string, string), IColorSpaceItem>();

            foreach (var trait in DisplayGroupTraits)
            {
                // IndexOf returns the first equal trait, so equal traits would all read the same
                // collection entry.
                int idx = DisplayGroupTraits.IndexOf(trait);
                foreach (var item in DisplayListItems)
                {
                    if (item is GroupTraitListItem)
                    {
                        Data.Add((trait.DispString(), item.Id.ToString()), new ColorSpaceDisplayItem(trait, item));

                        continue;
                    }

                    // Columns that are neither GroupTraitListItem nor ColorListItem get no entry
                    // in Data, so a later GetParameter for them finds no key.
                    var colorItem = item as ColorListItem;

                    if (colorItem == null)
                    {
                        continue;
                    }

                    double value = 0d;

                    // The user illuminant's GUID is passed when one is set, otherwise an empty
                    // string.
                    var iuname = colorItem.ObservationConditionItem.UserIlluminant != null ? colorItem.ObservationConditionItem.UserIlluminant.GUID : string.Empty;
                    // If TryGetXYZ fails, xyz is not used and the cell keeps the value 0.
                    bool hasXyz = collection[idx].TryGetXYZ(colorItem.ObservationConditionItem.Observer, colorItem.ObservationConditionItem.Illuminant, iuname, out ColorXYZ xyz);

                    // When TryGetXYZ fails, the switch uses 0, which matches no case, so the cell
                    // gets 0. Ids not listed also give 0. Example: Id 1002 with XYZ found takes
                    // xyz.Y.
                    switch (hasXyz ? item.Id : 0)
                    {
                        case 1001: // X
                            value = xyz.X;
                            break;
                        case 1002: // Y
                            value = xyz.Y;
                            break;
                        case 1003: // Z
                            value = xyz.Z;
                            break;
                        case 1101: // LWS
                            // The result is cast with as; if Calculate returns another result
                            // type, the cast gives null and reading Value throws
                            // NullReferenceException.
                            value = (CalcColor.Calculate(xyz, 1101, colorItem.ObservationConditionItem, new CalcParam(1101)) as NumericalEvaluationResult).Value;
                            break;
                        case 1102: // aWS
                            value = (CalcColor.Calculate(xyz, 1102, colorItem.ObservationConditionItem, new CalcParam(1102)) as NumericalEvaluationResult).Value;
                            break;
                        case 1103: // bWS
                            value = (CalcColor.Calculate(xyz, 1103, colorItem.ObservationConditionItem, new CalcParam(1103)) as NumericalEvaluationResult).Value;
                            break;
                        case 1601: // sRGB R
                            value = (CalcColor.Calculate(xyz, 1601, colorItem.ObservationConditionItem, new CalcParam(1601)) as NumericalEvaluationResult).Value;
                            break;
                        case 1602: // sRGB G
                            value = (CalcColor.Calculate(xyz, 1602, colorItem.ObservationConditionItem, new CalcParam(1602)) as NumericalEvaluationResult).Value;
                            break;
                        case 1603: // sRGB B
                            value = (CalcColor.Calculate(xyz, 1603, colorItem.ObservationConditionItem, new CalcParam(1603)) as NumericalEvaluationResult).Value;
                            break;
                    }

                    // Rounds to two decimals, with halves rounded away from zero: 2.125 becomes
                    // 2.13, where banker's rounding would give 2.12.
                    value = Math.Round(value, 2, MidpointRounding.AwayFromZero);

                    IColorSpaceItem valueItem;
                    // Read-only mode stores a display cell whose text is fixed from the value, so
                    // the cell cannot be edited.
                    if (this.IsReadOnly)
                    {
                        valueItem = new ColorSpaceDisplayItem(trait, item, value);
                    }
                    else
                    {
                        valueItem = new ColorSpaceInputItem(trait, item, value);
                    }

                    Data.Add((trait.DispString(), item.Id.ToString()), valueItem);
                }
            }

            RaisePropertyChanged("Data");
        }

        public bool ExistData()
        {
            return _existData;
        }

        /// <summary>
        /// An empty current column list counts as changed. Any changed item makes the result true.
        /// </summary>
        public bool IsItemChanged(IEnumerable<IListItem> items)
        {
            if (!DisplayListItems.Any())
            {
                return true;
            }

            bool result = false;

            foreach (var item in items)
            {
                if (item is GroupTraitListItem)
                {
                    // Trait columns count as changed when the current list holds no equal item
                    // under List.Contains.
                    result |= !DisplayListItems.Contains(item);
                }
                else if (item is ColorListItem)
                {
                    // Color columns are matched by Id alone; a new Id with no match in the current
                    // list marks a change.
                    var oldItem = DisplayListItems.Where(i => i.Id == item.Id).FirstOrDefault();

                    if (oldItem == null)
                    {
                        result = true;
                    }
                    else
                    {
                        // The old column's observation condition is compared with the condition
                        // stored on this view model, not with the new item's own condition.
                        result |= IsObervationItemChanged((oldItem as ColorListItem).ObservationConditionItem);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Order-sensitive: current traits [A, B] against [B, A] count as changed. An empty current
        /// list always counts as changed.
        /// </summary>
        public bool IsGroupTraitChanged(IEnumerable<GroupTrait> traits)
        {
            if (!DisplayGroupTraits.Any())
            {
                return true;
            }

            return !DisplayGroupTraits.SequenceEqual(traits);
        }

        public bool IsObervationItemChanged(ObservationConditionItem item)
        {
            return ObservationConditionItem != item;
        }

        private void SetObserverIlluminant()
        {
            // Only the first ColorListItem's condition is taken, as a deep clone. With no color
            // columns, ObservationConditionItem keeps its earlier value.
            var item = DisplayListItems.Where(i => i is ColorListItem).FirstOrDefault();

            if (item != null)
            {
                ObservationConditionItem = (item as ColorListItem).ObservationConditionItem.DeepClone();
            }
        }
    }

    /// <summary>
    /// Editable cell that raises change notifications on Parameter. Its min and max are set once in
    /// the constructor from ListItem.Id.
    /// </summary>
    public class ColorSpaceInputItem : BindableBase, IColorSpaceItem
    {
        private readonly GroupTrait groupTrait;
        private readonly IListItem listItem;

        private double _parameter;
        private decimal maxValue;
        private decimal minValue;

        public ColorSpaceInputItem(GroupTrait trait, IListItem item)
        {
            groupTrait = trait;
            listItem = item;

            // A cell with Id 1601 starts at 0.01, and every other cell starts at 0.
            if (item.Id == 1601)
            {
                this.Parameter = 0.01;
            }
            else
            {
                this.Parameter = 0;
            }

            SetValueRange();
        }

        public ColorSpaceInputItem(GroupTrait trait, IListItem item, double parameter)
        {
            groupTrait = trait;
            listItem = item;
            this.Parameter = parameter;

            SetValueRange();
        }


        public double Parameter
        {
            get => this._parameter;
            set => SetProperty(ref _parameter, value);
        }

        public decimal MaxValue
        {
            get => maxValue;
            private set => maxValue = value;
        }

        public decimal MinValue
        {
            get => minValue;
            private set => minValue = value;
        }

        public GroupTrait GroupTrait => groupTrait;

        public IListItem ListItem => listItem;

        public bool HasValue => true;

        /// <summary>
        /// Ids not listed here leave both bounds at the decimal default of 0. Example: Lab_a gets
        /// -300 to 300.
        /// </summary>
        private void SetValueRange()
        {
            switch (this.ListItem.Id)
            {
                case (int)ListItemCode.XYZ_X:
                case (int)ListItemCode.XYZ_Y:
                case (int)ListItemCode.XYZ_Z:
                case (int)ListItemCode.Lab_L:
                    MaxValue = 300;
                    MinValue = 0;
                    break;

                case (int)ListItemCode.Lab_a:
                case (int)ListItemCode.Lab_b:
                case (int)ListItemCode.sRGBG:
                case (int)ListItemCode.sRGBB:
                    MaxValue = 300;
                    MinValue = -300;
                    break;

                case (int)ListItemCode.sRGBR:
                    MaxValue = 300;
                    MinValue = (decimal)0.01;
                    break;
            }
        }
    }

    /// <summary>
    /// Not a BindableBase, so setting Parameter raises no notification, and the display text is
    /// fixed at construction.
    /// </summary>
    public class ColorSpaceDisplayItem : IColorSpaceItem
    {
        private readonly bool hasValue;
        private readonly GroupTrait groupTrait;
        private readonly IListItem listItem;

        private string _dispString;
        private double _parameter;

        public ColorSpaceDisplayItem(GroupTrait trait, IListItem item)
        {
            hasValue = false;

            groupTrait = trait;
            listItem = item;

            // Reads the GroupTrait property, which returns the groupTrait field, so the field must
            // be assigned before this line.
            _dispString = GroupTrait.DispString();
        }

        public ColorSpaceDisplayItem(GroupTrait trait, IListItem item, double parameter)
        {
            hasValue = true;

            groupTrait = trait;
            listItem = item;
            this.Parameter = parameter;

            // The text comes from double.ToString with the current culture, so 1.5 may show as
            // "1,5".
            _dispString = parameter.ToString();
        }

        public bool HasValue => hasValue;

        public double Parameter
        {
            get => _parameter;
            set => _parameter = value;
        }

        public string DispString => this._dispString;

        public GroupTrait GroupTrait => this.groupTrait;

        public IListItem ListItem => this.listItem;
    }
}
