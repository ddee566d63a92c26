/*
 * Supplies the footer display: sensor name, serial and connection state, the observation condition
 * text, the measurement area, and the outlier setting with its threshold text. Values are set in
 * the constructor; most have private setters and change afterwards only through the Update
 * methods. Those methods ignore null input, except for sensor info, where null means no sensor.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.Core
{
    public class FooterViewModel : BindableBase
    {
        // センサ名称
        private string _sensorName = "------";
        // センサシリアル
        private string _sensorSerial = "--------";
        // センサ接続状態
        private bool _isConnected;
        // 観察条件
        private string _observationCondition;
        // グループレベル箇所
        private SkinMeasurementAreaEnum _measurementArea;
        // 外れ値設定
        private bool _isOutlierActive;
        private string _thresholdString = string.Empty;

        /// <summary>
        /// Unlike the Update methods, the constructor dereferences both observationCondition and
        /// outlierCalculator, so neither may be null.
        /// </summary>
        public FooterViewModel(ObservationConditionItem observationCondition, SkinMeasurementAreaEnum measArea, OutlierCalculator outlierCalculator)
        {
            ObservationCondition = observationCondition.DispString();
            MeasurementArea = measArea;
            IsOutlierActive = outlierCalculator.IsWorking;
            ThresholdString = CreateThresholdString(outlierCalculator);
        }
        public SkinMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            private set { SetProperty(ref _measurementArea, value); }
        }
        /// <summary>
        /// センサ名称
        /// </summary>
        public string SensorName
        {
            get { return _sensorName; }
            private set { SetProperty(ref _sensorName, value); }
        }
        /// <summary>
        /// センサシリアル
        /// </summary>
        public string SensorSerial
        {
            get { return _sensorSerial; }
            private set { SetProperty(ref _sensorSerial, value); }
        }
        /// <summary>
        /// センサ接続状態
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            private set { SetProperty(ref _isConnected, value); }
        }
        /// <summary>
        /// 観察条件
        /// </summary>
        public string ObservationCondition
        {
            get { return _observationCondition; }
            private set { SetProperty(ref _observationCondition, value); }
        }
        /// <summary>
        /// 外れ値設定
        /// </summary>
        public bool IsOutlierActive
        {
            get { return _isOutlierActive; }
            // The only public setter here, so IsOutlierActive can be changed from outside without
            // ThresholdString being rebuilt.
            set { SetProperty(ref _isOutlierActive, value); }
        }
        /// <summary>
        /// 現在の外れ値閾値表示
        /// </summary>
        public string ThresholdString
        {
            get { return _thresholdString; }
            private set { SetProperty(ref _thresholdString, value); }
        }

        public void UpdateObservationCondition(ObservationConditionItem obsCondition)
        {
            // A null condition keeps the previous text instead of clearing it.
            if (obsCondition != null)
            {
                ObservationCondition = obsCondition.DispString();
            }
        }

        public void UpdateMeasurementArea(SkinMeasurementAreaEnum area)
        {
            MeasurementArea = area;
        }
        public void UpdateOutlierSetting(OutlierCalculator outlierCalculator)
        {
            if (outlierCalculator != null)
            {
                IsOutlierActive = outlierCalculator.IsWorking;
                ThresholdString = CreateThresholdString(outlierCalculator);
            }
        }
        public void UpdateSensorInfo(ISensorInfo info)
        {
            // Null sensor info is treated as no sensor: both fields show placeholders and
            // IsConnected becomes false.
            if (info != null)
            {
                SensorName = info.Name.DispString;
                SensorSerial = info.Serial.DispString;
                IsConnected = true;
            }
            else
            {
                SensorName = "--------";
                SensorSerial = "--------";
                IsConnected = false;
            }
        }

        private string CreateThresholdString(OutlierCalculator calculator)
        {
            string parameterString = string.Empty;
            // A parameter not matched below leaves the prefix empty, so the text starts with the
            // separator.
            switch (calculator.Parameter)
            {
                case OutlinerParameter.HueValue:
                    parameterString = TheGlobalization.Default.T("IDS_CMSA_WPF_HUE_VALUE");     // 綺麗度
                    break;
                case OutlinerParameter.HbMelanin:
                    parameterString = TheGlobalization.Default.T("IDS_CMSA_WPF_HB_MELANINE");   // Hb/メラニン
                    break;
                case OutlinerParameter.Lab:
                    parameterString = TheGlobalization.Default.T("IDS_CMSA_WPF_LAB");           // L*a*b*
                    break;
            }

            // For example, with Parameter Lab and LimitedRange 3 the result is the translated Lab
            // label, a full-width space, the translated range label and then [3].
            return parameterString + "　" + TheGlobalization.Default.T("IDS_CMSA_INSTRUMENTCONDITIONSETTING_BASEVIEWMODEL_RANGE") + "[" + calculator.LimitedRange + "]";
        }
    }
}
