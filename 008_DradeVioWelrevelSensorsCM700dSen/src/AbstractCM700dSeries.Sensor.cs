/*
 * Answers CM700d-series sensor queries by sending serial commands and mapping the device's enums
 * onto the library's sensor enums. The queries cover user calibration status, target numbers,
 * observer/illuminant pairs, default tolerances, color space and color difference equation.
 * Several queries read the ECR response for the current environment number. Color-space and
 * equation values that match no case come back as the enum cast from -1. ReadDefaultTolerance
 * combines the sensor's observation conditions with the measured data's group traits into
 * per-group and total tolerance sets. Group names are not supported here: reading returns an empty
 * sequence and writing throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries
    {
        /// <inheritdoc />
        [Execute]
        public void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode)
        {
            // Sends the USR command through the shared serial runner, so the received fields below
            // are filled by this call.
            var serialCommand = new USR_Command();
            this._serialCommandRunner.Execute(serialCommand);

            // The ASCII response code is validated before any received status is used.
            this.CommandResponseValidate(serialCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            var usrResult = serialCommand.Recv_UserCalibrationStatus.Value;
            // The device's on/off status is translated through a lookup field into the sensor's
            // on/off enum.
            calEnable = this._usrOnOffAttributeToOnOffAttribute[usrResult];
            // The cached user calibration mode is set to true only when the device reports On.
            this.UserCalibrationModeUpdate(serialCommand.Recv_UserCalibrationStatus.Value == USR_UserCalibrationStatusEnum.On);

            // The measurement mode is always reported as reflectance, whatever the device
            // returned.
            measMode = SensorMeasModeEnum.Reflectance;
        }

        /// <inheritdoc />
        [Execute]
        public IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource)
        {
            // This is an iterator, so it runs only as it is enumerated. Cancellation is checked
            // before each number, so cancelling stops the sequence at the next step. For example,
            // a limit of 3 yields 0, 1, 2.
            for (int i = 0; i < this._maximumSaveDataLimit && !cancellationTokenSource.IsCancellationRequested; i++)
            {
                yield return i;
            }
        }

        /// <inheritdoc />
        public IEnumerable<string> ReadGroupNames()
        {
            // No group names are read from this device.
            return Enumerable.Empty<string>();
        }

        /// <inheritdoc />
        public void WriteGroupNames(IEnumerable<string> groupNames)
        {
            throw new NotImplementedException();
        }


        /// <inheritdoc />
        public IEnumerable<int> GetDefaultGroupNumbers()
        {
            // No default group numbers exist for this device.
            return Enumerable.Empty<int>();
        }

        /// <inheritdoc />
        [Execute]
        public IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants()
        {
            return this.ReadObservationIlluminantsMain();
        }


        /// <inheritdoc />
        [Execute]
        public BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData)
        {
            // When the traits are not usable, an empty tolerance collection is returned and no
            // commands are sent.
            if (!this.IsUsableGroupTraits(measuredData.Traits))
            {
                return new ToleranceSetCollectionBuilder().Build();
            }

            var tupleColorTraits = new List<(IListItem listItem, GroupTrait groupTrait)>();
            IList<IListItem> totalListItems = new List<IListItem>();

            // The observation conditions and the ECR response are read once and reused for every
            // trait and every condition.
            var observationIlluminants = this.ReadObservationIlluminantsMain();
            var egrCommand = this.GetEcrCommand(this.GetEnvironmentNumber());
            // Holds the first condition that has an illuminant, and later conditions are compared
            // with it.
            SensorObserverIlluminant oldSensorObserverIlluminast = null;
            var groupCount = 0;
            foreach (var observationIlluminant in observationIlluminants)
            {
                // Entries without an illuminant produce no list items.
                if (observationIlluminant.Illuminant == SensorIlluminantEnum.None)
                {
                    continue;
                }

                // Only the first accepted condition is stored. The loop ends as soon as a later
                // condition has the same observer and illuminant as that first one. For example,
                // with D65/10, A/10, D65/10, the first two are processed and the third ends the
                // loop.
                if (oldSensorObserverIlluminast is null)
                {
                    oldSensorObserverIlluminast = observationIlluminant;
                }
                else if (oldSensorObserverIlluminast.Observer == observationIlluminant.Observer
                     && oldSensorObserverIlluminast.Illuminant == observationIlluminant.Illuminant)
                {
                    // 複数群取得は観察条件毎に行う
                    // 新たに入って来る観察条件が直前のデータと同じであるならば終了する
                    break;
                }

                // This converted observer/illuminant pair is shared by every list item built for
                // the current condition.
                var observationConditionListItem = new ObservationConditionItem
                {
                    Observer = observationIlluminant.Observer.ConvertToObserverEnum(),
                    Illuminant = observationIlluminant.Illuminant.ConvertToIlluminantEnum(),
                };

                // 項目毎の観察条件を取得する
                foreach (var groupTrait in measuredData.Traits)
                {
                    // The item codes come from the ECR response and the current condition; the
                    // trait is not passed in.
                    this.GetListItemCodes(egrCommand, observationConditionListItem,
                        out var totalListItemCodes,
                        out var colorListItemCode,
                        out var inkListItemCode);

                    // Calculation parameters are built only for the color item code; the metric
                    // and ink number items get an empty parameter collection.
                    var colorCalcParameters = this.CreateCalcColorParameters(egrCommand, colorListItemCode);

                    // Each metric item is recorded against the current trait. It is added to the
                    // overall list only if no equal item (by ==) is already there.
                    foreach (var (metricColorListItemCode, groupNumber) in
                             totalListItemCodes.Select((x, i) => (x, i)))
                    {
                        var listItem = this.CreateColorListItem(metricColorListItemCode, observationConditionListItem,
                            new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>()));
                        tupleColorTraits.Add((listItem, groupTrait));
                        if (!totalListItems.Any(item => item == listItem))
                        {
                            totalListItems.Add(listItem);
                        }
                    }

                    // The color item carries the computed calculation parameters.
                    var inkListItem = this.CreateColorListItem(colorListItemCode,
                        observationConditionListItem, colorCalcParameters);
                    tupleColorTraits.Add((inkListItem, groupTrait));

                    if (!totalListItems.Any(item => item == inkListItem))
                    {
                        // AddTotalListItemList returns the list to keep using, so the variable is
                        // reassigned rather than mutated here.
                        totalListItems = this.AddTotalListItemList(totalListItems, inkListItem);
                    }

                    // An ink number item is added only when GetListItemCodes produced a
                    // non-default code.
                    if (inkListItemCode != default(ListItemCode))
                    {
                        var inkNumberListItem = this.CreateColorListItem(inkListItemCode,
                            observationConditionListItem,
                            new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>()));
                        tupleColorTraits.Add((inkNumberListItem, groupTrait));
                        if (!totalListItems.Any(item => item == inkNumberListItem))
                        {
                            totalListItems.Add(inkNumberListItem);
                        }
                    }
                }

                groupCount++;
            }

            var builder = new ToleranceSetCollectionBuilder();
            // Both queries are lazy, so they are evaluated again on each enumeration. They yield
            // the distinct traits and, through Union, the distinct list items in first-seen order.
            var validGroupTraitGrouping =
                tupleColorTraits.GroupBy(x => x.groupTrait).Select(x => x.Key);
            var metricUIListItems =
                totalListItems.Union(tupleColorTraits.GroupBy(x => x.listItem).Select(x => x.Key));
            foreach (var uiListItem in metricUIListItems)
            {
                foreach (var traitGrouping in validGroupTraitGrouping)
                {
                    // An item joins a trait's tolerance set only when that exact (item, trait)
                    // pair was recorded above.
                    if (tupleColorTraits.Contains((uiListItem, traitGrouping)))
                    {
                        builder.ToleranceFor(traitGrouping).Add(uiListItem);
                    }
                    else
                    {
                        var traitGroup =
                            validGroupTraitGrouping.Where(x => x.Equals(traitGrouping)).FirstOrDefault();
                        if (traitGroup is not null && tupleColorTraits.Contains((uiListItem, traitGroup)))
                        {
                            builder.ToleranceFor(traitGrouping).Add(uiListItem);
                        }
                    }
                }
            }

            // The total tolerance set receives every distinct list item, regardless of trait.
            var toleranceSetBuilder = builder.ToleranceForTotal();
            foreach (var uiListItem in metricUIListItems)
            {
                toleranceSetBuilder.Add(uiListItem);
            }

            // Every trait is marked as not judgeable, and the total set is marked the same way
            // below.
            var validGroupTraitGroupingJudgeable = new Dictionary<GroupTrait, bool>();
            foreach (var groupTrait in validGroupTraitGrouping)
            {
                validGroupTraitGroupingJudgeable.Add(groupTrait, false);
            }

            builder.SetGroupJudgeable(validGroupTraitGroupingJudgeable);
            builder.SetTotalJudgeable(false);
            return builder.Build();
        }

        /// <inheritdoc />
        [Execute]
        public SensorColorSpaceEnum ReadColorSpace()
        {
            // Uses the display settings stored for the current environment number.
            var ecrCommand = this.GetEcrCommand(this.GetEnvironmentNumber());
            // Stays as the -1 cast when the device value matches none of the cases below.
            var result = (SensorColorSpaceEnum)(-1);
            switch (ecrCommand.Recv_DispCondColorSpace.Value)
            {
                case ECR_DispCondColorSpaceEnum.LAB:
                    result = SensorColorSpaceEnum.LAB;
                    break;
                case ECR_DispCondColorSpaceEnum.LCH:
                    result = SensorColorSpaceEnum.LCH;
                    break;
                case ECR_DispCondColorSpaceEnum.HUNTER_LAB:
                    result = SensorColorSpaceEnum.HLAB;
                    break;
                case ECR_DispCondColorSpaceEnum.YXY:
                    result = SensorColorSpaceEnum.YXY;
                    break;
                case ECR_DispCondColorSpaceEnum.XYZ:
                    result = SensorColorSpaceEnum.XYZ;
                    break;
            }

            return result;
        }

        /// <inheritdoc />
        [Execute]
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            // The target's TPR response supplies its measurement mode. SCE is passed on as SCE,
            // and every other mode is sent as SCI.
            var tprCommand = this.GetTprCommand(targetNumber);
            var ttrCommand = new TTR_Command();
            ttrCommand.Send_TargetNo.Value = targetNumber;
            ttrCommand.Send_MeasCondMode.Value = tprCommand.Recv_MeasCondMode.Value == TPR_MeasCondModeEnum.SCE
                ? TTR_MeasCondModeEnum.SCE
                : TTR_MeasCondModeEnum.SCI;
            this._serialCommandRunner.Execute(ttrCommand);
            // Validation is called only when the response code differs from RES_OK.
            if (ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != CM700dConst.RES_OK)
            {
                this.CommandResponseValidate(ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            // Stays as the -1 cast when the device value matches none of the cases below.
            var result = (SensorColorSpaceEnum)(-1);
            switch (ttrCommand.Recv_DispCondColorSpace.Value)
            {
                case TTR_DispCondColorSpaceEnum.LAB:
                    result = SensorColorSpaceEnum.LAB;
                    break;
                case TTR_DispCondColorSpaceEnum.LCH:
                    result = SensorColorSpaceEnum.LCH;
                    break;
                case TTR_DispCondColorSpaceEnum.HUNTER_LAB:
                    result = SensorColorSpaceEnum.HLAB;
                    break;
                case TTR_DispCondColorSpaceEnum.YXY:
                    result = SensorColorSpaceEnum.YXY;
                    break;
                case TTR_DispCondColorSpaceEnum.XYZ:
                    result = SensorColorSpaceEnum.XYZ;
                    break;
            }

            return result;
        }

        /// <inheritdoc />
        [Execute]
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            var ecrCommand = this.GetEcrCommand(this.GetEnvironmentNumber());
            // Stays as the -1 cast for any equation not listed below.
            var result = (SensorColorDifferenceEnum)(-1);
            switch (ecrCommand.Recv_DispCondEquation.Value)
            {
                case ECR_DispCondEquationEnum.DE1976:
                    // DE1976 is reported as the Hunter difference when the stored color space is
                    // Hunter Lab, so the equation result depends on the color space setting too.
                    result = ecrCommand.Recv_DispCondColorSpace.Value == ECR_DispCondColorSpaceEnum.HUNTER_LAB
                        ? SensorColorDifferenceEnum.DEH
                        : SensorColorDifferenceEnum.DE1976;
                    break;
                case ECR_DispCondEquationEnum.CMC:
                    result = SensorColorDifferenceEnum.CMC;
                    break;
                case ECR_DispCondEquationEnum.DE1994:
                    result = SensorColorDifferenceEnum.DE1994;
                    break;
                case ECR_DispCondEquationEnum.DE2000:
                    result = SensorColorDifferenceEnum.DE2000;
                    break;
            }

            return result;
        }
    }
}
