using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;
using Prism.Ioc;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Calibration window: shows a plug-in's calibration steps over a <see cref="CalibrationViewModel"/>,
    /// which keeps the calibration histories, and closes when calibration ends.
    /// </summary>
    public class CalibrationView : HtWindow
    {
        /// <summary> コンストラクタ </summary>
        /// <param name="calibrationControl">Calibration steps made by <see cref="CreateUserControl"/></param>
        /// <param name="sensor">Connected sensor</param>
        /// <param name="calibrationParameters">Disconnect process on a Km error, and the last calibration date</param>
        public CalibrationView(UserControl calibrationControl, ISensor sensor, CalibrationParameters calibrationParameters)
        {
            var controlViewModel = (CalibrationControlViewModel)calibrationControl.DataContext;
            controlViewModel.IrregularSensorDisconnectProcess = calibrationParameters.IrregularSensorDisconnectProcess;
            // The user is the one the application registered; without a container the histories get no user name.
            var user = ContainerLocator.Container?.Resolve(typeof(IWelrevelUser)) as IWelrevelUser;
            ViewModel = new CalibrationViewModel(user, sensor, calibrationParameters.LastCalibrationDate)
            {
                CalibrationControlViewModel = controlViewModel
            };
            ViewModel.CloseView += (sender, e) => Close();
            controlViewModel.CloseView += (sender, e) => Close();
            DataContext = ViewModel;
            Content = calibrationControl;
        }

        /// <summary>
        /// View model of the window; its <see cref="CalibrationViewModel.CalibrationControlViewModel"/> tells the result.
        /// </summary>
        public CalibrationViewModel ViewModel { get; }

        /// <summary>
        /// Makes the calibration steps of the sensor through its plug-in's window factory.
        /// </summary>
        public static UserControl CreateUserControl(ISensorPlugin plugin, ISensor sensor, CalibrationUser user)
        {
            return plugin.WindowFactory.Cast().CreateCalibrationControl(plugin, sensor, user);
        }
    }
}
