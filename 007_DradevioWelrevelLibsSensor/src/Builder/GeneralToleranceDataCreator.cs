/*
 * Turns a bank's tolerance settings into flat sensor tolerance records. The generic
 * CreateToleranceData walks each group key of the collection, maps the group to a tolerance type
 * and passes that group's tolerances to CreateSensorToleranceDataList, which builds one record per
 * non-null tolerance. The collection's total tolerance is then added under the Physical type. For
 * SensorToleranceData records, SetSensorToleranceData fills in the id, the observation condition,
 * the parametric coefficients and the tolerance values, in that order. A second overload copies
 * existing records and gives each copy a new warning level.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Property = DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Builder
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls.
    /// </summary>
    public class GeneralToleranceDataCreator : ISensorToleranceDataCreator
    {
        public GeneralToleranceDataCreator()
        {
        }

        /// <summary>
        /// Runs the generic overload with SensorToleranceData, so every record gets the full fill
        /// from SetSensorToleranceData, then re-lists the records as the interface type.
        /// </summary>
        public IList<ISensorToleranceData> CreateToleranceData(BankToleranceCollection bankToleranceCollection, bool isAdjust = false)
        {
            return CreateToleranceData<SensorToleranceData>(bankToleranceCollection, isAdjust).Cast<ISensorToleranceData>().ToList();
        }

        /// <summary>
        /// Copies each record and gives every copy the warning level passed in; the originals are
        /// not changed.
        /// </summary>
        public IList<ISensorToleranceData> CreateToleranceData(IEnumerable<ISensorToleranceData> dataList, int warningLevel)
        {
            // Keeps the order of the input; an empty input gives an empty list.
            var toleranceData = new List<ISensorToleranceData>();
            foreach (var data in dataList)
            {
                var copy = data.DeepCopy();
                copy.WarningLevel = warningLevel;
                toleranceData.Add(copy);
            }

            return toleranceData;
        }

        /// <summary>
        /// Output order is the records for each group key, in the order the collection enumerates
        /// its keys, followed by the total tolerance records. A T other than SensorToleranceData
        /// receives only its tolerance type and warning level.
        /// </summary>
        public IList<T> CreateToleranceData<T>(BankToleranceCollection bankToleranceCollection, bool isAdjust = false) where T : ISensorToleranceData, new()
        {
            var toleranceData = new List<T>();
            // Read once, so every record from this call, the total ones included, shares the
            // collection's warning level.
            var warningLevel = bankToleranceCollection.WarningLevel;

            BankTolerance bankTolerance;
            SensorToleranceTypeEnum sensorToleranceType;
            foreach (var groupTrait in bankToleranceCollection.Keys)
            {
                if (!TryConvert(groupTrait, out sensorToleranceType))
                    continue;

                // Looks up the tolerance stored under this key; a key with no entry adds nothing.
                if (!bankToleranceCollection.TryGetValue(groupTrait, out bankTolerance))
                    continue;

                toleranceData.AddRange(CreateSensorToleranceDataList<T>(bankTolerance, sensorToleranceType, warningLevel));
            }

            // The total tolerance is not one of the keyed groups, so it is added separately and is
            // always labelled Physical, whatever the groups before it were.
            bankTolerance = bankToleranceCollection.TotalTolerance;
            toleranceData.AddRange(CreateSensorToleranceDataList<T>(bankTolerance, SensorToleranceTypeEnum.Physical, warningLevel));

            return toleranceData;
        }

        /// <summary>
        /// Builds one record per entry of bankTolerance.Tolerances and skips NullTolerance entries.
        /// For example, three entries with one NullTolerance give two records.
        /// </summary>
        private IList<T> CreateSensorToleranceDataList<T>(BankTolerance bankTolerance, SensorToleranceTypeEnum sensorToleranceType, int warningLevel) where T : ISensorToleranceData, new()
        {
            IList<T> toleranceData = new List<T>();
            foreach (var kv in bankTolerance.Tolerances)
            {
                var listItem = kv.Key;
                var tolerance = kv.Value;
                if (tolerance is NullTolerance)
                    continue;

                // Type and warning level are set before any lookup, so a record keeps them even
                // when the id conversion later fails.
                var data = new T()
                {
                    ToleranceType = sensorToleranceType,
                    WarningLevel = warningLevel
                };

                // Only SensorToleranceData records get an id, list-item fields and tolerance
                // values; other record types are added as they are.
                if (data is SensorToleranceData sensorToleranceData)
                    SetSensorToleranceData(ref sensorToleranceData, listItem, tolerance);

                toleranceData.Add(data);
            }

            return toleranceData;
        }

        /// <summary>
        /// Fills the record in steps: the id, then the list-item fields, then the tolerance values.
        /// If the list item's id has no sensor id, the method returns at once, and the record stays
        /// in the output with only its type and warning level.
        /// </summary>
        private void SetSensorToleranceData(ref SensorToleranceData data, IListItem listItem, ITolerance tolerance)
        {
            SensorToleranceIdEnum sensorToleranceId;
            if (!TryConvert((ListItemCode)listItem.Id, out sensorToleranceId))
                return;

            data.ToleranceId = sensorToleranceId;

            // Only colour items carry an observer, an illuminant and the L, C and H coefficients.
            // Physical items add nothing here, and items of any other kind go straight to the
            // tolerance values.
            if (listItem is ColorListItem)
            {
                var colorListItem = (ColorListItem)listItem;
                SetListItemData(ref data, colorListItem);
                SetParametricCoefData(ref data, colorListItem.CalcColorParameters);
            }
            else if (listItem is PhysicalListItem)
            {
                var physicalListItem = (PhysicalListItem)listItem;
                SetListItemData(ref data, physicalListItem);
            }

            SetToleranceData(ref data, tolerance);
        }

        /// <summary>
        /// Tries the SDK conversion first and casts its numeric value straight to
        /// SensorToleranceIdEnum, so this depends on the two enums sharing values. Codes that the
        /// SDK maps to TOLERANCE_ID_NONE fall through to the switch, where only
        /// Diff_Haze_ASTM_D1003_97_C is mapped, to L99. Every other code returns false and leaves
        /// the output at NONE.
        /// </summary>
        private bool TryConvert(ListItemCode listItemCode, out SensorToleranceIdEnum outSensorToleranceId)
        {
            outSensorToleranceId = SensorToleranceIdEnum.NONE;

            var cmmiToleranceId = listItemCode.ConvertToCMMISDKToleranceId();
            if (cmmiToleranceId != Dradevio.CMMISDK.API._CMMISDK_ToleranceId.TOLERANCE_ID_NONE)
            {
                outSensorToleranceId = (SensorToleranceIdEnum)cmmiToleranceId;
                return true;
            }

            switch (listItemCode)
            {
                case ListItemCode.Diff_Haze_ASTM_D1003_97_C:
                    outSensorToleranceId = SensorToleranceIdEnum.L99;
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Starts from the SDK tolerance type cast to SensorToleranceTypeEnum, then overrides it.
        /// Sci and Sce groups get the specular component types, and a group whose Property matches
        /// one of the 18 listed geometries gets the matching multi-angle type. A group that matches
        /// none of these keeps the cast SDK value, and the method returns true in every case.
        /// </summary>
        private bool TryConvert(GroupTrait groupTrait, out SensorToleranceTypeEnum outSensorToleranceType)
        {
            var cmiToleranceType = groupTrait.ConvertToCMMISDKToleranceType();
            outSensorToleranceType = (SensorToleranceTypeEnum)cmiToleranceType;

            if (GroupTrait.Sci.Equals(groupTrait))
            {
                outSensorToleranceType = SensorToleranceTypeEnum.SpecularComponent_SCI;
            }
            else if (GroupTrait.Sce.Equals(groupTrait))
            {
                outSensorToleranceType = SensorToleranceTypeEnum.SpecularComponent_SCE;
            }
            else if (groupTrait.Properties != null)
            {
                if (groupTrait.Property == Property.Geometry.Geo_45_m15as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_m15_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_15as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_15_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_25as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_25_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_45as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_45_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_75as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_75_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_110as_DP)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_110_DP;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_m15as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_m15_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_15as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_15_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_25as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_25_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_45as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_45_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_75as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_75_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_110as_Left)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_110_Left;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_m15as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_m15_Right;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_15as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_15_Right;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_25as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_25_Right;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_45as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_45_Right;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_75as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_75_Right;
                }
                else if (groupTrait.Property == Property.Geometry.Geo_45_110as_Right)
                {
                    outSensorToleranceType = SensorToleranceTypeEnum.MultiAngle_110_Right;
                }
            }
            return true;
        }

        private void SetListItemData(ref SensorToleranceData data, ColorListItem colorListItem)
        {
            // Observer and illuminant come from the item's observation condition and pass through
            // the extension converters into the sensor enums.
            var observationCondition = colorListItem.ObservationConditionItem;
            data.Observer = observationCondition.Observer.ConvertToObserverEnum();
            data.Illuminant = observationCondition.Illuminant.ConvertToIlluminantEnum();
        }

        /// <summary>
        /// Leaves the record unchanged; physical items contribute no list-item fields.
        /// </summary>
        private void SetListItemData(ref SensorToleranceData data, PhysicalListItem physicalListItem)
        {
        }

        /// <summary>
        /// A null collection leaves all three coefficients untouched. Each of L, C and H is copied
        /// only if present, so a collection holding just L sets ParametricValueL and leaves C and H
        /// at the record's defaults.
        /// </summary>
        private void SetParametricCoefData(ref SensorToleranceData data, CalcColorParameterCollection calcColorParameters)
        {
            if (calcColorParameters is null)
            {
                return;
            }

            double value;
            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.L, out value))
            {
                data.ParametricValueL = value;
            }

            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.C, out value))
            {
                data.ParametricValueC = value;
            }

            if (calcColorParameters.TryGetValue(CalcColorParameterEnum.H, out value))
            {
                data.ParametricValueH = value;
            }
        }

        /// <summary>
        /// Picks the layout by tolerance kind. NormTolerance fills one distance value and its
        /// enabled flag, marked Normal, and UpperLowerTolerance fills both bounds and their flags,
        /// marked UpperLower. Any other kind leaves ToleranceDataType and all the values as new T()
        /// set them.
        /// </summary>
        private void SetToleranceData(ref SensorToleranceData data, ITolerance tolerance)
        {
            if (tolerance is NormTolerance normTolerance)
            {
                data.ToleranceDataType = ToleranceDataTypeEnum.Normal;
                data.EnabledToleranceValue = normTolerance.Distance.Enabled;
                data.ToleranceValue = normTolerance.Distance.Value;
            }
            else if (tolerance is UpperLowerTolerance upperLowerTolerance)
            {
                data.ToleranceDataType = ToleranceDataTypeEnum.UpperLower;
                data.EnabledToleranceUpperValue = upperLowerTolerance.Upper.Enabled;
                data.ToleranceUpperValue = upperLowerTolerance.Upper.Value;
                data.EnabledToleranceLowerValue = upperLowerTolerance.Lower.Enabled;
                data.ToleranceLowerValue = upperLowerTolerance.Lower.Value;
            }
        }
    }
}
