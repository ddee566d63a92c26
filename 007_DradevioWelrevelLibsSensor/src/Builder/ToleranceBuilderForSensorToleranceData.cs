/*
 * Turns a list of sensor tolerance records into a BankToleranceCollection through one shared
 * ToleranceSetCollectionBuilder. Build calls PreBuild, which chooses a path from the runtime type
 * of the first record only. The box path adds a list item and tolerance values for each record,
 * groups the items by trait and derives judgeable flags and the warning level. The elliptical path
 * only creates an empty NoTrait group and sets the warning level. The list given to the
 * constructor is kept by reference, so AddToleranceData grows the caller's list as well.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor.Builder
{
    public class ToleranceBuilderForSensorToleranceData
    {
        #region Currently

        private ToleranceSetCollectionBuilder _builder;

        private IList<ISensorToleranceData> _toleranceDataList;

        #endregion

        public ToleranceBuilderForSensorToleranceData(IList<ISensorToleranceData> toleranceDataList)
        {
            _builder = new ToleranceSetCollectionBuilder();
            _toleranceDataList = toleranceDataList;
        }

        public ToleranceBuilderForSensorToleranceData AddToleranceData(params ISensorToleranceData[] toleranceDatas)
        {
            foreach (var toleranceData in toleranceDatas) {
                _toleranceDataList.Add(toleranceData);
            }
            return this;
        }

        public BankToleranceCollection Build()
        {
            return PreBuild().Build();
        }

        private ToleranceSetCollectionBuilder PreBuild()
        {
            // An empty list returns the builder unchanged, with no groups and no warning level
            // set; this guard also keeps GetWarningLevel from indexing an empty list.
            if (_toleranceDataList.Count == 0) return _builder;
            // Only the first record is type-checked, but BuildForBox casts every record, so a list
            // that mixes record types throws InvalidCastException during enumeration.
            return IsSensorToleranceData(_toleranceDataList[0]) ? BuildForBox() : BuildForElliptical();
        }

        private ToleranceSetCollectionBuilder BuildForBox()
        {
            #region Param

            // Collects one judgeable flag per record under its trait; records with a null trait
            // feed noTraitTotalResults instead.
            var serialResults = new Dictionary<GroupTrait, IList<bool>>();
            var noTraitTotalResults = new List<bool>();
            var toleranceTypes = GetToleranceTypes();

            #endregion

            #region Build

            foreach (SensorToleranceData toleranceData in _toleranceDataList.Cast<SensorToleranceData>()) {
                var trait = toleranceData.ToleranceType.ConvertToGroupTrait();
                // The trait is forced to NoTrait only when the whole list has exactly one distinct
                // tolerance type and it is one of the three specular types. For example, all
                // records SpecularComponent_SCI gives NoTrait, while a mix of SCI and SCE records
                // keeps the converted traits.
                if (toleranceTypes.Length == 1 && (toleranceTypes[0] == SensorToleranceTypeEnum.SpecularIncludingExcluded ||
                                                   toleranceTypes[0] == SensorToleranceTypeEnum.SpecularComponent_SCI ||
                                                   toleranceTypes[0] == SensorToleranceTypeEnum.SpecularComponent_SCE)) {
                    trait = GroupTrait.NoTrait;
                }
                var listItem = CreateListItem(toleranceData);
                // Records without a usable list item code are skipped entirely, so they add no
                // item and no judgeable flag.
                if (listItem == null) continue;
                ToleranceSetBuilder toleranceSetBuilder = null;
                // An item with a trait goes into its trait group and is also added to the total
                // set. An item with a null trait goes only into the total set, through the Add
                // below.
                if (trait != null) {
                    toleranceSetBuilder = _builder.ToleranceFor(trait);
                    _builder.ToleranceForTotal().Add(listItem);
                } else {
                    toleranceSetBuilder = _builder.ToleranceForTotal();
                }
                var tBuilder = toleranceSetBuilder.Add(listItem);
                SetToleranceValue(tBuilder, toleranceData, out var judgeable);
                if (trait != null) {
                    if (!serialResults.TryGetValue(trait, out var sResults)) {
                        sResults = new List<bool>();
                        serialResults.Add(trait, sResults);
                    }

                    sResults.Add(judgeable);
                } else {
                    noTraitTotalResults.Add(judgeable);
                }
            }

            var groupJudgeable = new Dictionary<GroupTrait, bool>();
            // A group is judgeable if any of its records has an enabled limit; for example, flags
            // [false, true] give true.
            foreach (var (key, value) in serialResults.Select(x => (x.Key, x.Value.Any(y => y)))) {
                groupJudgeable.Add(key, value);
            }

            _builder.SetGroupJudgeable(groupJudgeable);
            // Only null-trait records decide total judgeability. Trait records copied into the
            // total set do not count, and no null-trait records gives false.
            _builder.SetTotalJudgeable(noTraitTotalResults.Any(x => x));
            #endregion

            var warningLevel = GetWarningLevel();
            _builder.SetWarningLevel(warningLevel);
            return _builder;
        }

        private bool IsSensorToleranceData(ISensorToleranceData toleranceData)
        {
            return toleranceData is SensorToleranceData;
        }


        private int GetWarningLevel()
        {
            // This takes the warning level from the first record only, and callers reach it only
            // after the non-empty check in PreBuild.
            return _toleranceDataList[0].WarningLevel;
        }

        private ToleranceDataTypeEnum GetToleranceDataType()
        {
            return _toleranceDataList.GroupBy(x => x.ToleranceDataType).Select(x => x.Key).FirstOrDefault();
        }

        private SensorToleranceTypeEnum[] GetToleranceTypes()
        {
            return _toleranceDataList.GroupBy(x => x.ToleranceType).Select(x => x.Key).ToArray();
        }

        private IEnumerable<ISensorToleranceData> GetToleranceDataList(SensorToleranceTypeEnum sensorToleranceTypeEnum)
        {
            return _toleranceDataList.Where(x => x.ToleranceType == sensorToleranceTypeEnum).ToArray();
        }

        private IListItem CreateListItem(SensorToleranceData toleranceData)
        {
            var listItemCode = toleranceData.ToleranceId.ConvertToListItemCode(toleranceData.Observer, toleranceData.Illuminant);
            // A zero code means the id, observer and illuminant combination has no mapping, and
            // the caller then skips the record.
            if (listItemCode == (ListItemCode)0) return null;
            var listItem = ListItemFactory.Create(listItemCode);
            if (listItem is ColorListItem colorListItem) {
                colorListItem.ObservationConditionItem.Observer = toleranceData.Observer.ConvertToObserverEnum();
                colorListItem.ObservationConditionItem.Illuminant = toleranceData.Illuminant.ConvertToIlluminantEnum();
                // Only CMC and the DE family supply parameters; for other ids the item keeps
                // whatever CalcColorParameters the factory gave it.
                if (TryCreateCalcColorParameterCollection(toleranceData, out var calcColorParameterCollection)) {
                    colorListItem.CalcColorParameters = calcColorParameterCollection;
                }
            }
            return listItem;
        }

        private bool TryCreateCalcColorParameterCollection(SensorToleranceData toleranceData,
            out CalcColorParameterCollection outCalcColorParameterCollection)
        {
            outCalcColorParameterCollection = null;
            var itemList = new List<CalcColorParameter>();
            // CMC takes only the L and C parametric values, while DE00, DE94 and DE also take H.
            switch (toleranceData.ToleranceId) {
                case SensorToleranceIdEnum.CMC:
                    itemList.Add(new CalcColorParameter(CalcColorParameterEnum.L, toleranceData.ParametricValueL));
                    itemList.Add(new CalcColorParameter(CalcColorParameterEnum.C, toleranceData.ParametricValueC));
                    break;

                case SensorToleranceIdEnum.DE00:
                case SensorToleranceIdEnum.DE94:
                case SensorToleranceIdEnum.DE:
                    itemList.Add(new CalcColorParameter(CalcColorParameterEnum.L, toleranceData.ParametricValueL));
                    itemList.Add(new CalcColorParameter(CalcColorParameterEnum.C, toleranceData.ParametricValueC));
                    itemList.Add(new CalcColorParameter(CalcColorParameterEnum.H, toleranceData.ParametricValueH));
                    break;

                default:
                    return false;
            }
            outCalcColorParameterCollection = new CalcColorParameterCollection(itemList);
            return true;
        }

        private void SetToleranceValue(IToleranceBuilder tBuilder, SensorToleranceData toleranceData, out bool outJudgeable)
        {
            // Builder types other than the two handled below get no values and leave judgeable
            // false.
            outJudgeable = false;
            if (tBuilder is NormToleranceBuilder normToleranceBuilder) {
                normToleranceBuilder.Distance.Enabled = toleranceData.EnabledToleranceValue;
                normToleranceBuilder.Distance.Value = toleranceData.ToleranceValue;
                outJudgeable = normToleranceBuilder.Distance.Enabled;
                return;
            }
            if (tBuilder is UpperLowerToleranceBuilder upperLowerToleranceBuilder) {
                upperLowerToleranceBuilder.Upper.Enabled = toleranceData.EnabledToleranceUpperValue;
                upperLowerToleranceBuilder.Upper.Value = toleranceData.ToleranceUpperValue;
                upperLowerToleranceBuilder.Lower.Enabled = toleranceData.EnabledToleranceLowerValue;
                upperLowerToleranceBuilder.Lower.Value = toleranceData.ToleranceLowerValue;
                // Upper/lower tolerances are judgeable when either bound is enabled; for example,
                // upper disabled and lower enabled gives true.
                if (upperLowerToleranceBuilder.Upper.Enabled || upperLowerToleranceBuilder.Lower.Enabled) {
                    outJudgeable = true;
                }
                return;
            }
        }

        private ToleranceSetCollectionBuilder BuildForElliptical()
        {
            // This calls ToleranceFor only to create the NoTrait group; no items or tolerance
            // values from the records are added on this path.
            _builder.ToleranceFor(GroupTrait.NoTrait);
            _builder.SetWarningLevel(GetWarningLevel());
            return _builder;
        }

    }
} 
