using System.Windows.Controls;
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
