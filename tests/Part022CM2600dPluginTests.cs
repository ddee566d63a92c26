/*
 * Tests the CM-2600d family plug-ins. Scanning a folder that holds their assembly finds four
 * plug-in IDs. Demo instruments taken from a collection built over the test's base directory can
 * measure once they are dark and white calibrated. Before any measurement, their calibration
 * histories are pointed at a repository from Part021CM2600dTests.
 */
using System;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600dPlugin.WPF;
using Xunit;

namespace CMSA.Tests
{
    public class Part022CM2600dPluginTests
    {
        [Fact]
        public void PluginCollectionLoadsThePluginsOfTheDll()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Part022_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var dll = typeof(CM2600dPlugin).Assembly.Location;
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));

                var plugins = new SensorPluginCollection(dir, new DummyLicenseService(false));

                // Both sides are sorted, so only the set of four IDs is compared, not the order of
                // discovery.
                Assert.Equal(new[] { SensorPluginId.CM2600d, SensorPluginId.CM2500d, SensorPluginId.CM2500c, SensorPluginId.CM2300d }.OrderBy(x => x), plugins.Items.Keys.OrderBy(x => x));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheDemoCM2600dMeasuresOnceZeroAndWhiteCalibrated()
        {
            // This collection takes only a folder, with no licence service argument, unlike the
            // scans above.
            var plugins = new SensorPluginCollection(AppDomain.CurrentDomain.BaseDirectory).Items;
            var cm2500c = plugins[SensorPluginId.CM2500c].ConnectDemo(SensorMode.Sensor());
            cm2500c.DarkCalibration();
            cm2500c.WhiteCalibration();
            cm2500c.Status.CalibrationHistories.SetRepository(new Part021CM2600dTests.NoCalibrationHistory());
            var reading = cm2500c.MeasureByCurrentMeasurementCondition().Spectrums.First();
            // A CM2500c demo reading carries the Geo_45_a0 geometry and the _7mm area. It has no
            // specular component property at all.
            Assert.Equal(Geometry.Geo_45_a0, reading.Property(PropertyCode.Geometry));
            Assert.Equal(MeasurementArea._7mm, reading.Property(PropertyCode.MeasurementArea));
            Assert.False(reading.HasProperty(PropertyCode.SpecularComponent));
            Assert.True(plugins[SensorPluginId.CM2300d].ConnectDemo(SensorMode.Sensor()).IsDemo);
            var sensor = plugins[SensorPluginId.CM2600d].ConnectDemo(SensorMode.Sensor());
            // A freshly connected CM2600d demo cannot measure. Dark calibration alone leaves that
            // unchanged, and CanMeasure turns true only after the white calibration.
            Assert.False(sensor.Status.CanMeasure);

            sensor.DarkCalibration();
            Assert.False(sensor.Status.CanMeasure);
            sensor.WhiteCalibration();
            Assert.True(sensor.Status.CanMeasure);
            sensor.Status.CalibrationHistories.SetRepository(new Part021CM2600dTests.NoCalibrationHistory());

            var first = sensor.MeasureByCurrentMeasurementCondition().Spectrums.First().RawData();
            var second = sensor.MeasureByCurrentMeasurementCondition().Spectrums.First().RawData();
            // Two measurements in a row give spectra of equal length but different values, so the
            // demo does not repeat a fixed reading.
            Assert.Equal(first.Length, second.Length);
            Assert.NotEqual(first, second);
        }
    }
}
