/*
 * Tests for the CM-17d sensor driver that need no instrument attached. They cover: saving and
 * reloading a measurement condition; binding old condition records; grouping data by trait;
 * reading a condition back from measured data; the condition editors; exporting and importing a
 * job file; and refusing a target number past the device limit. Each test builds its own objects.
 * The one shared piece is the pair of helpers that describe an instrument and import a job, and
 * the export test runs both of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO.SubBinder;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel;
using Xunit;
using Area = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dMeasurementAreaEnum;
using Mode = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dMeasurementModeEnum;
using Specular = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst.CM17dSpecularComponentEnum;

namespace CMSA.Tests
{
    /// <summary>
    /// The CM-17d driver talks to the instrument only through the native CMMISDK DLL
    /// (CmmisdkAdaptor's DllImport calls), whose stand-in finds no instrument: calibrating,
    /// measuring and reading targets cannot run here. These tests cover the parts of the
    /// driver that run without an instrument.
    /// </summary>
    public class Part019CM17dTests
    {
        /// <summary>
        /// The condition goes through ToDTO, JSON text and back through FromDTO, so all four
        /// settings, including the minus-output flag, must survive serialization. FromDTO must also
        /// reject a null record with ArgumentNullException.
        /// </summary>
        [Fact]
        public void MeasurementConditionIsSavedAndReadBack()
        {
            var condition = new CM17dMeasurementCondition(Area.SAV, Specular.SCE, Mode.OPACITY, isOutputMinus: true);
            var serializer = new JsonSerializer<IMeasurementConditionDTO>();

            var back = CM17dMeasurementCondition.FromDTO(serializer.Deserialize(serializer.Serialize(condition.ToDTO())));

            Assert.Equal(Area.SAV, back.MeasurementArea);
            Assert.Equal(Specular.SCE, back.SpecularComponent);
            Assert.Equal(Mode.OPACITY, back.MeasurementMode);
            Assert.True(back.IsOutputMinus);
            Assert.Throws<ArgumentNullException>(() => CM17dMeasurementCondition.FromDTO(null));
        }

        /// <summary>
        /// Checks the sub-binder's rule for old condition records. A record from the
        /// "MeasuringSensor" assembly whose type name ends in a CM17d condition name, here the V2
        /// name, is bound to CM17dMeasurementConditionDTO_V1. The same type name from another
        /// assembly is not bound and yields a null type. A CM16d type name is not bound even from
        /// that assembly.
        /// </summary>
        [Fact]
        public void OldConditionRecordsBindOnlyFromTheirOwnAssembly()
        {
            var binder = new CM17dMeasurementConditionDTOSubBinder();

            Assert.True(binder.TryBindToType("MeasuringSensor", "Old.Place.CM17dMeasurementConditionV2", out var type));
            Assert.Equal(typeof(CM17dMeasurementConditionDTO_V1), type);
            Assert.False(binder.TryBindToType("OtherSensor", "Old.Place.CM17dMeasurementCondition", out type));
            Assert.Null(type);
            Assert.False(binder.TryBindToType("MeasuringSensor", "Old.Place.CM16dMeasurementCondition", out type));
        }

        /// <summary>
        /// Specular grouping takes priority. SCI_SCE gives the two traits Sci and Sce, with
        /// SpecularComponents active. A single component with OPACITY still gives two traits, with
        /// Opacity active. A single component in colour-only mode gives just NoTrait, with no
        /// active trait type.
        /// </summary>
        [Fact]
        public void ConditionGroupsItsDataBySpecularThenOpacity()
        {
            var both = new CM17dMeasurementCondition(Area.MAV, Specular.SCI_SCE, Mode.OPACITY);
            var opacity = new CM17dMeasurementCondition(Area.MAV, Specular.SCI, Mode.OPACITY);
            var color = new CM17dMeasurementCondition(Area.MAV, Specular.SCI, Mode.COLOR_ONLY);

            Assert.Equal(new[] { GroupTrait.Sci, GroupTrait.Sce }, both.GetGroupTraits());
            Assert.Equal(GroupTraitType.SpecularComponents, both.GetActiveGroupTraitType());
            Assert.Equal(2, opacity.GetGroupTraits().Count());
            Assert.Equal(GroupTraitType.Opacity, opacity.GetActiveGroupTraitType());
            Assert.Equal(new[] { GroupTrait.NoTrait }, color.GetGroupTraits());
            Assert.Equal(GroupTraitType.None, color.GetActiveGroupTraitType());
        }

        /// <summary>
        /// Each spectrum has 31 values, which matches 400 to 700 nm at a 10 nm pitch (400, 410, …,
        /// 700). The first spectrum runs from 40.0 to 43.0 and the second is one lower. Because
        /// both SCI and SCE spectra are present, the analyzer reports SCI_SCE. MAV_8mm maps to the
        /// MAV area. With no opacity data in the reading, the mode comes back as COLOR_ONLY.
        /// </summary>
        [Fact]
        public void AnalyzerReadsTheConditionBackFromMeasuredData()
        {
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            builder.NewSpectrum().Data(Enumerable.Range(0, 31).Select(i => 40 + i / 10.0)).Property(SpecularComponent.SCI).Property(MeasurementArea.MAV_8mm);
            builder.NewSpectrum().Data(Enumerable.Range(0, 31).Select(i => 39 + i / 10.0)).Property(SpecularComponent.SCE).Property(MeasurementArea.MAV_8mm);

            var condition = (CM17dMeasurementCondition)CM17dSensorAnalyzer.Instance.GetMeasurementCondition(builder.Build());

            Assert.Equal(Specular.SCI_SCE, condition.SpecularComponent);
            Assert.Equal(Area.MAV, condition.MeasurementArea);
            Assert.Equal(Mode.COLOR_ONLY, condition.MeasurementMode);
        }

        [Fact]
        public void ConditionEditorOffersOpacityOnlyWhereTheGroupAllowsIt()
        {
            // An editor with no group trait type given offers both modes, in the order colour-only
            // then opacity, and lets the user change the mode.
            var full = new CM17dMeasurementConditionViewModel(new CM17dMeasurementCondition(Area.MAV, Specular.SCI, Mode.OPACITY), false, null);
            Assert.Equal(new[] { Mode.COLOR_ONLY, Mode.OPACITY }, full.MeasurementMode.Items.Select(x => x.Value).ToArray());
            Assert.True(full.MeasurementMode.Editable);

            // A specular group offers colour only, turns a stored opacity mode into colour, and a
            // QC-template-limited editor changes nothing.
            var limited = new CM17dMeasurementConditionViewModel(new CM17dMeasurementCondition(Area.SAV, Specular.SCI, Mode.OPACITY), false, null,
                type: GroupTraitType.SpecularComponents, mode: MeasurementConditionSettingMode.QCTemplateLimit);
            // Only colour-only is listed, even though the condition was built with OPACITY.
            Assert.Equal(new[] { Mode.COLOR_ONLY }, limited.MeasurementMode.Items.Select(x => x.Value).ToArray());
            Assert.False(limited.MeasurementMode.Editable);
            // The condition read back from the limited editor keeps its SAV area but carries the
            // colour-only mode the editor imposed.
            var edited = (CM17dMeasurementCondition)limited.GetMeasurementCondition();
            Assert.Equal(Mode.COLOR_ONLY, edited.MeasurementMode);
            Assert.Equal(Area.SAV, edited.MeasurementArea);

            // The full editor accepts a CM-17d condition. A CM-16d condition is refused, and the
            // cause reported is InstrumentNotMatch rather than None.
            Assert.True(full.CanApplyMeasurementCondition(edited, out var cause));
            Assert.Equal(CannotApplyCause.None, cause);
            Assert.False(full.CanApplyMeasurementCondition(new CM16dMeasurementCondition(), out cause));
            Assert.Equal(CannotApplyCause.InstrumentNotMatch, cause);
        }

        /// <summary>
        /// Describes a CM-17d with the given variation. Its 400–700 nm range at a 10 nm pitch gives
        /// the 31-point spectra used elsewhere in this file. The export and import tests pass this
        /// description to both sides.
        /// </summary>
        private static SensorInfo Instrument(string variation) => new SensorInfo
        {
            Name = new DeviceModel("CM-17d"), Variation = new DeviceVariation(variation), Serial = new DeviceSerial("1001"),
            FirmwareVersion = new DeviceFirmwareVersion(1, 10, 0), WavelengthFrom = new SensorWavelengthFrom(400),
            WavelengthTo = new SensorWavelengthTo(700), WavelengthPitch = new SensorWavelengthPitch(10),
        };

        /// <summary>
        /// Imports the job file at the path through CM17dJobFileImport. It uses one primary
        /// observer, 10° with D65, a fixed character-set string and no user illuminants. The job
        /// comes back through the ref parameter, and the protection flag the import sets is
        /// discarded.
        /// </summary>
        private static JobInfo ImportJob(string path, SensorInfo info)
        {
            var job = new JobInfo(0, string.Empty, false);
            var isProtected = false;
            var observers = new[] { new SensorObserverIlluminant(ObservationCondition.Primary, SensorObserverEnum.Deg10, SensorIlluminantEnum.D65) };
            new CM17dJobFileImport().ImportJobFile(path, info, observers, "a-zA-Z0-9 ", new List<SensorUserIlluminantInfo>(), ref job, ref isProtected);
            return job;
        }

        /// <summary>
        /// Writes a one-step job and reads it back. Name, loop flag, step comment, area and
        /// specular component must all survive the round trip.
        /// </summary>
        [Fact]
        public void JobIsExportedToAFileAndImportedBack()
        {
            // GetTempFileName creates an empty file. The finally block deletes it even when an
            // assertion or the import throws.
            var path = Path.GetTempFileName();
            try
            {
                var job = new JobInfo(3, "JOB3", true);
                job.StepList.Add(new JobStepOperation(0, "first", "M1", new CM17dMeasurementCondition(Area.SAV, Specular.SCE, Mode.COLOR_ONLY), 1, 1, false, 0, null, null, 0, false, false));
                new CM17dJobFileExport().ExportJobFile(path, Instrument("100"), in job, false, new UserIlluminantCollection(), null);

                var back = ImportJob(path, Instrument("100"));

                Assert.Equal("JOB3", back.JobName);
                Assert.True(back.StepLoop);
                var step = Assert.IsType<JobStepOperation>(Assert.Single(back.StepList));
                Assert.Equal("first", step.StepComment);
                var condition = (CM17dMeasurementCondition)step.MeasurementCondition;
                Assert.Equal(Area.SAV, condition.MeasurementArea);
                Assert.Equal(Specular.SCE, condition.SpecularComponent);

                // A job written for another instrument variation is refused.
                new CM17dJobFileExport().ExportJobFile(path, Instrument("300"), in job, false, new UserIlluminantCollection(), null);
                // Both export and import use variation "300", so the refusal comes from the
                // variation itself and not from a difference between writer and reader. The test
                // checks the exception's message code exactly.
                Assert.Equal("010501016", Assert.Throws<WelrevelApplicationException>(() => ImportJob(path, Instrument("300"))).Message);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The CM-17d editor takes a saved condition through SetMeasurementCondition, and a deep
        /// clone then shows the saved SAV area. Because the editor has no minus-output control,
        /// comparing against its own item list reports no discord on the minus-output flag.
        /// </summary>
        [Fact]
        public void ConditionEditorOfAReadingAppliesClonesAndComparesItsCondition()
        {
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            builder.NewSpectrum().Data(Enumerable.Range(0, 31).Select(i => 40 + i / 10.0)).Property(SpecularComponent.SCI).Property(MeasurementArea.MAV_8mm);
            var analyzer = new DradeVio.Welrevel.Libs.Sensor.Analyzer.MeasuredDataAnalyzer(CM17dSensorAnalyzer.Instance).SetMeasuredData(builder.Build());
            var saved = new CM17dMeasurementCondition(Area.SAV, Specular.SCE, Mode.COLOR_ONLY, isOutputMinus: true);

            // The editor of a reading's condition (the edit constructor) makes no minus-output control.
            var cm17d = new CM17dMeasurementConditionViewModel(new CM17dMeasurementCondition(Area.MAV, Specular.SCI, Mode.COLOR_ONLY), analyzer, new[] { true, true }, false, null);
            cm17d.SetMeasurementCondition(saved);
            Assert.Equal(Area.SAV, ((CM17dMeasurementCondition)cm17d.GetMeasurementConditionDeepCloned()).MeasurementArea);
            cm17d.CompareMeasurementConditionItem(cm17d.GetCompareItemList());
            Assert.False(cm17d.IsDiscordIsOutputMinus);

            // The CM-16d editor gets the same treatment. Here the deep clone must keep the
            // minus-output flag set, and comparing against its own item list reports no discord on
            // it.
            var cm16d = new CM16dMeasurementConditionViewModel(new CM16dMeasurementCondition(), analyzer, new[] { true, true }, false, null);
            cm16d.SetMeasurementCondition(new CM16dMeasurementCondition(Area.MAV, Specular.SCE, Mode.COLOR_ONLY, isOutputMinus: true));
            Assert.True(((CM16dMeasurementCondition)cm16d.GetMeasurementConditionDeepCloned()).IsOutputMinus);
            cm16d.CompareMeasurementConditionItem(cm16d.GetCompareItemList());
            Assert.False(cm16d.IsDiscordIsOutputMinus);
        }

        /// <summary>
        /// Gives the test a public parameterless CM-17d core on a named port. WriteTarget can then
        /// be called without any Connect call.
        /// </summary>
        private class UnconnectedCM17dCore : CM17dCore
        {
            public UnconnectedCM17dCore() : base("COM1", SensorMode.Sensor()) { }
        }

        /// <summary>
        /// Target number 1001 must raise InvalidParameterSensorException. Returning normally would
        /// mean the write was treated as done.
        /// </summary>
        [Fact]
        public void TargetNumberPastTheDeviceLimitIsRefusedNotSkipped()
        {
            // 1001 is past the 1000 ordinary target slots; the write must fail, not return as if saved.
            Assert.Throws<DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException>(() => new UnconnectedCM17dCore().WriteTarget(null, 1001, null));
        }
    }
}
