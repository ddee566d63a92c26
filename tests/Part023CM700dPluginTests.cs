/*
 * xUnit tests for the CM700d sensor plugin: loading it from a copied assembly, carrying
 * measurement type over from a previous condition, taking a demo sensor through calibration to a
 * measurement, and checking that a Lab target can be written. Each test builds its own plugin or
 * collection, so no state is shared between tests.
 */
using System;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF;
using Xunit;
using Area = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst.CM700dMeasurementAreaEnum;
using Mode = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst.CM700dMeasurementModeEnum;
using MeasType = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst.CM700dMeasurementTypeEnum;

namespace CMSA.Tests
{
    public class Part023CM700dPluginTests
    {
        [Fact]
        public void PluginCollectionLoadsThePluginsOfTheDll()
        {
            // The GUID in "N" format gives each run its own empty folder, so repeated or parallel
            // runs cannot collide.
            var dir = Path.Combine(Path.GetTempPath(), "Part023_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var dll = typeof(CM700dPlugin).Assembly.Location;
                // Only the assembly that defines CM700dPlugin is copied, so whatever the
                // collection finds in this folder comes from that one DLL.
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));

                var plugins = new SensorPluginCollection(dir, new DummyLicenseService(false));

                // OrderBy sorts the keys by enum value, so the expected array must list the ids in
                // that order, and the assertion requires exactly these three ids.
                Assert.Equal(new[] { SensorPluginId.CM700d, SensorPluginId.CM600d, SensorPluginId.CM700dU }, plugins.Items.Keys.OrderBy(x => x));
            }
            finally
            {
                // The recursive delete sits in finally, so the copied DLL is removed even when the
                // assertion fails.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void OpacityCarriesOverFromTheLastConditionExceptIntoBothComponents()
        {
            var plugin = new CM700dPlugin();
            var last = new CM700dMeasurementCondition(Area.MAV, Mode.SCI, MeasType.OPACITY);

            // With SCI alone, the OPACITY type from the last condition replaces the requested
            // Reflectance.
            var sci = (CM700dMeasurementCondition)plugin.ConvertMeasurementConditionWithLastData(new CM700dMeasurementCondition(Area.SAV, Mode.SCI, MeasType.Reflectance), last);
            // With SCI_SCE, the requested Reflectance is kept even though the last condition used
            // OPACITY.
            var both = (CM700dMeasurementCondition)plugin.ConvertMeasurementConditionWithLastData(new CM700dMeasurementCondition(Area.SAV, Mode.SCI_SCE, MeasType.Reflectance), last);

            Assert.Equal(MeasType.OPACITY, sci.MeasCondMode);
            Assert.Equal(MeasType.Reflectance, both.MeasCondMode);
        }

        [Fact]
        public void TheDemoCM700dConnectsCalibratesAndMeasures()
        {
            var plugin = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory).Items[SensorPluginId.CM700d];
            var sensor = plugin.ConnectDemo(SensorMode.Sensor());
            // A freshly connected demo sensor cannot measure until white calibration has run.
            Assert.False(sensor.Status.CanMeasure);
            Assert.Equal(SensorCalibrationStatus.WhiteCalibrationUnexecuted, sensor.Status.CalibrationStatus);
            Assert.True(sensor.IsSkipZeroCalibration());

            // Zero calibration is reported as skippable, so only dark and white calibration are
            // run before measuring.
            sensor.DarkCalibration();
            sensor.WhiteCalibration();
            Assert.True(sensor.Status.CanMeasure);
            sensor.Status.CalibrationHistories.SetRepository(new Part021CM2600dTests.NoCalibrationHistory());

            var data = sensor.MeasureByCurrentMeasurementCondition();
            // The first spectrum of a demo measurement holds 31 raw values.
            Assert.Equal(31, data.Spectrums.First().RawData().Length);
        }

        [Fact]
        public void AGreenLabTargetCanBeWritten()
        {
            var plugin = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory).Items[SensorPluginId.CM700d];
            var sensor = plugin.ConnectDemo(SensorMode.Sensor());
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            // D65/10 deg X 20, Y 30, Z 25: L* 62, a* -37, b* 11.
            builder.NewColor().Illuminant(IlluminantEnum.D65).Observer(ObserverEnum.Deg10).OriginalColorSpace(ColorSpaceEnum.Lab).XYZ(20, 30, 25)
                .Property(SpecularComponent.SCI).Property(MeasurementArea.MAV_8mm).Property(MeasuredType.Reflectance);

            // The color is wrapped in a target, and the plugin is asked whether this demo sensor
            // can accept it.
            Assert.True(plugin.CanWriteTarget(new TargetBuilderForTest(builder).BuildTargetForTest(), sensor));
        }
    }
}
