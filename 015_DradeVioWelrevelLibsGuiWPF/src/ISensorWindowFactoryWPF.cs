using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Window factory of a sensor plug-in that also builds its WPF views.
    /// </summary>
    public interface ISensorWindowFactoryWPF : ISensorWindowFactory
    {
        /// <summary>
        /// Creates the view of a measurement condition
        /// </summary>
        /// <param name="viewModel">View model of the measurement condition</param>
        /// <param name="isReadOnly">True to show it read-only</param>
        /// <param name="columnTitleWidth">Width of the title column; 0 for the default</param>
        UserControl CreateMeasurementConditionControl(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0);

        /// <summary>
        /// Guides the user through the instrument's hardware settings until they match the condition
        /// </summary>
        /// <param name="sensor">Connected sensor</param>
        /// <param name="measurementCondition">Measurement condition the hardware must match</param>
        /// <param name="trigger">True when started by the instrument's trigger</param>
        /// <param name="step">Step to start from</param>
        /// <returns>True when the hardware is set correctly</returns>
        bool PerformHardwareSettingWizard(ISensor sensor, IMeasurementCondition measurementCondition, bool trigger, HardwareCheckStep step);

        /// <summary>
        /// Creates the calibration steps of the sensor (a <see cref="CalibrationControl"/> over the plug-in's calibration view model)
        /// </summary>
        /// <param name="plugin">Plug-in of the sensor</param>
        /// <param name="sensor">Connected sensor</param>
        /// <param name="user">Caller running the calibration</param>
        UserControl CreateCalibrationControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user = CalibrationUser.Measurement);
    }

    /// <summary>
    /// Extension of <see cref="ISensorWindowFactory"/>.
    /// </summary>
    public static class SensorWindowFactoryExtension
    {
        /// <summary>
        /// Gives a plug-in's window factory as its WPF factory.
        /// </summary>
        public static ISensorWindowFactoryWPF Cast(this ISensorWindowFactory factory)
        {
            return (ISensorWindowFactoryWPF)factory;
        }
    }
}
