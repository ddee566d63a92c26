/*
 * Opens the instrument measurement-condition dialog for a request, passing in the current
 * measurement parameters, sensor, plugin, measurement condition and a WPF wait-cursor factory.
 * After the dialog closes, the mode read from the view replaces the request's parameters only when
 * it is non-null. The completion and forced-disconnect flags are always copied back.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using DradeVio.NewCMSA.Core.Requests;
using DradeVio.NewCMSA.WPF.InstrumentConditionSettingView;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 測色設定ダイアログアクション
    /// </summary>
    public class MeasurementConditionSettingAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // Any other parameter or request type is ignored.
            if (args != null && args.Request is MeasurementConditionSettingRequest request)
            {
                // A new wait-cursor factory is created on each invocation and handed to the view
                // model.
                WaitCursorFactoryWPF waitCursorFactory = new WaitCursorFactoryWPF();
                BasedInstrumentConditionSettingViewModel viewModel = new BasedInstrumentConditionSettingViewModel(
                    request.InstrumentMeasurementParameters,
                    request.Sensor,
                    request.SensorPlugin,
                    request.MeasurementCondition,
                    waitCursorFactory);
                BasedInstrumentConditionSettingView view = new BasedInstrumentConditionSettingView(viewModel)
                {
                    Owner = Application.Current.MainWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                };
                view.ShowDialog();
                // GetMode is read only after the dialog closes; a null result leaves the request's
                // existing parameters in place.
                InstrumentMeasurementParameters instrumentMeasurementParameters = view.GetMode();
                if (instrumentMeasurementParameters != null)
                {
                    request.InstrumentMeasurementParameters = instrumentMeasurementParameters;
                }

                request.IsCompleted = viewModel.IsCompleted;
                // ForceDisconnect is copied unconditionally, so the caller sees it even when the
                // dialog was not completed.
                request.ForceDisconnect = viewModel.ForceDisconnect;
            }
        }
    }
}
