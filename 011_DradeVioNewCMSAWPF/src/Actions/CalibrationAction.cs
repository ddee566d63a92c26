/*
 * Opens the calibration window when a trigger delivers a calibration request, then writes the
 * outcome back onto that same request object. The request's sensor, plugin, irregular-disconnect
 * flag, histories and last calibration date feed the view. After the modal dialog closes, the view
 * model's flags become the request's results, which the code that raised the request reads once
 * the trigger returns.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.NewCMSA.Core.Requests;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 校正ActionClass
    /// </summary>
    public class CalibrationAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // A parameter that is not interaction args carrying a calibration request is ignored,
            // and nothing is written back.
            if (args != null && args.Request is CalibrationRequest request)
            {
                CalibrationParameters calibrationParameters = new CalibrationParameters(
                    request.DisconnectIrregularCase,
                    request.CalibrationHistories,
                    request.LastCalibrationDate);
                var calibrationView = new CalibrationView(
                    CalibrationView.CreateUserControl(request.SensorPlugin, request.Sensor, Welrevel.Libs.Runtime.CalibrationUser.Measurement),
                    request.Sensor,
                    calibrationParameters)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner
                };
                calibrationView.ShowDialog();

                // These three flags are read only after ShowDialog returns, so they hold the final
                // state of the closed dialog.
                request.IsSuccess = calibrationView.ViewModel.CalibrationControlViewModel.IsCompletedCalibration;
                request.IsKmCalibrationError = calibrationView.ViewModel.CalibrationControlViewModel.IsKmCalibrationError;
                request.IsCanceled = calibrationView.ViewModel.CalibrationControlViewModel.IsCanceled;
            }
        }
    }
}
