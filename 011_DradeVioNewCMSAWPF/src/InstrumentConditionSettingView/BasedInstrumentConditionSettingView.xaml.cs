/*
 * Hosts a device-specific settings panel inside a window and connects it to a shared view model.
 * The constructor gives the view model three delegates (apply, hardware check and close) and picks
 * the panel through a factory. When those delegates are called, they read the chosen panel's own
 * view model to build a measurement condition for the connected sensor. When the window finishes,
 * GetMode turns the panel's selection into measurement parameters, or returns null on cancel.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// BasedInstrumentConditionSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class BasedInstrumentConditionSettingView : HtWindow
    {
        private InstrumentMeasurementParameters _lastMode;
        private BasedInstrumentConditionSettingViewModel _baseVM;
        private IInstrumentSettingConditionView _activeView;

        public BasedInstrumentConditionSettingView(BasedInstrumentConditionSettingViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            // The view model must be stored before LoadActiveView, which reads its measurement
            // parameters and plugin to choose the panel.
            _baseVM = vm;
            _baseVM.ApplyInstrumentSetting = ExecuteApplyInstrumentSetting;
            LoadActiveView();

            //change title
            Title = TheGlobalization.Default.T("IDS_CMSA_WPF_MEAS_SETTING_VIEW_TITLE");

            _baseVM.PerformHardwareCheckFunction = PerformHardwareCheckInMeasurementCondiSettingMethod;
            _baseVM.CloseAction = new Action(()=>
            {
                this.Close();
            });
        }
        public InstrumentMeasurementParameters GetMode()
        {
            // Null comes back both when the dialog did not complete and when no panel implementing
            // the settings interface was loaded.
            if (_baseVM.IsCompleted && _activeView != null)
            {
                return new InstrumentMeasurementParameters(
                    _activeView.VM.GetSelectedSkinMeasurementEnum(),
                    _activeView.VM.IsSavedImages,
                    _baseVM.GetOutlinerCalculator());
            }
            else
            {
                //cancel
                return null;
            }

        }

        private bool ExecuteApplyInstrumentSetting()
        {
            if (_activeView == null)
            {
                return false;
            }

            try
            {
                //set to sensor.
                _activeView.VM.ApplySetting2Instrument(
                    _baseVM.ConnectedSensor,
                    GetMeasurementConditionSettingFromView());
            }
            catch (WelrevelRuntimeException ex)
            {
                // Only the message is carried into the sensor exception, so callers see a single
                // exception type here.
                throw new SerialPortSensorException(ex.Message);
            }

            return true;
        }
        private void LoadActiveView()
        {
            var activeControl = InstrumentConditionSettingViewFactory.GetActiveUserControl(_baseVM.MeasurementParameters, _baseVM.Plugin);
            // The factory result is tested twice. As a control it fills the content area, and as a
            // settings view it becomes the source for apply, check and GetMode. An object that
            // passes only one test leaves the other side unset.
            if (activeControl is UserControl userControl)
            {
                //load view
                ActiveUserControl.Content = userControl;
            }

            if (activeControl is IInstrumentSettingConditionView settingView)
            {
                _activeView = settingView;
            }
        }

        private IMeasurementCondition GetMeasurementConditionSettingFromView()
        {
            return _activeView.VM.ConvertToSensorMeasurementCondition(_activeView.VM.GetSelectedSkinMeasurementEnum());
        }

        private bool PerformHardwareCheckInMeasurementCondiSettingMethod()
        {
            if (_activeView == null)
            {
                return false;
            }

            // Runs the plugin's hardware wizard at the measurement-condition step, using the
            // condition the panel currently describes, and returns the wizard's result.
            return _baseVM.Plugin.WindowFactory.Cast().PerformHardwareSettingWizard(_baseVM.ConnectedSensor, GetMeasurementConditionSettingFromView(), false, HardwareCheckStep.MeasurementConditionSetting);
        }
    }
}
