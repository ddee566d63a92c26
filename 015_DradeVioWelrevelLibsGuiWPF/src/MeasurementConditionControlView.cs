using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// View of a measurement condition, bound to the plug-in's condition view model.
    /// </summary>
    public class MeasurementConditionControlView : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">View model of the measurement condition</param>
        /// <param name="isReadOnly">True to show it read-only</param>
        /// <param name="columnTitleWidth">Width of the title column; 0 for the default</param>
        /// <param name="rowSpacing">Space between the rows</param>
        public MeasurementConditionControlView(IMeasurementConditionControlViewModel viewModel, bool isReadOnly, int columnTitleWidth = 0, int rowSpacing = 0)
        {
            DataContext = viewModel;
            IsEnabled = !isReadOnly;
            ColumnTitleWidth = columnTitleWidth;
            RowSpacing = rowSpacing;
        }

        /// <summary>
        /// Width of the title column; 0 for the default
        /// </summary>
        public int ColumnTitleWidth { get; }

        /// <summary>
        /// Space between the rows
        /// </summary>
        public int RowSpacing { get; }
    }
}
