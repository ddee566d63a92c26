/*
 * Exercises the core library through xUnit facts. It covers round trips of measured data, DTOs and
 * settings through the JSON serializer; parsing and evaluation of user equations; statistics,
 * tolerance and total judgements; colour calculations made while the library's lock is held;
 * averaging and data builders; deep clones; and inspection-step notifications. Most facts build
 * their inputs with the test builders. They then pass the inputs through a ToDTO, Serialize,
 * Deserialize and FromDTO chain or through a calculation, and compare the outcome with values
 * worked out by hand. Small private step types at the end give the inspection base classes a
 * minimal child and parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Inspection;
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Selretec.ColorCore;
using Xunit;

namespace CMSA.Tests
{
    public class Part004CoreTests
    {
        /// <summary>
        /// Builds measured data with two 40-point spectra, an SCI one and an SCE one. Values rise
        /// by 0.01 per point: with level 50, SCI runs 50.00 to 50.39 and SCE runs 49.00 to 49.39,
        /// so the two spectra can be told apart after a round trip.
        /// </summary>
        private static MeasuredData MeasuredSpectrum(double level)
        {
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            builder.NewSpectrum().Data(Enumerable.Range(0, 40).Select(i => level + i / 100.0)).Property(SpecularComponent.SCI);
            builder.NewSpectrum().Data(Enumerable.Range(0, 40).Select(i => level - 1 + i / 100.0)).Property(SpecularComponent.SCE);
            return builder.Build();
        }

        [Fact]
        public void MeasuredDataRoundTripsThroughJson()
        {
            var data = MeasuredSpectrum(50);
            var serializer = new JsonSerializer<IMeasuredDataDTO>();

            // The data goes out as a DTO, through JSON text and back into a DTO, then through
            // FromDTO, so both the serializer and the DTO mapping must keep the attribute and
            // every raw value.
            var back = MeasuredData.FromDTO(serializer.Deserialize(serializer.Serialize(data.ToDTO())));

            Assert.Equal(DataAttribute.Measured, back.DataAttribute);
            Assert.Equal(2, back.Spectrums.Count);
            Assert.Equal(data.Spectrums[0].RawData(), back.Spectrums[0].RawData());
            Assert.Equal(data.Spectrums[1].RawData(), back.Spectrums[1].RawData());
            // FromDTO rejects a null DTO with this application exception rather than a null
            // reference failure.
            Assert.Throws<InvalidReadDataApplicationException>(() => MeasuredData.FromDTO(null));
        }

        [Fact]
        public void MovedDtoIsReadBackThroughItsSubBinder()
        {
            var info = new WaveLengthCorrectionInfo(new DeviceIdentifier(new DeviceModel("CM-700d"), new DeviceSerial("1001")), 30, new DateTime(2024, 5, 1));
            // The JSON names the concrete DTO type, and that name is what the replacement below
            // rewrites.
            var json = new JsonSerializer<IWaveLengthCorrectionInfoDTO>().Serialize(info.ToDTO());

            // A file written before the record moved: only the sub-binder knows the old name.
            var old = json.Replace("DradeVio.Welrevel.Libs.Core.QC.DTO.WaveLengthCorrectionInfoDTO_V1,", "Old.Place.WaveLengthCorrectionInfoDTO_V1,");
            // Fails if the expected type name is not in the JSON, which would mean the replacement
            // did nothing and the sub-binder went untested.
            Assert.NotEqual(json, old);

            var back = WaveLengthCorrectionInfo.FromDTO(new JsonSerializer<IWaveLengthCorrectionInfoDTO>().Deserialize(old));
            Assert.Equal(30, back.ReInvokeDays);
            // The next invoke date is the correction date plus ReInvokeDays, 30 days here.
            Assert.Equal(new DateTime(2024, 5, 31), back.GetNextInvokeDate());

            var history = new CalibrationHistory { SerialNumber = "1001" };
            // The same renaming is applied to a calibration history, to a list of histories and to
            // a GG input parameter, so each DTO family's binder is checked on its own.
            var historyJson = new JsonSerializer<ICalibrationHistoryDTO>().Serialize(history.ToDTO()).Replace(typeof(CalibrationHistoryDTO_V3).FullName + ",", "Old.Place.CalibrationHistoryDTO_V3,");
            Assert.Equal("1001", CalibrationHistory.FromDTO(new JsonSerializer<ICalibrationHistoryDTO>().Deserialize(historyJson)).SerialNumber);
            var listJson = new JsonSerializer<ICalibrationHistoriesDTO>().Serialize(new CalibrationHistoriesDTO_V1(new List<ICalibrationHistoryDTO> { history.ToDTO() })).Replace(typeof(CalibrationHistoriesDTO_V1).FullName + ",", "Old.Place.CalibrationHistoriesDTO_V1,");
            Assert.Single(((CalibrationHistoriesDTO_V1)new JsonSerializer<ICalibrationHistoriesDTO>().Deserialize(listJson)).Histories);

            var gg = new JsonSerializer<IGGInputParameterDTO>().Serialize(new GGInputParameterDTO_V1(2, new[] { 1.0, 2.0 }, new[] { 3.0, 4.0 })).Replace(typeof(GGInputParameterDTO_V1).FullName + ",", "Old.Place.GGInputParameterDTO_V1,");
            Assert.Equal(2, ((GGInputParameterDTO_V1)new JsonSerializer<IGGInputParameterDTO>().Deserialize(gg)).GGCount);
        }

        [Fact]
        public void SensorSampleBuilderMakesSampleFromMeasuredData()
        {
            // The sample takes the measured data as is; its first SCI point is 40 + 0/100 = 40.0.
            var sample = new SensorSampleBuilder(MeasuredSpectrum(40)).Name("Cheek").Build();

            Assert.Equal("Cheek", sample.Name.Value);
            Assert.Equal(2, sample.Data.Spectrums.Count);
            Assert.Equal(40.0, sample.Data.Spectrums[0].RawData()[0]);
            // Building assigns a real identifier rather than leaving the invalid one.
            Assert.NotEqual(DataGUID.Invalid, sample.DataID);
        }

        [Fact]
        public void UserEquationIsEvaluatedByNCalc()
        {
            var calculator = new NcalcUserEquationCalculator();
            // With L = 10: 10 * 2 + Log2(8) + Log10(100) + Asin(1) = 20 + 3 + 2 + π/2 = 25 + π/2,
            // compared to 9 decimal places.
            calculator.SetEquation("L * 2 + Log2(8) + Log10(100) + Asin(1)");
            calculator.SetParamterValue("L", 10);

            Assert.Equal(25 + Math.PI / 2, calculator.Evaluate(), 9);
            // Evaluating before any equation is set throws the user-equation exception.
            Assert.Throws<WelrevelInvalidUserEquationException>(() => new NcalcUserEquationCalculator().Evaluate());

            // The square root of a variable with an exponent is converted, and the conversion ends.
            var root = new NcalcUserEquationCalculator();
            // The five-second wait turns a conversion that never ends into a failed assertion
            // rather than a hung test run.
            Assert.True(System.Threading.Tasks.Task.Run(() => root.SetEquation("Math.Sqrt(x^2)")).Wait(5000));
            Assert.Equal("Sqrt(x)", root.GetOriginalEquation());
            // A caret in a form the conversion does not take is an invalid formula, placeholders too.
            Assert.Throws<WelrevelInvalidUserEquationException>(() => new NcalcUserEquationCalculator().SetEquation("Math.Sqrt([_0_]^2)"));
            Assert.Throws<WelrevelInvalidUserEquationException>(() => new NcalcUserEquationCalculator().SetEquation("Math.Pow(2^[_0_])"));
        }

        [Fact]
        public void UserEquationWorksOutNumericPowers()
        {
            var calculator = new NcalcUserEquationCalculator();
            // Numeric carets are worked out before evaluation: Sqrt(4^2) = 4 and Pow(2^3) = 8,
            // which sum to 12.
            calculator.SetEquation("Math.Sqrt(4^2) + Math.Pow(2^3)");

            Assert.Equal(12.0, calculator.Evaluate(), 9);
        }

        [Fact]
        public void StatisticsCountPassAndFailAmongJudgedValues()
        {
            // Min and max take every value, including the NotApplicable 6. OK and Warning count as
            // passes, NG counts as a fail, and NotApplicable counts as neither.
            var stat = CalcStatistics.Exec(new List<(double value, Judgement judgement)>
            {
                (1.0, Judgement.OK), (2.0, Judgement.Warning), (3.0, Judgement.NG), (6.0, Judgement.NotApplicable),
            });

            // Average (1+2+3+6)/4 = 3. Squared deviations 4+1+0+9 = 14, divided by n-1 = 3, give
            // the expected standard deviation. Fail rate is 1 fail in 3 judged values, as a
            // percentage.
            Assert.Equal(3.0, stat.Average, 9);
            Assert.Equal(Math.Sqrt(14.0 / 3), stat.StandardDeviation, 9);
            Assert.Equal(1.0, stat.Min);
            Assert.Equal(6.0, stat.Max);
            Assert.Equal(2, stat.PassNumber);
            Assert.Equal(1, stat.FailNumber);
            Assert.Equal(100.0 / 3, stat.FailRate, 9);

            // A single value with no judgements gives NaN for the standard deviation, because n-1
            // is 0, and -1 for the pass count.
            var plain = CalcStatistics.Exec(new[] { 5.0 });
            Assert.True(double.IsNaN(plain.StandardDeviation));
            Assert.Equal(-1, plain.PassNumber);
        }

        [Fact]
        public void UpperLowerAndEllipseTolerancesJudge()
        {
            var upperLower = (UpperLowerTolerance)new UpperLowerToleranceBuilder
            {
                Upper = { Value = 1.0, Enabled = true },
                Lower = { Value = -1.0, Enabled = true },
                Warning = { Value = 0.8, Enabled = true },
            }.Build();
            // 0.1 lies inside the limits and below the 0.8 warning setting; 0.95 is inside the
            // limits but past it; -1.5 is below the lower limit of -1.
            Assert.Equal(Judgement.OK, upperLower.Evaluate(0.1));
            Assert.Equal(Judgement.Warning, upperLower.Evaluate(0.95));
            Assert.Equal(Judgement.NG, upperLower.Evaluate(-1.5));

            // A new spectral item starts from the shared default table: ±1.0 about 0, limits off.
            var spectral = (UpperLowerTolerance)InitialToleranceItemFactory.Create(ListItemFactory.Create(ListItemCode.Spectral_550)).Build();
            Assert.Equal(1.0, spectral.Upper.Value);
            Assert.Equal(Judgement.NotApplicable, spectral.Evaluate(5));

            var ellipse = new EllipseToleranceBuilder
            {
                AxisLength = { AxisL = 2, AxisA = 1, AxisB = 1, CenterPositionL = 50, Enabled = true },
                Warning = { Value = 0.8, Enabled = true },
            }.BuildTolerance();
            // With axis lengths L 2, a 1, b 1 and the centre at L 50, an offset of 0.5 in L, 0.2
            // in a and 0.1 in b is expected to be OK. 0.9 along a is expected to be Warning, and
            // 1.5 along b exceeds its axis length of 1.
            Assert.Equal(Judgement.OK, ellipse.Evaluate(new FreeEllipsoidParameter(50.5, 0.2, 0.1)));
            Assert.Equal(Judgement.Warning, ellipse.Evaluate(new FreeEllipsoidParameter(50, 0.9, 0)));
            Assert.Equal(Judgement.NG, ellipse.Evaluate(new FreeEllipsoidParameter(50, 0, 1.5)));
        }

        [Fact]
        public void ItaValueAndCategory()
        {
            // ITA is atan((L - 50) / b) in degrees: atan(10 / 10) = 45°. With L 45 it is
            // atan(-0.5), about -26.6°, which falls in a different category.
            double ita = CalcColor.CalculateITA(60, 10);

            Assert.Equal(45.0, ita, 9);
            Assert.Equal("淡色", ITAConverter.ConvertToCategory(ita));
            Assert.Equal("褐色", ITAConverter.ConvertToCategory(CalcColor.CalculateITA(45, 10)));
            // A b value of zero makes the ratio undefined, and the calculation throws.
            Assert.Throws<CalcColorException>(() => CalcColor.CalculateITA(60, 0));
        }

        [Fact]
        public void UserEquationLeavesTheLibraryAloneWhileACalculationHoldsIt()
        {
            // A calculation under A/2° holds the library's lock; a user-equation calculation started
            // meanwhile must not set its own observer and illuminant (D65/10°) under it.
            var xyz = new XYZBuilder(DataAttribute.ManualInput).X(40).Y(50).Z(60).Observer(ObserverEnum.Deg2).Illuminant(IlluminantEnum.A).Build();
            var condition = new ObservationConditionItem { Illuminant = IlluminantEnum.A, Observer = ObserverEnum.Deg2 };
            // The library's private static lock object is taken by reflection, so this thread can
            // hold it the same way a running calculation does.
            object calcLock = typeof(CalcColor).GetField("_lock", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            var list = new[] { new CalculateColorHelper.ColorResult { Id = 11102 } };
            double aStar;
            var userEquation = new System.Threading.Thread(() =>
            {
                IEvaluationResult result = null;
                // Any exception from the user-equation call is swallowed, because only its effect
                // on the observation settings matters here.
                try { CalcColor.CalculateUserEquation(1, ref result); } catch (Exception) { } // the stand-in library has no user equations
            });
            // While the lock is held, the a* value is worked out under A/2°, and the other thread
            // is started and given up to 500 ms to run. The adapter must then still calculate
            // under A/2°.
            lock (calcLock)
            {
                aStar = ((NumericalEvaluationResult)CalcColor.Calculate(xyz, 1102, condition, new CalcParam(1102))).Value;
                userEquation.Start();
                userEquation.Join(500);
                CalcColorAdapter.Calc_CalculateColor(CalcMode.Sample, 0, 1, ref list);
            }
            // The thread is joined without a timeout before the assertion, so it has finished
            // whatever it does once the lock is released.
            userEquation.Join();

            // An equal result shows the adapter ran under the A/2° settings and not under the
            // other thread's observer and illuminant.
            Assert.Equal(aStar, list[0].ResultValue);
        }

        [Fact]
        public void PrimaryAndSecondaryUserIlluminantsStayApart()
        {
            // A primary and a secondary condition with different user illuminants: the result is
            // worked out under the primary's own spectrum, as with that condition alone.
            ObservationConditionItem User(double slope) => new ObservationConditionItem
            {
                Observer = ObserverEnum.Deg10,
                Illuminant = IlluminantEnum.USER,
                UserIlluminant = new UserIlluminantDocumentData(0, "", "", "", Enumerable.Range(0, 85).Select(i => new UserIlluminantData { Wavelength = 360 + 5 * i, Spectrum = 100 + slope * i }).ToList(), false, default, default),
            };
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            builder.NewSpectrum().Data(Enumerable.Range(0, 40).Select(i => 10.0 + 2 * i)).Property(SpecularComponent.SCI);
            var sample = builder.Build().Spectrums[0];

            double alone = ((NumericalEvaluationResult)CalcColor.Calculate(sample, 1102, User(1), new CalcParam(1102))).Value;
            // The two-condition overload must give the same value as the primary condition alone,
            // so the secondary illuminant must not leak into the result.
            Assert.Equal(alone, ((NumericalEvaluationResult)CalcColor.Calculate(sample, sample, 1102, User(1), User(-1))).Value, 9);
        }

        [Fact]
        public void SavedListItemAndEquationReadBackAsWritten()
        {
            // An item read from a version 1 record has no observation condition; saving writes it
            // as version 2, which must read back.
            var old = KsListItem.FromDTO(new KsListItemDTO_V1(1101, ListItemScope.EachBank, true, new Wavelength(550).ToDTO(), "L", "L*", 2));
            // ToDTO returns a wider type, so the cast selects the list item's FromDTO overload.
            var back = KsListItem.FromDTO((IKsListItemDTO)old.ToDTO());
            Assert.Equal(1101, back.Id);
            Assert.Null(back.ObservationConditionItem);

            // A saved item list reads back through the JSON the serializer writes.
            var listSerializer = new JsonSerializer<IListItemCollectionDTO>();
            var list = new ListItemCollection(new List<IListItem> { ListItemFactory.Create(ListItemCode.Spectral_550) });
            var readList = ListItemCollection.FromDTO(listSerializer.Deserialize(listSerializer.Serialize(list.ToDTO())), new UserDefinedInformationList());
            // The collection reads back with its single item and the same identifier.
            Assert.Equal((int)ListItemCode.Spectral_550, readList.Items.Single().Id);

            // A signal colour item's own serial-print string is written and read back.
            var signal = new SignalColorListItem(ListItemCode.SignalColorIndex1);
            signal.SetDispstrSerialPrint("SC1");
            // The string goes through ToDTO, FromDTO and ToDTO again, and is read from the
            // concrete V2 DTO.
            Assert.Equal("SC1", ((SignalColorListItemDTO_V2)SignalColorListItem.FromDTO(signal.ToDTO()).ToDTO()).DispstrSerialPrint);

            var used = new UserEquationDTO_V3(Guid.NewGuid(), "L * 2", "Double L", "", false, new Dictionary<string, IListItemContentDTO>(), new Dictionary<string, Guid>(), true);
            // The in-use flag, true in the V3 DTO, survives a second pass through ToDTO and
            // FromDTO.
            Assert.True(UserEquation.FromDTO(UserEquation.FromDTO(used).ToDTO()).IsUsedInDocument);
        }

        [Fact]
        public void TemplateWithWorkingTargetLoadsBack()
        {
            var working = new TargetBuilderForTest(new MeasuredDataBuilderForTest()).BuildTargetForTest();
            var master = new TargetBuilderForTest(new MeasuredDataBuilderForTest()).BuildTargetForTest();
            var collection = new DataCollection(new RDEvaluationStrategy(), new Evaluator());
            collection.AddTarget(working);
            collection.AddTarget(master);
            // The master is assigned first and the working target is then linked to it by their
            // data IDs.
            collection.ChangeTargetToMasterTarget(master.DataID);
            collection.ChangeTargetToWorkingTarget(working.DataID, master.DataID);

            // The template DTO goes straight into FromDTO without JSON; the last argument is
            // passed as null.
            var back = DataCollection.FromDTO(collection.ToQCTemplateDTO(), new UserDefinedInformationList(), new Evaluator(), null);

            // After loading, the working target still resolves to its master through the link.
            Assert.True(back.TryGetMasterTarget(working.DataID, out MasterTarget loadedMaster));
            Assert.Equal(master.DataID, loadedMaster.DataID);

            // The stored creator of a master and a working target is kept through a load and save.
            var builder = new TargetBuilderForTest(new MeasuredDataBuilderForTest());
            var masterDto = (MasterTargetDTO_V1)builder.BuildMasterTargetForTest().ToDTO();
            masterDto.CreatedUserID = "Operator A";
            // The creator ID is set directly on the DTO, because the built target carries none.
            Assert.Equal("Operator A", ((MasterTargetDTO_V1)MasterTarget.FromDTO(masterDto, new UserDefinedInformationList()).ToDTO()).CreatedUserID);
            var workingDto = (WorkingTargetDTO_V1)builder.BuildWorkingTargetForTest(loadedMaster).ToDTO();
            workingDto.CreatedUserID = "Operator B";
            Assert.Equal("Operator B", ((WorkingTargetDTO_V1)WorkingTarget.FromDTO(workingDto, new UserDefinedInformationList()).ToDTO()).CreatedUserID);
        }

        [Fact]
        public void TotalJudgementAndColourAssessment()
        {
            // Signal colour judgements join the tolerance ones without touching the caller's array.
            var byTolerance = new[] { Judgement.OK };
            Assert.Equal(Judgement.NG, TotalJudgementJudge.JudgeTotalJudgement(TotalJudgementJudge.TotalJudgementRule.PrioritizeToleranceJudgement, byTolerance, VisualJudgement.NotApplicable, new List<Judgement> { Judgement.NG }));
            // The caller's array still holds only OK, so the signal colour judgements were joined
            // in a separate collection.
            Assert.Equal(new[] { Judgement.OK }, byTolerance);

            // The sign inside the brackets picks the assessment: "(-H)+" gives the green pair and
            // "(H)+" the red pair.
            Assert.Equal(ColorAssessmentEnum.GreenerLessGreen, new ColorAssessmentEvaluationResult("1.2 (-H)+", false).ColorAssess);
            Assert.Equal(ColorAssessmentEnum.RedderLessRed, new ColorAssessmentEvaluationResult("1.2 (H)+", false).ColorAssess);
        }

        [Fact]
        public void SavedTolerancesAndPendingCalibrationReadBack()
        {
            var builder = new ToleranceSetCollectionBuilder();
            // Adding the 550 nm item under the SCI group returns its builder, and the cast gives
            // access to the upper limit.
            var upperLower = (UpperLowerToleranceBuilder)builder.ToleranceFor(GroupTrait.Sci).Add(ListItemFactory.Create(ListItemCode.Spectral_550));
            upperLower.Upper.Value = 1.5;
            upperLower.Upper.Enabled = true;
            builder.SetWarningLevel(70);
            var tolerances = builder.Build();
            var toleranceSerializer = new JsonSerializer<IBankToleranceCollectionDTO>();

            var readTolerances = BankToleranceCollection.FromDTO(toleranceSerializer.Deserialize(toleranceSerializer.Serialize(tolerances.ToDTO())));
            // IsSame compares the whole tolerance collection read back from JSON with the one
            // built here.
            Assert.True(readTolerances.IsSame(tolerances));
            Assert.Equal(70, readTolerances.WarningLevel);

            // A calibration that has started but not finished has no date yet, and keeps none.
            var pending = new CalibrationHistory { InstrumentName = "CM-2600d", SerialNumber = "1001", User = new UserName("Operator") };
            var historySerializer = new JsonSerializer<ICalibrationHistoryDTO>();

            var readHistory = CalibrationHistory.FromDTO(historySerializer.Deserialize(historySerializer.Serialize(pending.ToDTO())));
            Assert.Equal("1001", readHistory.SerialNumber);
            // A pending calibration has no calibrated date, and the round trip keeps it null
            // rather than filling in a default date.
            Assert.Null(readHistory.CalibratedDate);
            Assert.Equal("Operator", readHistory.User.Value);
            // An older V2 history DTO still reads back with its user name.
            var older = new CalibrationHistoryDTO_V2(Guid.NewGuid(), "CM-2600d", "1001", 0, 1, 1, 1, 1, 0, DateTimeOffset.Now, DateTimeOffset.Now, DateTimeOffset.Now, new UserName("Operator").ToDTO(), true);
            Assert.Equal("Operator", CalibrationHistory.FromDTO(older).User.Value);
        }

        [Fact]
        public void UserEquationAndJudgementItemsAreBuilt()
        {
            // The token in braces after Lab_L sets the observation condition of the colour item
            // the equation refers to.
            var item = new UserEquationSettingItem { Equation = "[Lab_L{10/D65}] * 2", DataName = "L2" };
            var equation = new UserEquationBuilder(new NcalcUserEquationCalculator(), new UserIlluminantCollection()).SetUserEquationItem(item).Build();

            var content = equation.ColorValueList.Values.Single();
            // The single colour value the builder extracts carries the 10° observer from that
            // token.
            Assert.Equal(ObserverEnum.Deg10, ((ICalcColorListItem)content.Item).ObservationConditionItem.Observer);

            // The overall judgement item is scoped per data, while the bank judgement is scoped
            // per bank.
            Assert.Equal(ListItemScope.Data, ListItemFactory.Create(ListItemCode.Judgement).Scope);
            Assert.Equal(ListItemScope.EachBank, ListItemFactory.Create(ListItemCode.BankJudgement).Scope);
        }

        [Fact]
        public void AveragingKeepsNoSampleBackingReadingsApart()
        {
            var average = new AverageDataBuilder(AverageDataBuilder.AverageMethod.OnlyAverage);
            // Two readings are averaged, offset by 0 and 2, so each averaged component should sit
            // 1 above the first reading.
            foreach (var offset in new[] { 0.0, 2.0 })
            {
                var reading = new MeasuredDataBuilderForTest(DataAttribute.Measured);
                reading.NewColor().XYZ(10 + offset, 20 + offset, 30 + offset);
                reading.NewNoSampleColor().Illuminant(IlluminantEnum.A).Observer(ObserverEnum.Deg2).XYZ(80 + offset, 85 + offset, 90 + offset);
                average.AddData(reading.Build());
            }

            var averaged = average.Build();

            // The colour X is (10 + 12) / 2 = 11.
            Assert.Equal(11.0, averaged.Colors[0][0].X, 9);
            // The no-sample backing colour is looked up by the same A/2° key it was built with. X
            // averages to (80 + 82) / 2 = 81 and Z to (90 + 92) / 2 = 91.
            Assert.True(averaged.NoSampleBackingColors[0].TryGetXYZ(ObserverEnum.Deg2, IlluminantEnum.A, "", out var noSample));
            Assert.Equal(81.0, noSample.X, 9);
            Assert.Equal(91.0, noSample.Z, 9);
        }

        [Fact]
        public void ManualInputAndOpacityDataAreBuiltThroughBaseTypedBuilder()
        {
            var manual = new ManualInputDataBuilder();
            manual.NewColor(IlluminantEnum.D65, ObserverEnum.Deg10).XYZ(10, 20, 30);
            // Setting the UUID from the instrument marks its type as KmInstrument.
            manual.UuidFromInstrument(new byte[16]);
            var data = manual.Property(new UserName("Operator")).Property(new DataName("Cheek")).Build();
            Assert.Equal(10.0, data.Colors[0][0].X, 9);
            Assert.Equal(MeasuredDataUuidType.KmInstrument, data.UUID.Type);
            // The user and data-name properties are stored under their property codes.
            Assert.True(data.Properties.ContainsKey(PropertyCode.CreateUserID));
            Assert.True(data.Properties.ContainsKey(PropertyCode.DataName));

            var white = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            white.NewColor().Illuminant(IlluminantEnum.D65).Observer(ObserverEnum.Deg10).XYZ(80, 85, 90);
            var black = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            black.NewColor().Illuminant(IlluminantEnum.D65).Observer(ObserverEnum.Deg10).XYZ(70, 75, 80);
            // The opacity builder is held as the base MeasuredDataBuilder, so Build is reached
            // through the base type and must still yield colours.
            MeasuredDataBuilder opacity = new MeasuredOpacityDataBuilder(white.Build(), black.Build());
            Assert.NotEmpty(opacity.Build().Colors);
        }

        [Fact]
        public void ClonedUserIlluminantKeepsItsOwnSpectrum()
        {
            var points = new List<UserIlluminantData> { new UserIlluminantData { Wavelength = 400, Spectrum = 1.0 } };
            var original = new UserIlluminantDocumentData(1, "", "g", "Lamp", points, false, DateTimeOffset.Now, DateTimeOffset.Now);

            // Only the clone's spectrum point is changed; the original list must keep 1.0.
            original.DeepClone().DataList[0].Spectrum = 2.0;

            Assert.Equal(1.0, original.DataList[0].Spectrum);

            var condition = new ObservationConditionItem { Illuminant = IlluminantEnum.USER, UserIlluminant = original };
            condition.DeepClone().UserIlluminant.Name = "Other";
            // Renaming the user illuminant through a cloned condition, or through a cloned
            // multi-condition, must leave the original's name as it was.
            new MultiObservationConditionItem(condition, true).DeepClone().ObservationConditionItem.UserIlluminant.Name = "Other";
            Assert.Equal("Lamp", original.Name);
        }

        [Fact]
        public void ParentStepAnnouncesStateWhenChildResultIsChosen()
        {
            var child = new StepChild();
            var parent = new StepParent(child);
            var changed = new List<string>();
            parent.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Choosing a result on the child must raise the parent's State change, and the parent
            // takes its state from the child.
            child.SelectedN_th = 1;

            Assert.Equal(InspectionState.OK, parent.State);
            Assert.Contains("State", changed);
        }

        private class StepSettings : IInspectionSettings { public IInspectionSettingsDTO ToDTO() => null; }

        /// <summary>
        /// A fixed result whose state is always OK, with N_th 1 and no date or DTO.
        /// </summary>
        private class StepResult : IInspectionResult
        {
            public InspectionState State => InspectionState.OK;
            public DateTimeOffset? Date => null;
            public int N_th => 1;
            public IInspectionResultDTO ToDTO() => null;
        }

        /// <summary>
        /// A minimal child step holding one result.
        /// </summary>
        private class StepChild : ChildStepBase<StepSettings, StepResult>
        {
            public StepChild() : base(1, "check", new StepSettings(), new[] { new StepResult() }, 0, true) { }
            public override IInspectionStepDTO ToDTO() => null;
        }

        /// <summary>
        /// A parent step wrapping the single given child, so changes on the child can be observed
        /// on the parent.
        /// </summary>
        private class StepParent : ParentStepBase<StepSettings, StepResult, StepChild>
        {
            public StepParent(StepChild child) : base(0, "step", new StepSettings(), new[] { child }) { }
            public override IInspectionStepDTO ToDTO() => null;
        }
    }
}
