/*
 * Maps integer error codes from the measuring SDK to prebuilt sensor exception objects, and uses
 * the SDK for a camera status query. The static constructor runs once, before the first use of
 * CmmisdkAdaptor, and fills _errorCodeTable. Each entry holds a "KM-ER." key string, the same text
 * cast to IDString as the message id, and a short numeric string. Because the static constructor
 * runs before any instance member, the table already exists when GetCameraFinderStatus or any
 * other instance method runs.
 */
using System.Collections.Generic;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    public partial class CmmisdkAdaptor
    {
        /// <summary>
        /// Fills the error code master: each SDK error code maps to the sensor exception type thrown for
        /// it, with the dialog message id and the code as text. Codes not listed (KmEr included) are
        /// thrown as the base WelrevelSensorException.
        /// </summary>
        static CmmisdkAdaptor()
        {
            // The collection initializer calls Add, so two _error_km members with the same integer
            // value would throw ArgumentException here. That surfaces as
            // TypeInitializationException and leaves the class unusable. Some codes share a type:
            // KmErDisagreeCond and KmErChangedArea both give DisagreeConditionSensorException, and
            // KmErCalculation and KmErCalculateCoef both give CalculationSensorException, so only
            // the key string tells them apart. Keys do not always echo the member name (KmErAd
            // uses "KM-ER.AdConvert" and KmErPointerPos uses "KM-ER.PointerPosition"), so search
            // by key text, not by member name.
            _errorCodeTable = new Dictionary<int, WelrevelSensorException>
            {
                { (int)_error_km.KmErNoConnect, new NoConnectSensorException("KM-ER.NoConnect", (IDString)"KM-ER.NoConnect", "10") },
                { (int)_error_km.KmErInvalidParameter, new InvalidParameterSensorException("KM-ER.InvalidParameter", (IDString)"KM-ER.InvalidParameter", "25") },
                { (int)_error_km.KmErCannotCommand, new CommandInvalidSensorException("KM-ER.CannotCommand", (IDString)"KM-ER.CannotCommand", "30") },
                { (int)_error_km.KmErNoData, new NoDataSensorException("KM-ER.NoData", (IDString)"KM-ER.NoData", "45") },
                { (int)_error_km.KmErDataProtected, new DataProtectedSensorException("KM-ER.DataProtected", (IDString)"KM-ER.DataProtected", "46") },
                { (int)_error_km.KmErOutOfRangeValue, new OutOfRangeValueSensorException("KM-ER.OutOfRangeValue", (IDString)"KM-ER.OutOfRangeValue", "50") },
                { (int)_error_km.KmErConnectFailed, new ConnectFailedSensorException("KM-ER.ConnectFailed", (IDString)"KM-ER.ConnectFailed", "100") },
                { (int)_error_km.KmErDevice, new DeviceAnomalySensorException("KM-ER.Device", (IDString)"KM-ER.Device", "110") },
                { (int)_error_km.KmErAd, new ADConvertSensorException("KM-ER.AdConvert", (IDString)"KM-ER.AdConvert", "111") },
                { (int)_error_km.KmErCharge, new ChargingCircuitSensorException("KM-ER.Charge", (IDString)"KM-ER.Charge", "112") },
                { (int)_error_km.KmErFlash, new XeLampFlashMissSensorException("KM-ER.Flash", (IDString)"KM-ER.Flash", "113") },
                { (int)_error_km.KmErFinder, new FinderSensorException("KM-ER.Finder", (IDString)"KM-ER.Finder", "114") },
                { (int)_error_km.KmErCalculation, new CalculationSensorException("KM-ER.Calculation", (IDString)"KM-ER.Calculation", "115") },
                { (int)_error_km.KmErCamera, new CameraSensorException("KM-ER.Camera", (IDString)"KM-ER.Camera", "116") },
                { (int)_error_km.KmErMeasuring, new MeasuringSensorException("KM-ER.MeasurementValidation", (IDString)"KM-ER.MeasurementValidation", "117") },
                { (int)_error_km.KmErMotorDriving, new MotorDrivenSensorException("KM-ER.MotorDriving", (IDString)"KM-ER.MotorDriving", "118") },
                { (int)_error_km.KmErMask, new TargetMaskSensorException("KM-ER.Mask", (IDString)"KM-ER.Mask", "119") },
                { (int)_error_km.KmErCalibration, new CalibrationIncorrectProcedureSensorException("KM-ER.CalibrationError", (IDString)"KM-ER.CalibrationError", "120") },
                { (int)_error_km.KmErCalibrationRequired, new CalibrationUnexecutedSensorException("KM-ER.CalibrationRequired", (IDString)"KM-ER.CalibrationRequired", "130") },
                { (int)_error_km.KmErNoCalibrationData, new NoCalibrationDataSensorException("KM-ER.NoCalibrationSetting", (IDString)"KM-ER.NoCalibrationSetting", "131") },
                { (int)_error_km.KmErTiltDetection, new TiltDetectedSensorException("KM-ER.TiltDetection", (IDString)"KM-ER.TiltDetection", "140") },
                { (int)_error_km.KmErNotUse, new DisableCommandSensorException("KM-ER.NotUse", (IDString)"KM-ER.NotUse", "170") },
                { (int)_error_km.KmErDisagreeCond, new DisagreeConditionSensorException("KM-ER.DisagreeCondition", (IDString)"KM-ER.DisagreeCondition", "171") },
                { (int)_error_km.KmErUvAdjust, new NoUVFactorDataSensorException("KM-ER.UvAdjust", (IDString)"KM-ER.UvAdjust", "172") },
                { (int)_error_km.KmErChangedArea, new DisagreeConditionSensorException("KM-ER.MeasurementAreaDisagree", (IDString)"KM-ER.MeasurementAreaDisagree", "173") },
                { (int)_error_km.KmErUSBModuleNone, new CommunicationSensorException("KM-ER.USBModuleNone", (IDString)"KM-ER.USBModuleNone", "174") },
                { (int)_error_km.KmErPointerPos, new PointerPositionException("KM-ER.PointerPosition", (IDString)"KM-ER.PointerPosition", "175") },
                { (int)_error_km.KmErSubSystem, new InstrumentAbnormalitySensorException("KM-ER.SubSystem", (IDString)"KM-ER.SubSystem", "176") },
                { (int)_error_km.KmErBattery, new BatteryVolLowSensorException("KM-ER.Battery", (IDString)"KM-ER.Battery", "180") },
                { (int)_error_km.KmErMemory, new MemoryDataFaultSensorException("KM-ER.Memory", (IDString)"KM-ER.Memory", "181") },
                { (int)_error_km.KmErMotor, new MotorMulfuncSensorException("KM-ER.Motor", (IDString)"KM-ER.Motor", "182") },
                { (int)_error_km.KmErNotSupported, new DisableConditionSensorException("KM-ER.NotSupported", (IDString)"KM-ER.NotSupported", "190") },
                { (int)_error_km.KmErCalculateColor, new CalculateColorSensorException("KM-ER.CalculateColor", (IDString)"KM-ER.CalculateColor", "195") },
                { (int)_error_km.KmErCalculateCoef, new CalculationSensorException("KM-ER.CalculateCoef", (IDString)"KM-ER.CalculateCoef", "196") },
                { (int)_error_km.KmErUuid, new UuidSensorException("KM-ER.Uuid", (IDString)"KM-ER.Uuid", "198") },
            };
        }

        /// <summary>
        /// Asks the instrument for its camera finder state (the camera exposure time). While the
        /// instrument is still busy with an earlier setting call, this throws the mapped sensor exception.
        /// </summary>
        private void GetCameraFinderStatus()
        {
            // A ref argument needs an initialized local, and the SDK writes the exposure time into
            // it.
            int exposureTime = 0;
            // The SDK's return value is what ThrowExceptionIfCommandIsFailed inspects.
            // exposureTime is neither passed on nor returned, so the outcome reaches callers only
            // as a normal return or an exception.
            ThrowExceptionIfCommandIsFailed(CMMISDK_JIG_API.CMMISDK_GetCameraExposureTime(_instrumentNo, ref exposureTime));
        }
    }
}
