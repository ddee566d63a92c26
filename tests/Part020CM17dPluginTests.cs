/*
 * Tests the CM-17d plug-in with no instrument attached. Scanning a folder finds both plug-ins in
 * its assembly, connecting fails in set ways, and writing a target with a bad spectrum is refused.
 * Each test builds fresh plug-in objects, so none depends on another's state. The scanning test
 * copies the plug-in assembly into a temporary folder and deletes that folder afterwards.
 */
using System;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF;
using Xunit;

namespace CMSA.Tests
{
    /// <summary>
    /// The CM-17d and CM-16d plug-ins. Their instruments connect only through the native CMMISDK DLL,
    /// whose stand-in finds no instrument.
    /// </summary>
    public class Part020CM17dPluginTests
    {
        [Fact]
        public void PluginCollectionLoadsBothPluginsOfTheDll()
        {
            var dir = Path.Combine(Path.GetTempPath(), "Part020_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var dll = typeof(CM17dPlugin).Assembly.Location;
                File.Copy(dll, Path.Combine(dir, Path.GetFileName(dll)));

                var plugins = new SensorPluginCollection(dir, new DummyLicenseService(false));

                // Keys are sorted before comparing, so the order in which the collection registers
                // plug-ins does not matter; only the CM17d entry's type is also checked, by name.
                Assert.Equal(new[] { SensorPluginId.CM17d, SensorPluginId.CM16d }, plugins.Items.Keys.OrderBy(x => x));
                Assert.Equal(nameof(CM17dPlugin), plugins.Items[SensorPluginId.CM17d].GetType().Name);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ConnectRefusesAPortlessArgumentAndKeepsThePreviousOne()
        {
            var plugin = new CM17dPlugin();
            var previous = new SerialSensorArg { ComPort = "COM3" };
            plugin.CurrentSensorArg = previous;

            // An empty ComPort makes Connect throw ArgumentNullException. CurrentSensorArg is left
            // as the very instance set before, which Assert.Same checks by reference.
            Assert.Throws<ArgumentNullException>(() => plugin.Connect(new SerialSensorArg { ComPort = "" }));
            Assert.Same(previous, plugin.CurrentSensorArg);
            // A default measurement condition is available without any connection, and its area is
            // MAV.
            var condition = Assert.IsType<CM17dMeasurementCondition>(plugin.GetDefaultMeasurementCondition());
            Assert.Equal(CM17dConst.CM17dMeasurementAreaEnum.MAV, condition.MeasurementArea);
        }

        [Fact]
        public void ConnectOnAPortEndsInNoInstrumentConnected()
        {
            var plugin = new CM17dPlugin();

            // A non-empty port passes the argument check, so the failure comes from the instrument
            // side instead. ConnectDemo in sensor mode fails the same way.
            Assert.Throws<NoConnectSensorException>(() => plugin.Connect(new SerialSensorArg { ComPort = "COM3" }));
            Assert.Throws<NoConnectSensorException>(() => plugin.ConnectDemo(SensorMode.Sensor()));
        }

        [Fact]
        public void TargetWithAnOutOfRangeSpectrumBeforeAGoodOneIsNotWritten()
        {
            var builder = new MeasuredDataBuilderForTest(DataAttribute.Measured);
            // Both spectra have 31 values, the same area and the same measured type. The SCI one
            // is all 300 and the SCE one is all 50.
            builder.NewSpectrum().Data(Enumerable.Repeat(300.0, 31)).Property(SpecularComponent.SCI).Property(MeasurementArea.MAV_8mm).Property(MeasuredType.Reflectance);
            builder.NewSpectrum().Data(Enumerable.Repeat(50.0, 31)).Property(SpecularComponent.SCE).Property(MeasurementArea.MAV_8mm).Property(MeasuredType.Reflectance);
            var target = new TargetBuilderForTest(builder).BuildTargetForTest();

            // CanWriteTarget throws instead of returning false. The exception lists exactly one
            // refused item, with CanModifiedCause false.
            var refused = Assert.Throws<CannotWriteTargetException>(() => new CM17dPlugin().CanWriteTarget(target, NullSensor.Instance));
            Assert.False(refused.CanModifiedCause);
            Assert.Single(refused.CannotWriteItems);
        }
    }
}
