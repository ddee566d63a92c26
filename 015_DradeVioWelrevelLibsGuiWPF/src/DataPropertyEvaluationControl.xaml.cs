/*
 * A user control that, once loaded, shows the measurement condition of its view model's target
 * through a control supplied by the sensor plugin named in that condition. On Loaded it reads the
 * firmware version property from the first spectrum and then from the first color of the target
 * data. It asks the plugin's window factory for a condition view model and a matching view, places
 * the view in TargetMeasCond, and labels the sensor name. Nothing is built when the DataContext is
 * not the expected view model, has no target, or the target has no measurement condition.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;


namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Interaction logic for DataPropertyEvaluationControl.xaml
    /// </summary>
    public partial class DataPropertyEvaluationControl : UserControl
    {
        #region Field
        /// <summary>
        /// Captured only in the Loaded handler, so a DataContext change after loading does not
        /// rebuild the view.
        /// </summary>
        private DataPropertyEvaluationControlViewModel _vm;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public DataPropertyEvaluationControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event
        /// <summary>
        /// UserControl Loaded Handler
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again when the control is re-added to the visual tree, and each time
            // the condition view is rebuilt from the current DataContext.
            _vm = this.DataContext as DataPropertyEvaluationControlViewModel;
            if (_vm != null && _vm.Target != null && _vm.Target.SampleMeasurementCondition.MeasurementCondition != null)
            {
                // 測定時のセンサファームウェアバージョンを取得
                IProperty targetDeviceProperty = null;
                // When the target has neither spectra nor colors, targetDeviceProperty stays null
                // and is passed on as null.
                if (_vm.Target.Data.Spectrums.Count != 0)
                {
                    // 本来は全てのスペクトルの間で同じバージョンであることが期待されるが、ここではとりあえず最初の要素のみから取得
                    _vm.Target.Data.Spectrums.First().Properties.TryGetValue(DradeVio.Welrevel.Libs.Core.Property.PropertyCode.FirmwareVersion, out targetDeviceProperty);
                }
                // An out argument is always assigned by the call, so when both collections are
                // non-empty the color lookup runs last and its result replaces the spectrum's.
                if (_vm.Target.Data.Colors.Count != 0)
                {
                    // 本来は全てのカラーの間で同じバージョンであることが期待されるが、ここではとりあえず最初の要素のみから取得
                    _vm.Target.Data.Colors.First().Properties.TryGetValue(DradeVio.Welrevel.Libs.Core.Property.PropertyCode.FirmwareVersion, out targetDeviceProperty);
                }

                // The plugin is resolved by the sensor name stored in the condition, and that same
                // condition is then handed to the plugin's factory.
                UpdateMeasurementConditionView(_vm.SensorPluginCollection.GetSensorPlugin(_vm.Target.SampleMeasurementCondition.MeasurementCondition.SensorName),
                                               _vm.Target.SampleMeasurementCondition.MeasurementCondition,
                                               targetDeviceProperty);
            }
        }
        #endregion

        #region IMethod

        /// <summary>
        /// 正しい状態を表示するように測定コンボンパネルを作成してセット
        /// UserControl_Loadedで呼び出し
        /// </summary>
        /// <param name="sensorPlugin">センサプラグイン</param>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="property">デバイスプロパティ</param>
        private void UpdateMeasurementConditionView(ISensorPlugin sensorPlugin, IMeasurementCondition measurementCondition, IProperty property)
        {
            // ViewModelを作成
            IMeasurementConditionControlViewModel mccState = sensorPlugin.WindowFactory.Cast().CreateMeasurementConditionViewModel(
                                                                                        measurementCondition,
                                                                                        canUseUvAdjust: true,
                                                                                        sensor: null,
                                                                                        mode: 0,
                                                                                        isUseOpacityAndHaze: true,
                                                                                        type: 0,
                                                                                        firmwareVersion: (DeviceFirmwareVersion)property,
                                                                                        showAutoMeasAreaSetting: false);
            // Viewを作成
            TargetMeasCond.Content = sensorPlugin.WindowFactory.Cast().CreateMeasurementConditionControl(mccState, true, columnTitleWidth: 0);
            // The label is the localized prefix in parentheses followed by the sensor name, with
            // no space between them; for example, a prefix X and sensor ABC give "(X)ABC".
            SensorName.WelrevelText = $"({TheGlobalization.Default.T(new IDString(TheGlobalization.Default.LanguageId, 3844))}){measurementCondition.SensorName}";
        }

        /// <summary>
        /// ExpandGrid Testメソッド
        /// データ表示、カラム表示のグリッドが広がるか確認するためのメソッド
        /// </summary>
        public void ExpandGridForTest()
        {
            // Fixed sizes of 970 by 270 device-independent units override the XAML layout size, so
            // a test can check that the grid stretches.
            this.ToleranceGrid.Width = 970;
            this.ToleranceGrid.Height = 270;
        }
        #endregion Method
    }
}
