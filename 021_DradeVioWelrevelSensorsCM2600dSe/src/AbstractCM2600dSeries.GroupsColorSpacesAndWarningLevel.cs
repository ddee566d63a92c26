/*
 * Implements the sensor interface members that talk to a CM2600d-series device about user
 * calibration, target numbers, observer and illuminant pairs, color space, color-difference
 * formula, custom indexes and default tolerances. Most readers first fetch the device's
 * environment condition through GetEnvironmentConditionMain(1) and map its color space to the
 * interface's enums, so each call makes a fresh device round trip. The calibration members send
 * and receive serial commands through _serialCommandRunner and check the response code before they
 * update local state. Group names and warning levels are not stored on the device, so those
 * members return empty results or do nothing.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// Sends 0 for Off and the value from CalEnabledOn() for On. All four geometry calibration
        /// flags are set only after the response code has been validated, and then they are pushed
        /// to the current measurement area before the status is refreshed.
        /// </summary>
        [Execute]
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            USS_Command uSS_Command = new USS_Command();
            int value = 0;
            if (calEnable == SensorEnableOnOffEnum.On)
            {
                value = CalEnabledOn();
            }
            ((SerialCommandParameter_t<int>)uSS_Command.Send_UserCalEnable).Value = value;
            _serialCommandRunner.Execute(uSS_Command);
            CommandResponseValidate(((StringCommandParameter)uSS_Command.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
            _userCalibrationModeMavSci = calEnable == SensorEnableOnOffEnum.On;
            _userCalibrationModeMavSce = calEnable == SensorEnableOnOffEnum.On;
            _userCalibrationModeSavSci = calEnable == SensorEnableOnOffEnum.On;
            _userCalibrationModeSavSce = calEnable == SensorEnableOnOffEnum.On;
            UserCalibrationModeUpdate(MeasurementArea);
            StatusUpdate();
        }

        /// <summary>
        /// Any value the device returns other than the one from CalEnabledOn() is reported as Off.
        /// The measurement mode is always Reflectance, whatever the device holds.
        /// </summary>
        [Execute]
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            USR_Command uSR_Command = new USR_Command();
            _serialCommandRunner.Execute(uSR_Command);
            CommandResponseValidate(((StringCommandParameter)uSR_Command.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII));
            calEnable = SensorEnableOnOffEnum.Off;
            if (((SerialCommandParameter_t<int>)uSR_Command.Recv_UserCalEnable).Value == CalEnabledOn())
            {
                calEnable = SensorEnableOnOffEnum.On;
            }
            UserCalibrationModeUpdate(MeasurementArea);
            measMode = SensorMeasModeEnum.Reflectance;
        }

        /// <summary>
        /// Numbers the targets from 1 to _standardDataCount - 1. For example, a count of 5 gives 1,
        /// 2, 3 and 4, and a count of 1 gives an empty list. The list is built at once, so callers
        /// get a snapshot rather than a deferred query.
        /// </summary>
        [Execute]
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource)
        {
            StatusUpdate();
            return Enumerable.Range(1, _standardDataCount - 1).ToList();
        }

        /// <summary>
        /// The device keeps no group names, so this returns an empty sequence and WriteGroupNames
        /// discards its input.
        /// </summary>
        public IEnumerable<string> ReadGroupNames()
        {
            return Enumerable.Empty<string>();
        }

        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
        }

        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            return Enumerable.Empty<int>();
        }

        /// <summary>
        /// Reads the environment condition from the device, then turns it into observer and
        /// illuminant pairs through the same helper that ReadDefaultTolerance uses.
        /// </summary>
        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            CM2600dEnvironmentConditionData environmentCondition = GetEnvironmentConditionMain(1);
            return ReadObservationIlluminantsMain(environmentCondition);
        }

        /// <summary>
        /// Builds a per-trait tolerance set and a total tolerance set for the geometry of the
        /// measured data. The combined SCI+SCE geometries get one group each for Sci and Sce. The
        /// single geometries get one NoTrait group. Any other geometry leaves the trait list empty,
        /// so no tolerance entries are made.
        /// </summary>
        [Execute]
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            CM2600dEnvironmentConditionData environmentCondition = GetEnvironmentConditionMain(1);
            List<GroupTrait> groupTraits = new List<GroupTrait>();
            switch (GetGeometry(measuredData))
            {
                case TDS_SpecularComponentEnum.MavSci:
                case TDS_SpecularComponentEnum.SavSci:
                    groupTraits.Add(GroupTrait.NoTrait);
                    break;
                case TDS_SpecularComponentEnum.MavSce:
                case TDS_SpecularComponentEnum.SavSce:
                    groupTraits.Add(GroupTrait.NoTrait);
                    break;
                case TDS_SpecularComponentEnum.MavSciSce:
                case TDS_SpecularComponentEnum.SavSciSce:
                    groupTraits.Add(GroupTrait.Sci);
                    groupTraits.Add(GroupTrait.Sce);
                    break;
            }
            // Keyed by list item and trait, each entry holds the tolerance source for one group.
            // totalToleranceByItem keeps only the first entry seen for each item, for use in the
            // total set.
            Dictionary<(IListItem, GroupTrait), ToleranceBaseData> toleranceByItemAndTrait = new Dictionary<(IListItem, GroupTrait), ToleranceBaseData>();
            Dictionary<IListItem, ToleranceBaseData> totalToleranceByItem = new Dictionary<IListItem, ToleranceBaseData>();
            SensorObserverIlluminant firstObserverIlluminant = null;
            SensorObserverIlluminant[] observerIlluminants = ReadObservationIlluminantsMain(environmentCondition).ToArray();
            ObservationConditionItem firstCondition = null;
            // The observer and illuminant list is walked with its index, and the walk stops at the
            // first repeat of the first pair. For example, D65/10, A/10, D65/10 handles only the
            // first two.
            foreach (var item2 in observerIlluminants.Select((SensorObserverIlluminant item, int i) => (item, i)))
            {
                SensorObserverIlluminant item = item2.item;
                if (firstObserverIlluminant == null)
                {
                    firstObserverIlluminant = item;
                    firstCondition = new ObservationConditionItem
                    {
                        Observer = item.Observer.ConvertToObserverEnum(),
                        Illuminant = item.Illuminant.ConvertToIlluminantEnum()
                    };
                }
                else if (firstObserverIlluminant.Observer == item.Observer && firstObserverIlluminant.Illuminant == item.Illuminant)
                {
                    break;
                }
                ObservationConditionItem observationCondition = new ObservationConditionItem
                {
                    Observer = item.Observer.ConvertToObserverEnum(),
                    Illuminant = item.Illuminant.ConvertToIlluminantEnum()
                };
                List<ListItemCode> listItemCodes = GetListItemCodes(environmentCondition.ColorSpace);
                for (int i = 0; i < listItemCodes.Count; i++)
                {
                    ListItemCode listItemCode = listItemCodes[i];
                    // Each item gets both the current condition and the first one, so that items
                    // can refer to the first observer and illuminant.
                    IListItem listItem = CreateColorListItem(listItemCode, observationCondition, firstCondition);
                    if (!IsAvailableListItem(listItem))
                    {
                        continue;
                    }
                    // A brightness item is kept only for the indexes that IsNecessaryBrightness
                    // accepts. An MI item is kept only when IsNecessaryMI, given every illuminant
                    // in the list and this index, allows it.
                    if (IsBrightness(listItem) && !IsNecessaryBrightness(item2.i))
                    {
                        continue;
                    }
                    if (IsMI(listItem) && !IsNecessaryMI(from observerIlluminant in observerIlluminants
                                                         select observerIlluminant.Illuminant, item2.i))
                    {
                        continue;
                    }
                    foreach (GroupTrait trait in groupTraits)
                    {
                        if (listItem is ColorListItem colorListItem)
                        {
                            colorListItem.CalcColorParameters = CreateCalcColorParameters(listItemCode, environmentCondition.ColorSpace, trait, measuredData);
                        }
                        // i is the item's position in the color space's code list, not in the
                        // observer list. Add throws if the same item and trait pair turns up
                        // twice.
                        ToleranceBaseData value = new ToleranceBaseData(item, trait, SpecularComponentEnum.SCI, null, i);
                        toleranceByItemAndTrait.Add((listItem, trait), value);
                        // Equality is checked with Equals over all entries, so an item equal to
                        // one already stored keeps the earlier tolerance.
                        if (!totalToleranceByItem.Where((KeyValuePair<IListItem, ToleranceBaseData> pair) => Equals(pair.Key, listItem)).Any())
                        {
                            totalToleranceByItem.Add(listItem, value);
                        }
                    }
                }
            }
            // Both queries are deferred, so they are evaluated again on each enumeration. The
            // traits are the distinct traits that received at least one entry. The items are the
            // union of both dictionaries' keys, with duplicates removed.
            IEnumerable<GroupTrait> usedTraits = from item in toleranceByItemAndTrait.Keys
                                                 group item by item.Item2 into item
                                                 select item.Key;
            IEnumerable<IListItem> usedListItems = totalToleranceByItem.Keys.Union(from item in toleranceByItemAndTrait.Keys
                                                                        group item by item.Item1 into item
                                                                        select item.Key);
            Dictionary<GroupTrait, int> countByTrait = new Dictionary<GroupTrait, int>();
            ToleranceSetCollectionBuilder toleranceSetCollectionBuilder = new ToleranceSetCollectionBuilder();
            foreach (IListItem listItem2 in usedListItems)
            {
                foreach (GroupTrait param in usedTraits)
                {
                    int count = 0;
                    // The count returned by SetToleranceBuilderValue is summed per trait across
                    // all items, and countByTrait then decides whether that trait can be judged.
                    if (toleranceByItemAndTrait.TryGetValue((listItem2, param), out var traitTolerance))
                    {
                        count = SetToleranceBuilderValue(toleranceSetCollectionBuilder.ToleranceFor(param).Add(listItem2), (ListItemCode)listItem2.Id, traitTolerance.TdrCommand, traitTolerance.SpecularComponent, traitTolerance.Count, traitTolerance.ObsIll.Condition);
                    }
                    else
                    {
                        // When an item has no entry for this trait, another used trait is looked
                        // up. If there is none, or it has no entry for the item, the item is left
                        // out of this trait's set and adds nothing to its count.
                        GroupTrait groupTrait = usedTraits.Where((GroupTrait item) => !Equals(item, param)).FirstOrDefault();
                        if (!(groupTrait == null) && toleranceByItemAndTrait.TryGetValue((listItem2, groupTrait), out var otherTraitTolerance))
                        {
                            count = SetToleranceBuilderValue(toleranceSetCollectionBuilder.ToleranceFor(param).Add(listItem2), (ListItemCode)listItem2.Id, traitTolerance.TdrCommand, traitTolerance.SpecularComponent, traitTolerance.Count, traitTolerance.ObsIll.Condition);
                        }
                        else
                        {
                            continue;
                        }
                    }
                    // Replaces the running total with itself plus this count. For example, counts
                    // of 3 and 2 for Sci leave 5.
                    if (countByTrait.TryGetValue(param, out var previousCount))
                    {
                        countByTrait.Remove(param);
                        count += previousCount;
                    }
                    countByTrait.Add(param, count);
                }
            }
            // The total set holds every item that has a first-seen tolerance. Its counts are not
            // gathered, because the total is marked as not judgeable below in every case.
            ToleranceSetBuilder builder = toleranceSetCollectionBuilder.ToleranceForTotal();
            foreach (IListItem listItem3 in usedListItems)
            {
                if (totalToleranceByItem.TryGetValue(listItem3, out var totalTolerance))
                {
                    SetToleranceBuilderValue(builder.Add(listItem3), (ListItemCode)listItem3.Id, totalTolerance.TdrCommand, totalTolerance.SpecularComponent, totalTolerance.Count, totalTolerance.ObsIll.Condition);
                }
            }
            // A trait can be judged only when its summed count is above zero, so a trait whose
            // items added nothing is marked false.
            Dictionary<GroupTrait, bool> judgeableByTrait = new Dictionary<GroupTrait, bool>();
            foreach (GroupTrait usedTrait in usedTraits)
            {
                bool judgeable = false;
                if (countByTrait.TryGetValue(usedTrait, out var totalCount))
                {
                    judgeable = totalCount > 0;
                }
                judgeableByTrait.Add(usedTrait, judgeable);
            }
            toleranceSetCollectionBuilder.SetGroupJudgeable(judgeableByTrait);
            toleranceSetCollectionBuilder.SetTotalJudgeable(false);
            return toleranceSetCollectionBuilder.Build();
        }

        /// <summary>
        /// Folds the device's color space variants into the interface's color space, whatever
        /// difference formula they carry. For example, LCh_CMC2_1 and LCh_CIE94 both give LCH.
        /// Index-only spaces and any other value give the cast value -1.
        /// </summary>
        [Execute]
        public SensorColorSpaceEnum ReadColorSpace()
        {
            CM2600dEnvironmentConditionData environmentCondition = GetEnvironmentConditionMain(1);
            SensorColorSpaceEnum result;
            switch (environmentCondition.ColorSpace)
            {
                default:
                    result = (SensorColorSpaceEnum)(-1);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                    result = SensorColorSpaceEnum.LAB;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    result = SensorColorSpaceEnum.LCH;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.XYZ:
                    result = SensorColorSpaceEnum.XYZ;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.HunterLab:
                    result = SensorColorSpaceEnum.HLAB;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.Yxy:
                    result = SensorColorSpaceEnum.YXY;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Takes the difference formula from the same device color space. Lab_E and LCh_E give
        /// DE1976, and both CMC ratios give CMC. XYZ, HunterLab, Yxy and the index spaces return
        /// the cast value -1.
        /// </summary>
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            CM2600dEnvironmentConditionData environmentCondition = GetEnvironmentConditionMain(1);
            SensorColorDifferenceEnum result = (SensorColorDifferenceEnum)(-1);
            switch (environmentCondition.ColorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                    result = SensorColorDifferenceEnum.DE1976;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                    result = SensorColorDifferenceEnum.CMC;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                    result = SensorColorDifferenceEnum.DE1994;
                    break;
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    result = SensorColorDifferenceEnum.DE2000;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps index color spaces to custom indexes. When the color space is not one of them, the
        /// list holds only NONE, so it is never empty.
        /// </summary>
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            CM2600dEnvironmentConditionData environmentCondition = GetEnvironmentConditionMain(1);
            List<SensorCustomIndexEnum> list = new List<SensorCustomIndexEnum>();
            switch (environmentCondition.ColorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313:
                    list.Add(SensorCustomIndexEnum.WI_E);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WI_CIE:
                    list.Add(SensorCustomIndexEnum.WI_E);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313:
                    list.Add(SensorCustomIndexEnum.YI_E);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925:
                    list.Add(SensorCustomIndexEnum.YI_D);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.B_ISO_2470:
                    list.Add(SensorCustomIndexEnum.B);
                    break;
                case EnvironmentCondition_ColorSpaceEnum.WG_TVGG:
                    list.Add(SensorCustomIndexEnum.WI_C);
                    list.Add(SensorCustomIndexEnum.WI_C);
                    break;
            }
            // Callers can rely on at least one element being present.
            if (list.Count == 0)
            {
                list.Add(SensorCustomIndexEnum.NONE);
            }
            return list;
        }

        /// <summary>
        /// The device has one setting for all targets, so the target number is ignored here and in
        /// the two overloads below.
        /// </summary>
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            return ReadColorSpace();
        }

        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            return ReadColorDifference();
        }

        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            return ReadCustomIndexes();
        }

        /// <summary>
        /// No warning level is sent to the device, so ReadWarningLevel has nothing to read back.
        /// </summary>
        public void WriteWarningLevel(int warningLevel)
        {
        }

        /// <summary>
        /// The device keeps no warning level, so none is read back.
        /// </summary>
        public int ReadWarningLevel()
        {
            return 0;
        }

        /// <summary>
        /// Reads the target with its tolerances, as the full overload does.
        /// </summary>
        public Target ReadTarget(int targetNumber)
        {
            // Passes null for the two optional arguments and discards both out results.
            return ReadTarget(targetNumber, null, null, out _, out _);
        }

        /// <summary>
        /// The illuminants the device reads back, built once and cached.
        /// </summary>
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            // Takes the mapped illuminant values from _TdrDispCondIllToIilluminant and drops NONE.
            // The first call stores the list in _availableIlluminants, so later changes to the map
            // are not picked up.
            return _availableIlluminants ?? (_availableIlluminants = _TdrDispCondIllToIilluminant.Values.Where(i => i != IlluminantEnum.NONE).ToList());
        }
    }
}
