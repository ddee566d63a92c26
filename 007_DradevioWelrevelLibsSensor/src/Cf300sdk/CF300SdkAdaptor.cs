using DradeVio.CF300SDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using System;
using System.IO.Ports;

namespace DradeVio.Welrevel.Libs.Sensor.Cf300sdk
{
    /// <summary>
    /// CF300SDK adapter class.
    /// </summary>
    public class Cf300sdkAdaptor : IDisposable
    {
        #region -------------------- Field -------------------

        /// <summary>
        /// Device number of the SDK.
        /// </summary>
        uint _deviceNo;

        #endregion -----------------------------------------------


        #region ---------------- Constructor ------------------

        /// <summary>
        /// Initialize class
        /// </summary>
        /// <param name="deviceNo">Device number of the SDK.</param>
        private Cf300sdkAdaptor(uint deviceNo)
        {
            // The device number is stored once here and used unchanged for the life of the
            // instance.
            this._deviceNo = deviceNo;
        }
        #endregion ----------------------------------------------


        #region ------------------ Property --------------------

        /// <summary>
        /// Serial number of sensor.
        /// </summary>
        public uint SerialNo
        {
            // This is never filled in by this class; it stays 0 unless the caller sets it.
            get;
            set;
        }
        #endregion ---------------------------------------------


        #region ------------------- Public method -------------

        /// <summary>
        /// Connect to CF300.
        /// </summary>
        /// <param name="portName">Port name.</param>
        /// <exception cref="NoConnectSensorException"></exception>
        /// <returns>Instance of this class.</returns>
        public static Cf300sdkAdaptor Connect(string portName)
        {
            // The trailing numbers in the log calls are fixed values passed to the logger, not
            // computed from this code.
            TheLogger.AnalyseDebug("", "Connect", nameof(Cf300sdkAdaptor), 32);

            // The port information starts from its default value, and only Name is filled in
            // before connecting.
            var p = default(CF300_PortInformation);
            p.Name = portName;

            var deviceNo = 0u;
            // deviceNo is filled in by the SDK and identifies this connection in every later call.
            var r = CF300SDK_API.CF300_Connect(ref p, ref deviceNo);

            TheLogger.AnalyseDebug($"code-->{r}", "Connect", nameof(Cf300sdkAdaptor), 38);

            // Connect is the only method that throws; all other methods return the raw result code
            // for the caller to check.
            if (!(IsCommandSuccess((CF300_Result)r)))
            {
                // This message text is passed to the exception unchanged.
                throw new NoConnectSensorException("CF-300ニ詮");
            }
            
            // The instance owns the device number; Dispose and Disconnect release it.
            return new Cf300sdkAdaptor(deviceNo);
        }


        /// <summary>
        /// Get instrument information.
        /// </summary>
        /// <param name="info">Instrument imformation.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetInstrumentInfomaton(ref CF300_Information info)
        {
            // The caller supplies info by ref, so any fields the SDK does not write keep the
            // caller's values.
            return (CF300_Result)CF300SDK_API.CF300_GetInstrumentInformation(this._deviceNo, ref info);
        }


        /// <summary>
        /// Get SDK version.
        /// </summary>
        /// <param name="version">Version of SDK.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetSDKVersion(out CF300_Version version)
        {
            // version starts from a new default struct before the SDK fills it, so it holds
            // defaults if the call fails.
            version = new CF300_Version();
            return (CF300_Result)CF300SDK_API.CF300_GetSDKVersion(ref version);
        }


        /// <summary>
        /// Disconnect
        /// </summary>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result Disconnect()
        {
            TheLogger.AnalyseDebug("", nameof(Disconnect), nameof(Cf300sdkAdaptor), 73);
            // The result is returned and not checked, so a failed disconnect is reported only
            // through this code.
            return  (CF300_Result)CF300SDK_API.CF300_Disconnect(this._deviceNo);
        }


        /// <summary>
        /// Set the measurement condition.
        /// </summary>
        /// <param name="condition">Measurement condition.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result SetMeasurementCondition(ref CF300_MeasurementCondition condition)
        {
            return (CF300_Result)CF300SDK_API.CF300_SetMeasurementCondition(_deviceNo, ref condition);
        } 


        /// <summary>
        /// Get the measurement condition.
        /// </summary>
        /// <param name="condition">Measurement condition.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetMeasurementCondition(ref CF300_MeasurementCondition condition)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetMeasurementCondition(_deviceNo, ref condition);
        }


        /// <summary>
        /// Get status of the motor.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result CF300_GetMotorStatus(ref CF300_MotorStatus status)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetMotorStatus(_deviceNo, ref status);
        }


        /// <summary>
        /// Set the color calculation condition.
        /// </summary>
        /// <param name="inCondition">Color calculation condition.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result SetCalcColorCondition(ref CF300_CalcColorCondition inCondition)
        {
            return (CF300_Result)CF300SDK_API.CF300_SetCalcColorCondition(_deviceNo, ref inCondition);
        }


        /// <summary>
        /// Get the color calculation condition.
        /// </summary>
        /// <param name="inCondition">Color calculation condition.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetCalcColorCondition(ref CF300_CalcColorCondition inCondition)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetCalcColorCondition(_deviceNo, ref inCondition);
        }


        /// <summary>
        /// Get status of the calibration.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetCalibrationStatus(ref CF300SdkCalibrationStatus status)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetCalibrationStatus(_deviceNo, ref status);
        }


        /// <summary>
        /// Execute the zero calibration.
        /// </summary>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result DarkCalibration()
        {
            // This method is exposed under the name DarkCalibration but runs the SDK's zero
            // calibration.
            return (CF300_Result)CF300SDK_API.CF300_PerformZeroCalibration(_deviceNo);
        }


        /// <summary>
        /// Execute the white calibration.
        /// </summary>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result WhiteCalibration()
        {
            return (CF300_Result)CF300SDK_API.CF300_PerformWhiteCalibration(_deviceNo);
        }


        /// <summary>
        /// Set the POINTER LED to on or off.
        /// </summary>
        /// <param name="inSwitch">On or off</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result SetPointerLED(CF300SdkLedSwitch inSwitch)
        {
            return (CF300_Result)CF300SDK_API.CF300_SetPointerLED(_deviceNo, inSwitch);
        }


        /// <summary>
        /// Set the MEASURE LED to on or off.
        /// </summary>
        /// <param name="inSwitch">On or off</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result TurnOnLED(CF300SdkLedSwitch inSwitch)
        {
            // The result is sent to the MEASURE LED, even though the method is named TurnOnLED.
            return (CF300_Result)CF300SDK_API.CF300_TurnOnLED(_deviceNo, inSwitch);
        }


        /// <summary>
        /// Request the dispension collector to measurement start.
        /// </summary>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result StartMeasurement()
        {
            // This starts the measurement and returns without waiting; use GetMeasurementStatus to
            // check progress before reading spectrum or color.
            return (CF300_Result)CF300SDK_API.CF300_StartMeasurement(_deviceNo);
        }


        /// <summary>
        /// Get status of the measurement.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetMeasurementStatus(ref CF300SdkMeasurementStatus status)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetMeasurementStatus(_deviceNo, ref status);
        }


        /// <summary>
        /// Get reflection rate data.
        /// </summary>
        /// <param name="spectrum">Reflection rate data.</param>
        /// <param name="temperature">Temperature.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetSpectrum(ref CF300_Spectrum spectrum, ref float temperature)
        {
            // temperature is written by the SDK together with the spectrum.
            return (CF300_Result)CF300SDK_API.CF300_GetSpectrum(_deviceNo, ref spectrum, ref temperature);
        }


        /// <summary>
        /// Get color data.
        /// </summary>
        /// <param name="color">Color data.</param>
        /// <param name="temperature">Temperature.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetColor(ref CF300_Color color, ref float temperature)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetColor(_deviceNo, ref color, ref temperature);
        }


        /// <summary>
        /// Gets the white calibration data.
        /// </summary>
        /// <param name="inCombination">Light source-Viewing angle-Light source filter combination.</param>
        /// <param name="data">The white calibration data.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetWhiteCalibrationData(CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData data)
        {
            // The combination chooses which stored white calibration set is read; use the same
            // value with SetWhiteCalibrationData to write the same set back.
            return (CF300_Result)CF300SDK_API.CF300_GetWhiteCalibrationData(_deviceNo, inCombination, ref data);
        }


        /// <summary>
        /// Sets the white calibration data.
        /// </summary>
        /// <param name="inCombination">Light source-Viewing angle-Light source filter combination.</param>
        /// <param name="data">>The white calibration data.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result SetWhiteCalibrationData(CF300SdkCombination inCombination, ref CF300_WhiteCalibrationData data)
        {
            return (CF300_Result)CF300SDK_API.CF300_SetWhiteCalibrationData(this._deviceNo, inCombination, ref data);
        }


        /// <summary>
        /// Gets data of the measurement metrics.
        /// </summary>
        /// <param name="data">VMetrics data.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetMetricsData(ref CF300_MetricsData data)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetMetricsData(_deviceNo, ref data);
        }

        
        /// <summary>
        /// Gets data of the diagnosis.
        /// </summary>
        /// <param name="data">Diagnosis data.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result GetDiagnosisData(ref CF300_DiagnosisData data)
        {
            return (CF300_Result)CF300SDK_API.CF300_GetDiagnosisData(_deviceNo, ref data);
        }

        /// <summary>
        /// Sets the diagnosis data.
        /// </summary>
        /// <param name="data">Diagnosis data.</param>
        /// <returns>Response code that indicates the result of the process.</returns>
        public CF300_Result SetDiagnosisDate(CF300_DiagnosisData data)
        {
            // data is passed by value and then by ref to the SDK, so any changes the SDK makes are
            // not returned to the caller.
            return (CF300_Result)CF300SDK_API.CF300_SetDiagnosisData(this._deviceNo, ref data);
        }


        /// <summary>
        /// Dispose this object.
        /// </summary>
        public void Dispose()
        {
            // Dispose throws away Disconnect's result, so failures while disposing go unnoticed.
            Disconnect();
        }
        #endregion ----------------------------------


        #region ------------------- Private method -------------

        /// <summary>
        /// Judge command success or failure.
        /// </summary>
        /// <param name="code">Response code for last command.</param>
        /// <returns>true：success,false：failure.</returns>
        private static bool IsCommandSuccess(CF300_Result code)
        {
            if (code == CF300_Result.CF300_SUCCESS)
            {
                return true;
            }

            // Any positive result code also counts as success, so only zero or negative codes make
            // Connect throw.
            if (code > 0)
            {
                return true;
            }

            // 異常。warningも含む
            return false;
        }
        #endregion --------------------------------------
    }
}
