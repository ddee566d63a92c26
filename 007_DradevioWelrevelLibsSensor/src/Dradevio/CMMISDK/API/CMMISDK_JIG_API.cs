/*
 * Gives one entry point for the SDK's jig and maintenance calls that works in both 32-bit and
 * 64-bit processes. Each static method routes to the method of the same name on
 * CMMISDK_JIG_API_x86 or CMMISDK_JIG_API_x64. Every method reads Environment.Is64BitProcess and
 * calls the x86 class when it is false and the x64 class otherwise. It passes its arguments
 * through in the same order and returns the target's int status unchanged. ref arguments hand the
 * caller's own variables to the target, so whatever the target stores through them is in those
 * variables after return; IntPtr and array arguments are forwarded without any allocation here.
 * The class keeps no fields, enforces no call order and checks no argument, so ranges and
 * sequencing rest with the selected class, and because a process's bitness never changes while it
 * runs, all calls from one process reach the same class.
 */
namespace Dradevio.CMMISDK.API {
    using System;
    using System.Runtime.InteropServices;
    
    public class CMMISDK_JIG_API {
        
        /// <summary>
        ///Function Name:CMMISDK_SetSupportMemo
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Index Number</param>
        ///<param name = "inMemo">Support memo information</param>
        public static int CMMISDK_SetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo inMemo) {
            // Is64BitProcess is read on every call instead of being cached; because it cannot
            // change during the life of a process, the same branch is taken each time and the only
            // cost is one property read.
            if( !System.Environment.Is64BitProcess )
            {
                // A 32-bit process takes this path; the status from the x86 class is returned as
                // is, with no mapping to exceptions, so callers compare it against the SDK's
                // status codes themselves.
                return CMMISDK_JIG_API_x86.CMMISDK_SetSupportMemo(inInstrumentNo, inNum, ref inMemo);
            }
            else
            {
                // The 64-bit path mirrors the 32-bit one exactly: same target method name, same
                // argument order, same ref passing, so a change to either branch must be copied to
                // the other or the two bitnesses will behave differently.
                return CMMISDK_JIG_API_x64.CMMISDK_SetSupportMemo(inInstrumentNo, inNum, ref inMemo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSupportMemo
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Index Number</param>
        ///<param name = "outMemo">Support memo information</param>
        public static int CMMISDK_GetSupportMemo(int inInstrumentNo, int inNum, ref CMMISDK_SupportMemo outMemo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetSupportMemo(inInstrumentNo, inNum, ref outMemo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetSupportMemo(inInstrumentNo, inNum, ref outMemo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDiagnosisDate
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDate">Diagnosis date</param>
        public static int CMMISDK_SetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime inDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetDiagnosisDate(inInstrumentNo, ref inDate);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetDiagnosisDate(inInstrumentNo, ref inDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDiagnosisDate
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDate">Diagnosis date</param>
        public static int CMMISDK_GetDiagnosisDate(int inInstrumentNo, ref CMMISDK_DateTime outDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetDiagnosisDate(inInstrumentNo, ref outDate);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetDiagnosisDate(inInstrumentNo, ref outDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDiagnosisInfo
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inId">element ID  CMMISDK_DIAGNOSTIC_XXX</param>
        ///<param name = "inInfo">fault info for the element  CMMISDK_FAULT_XXX</param>
        public static int CMMISDK_SetDiagnosisInfo(int inInstrumentNo, int inId, int inInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetDiagnosisInfo(inInstrumentNo, inId, inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetDiagnosisInfo(inInstrumentNo, inId, inInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDiagnosisInfo
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inId">element ID   CMMISDK_DIAGNOSTIC_XXX</param>
        ///<param name = "outInfo">fault info for the element   CMMISDK_FAULT_XXX</param>
        public static int CMMISDK_GetDiagnosisInfo(int inInstrumentNo, int inId, ref int outInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetDiagnosisInfo(inInstrumentNo, inId, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetDiagnosisInfo(inInstrumentNo, inId, ref outInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetFlashCount
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outCount1">Number of flashes for Xe-Arc 1</param>
        ///<param name = "outCount2">Number of flashes for Xe-Arc 2</param>
        ///<param name = "outCount3">Number of flashes for Xe-Arc 3</param>
        public static int CMMISDK_GetFlashCount(int inInstrumentNo, ref UInt32 outCount1, ref UInt32 outCount2, ref UInt32 outCount3) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetFlashCount(inInstrumentNo, ref outCount1, ref outCount2, ref outCount3);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetFlashCount(inInstrumentNo, ref outCount1, ref outCount2, ref outCount3);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_CheckLampIntensity
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outRatio1">Emission ratio at 365 nm 0.00 to 100.00 [%]</param>
        ///<param name = "outRatio2">Emission ratio at 400 nm 0.00 to 100.00 [%]</param>
        ///<param name = "outRatio3">Emission ratio at 420 nm 0.00 to 100.00 [%]</param>
        public static int CMMISDK_CheckLampIntensity(int inInstrumentNo, ref int outRatio1, ref int outRatio2, ref int outRatio3) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckLampIntensity(inInstrumentNo, ref outRatio1, ref outRatio2, ref outRatio3);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckLampIntensity(inInstrumentNo, ref outRatio1, ref outRatio2, ref outRatio3);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_CheckLampIntensityForColor
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outRatio1">Emission ratio at 420 nm 0.00 to 100.00 [%]</param>
        ///<param name = "outRatio2">Emission ratio at 435 nm 0.00 to 100.00 [%]</param>
        ///<param name = "outRatio3">Emission ratio at 500 nm 0.00 to 100.00 [%]</param>
        public static int CMMISDK_CheckLampIntensityForColor(int inInstrumentNo, ref float outRatio1, ref float outRatio2, ref float outRatio3) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckLampIntensityForColor(inInstrumentNo, ref outRatio1, ref outRatio2, ref outRatio3);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckLampIntensityForColor(inInstrumentNo, ref outRatio1, ref outRatio2, ref outRatio3);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_CheckLampIntensityForGloss
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outRatio">Emission ratio at 560 nm 0.00 to 100.00 [%]</param>
        public static int CMMISDK_CheckLampIntensityForGloss(int inInstrumentNo, ref float outRatio) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckLampIntensityForGloss(inInstrumentNo, ref outRatio);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckLampIntensityForGloss(inInstrumentNo, ref outRatio);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMetrics
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inId">Operational parameter id CMMISDK_METRICS_XXX</param>
        ///<param name = "inValue">Value of the measurement</param>
        public static int CMMISDK_SetMetrics(int inInstrumentNo, int inId, uint inValue) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetMetrics(inInstrumentNo, inId, inValue);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetMetrics(inInstrumentNo, inId, inValue);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMetrics
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inId">Operational parameter id CMMISDK_METRICS_XXX</param>
        ///<param name = "outValue">Value of the measurement</param>
        public static int CMMISDK_GetMetrics(int inInstrumentNo, int inId, ref uint outValue) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetMetrics(inInstrumentNo, inId, ref outValue);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetMetrics(inInstrumentNo, inId, ref outValue);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetOperationMode
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMode">Operation mode CMMISDK_MODE_XXX</param>
        public static int CMMISDK_SetOperationMode(int inInstrumentNo, int inMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetOperationMode(inInstrumentNo, inMode);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetOperationMode(inInstrumentNo, inMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PressKey
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inKey">Key code</param>
        public static int CMMISDK_PressKey(int inInstrumentNo, int inKey) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_PressKey(inInstrumentNo, inKey);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_PressKey(inInstrumentNo, inKey);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetScreenImage
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outImage">Image information</param> 
        public static int CMMISDK_GetScreenImage(int inInstrumentNo, IntPtr outImage ) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetScreenImage(inInstrumentNo, outImage);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetScreenImage(inInstrumentNo, outImage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetFunctionEnable
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param> 
        public static int CMMISDK_SetFunctionEnable(int inInstrumentNo, int inId, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetFunctionEnable(inInstrumentNo, inId, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetFunctionEnable(inInstrumentNo, inId, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetFunctionEnable
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param> 
        public static int CMMISDK_GetFunctionEnable(int inInstrumentNo, int inId, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetFunctionEnable(inInstrumentNo, inId, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetFunctionEnable(inInstrumentNo, inId, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAnnualCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDate">Annual calibration date</param>
        public static int CMMISDK_SetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime inDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetAnnualCalibrationDate(inInstrumentNo, ref inDate);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetAnnualCalibrationDate(inInstrumentNo, ref inDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAnnualCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDate">Annual calibration date</param>
        public static int CMMISDK_GetAnnualCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetAnnualCalibrationDate(inInstrumentNo, ref outDate);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetAnnualCalibrationDate(inInstrumentNo, ref outDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAnnualCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inInterval">Value of the CMMISDK_INTERVAL_days</param>
        public static int CMMISDK_SetAnnualCalibrationInterval(int inInstrumentNo, int inInterval) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetAnnualCalibrationInterval(inInstrumentNo, inInterval);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetAnnualCalibrationInterval(inInstrumentNo, inInterval);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAnnualCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outInterval">Value of the CMMISDK_INTERVAL_days</param>
        public static int CMMISDK_GetAnnualCalibrationInterval(int inInstrumentNo, ref int outInterval) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetAnnualCalibrationInterval(inInstrumentNo, ref outInterval);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetAnnualCalibrationInterval(inInstrumentNo, ref outInterval);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEnableClearUsingCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Enable (1) Disable(0)</param>
        public static int CMMISDK_SetEnableClearUsingCalibrationInterval(int inInstrumentNo, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetEnableClearUsingCalibrationInterval(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetEnableClearUsingCalibrationInterval(inInstrumentNo, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEnableClearUsingCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable (1) Disable(0)</param>
        public static int CMMISDK_GetEnableClearUsingCalibrationInterval(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetEnableClearUsingCalibrationInterval(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetEnableClearUsingCalibrationInterval(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEnvironmentalDataForZeroCal
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outData">Environmental data</param>
        public static int CMMISDK_GetEnvironmentalDataForZeroCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetEnvironmentalDataForZeroCal(inInstrumentNo, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetEnvironmentalDataForZeroCal(inInstrumentNo, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEnvironmentalDataForWhiteCal
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        /// </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outData">Environmental data</param>
        public static int CMMISDK_GetEnvironmentalDataForWhiteCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetEnvironmentalDataForWhiteCal(inInstrumentNo, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetEnvironmentalDataForWhiteCal(inInstrumentNo, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEnvironmentalDataForUserCal
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outData">Environmental data</param>
        public static int CMMISDK_GetEnvironmentalDataForUserCal(int inInstrumentNo, ref CMMISDK_EnvironmentalData outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetEnvironmentalDataForUserCal(inInstrumentNo, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetEnvironmentalDataForUserCal(inInstrumentNo, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWarningForTemperature
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Enable/Disable
        ///CMMISDK_OFF       0
        ///CMMISDK_ON        1 </param>
        public static int CMMISDK_SetWarningForTemperature(int inInstrumentNo, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWarningForTemperature(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWarningForTemperature(inInstrumentNo, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarningForTemperature
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable/Disable
        ///CMMISDK_OFF       0
        ///CMMISDK_ON        1 </param>
        public static int CMMISDK_GetWarningForTemperature(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWarningForTemperature(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWarningForTemperature(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWarningRangeForTemperature
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inLower">Value of the temperature
        /// min  10
        /// max  30
        /// </param>
        ///<param name = "inUpper">Value of the temperature
        /// min  10
        /// max  30
        /// </param>
        public static int CMMISDK_SetWarningRangeForTemperature(int inInstrumentNo, int inLower, int inUpper) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWarningRangeForTemperature(inInstrumentNo, inLower, inUpper);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWarningRangeForTemperature(inInstrumentNo, inLower, inUpper);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarningRangeForTemperature
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	</summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outLower">Value of the temperature
        /// min  10
        /// max  30
        /// </param>
        ///<param name = "outUpper">Value of the temperature
        /// min  10
        /// max  30
        /// </param>
        public static int CMMISDK_GetWarningRangeForTemperature(int inInstrumentNo, ref int outLower, ref int outUpper) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWarningRangeForTemperature(inInstrumentNo, ref outLower, ref outUpper);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWarningRangeForTemperature(inInstrumentNo, ref outLower, ref outUpper);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWarningForHumidity
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Enable/Disable
        ///CMMISDK_OFF       0
        ///CMMISDK_ON        1 </param>
        public static int CMMISDK_SetWarningForHumidity(int inInstrumentNo, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWarningForHumidity(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWarningForHumidity(inInstrumentNo, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarningForHumidity
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable/Disable
        ///CMMISDK_OFF       0
        ///CMMISDK_ON        1 </param>
        public static int CMMISDK_GetWarningForHumidity(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWarningForHumidity(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWarningForHumidity(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWarningRangeForHumidity
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inLower">Value of the humidity
        /// min   0
        /// max 100
        /// </param>
        ///<param name = "inUpper">Value of the humidity
        /// min   0
        /// max 100
        /// </param>
        public static int CMMISDK_SetWarningRangeForHumidity(int inInstrumentNo, int inLower, int inUpper) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWarningRangeForHumidity(inInstrumentNo, inLower, inUpper);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWarningRangeForHumidity(inInstrumentNo, inLower, inUpper);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarningRangeForHumidity
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outLower">Value of the humidity
        /// min   0
        /// max 100
        /// </param>
        ///<param name = "outUpper">Value of the humidity
        /// min   0
        /// max 100
        /// </param>
        public static int CMMISDK_GetWarningRangeForHumidity(int inInstrumentNo, ref int outLower, ref int outUpper) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWarningRangeForHumidity(inInstrumentNo, ref outLower, ref outUpper);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWarningRangeForHumidity(inInstrumentNo, ref outLower, ref outUpper);
            }
        }

        /// <summary>
        /// No doc comment here; uvc and scie are forwarded by value, in that order, ahead of count,
        /// which is passed by ref so the CMMISDK_Count the target fills lands in the caller's
        /// variable.
        /// </summary>
        public static int CMMISDK_MeasureCount(int inInstrumentNo, int uvc, int scie, ref CMMISDK_Count count)
        {
            // Same bitness test as the documented wrappers above; this and the methods after it
            // carry no doc comments, but the dispatch is identical.
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_MeasureCount(inInstrumentNo, uvc, scie, ref count);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_MeasureCount(inInstrumentNo, uvc, scie, ref count);
            }

        }

        /// <summary>
        /// Takes only the instrument number and hands back just the status; nothing is read or
        /// written through arguments.
        /// </summary>
        public static int CMMISDK_ClearErrorLog(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_ClearErrorLog(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_ClearErrorLog(inInstrumentNo);
            }
        }

        /// <summary>
        /// outLog must be an assigned CMMISDK_ErrorLog variable because it is ref; the same struct
        /// type also appears in CMMISDK_GetWLANLog.
        /// </summary>
        public static int CMMISDK_GetErrorLog(int inInstrumentNo, ref CMMISDK_ErrorLog outLog)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetErrorLog(inInstrumentNo, ref outLog);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetErrorLog(inInstrumentNo, ref outLog);
            }
        }

        /// <summary>
        /// Starts a long run of GetCapabilityOf* readers that all take the instrument number plus a
        /// ref CMMISDK_Capability and differ only in the target method. A caller reusing one
        /// CMMISDK_Capability variable across them must read each result before the next call can
        /// overwrite it.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfUvAdjustCond(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfUvAdjustCond(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfUvAdjustCond(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Routes to GetCapabilityOfMeasArea; outCapability keeps its previous contents unless the
        /// target writes to it, so check the status first.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfMeasArea(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfMeasArea(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfMeasArea(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// MeasType reader. All the capability readers share one struct, so nothing at compile time
        /// ties a result to the query that produced it; label results where they are stored.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfMeasType(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfMeasType(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfMeasType(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// MeasAngle reader, same ref CMMISDK_Capability contract: the variable must be assigned
        /// before the call.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfMeasAngle(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfMeasAngle(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfMeasAngle(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// TiltDetection reader; check the returned status before reading outCapability, since
        /// nothing here resets the struct on failure.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfTiltDetection(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfTiltDetection(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfTiltDetection(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// MeasMode reader; a 32-bit host reaches
        /// CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfMeasMode and a 64-bit host the x64 method of
        /// the same name.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfMeasMode(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfMeasMode(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfMeasMode(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// SpecularComponent reader; takes no extra selector, unlike the Observer and Illuminant
        /// readers further down, which add inNum.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSpecularComponent(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSpecularComponent(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSpecularComponent(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Uv reader; distinct from the UvFilter and UvAdjustCond readers, which call other target
        /// methods with the same struct.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfUv(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfUv(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfUv(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// UvFilter reader with the shared capability shape; outCapability is passed by ref and
        /// written only by the target.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfUvFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfUvFilter(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfUvFilter(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// AutoAverageTimes reader; its name parallels the ManuAverageTimes reader below, but it is
        /// routed to a different target method.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfAutoAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfAutoAverageTimes(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfAutoAverageTimes(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// ManuAverageTimes reader; same ref contract, and the result lands in the caller's
        /// CMMISDK_Capability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfManuAverageTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfManuAverageTimes(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfManuAverageTimes(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// ManuAverageSaveMode reader; the instrument number is the only input value.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfManuAverageSaveMode(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfManuAverageSaveMode(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfManuAverageSaveMode(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// SmcEnable reader, first of three Smc readers (Enable, Threshold, Times), each of which
        /// calls its own target method.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSmcEnable(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSmcEnable(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSmcEnable(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// SmcThreshold reader; the result comes back in the same CMMISDK_Capability layout as the
        /// other readers.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSmcThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSmcThreshold(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSmcThreshold(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// SmcTimes reader; as with the others, the selected class alone decides what it writes.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSmcTimes(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSmcTimes(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSmcTimes(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// DisplayType reader; returns only a status plus whatever the target writes into
        /// outCapability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfDisplayType(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfDisplayType(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfDisplayType(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Unlike most capability readers, this takes inNum by value before the ref struct; the
        /// index is not range-checked here, so any int reaches the target and only the status
        /// reports a bad one.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfObserver(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfObserver(inInstrumentNo, inNum, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfObserver(inInstrumentNo, inNum, ref outCapability);
            }
        }

        /// <summary>
        /// Has the same extra inNum as the Observer reader; the two take identical argument lists,
        /// so calling one in place of the other compiles.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfIlluminant(int inInstrumentNo, int inNum, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfIlluminant(inInstrumentNo, inNum, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfIlluminant(inInstrumentNo, inNum, ref outCapability);
            }
        }

        /// <summary>
        /// ColorSpace reader with no selector argument; outCapability is ref and must be assigned
        /// first.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfColorSpace(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfColorSpace(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfColorSpace(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Equation reader; its result type matches the other readers, so it can share caller code
        /// that handles CMMISDK_Capability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfEquation(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfEquation(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfEquation(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// CustomIndex reader; nothing runs between the bitness check and the call, so timing and
        /// errors are those of the target alone.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfCustomIndex(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfCustomIndex(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfCustomIndex(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Direction reader; the argument list holds no direction value, only the instrument number
        /// and the ref struct.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfDirection(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfDirection(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Sample reader; like its neighbours it forwards exactly two arguments, with the
        /// instrument number first.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSample(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSample(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSample(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Target reader; separate from the AutoTarget readers below, which call their own target
        /// methods.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfTarget(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfTarget(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// AutoTarget reader; it takes no threshold argument, unlike what the name of the next
        /// reader might suggest.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfAutoTarget(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfAutoTarget(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfAutoTarget(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// AutoTargetThreshold reader; despite the name, no threshold value is passed in, only the
        /// ref struct that receives the result.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfAutoTargetThreshold(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfAutoTargetThreshold(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfAutoTargetThreshold(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// TargetFilter reader; outCapability is written by the target, never by this wrapper.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfTargetFilter(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfTargetFilter(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfTargetFilter(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// TargetProtect reader; returns the target's status verbatim, so the caller needs no
        /// bitness-specific handling of it.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfTargetProtect(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfTargetProtect(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfTargetProtect(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// ToleranceItem reader; the result is read from the caller's own variable after the call,
        /// not from the return value, which carries only the status.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfToleranceItem(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfToleranceItem(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfToleranceItem(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Parametric reader; the instrument number selects the device and is not range-checked
        /// here.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfParametric(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfParametric(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfParametric(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// WarningLevel reader; its signature is unrelated to CMMISDK_SetWarning, which takes an
        /// int rather than a struct.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfWarningLevel(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfWarningLevel(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfWarningLevel(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// InstrumentMode reader; distinct from CMMISDK_SetOperationMode, whose mode value is a
        /// bare int.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfInstrumentMode(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfInstrumentMode(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfInstrumentMode(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// UserType reader, forwarded with no change to either argument.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfUserType(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfUserType(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfUserType(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// AutoPrint reader; same ref CMMISDK_Capability input and output as its neighbours.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfAutoPrint(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfAutoPrint(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfAutoPrint(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Brightness reader; the value carries no unit here, so how it is read depends on the
        /// CMMISDK_Capability layout.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfBrightness(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfBrightness(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfBrightness(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// ScreenDirection reader, distinct from CMMISDK_GetCapabilityOfDirection above despite the
        /// similar name.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfScreenDirection(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfScreenDirection(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfScreenDirection(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Sound reader; both branches forward identical arguments.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfSound(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfSound(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfSound(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// CalibrationInterval reader; it fills a struct, whereas
        /// CMMISDK_GetAnnualCalibrationInterval hands back a plain int through ref.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfCalibrationInterval(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfCalibrationInterval(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfCalibrationInterval(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// UserCalibration reader; same two-argument form, result in outCapability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfUserCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfUserCalibration(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfUserCalibration(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// AnnualCalibration reader; unlike the annual date calls, which use CMMISDK_DateTime, this
        /// one fills a CMMISDK_Capability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfAnnualCalibration(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfAnnualCalibration(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfAnnualCalibration(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// ZeroCalibrationSkip reader; the result comes through outCapability and the status
        /// through the return value.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfZeroCalibrationSkip(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfZeroCalibrationSkip(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfZeroCalibrationSkip(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// DateFormat reader; its signature has no link to CMMISDK_DateTime, only to
        /// CMMISDK_Capability.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfDateFormat(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfDateFormat(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfDateFormat(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Language reader, routed by bitness with its arguments untouched.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfLanguage(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfLanguage(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfLanguage(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// PowerSaving reader; it fills a struct, whereas the shutdown-enable calls near the end of
        /// the class use a plain int.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfPowerSaving(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfPowerSaving(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfPowerSaving(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Function reader; CMMISDK_SetFunctionEnable and CMMISDK_GetFunctionEnable work per id
        /// with ints instead of this struct.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfFunction(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfFunction(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfFunction(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// WakeOnCommunication reader, same two-argument form as the others.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfWakeOnCommunication(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfWakeOnCommunication(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfWakeOnCommunication(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Wireless reader, last of the capability readers; CMMISDK_SetWireless and
        /// CMMISDK_GetWireless below use a plain int mode.
        /// </summary>
        public static int CMMISDK_GetCapabilityOfWireless(int inInstrumentNo, ref CMMISDK_Capability outCapability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCapabilityOfWireless(inInstrumentNo, ref outCapability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCapabilityOfWireless(inInstrumentNo, ref outCapability);
            }
        }

        /// <summary>
        /// Takes no instrument number, so the call is not addressed to a device. pIn and pOut are
        /// forwarded as they are; this wrapper neither allocates pOut nor checks either array for
        /// null or length, so the caller sizes pOut for what the target writes. obs, ill, color, sp
        /// and ep go by value in that order.
        /// </summary>
        public static int CMMISDK_CalculateColor(int obs, int ill, int color, int sp, int ep, double[] pIn, double[] pOut)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CalculateColor(obs, ill, color, sp, ep, pIn, pOut);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CalculateColor(obs, ill, color, sp, ep, pIn, pOut);
            }
        }

        /// <summary>
        /// Also takes no instrument number; four double arrays follow five ints, and since pIn_T,
        /// pIn_S, pParam and pOut share one type, a swapped order still compiles, so keep the order
        /// shown.
        /// </summary>
        public static int CMMISDK_CalculateEquation(int obs, int ill, int equation, int sp, int ep, double[] pIn_T, double[] pIn_S, double[] pParam, double[] pOut)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CalculateEquation(obs, ill, equation, sp, ep, pIn_T, pIn_S, pParam, pOut);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CalculateEquation(obs, ill, equation, sp, ep, pIn_T, pIn_S, pParam, pOut);
            }
        }

        /// <summary>
        /// Sends only the instrument number; the status is the sole output.
        /// </summary>
        public static int CMMISDK_ClearSampleInfo(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_ClearSampleInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_ClearSampleInfo(inInstrumentNo);
            }
        }

        /// <summary>
        /// inNum is forwarded by value; nothing here links this call to CMMISDK_ClearSampleInfo or
        /// requires one before the other.
        /// </summary>
        public static int CMMISDK_SaveSampleInfo(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SaveSampleInfo(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SaveSampleInfo(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// inProperty is a ref CMMISDK_SampleProperty; CMMISDK_SetSamplePropertyAll below takes a
        /// different struct type, so the two cannot be mixed up by accident.
        /// </summary>
        public static int CMMISDK_SetSampleProperty(int inInstrumentNo, ref CMMISDK_SampleProperty inProperty)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetSampleProperty(inInstrumentNo, ref inProperty);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetSampleProperty(inInstrumentNo, ref inProperty);
            }
        }

        /// <summary>
        /// inDataType goes by value before inData. This takes CMMISDK_Data, whereas
        /// CMMISDK_SetSampleData32 takes CMMISDK_Data32, and ref needs the exact type, so the
        /// struct in hand decides which of the two compiles.
        /// </summary>
        public static int CMMISDK_SetSampleData(int inInstrumentNo, int inDataType, ref CMMISDK_Data inData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetSampleData(inInstrumentNo, inDataType, ref inData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetSampleData(inInstrumentNo, inDataType, ref inData);
            }
        }

        /// <summary>
        /// Sends a whole CMMISDK_TargetPropertyAll by ref; the getter below takes the same type, so
        /// a read-modify-write round trip needs no conversion.
        /// </summary>
        public static int CMMISDK_SetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll inProperty)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTargetPropertyAll(inInstrumentNo, ref inProperty);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTargetPropertyAll(inInstrumentNo, ref inProperty);
            }
        }

        /// <summary>
        /// Fills outProperty through ref; assign the variable first, for example with new
        /// CMMISDK_TargetPropertyAll().
        /// </summary>
        public static int CMMISDK_GetTargetPropertyAll(int inInstrumentNo, ref CMMISDK_TargetPropertyAll outProperty)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTargetPropertyAll(inInstrumentNo, ref outProperty);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTargetPropertyAll(inInstrumentNo, ref outProperty);
            }
        }

        /// <summary>
        /// Sample counterpart of the target-property setter, using CMMISDK_SamplePropertyAll by
        /// ref.
        /// </summary>
        public static int CMMISDK_SetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll inProperty)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetSamplePropertyAll(inInstrumentNo, ref inProperty);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetSamplePropertyAll(inInstrumentNo, ref inProperty);
            }
        }

        /// <summary>
        /// Reads all sample properties into outProperty, which has the same type the setter takes.
        /// </summary>
        public static int CMMISDK_GetSamplePropertyAll(int inInstrumentNo, ref CMMISDK_SamplePropertyAll outProperty)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetSamplePropertyAll(inInstrumentNo, ref outProperty);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetSamplePropertyAll(inInstrumentNo, ref outProperty);
            }
        }

        /// <summary>
        /// inNum goes by value and is not range-checked; the status is the only output.
        /// </summary>
        public static int CMMISDK_LoadTargetData(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_LoadTargetData(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_LoadTargetData(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// inNum by value plus a ref CMMISDK_Uuid, the same struct CMMISDK_SetJobId uses; the
        /// outcome of the check is reported through the returned int.
        /// </summary>
        public static int CMMISDK_CheckTargetDuplication(int inInstrumentNo, int inNum, ref CMMISDK_Uuid inUuid)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckTargetDuplication(inInstrumentNo, inNum, ref inUuid);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckTargetDuplication(inInstrumentNo, inNum, ref inUuid);
            }
        }

        /// <summary>
        /// Variant of CMMISDK_SetSampleData taking CMMISDK_Data32; the 32 suffix matches the struct
        /// name and has nothing to do with the x86 branch, since both branches call a Data32
        /// method.
        /// </summary>
        public static int CMMISDK_SetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetSampleData32(inInstrumentNo, inDataType, ref inData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetSampleData32(inInstrumentNo, inDataType, ref inData);
            }
        }

        /// <summary>
        /// Reads the CMMISDK_Data32 for inDataType into outData by ref; it is the same type the
        /// setter takes, so values can round-trip.
        /// </summary>
        public static int CMMISDK_GetSampleData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetSampleData32(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetSampleData32(inInstrumentNo, inDataType, ref outData);
            }
        }

        /// <summary>
        /// Target-side twin of CMMISDK_SetSampleData32: same three arguments, different target
        /// method.
        /// </summary>
        public static int CMMISDK_SetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 inData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTargetData32(inInstrumentNo, inDataType, ref inData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTargetData32(inInstrumentNo, inDataType, ref inData);
            }
        }

        /// <summary>
        /// Target-side reader for CMMISDK_Data32; outData must be assigned because it is ref.
        /// </summary>
        public static int CMMISDK_GetTargetData32(int inInstrumentNo, int inDataType, ref CMMISDK_Data32 outData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTargetData32(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTargetData32(inInstrumentNo, inDataType, ref outData);
            }
        }

        /// <summary>
        /// Two ref structs follow inDataType and inNum: inCond (CMMISDK_ColorCond) first, then
        /// inData (CMMISDK_Data32); their types differ, so swapping them will not compile.
        /// </summary>
        public static int CMMISDK_SetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond inCond, ref CMMISDK_Data32 inData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTargetDataColor32(inInstrumentNo, inDataType, inNum, ref inCond, ref inData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTargetDataColor32(inInstrumentNo, inDataType, inNum, ref inCond, ref inData);
            }
        }

        /// <summary>
        /// Returns outCond and outData through ref in the same order the setter takes them, so one
        /// pair of variables can serve a get followed by a set.
        /// </summary>
        public static int CMMISDK_GetTargetDataColor32(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_ColorCond outCond, ref CMMISDK_Data32 outData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTargetDataColor32(inInstrumentNo, inDataType, inNum, ref outCond, ref outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTargetDataColor32(inInstrumentNo, inDataType, inNum, ref outCond, ref outData);
            }
        }

        /// <summary>
        /// inNum then inDirection, both ints by value; swapping them compiles, so keep the order.
        /// </summary>
        public static int CMMISDK_LoadSampleInfoForM6(int inInstrumentNo, int inNum, int inDirection)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_LoadSampleInfoForM6(inInstrumentNo, inNum, inDirection);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_LoadSampleInfoForM6(inInstrumentNo, inNum, inDirection);
            }
        }

        /// <summary>
        /// Fills a CMMISDK_TraceabilityForMeas by ref; no other method in this class uses that
        /// struct type.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForMeasurement(int inInstrumentNo, ref CMMISDK_TraceabilityForMeas outTraceability)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForMeasurement(inInstrumentNo, ref outTraceability);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForMeasurement(inInstrumentNo, ref outTraceability);
            }
        }

        /// <summary>
        /// Starts a Set/Get/Prop/Check group for white calibration traceability: the setter takes
        /// inNum by value, the getter hands a number back by ref int.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForWhiteCal(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForWhiteCal(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForWhiteCal(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// outNum is a ref int; the caller reads the number from its own variable after a success
        /// status.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForWhiteCal(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForWhiteCal(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForWhiteCal(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// inNum selects the entry and inProp, a ref CMMISDK_TraceabilityProp, carries its data;
        /// the gloss and user calibration Prop calls use the same struct.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForWhiteCalProp(inInstrumentNo, inNum, ref inProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForWhiteCalProp(inInstrumentNo, inNum, ref inProp);
            }
        }

        /// <summary>
        /// Same arguments as the Prop setter, with outProp receiving the data; assign it before
        /// calling.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForWhiteCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForWhiteCalProp(inInstrumentNo, inNum, ref outProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForWhiteCalProp(inInstrumentNo, inNum, ref outProp);
            }
        }

        /// <summary>
        /// inType and inNum are both ints by value, type first; the check result comes only through
        /// the returned status.
        /// </summary>
        public static int CMMISDK_CheckTraceabilityWhiteCal(int inInstrumentNo, int inType, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckTraceabilityWhiteCal(inInstrumentNo, inType, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckTraceabilityWhiteCal(inInstrumentNo, inType, inNum);
            }
        }

        /// <summary>
        /// Gloss calibration group, shaped like the white calibration one; inNum goes by value
        /// here.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForGlossCal(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForGlossCal(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForGlossCal(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the gloss calibration traceability number through ref int outNum.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForGlossCal(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForGlossCal(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForGlossCal(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// inNum plus a ref CMMISDK_TraceabilityProp, identical in form to the white calibration
        /// Prop setter; only the target method differs.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForGlossCalProp(inInstrumentNo, inNum, ref inProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForGlossCalProp(inInstrumentNo, inNum, ref inProp);
            }
        }

        /// <summary>
        /// Gloss Prop reader; a CMMISDK_TraceabilityProp read here can be passed to the setter
        /// unchanged.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForGlossCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForGlossCalProp(inInstrumentNo, inNum, ref outProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForGlossCalProp(inInstrumentNo, inNum, ref outProp);
            }
        }

        /// <summary>
        /// Same inType-then-inNum order as the white calibration check, both by value.
        /// </summary>
        public static int CMMISDK_CheckTraceabilityGlossCal(int inInstrumentNo, int inType, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckTraceabilityGlossCal(inInstrumentNo, inType, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckTraceabilityGlossCal(inInstrumentNo, inType, inNum);
            }
        }

        /// <summary>
        /// User calibration group; inNum by value, with the status as the only result.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForUserCal(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForUserCal(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForUserCal(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the user calibration number through ref int outNum.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForUserCal(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForUserCal(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForUserCal(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// User calibration Prop setter with the shared CMMISDK_TraceabilityProp struct.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForUserCalProp(inInstrumentNo, inNum, ref inProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForUserCalProp(inInstrumentNo, inNum, ref inProp);
            }
        }

        /// <summary>
        /// User calibration Prop reader; outProp is ref and must be assigned first.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForUserCalProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForUserCalProp(inInstrumentNo, inNum, ref outProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForUserCalProp(inInstrumentNo, inNum, ref outProp);
            }
        }
        /// <summary>
        /// Third check taking inType then inNum; both are ints, so the compiler does not catch a
        /// swapped order.
        /// </summary>
        public static int CMMISDK_CheckTraceabilityUserCal(int inInstrumentNo, int inType, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckTraceabilityUserCal(inInstrumentNo, inType, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckTraceabilityUserCal(inInstrumentNo, inType, inNum);
            }
        }

        /// <summary>
        /// UvAdjust group; like the others, the setter takes a single int number.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForUvAdjust(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForUvAdjust(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForUvAdjust(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the UvAdjust number through ref int outNum.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForUvAdjust(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForUvAdjust(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForUvAdjust(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// Unlike the calibration Prop setters, this takes two structs by ref: the shared
        /// CMMISDK_TraceabilityProp and a CMMISDK_TraceabilityUvAdjust, in that order.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityUvAdjust inUvAdjust)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForUvAdjustProp(inInstrumentNo, inNum, ref inProp, ref inUvAdjust);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForUvAdjustProp(inInstrumentNo, inNum, ref inProp, ref inUvAdjust);
            }
        }

        /// <summary>
        /// Fills both outProp and outUvAdjust; both must be assigned beforehand because they are
        /// ref.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForUvAdjustProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityUvAdjust outUvAdjust)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForUvAdjustProp(inInstrumentNo, inNum, ref outProp, ref outUvAdjust);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForUvAdjustProp(inInstrumentNo, inNum, ref outProp, ref outUvAdjust);
            }
        }

        /// <summary>
        /// UvAdjust check, with the inType, inNum order shared by all the traceability checks in
        /// this class.
        /// </summary>
        public static int CMMISDK_CheckTraceabilityUvAdjust(int inInstrumentNo, int inType, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_CheckTraceabilityUvAdjust(inInstrumentNo, inType, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_CheckTraceabilityUvAdjust(inInstrumentNo, inType, inNum);
            }
        }

        /// <summary>
        /// Diagnosis traceability setter; inNum goes by value.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForDiagnosis(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForDiagnosis(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForDiagnosis(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the diagnosis number through ref int outNum.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForDiagnosis(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForDiagnosis(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForDiagnosis(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// Second two-struct Prop setter: CMMISDK_TraceabilityProp then
        /// CMMISDK_TraceabilityDiagnosis; putting one in the other's place will not compile, since
        /// ref needs exact types.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp inProp, ref CMMISDK_TraceabilityDiagnosis inDiagnosis)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForDiagnosisProp(inInstrumentNo, inNum, ref inProp, ref inDiagnosis);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForDiagnosisProp(inInstrumentNo, inNum, ref inProp, ref inDiagnosis);
            }
        }

        /// <summary>
        /// Fills outProp and outDiagnosis in the same order the setter takes them.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForDiagnosisProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityProp outProp, ref CMMISDK_TraceabilityDiagnosis outDiagnosis)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForDiagnosisProp(inInstrumentNo, inNum, ref outProp, ref outDiagnosis);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForDiagnosisProp(inInstrumentNo, inNum, ref outProp, ref outDiagnosis);
            }
        }

        /// <summary>
        /// Zero calibration count group; inNum goes by value.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForZeroCalCount(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForZeroCalCount(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForZeroCalCount(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the zero calibration count number through ref int outNum.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForZeroCalCount(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForZeroCalCount(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForZeroCalCount(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// Takes CMMISDK_TraceabilityCalCount rather than CMMISDK_TraceabilityProp, so a Prop
        /// struct from the calibration groups cannot be passed here.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForZeroCalCountProp(inInstrumentNo, inNum, ref inProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForZeroCalCountProp(inInstrumentNo, inNum, ref inProp);
            }
        }

        /// <summary>
        /// Reader for the zero calibration count property; outProp is a
        /// CMMISDK_TraceabilityCalCount even though its name matches the other groups.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForZeroCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForZeroCalCountProp(inInstrumentNo, inNum, ref outProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForZeroCalCountProp(inInstrumentNo, inNum, ref outProp);
            }
        }

        /// <summary>
        /// White calibration count group, same shape as the zero calibration count one.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForWhiteCalCount(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForWhiteCalCount(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForWhiteCalCount(inInstrumentNo, inNum);
            }
        }

        /// <summary>
        /// Reads the white calibration count number through ref int.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForWhiteCalCount(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForWhiteCalCount(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForWhiteCalCount(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// Shares CMMISDK_TraceabilityCalCount with the zero calibration count setter.
        /// </summary>
        public static int CMMISDK_SetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount inProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetTraceabilityForWhiteCalCountProp(inInstrumentNo, inNum, ref inProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetTraceabilityForWhiteCalCountProp(inInstrumentNo, inNum, ref inProp);
            }
        }

        /// <summary>
        /// Reader counterpart; outProp is ref and must be assigned first.
        /// </summary>
        public static int CMMISDK_GetTraceabilityForWhiteCalCountProp(int inInstrumentNo, int inNum, ref CMMISDK_TraceabilityCalCount outProp)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetTraceabilityForWhiteCalCountProp(inInstrumentNo, inNum, ref outProp);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetTraceabilityForWhiteCalCountProp(inInstrumentNo, inNum, ref outProp);
            }
        }

        /// <summary>
        /// Four ints (inArea, inType, inUv, inCond) go by value, then inCoef by ref; the four ints
        /// share a type, so the compiler does not check their order. Example: (1, a, t, u, c, ref
        /// coef) reaches the selected class as exactly those values.
        /// </summary>
        public static int CMMISDK_SetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond, ref CMMISDK_UvAdjustCoef inCoef)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, inCond, ref inCoef);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, inCond, ref inCoef);
            }
        }

        /// <summary>
        /// Uses the same first three selectors as the setter, but the condition becomes ref int
        /// outCond, an output; the caller reads both outCond and outCoef after the call.
        /// </summary>
        public static int CMMISDK_GetEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, ref int outCond, ref CMMISDK_UvAdjustCoef outCoef)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, ref outCond, ref outCoef);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, ref outCond, ref outCoef);
            }
        }

        /// <summary>
        /// Sets a single condition int with no area, type or uv selector, unlike
        /// CMMISDK_SetEachCoefForUvAdjust.
        /// </summary>
        public static int CMMISDK_SetCondForUvAdjust(int inInstrumentNo, int inCond)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCondForUvAdjust(inInstrumentNo, inCond);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCondForUvAdjust(inInstrumentNo, inCond);
            }
        }

        /// <summary>
        /// Reads that condition through ref int outCond.
        /// </summary>
        public static int CMMISDK_GetCondForUvAdjust(int inInstrumentNo, ref int outCond)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCondForUvAdjust(inInstrumentNo, ref outCond);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCondForUvAdjust(inInstrumentNo, ref outCond);
            }
        }

        /// <summary>
        /// Takes the same four selector ints as the coefficient setter, in the order area, type,
        /// uv, cond, with no struct.
        /// </summary>
        public static int CMMISDK_ClearEachCoefForUvAdjust(int inInstrumentNo, int inArea, int inType, int inUv, int inCond)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_ClearEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, inCond);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_ClearEachCoefForUvAdjust(inInstrumentNo, inArea, inType, inUv, inCond);
            }
        }

        /// <summary>
        /// inEnable is forwarded as an int; no 0 or 1 restriction is applied here.
        /// </summary>
        public static int CMMISDK_SetWavelengthCorrection(int inInstrumentNo, int inEnable)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWavelengthCorrection(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWavelengthCorrection(inInstrumentNo, inEnable);
            }
        }

        /// <summary>
        /// Reads the flag through ref int outEnable.
        /// </summary>
        public static int CMMISDK_GetWavelengthCorrection(int inInstrumentNo, ref int outEnable)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWavelengthCorrection(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWavelengthCorrection(inInstrumentNo, ref outEnable);
            }
        }

        /// <summary>
        /// Sends only the instrument number; the status is the only result.
        /// </summary>
        public static int CMMISDK_ClearLicenseInfo(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_ClearLicenseInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_ClearLicenseInfo(inInstrumentNo);
            }
        }

        /// <summary>
        /// inInfo is a ref CMMISDK_LicenseInfo; the reader below uses the same type.
        /// </summary>
        public static int CMMISDK_SetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetLicenseInfo(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetLicenseInfo(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Fills outInfo by ref; assign it before the call.
        /// </summary>
        public static int CMMISDK_GetLicenseInfo(int inInstrumentNo, ref CMMISDK_LicenseInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetLicenseInfo(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetLicenseInfo(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// inJobNum by value, then a ref CMMISDK_Uuid, the same struct
        /// CMMISDK_CheckTargetDuplication takes.
        /// </summary>
        public static int CMMISDK_SetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid inId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetJobId(inInstrumentNo, inJobNum, ref inId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetJobId(inInstrumentNo, inJobNum, ref inId);
            }
        }

        /// <summary>
        /// Reads the id for inJobNum into outId by ref.
        /// </summary>
        public static int CMMISDK_GetJobId(int inInstrumentNo, int inJobNum, ref CMMISDK_Uuid outId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetJobId(inInstrumentNo, inJobNum, ref outId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetJobId(inInstrumentNo, inJobNum, ref outId);
            }
        }

        /// <summary>
        /// inMode is a bare int; CMMISDK_GetCapabilityOfWireless reports capability separately, in
        /// a struct.
        /// </summary>
        public static int CMMISDK_SetWireless(int inInstrumentNo, int inMode)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWireless(inInstrumentNo, inMode);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWireless(inInstrumentNo, inMode);
            }
        }

        /// <summary>
        /// Returns the mode through ref int outMode.
        /// </summary>
        public static int CMMISDK_GetWireless(int inInstrumentNo, ref int outMode)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWireless(inInstrumentNo, ref outMode);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWireless(inInstrumentNo, ref outMode);
            }
        }

        /// <summary>
        /// No instrument number here: the value is passed as a ref CMMISDK_IP without addressing a
        /// device.
        /// </summary>
        public static int CMMISDK_SetWLANBroadcast(ref CMMISDK_IP inIP)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANBroadcast(ref inIP);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANBroadcast(ref inIP);
            }
        }

        /// <summary>
        /// Also takes no instrument number; outIP is filled by ref.
        /// </summary>
        public static int CMMISDK_GetWLANBroadcast(ref CMMISDK_IP outIP)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANBroadcast(ref outIP);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANBroadcast(ref outIP);
            }
        }

        /// <summary>
        /// Takes no instrument number; the number found comes back through ref int outCount,
        /// separate from the returned status.
        /// </summary>
        public static int CMMISDK_SearchWLANDevice(ref int outCount)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SearchWLANDevice(ref outCount);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SearchWLANDevice(ref outCount);
            }

        }

        /// <summary>
        /// inNum is the only selector and no instrument number is passed; it is not checked here
        /// against the count from CMMISDK_SearchWLANDevice.
        /// </summary>
        public static int CMMISDK_GetWLANDevice(int inNum, ref CMMISDK_DeviceInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANDevice(inNum, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANDevice(inNum, ref outInfo);
            }
        }

        /// <summary>
        /// inNum goes by value; no port range check is done here.
        /// </summary>
        public static int CMMISDK_SetWLANPort(int inInstrumentNo, int inNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANPort(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANPort(inInstrumentNo, inNum);
            }
        }
        /// <summary>
        /// Reads the port number into ref int outNum.
        /// </summary>
        public static int CMMISDK_GetWLANPort(int inInstrumentNo, ref int outNum)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANPort(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANPort(inInstrumentNo, ref outNum);
            }
        }

        /// <summary>
        /// inInfo is a ref CMMISDK_AdHocInfo; the Plus variant below takes CMMISDK_AdHocInfoPlus, a
        /// different type, so the two cannot be swapped.
        /// </summary>
        public static int CMMISDK_SetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANInfoForAdHoc(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANInfoForAdHoc(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Fills a CMMISDK_AdHocInfo by ref.
        /// </summary>
        public static int CMMISDK_GetWLANInfoForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANInfoForAdHoc(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANInfoForAdHoc(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// Takes CMMISDK_AdHocInfoPlus by ref and calls the separate Plus target method.
        /// </summary>
        public static int CMMISDK_SetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANInfoPlusForAdHoc(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANInfoPlusForAdHoc(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Plus reader; outInfo is by ref.
        /// </summary>
        public static int CMMISDK_GetWLANInfoPlusForAdHoc(int inInstrumentNo, ref CMMISDK_AdHocInfoPlus outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANInfoPlusForAdHoc(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANInfoPlusForAdHoc(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// inNum by value selects an entry, and a ref CMMISDK_InfrastructureInfo carries its data.
        /// </summary>
        public static int CMMISDK_SetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANInfoForInfrastructure(inInstrumentNo, inNum, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANInfoForInfrastructure(inInstrumentNo, inNum, ref inInfo);
            }
        }

        /// <summary>
        /// Reader for the entry picked by inNum, filled into outInfo.
        /// </summary>
        public static int CMMISDK_GetWLANInfoForInfrastructure(int inInstrumentNo, int inNum, ref CMMISDK_InfrastructureInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANInfoForInfrastructure(inInstrumentNo, inNum, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANInfoForInfrastructure(inInstrumentNo, inNum, ref outInfo);
            }
        }

        /// <summary>
        /// Uses CMMISDK_GroupList, the same struct the marking and corner position calls take in
        /// pairs.
        /// </summary>
        public static int CMMISDK_SetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList inParam)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANPowerControl(inInstrumentNo, ref inParam);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANPowerControl(inInstrumentNo, ref inParam);
            }
        }

        /// <summary>
        /// Reads a CMMISDK_GroupList into outParam by ref.
        /// </summary>
        public static int CMMISDK_GetWLANPowerControl(int inInstrumentNo, ref CMMISDK_GroupList outParam)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANPowerControl(inInstrumentNo, ref outParam);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANPowerControl(inInstrumentNo, ref outParam);
            }
        }

        /// <summary>
        /// The parameter is named version with no out prefix, yet it is ref and receives the data.
        /// </summary>
        public static int CMMISDK_GetWirelessVersion(int inInstrumentNo, ref CMMISDK_Version version)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWirelessVersion(inInstrumentNo, ref version);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWirelessVersion(inInstrumentNo, ref version);
            }
        }

        /// <summary>
        /// inData is an IntPtr passed by value; the caller owns whatever it points to and must keep
        /// it valid for the length of the call, as this wrapper allocates nothing.
        /// </summary>
        public static int CMMISDK_SendWLANTestData(int inInstrumentNo, IntPtr inData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SendWLANTestData(inInstrumentNo, inData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SendWLANTestData(inInstrumentNo, inData);
            }
        }

        /// <summary>
        /// outData is an IntPtr passed by value, so the target can only write into memory the
        /// caller already provided, and the caller's pointer itself is never changed.
        /// </summary>
        public static int CMMISDK_RecvWLANTestData(int inInstrumentNo, IntPtr outData)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_RecvWLANTestData(inInstrumentNo, outData);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_RecvWLANTestData(inInstrumentNo, outData);
            }
        }

        /// <summary>
        /// Passes only the instrument number; the status is the only result of this call.
        /// </summary>
        public static int CMMISDK_SetWLANRssi(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWLANRssi(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWLANRssi(inInstrumentNo);
            }
        }

        /// <summary>
        /// outRssi is a ref int; nothing here clamps or converts the value the target writes.
        /// </summary>
        public static int CMMISDK_GetWLANRssi(int inInstrumentNo, ref int outRssi)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANRssi(inInstrumentNo, ref outRssi);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANRssi(inInstrumentNo, ref outRssi);
            }
        }

        /// <summary>
        /// inNum, then two ref structs, a CMMISDK_ErrorLog and a CMMISDK_SupportMemo, the same
        /// types CMMISDK_GetErrorLog and CMMISDK_GetSupportMemo use.
        /// </summary>
        public static int CMMISDK_GetWLANLog(int inInstrumentNo, int inNum, ref CMMISDK_ErrorLog outLog, ref CMMISDK_SupportMemo outMemo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetWLANLog(inInstrumentNo, inNum, ref outLog, ref outMemo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetWLANLog(inInstrumentNo, inNum, ref outLog, ref outMemo);
            }
        }

        /// <summary>
        /// The instrument, printer and scanner Bluetooth calls all use CMMISDK_BluetoothInfo, so a
        /// struct read for one device compiles when passed to another.
        /// </summary>
        public static int CMMISDK_SetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetBluetoothForInstrument(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetBluetoothForInstrument(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Reads the instrument Bluetooth info into outInfo by ref.
        /// </summary>
        public static int CMMISDK_GetBluetoothForInstrument(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetBluetoothForInstrument(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetBluetoothForInstrument(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// Printer setter with the shared CMMISDK_BluetoothInfo.
        /// </summary>
        public static int CMMISDK_SetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetBluetoothForPrinter(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetBluetoothForPrinter(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Printer reader; outInfo is by ref.
        /// </summary>
        public static int CMMISDK_GetBluetoothForPrinter(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetBluetoothForPrinter(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetBluetoothForPrinter(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// Scanner setter, same struct as the other two pairs.
        /// </summary>
        public static int CMMISDK_SetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo inInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetBluetoothForScanner(inInstrumentNo, ref inInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetBluetoothForScanner(inInstrumentNo, ref inInfo);
            }
        }

        /// <summary>
        /// Scanner reader; outInfo is by ref.
        /// </summary>
        public static int CMMISDK_GetBluetoothForScanner(int inInstrumentNo, ref CMMISDK_BluetoothInfo outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetBluetoothForScanner(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetBluetoothForScanner(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        /// inId is a ref CMMISDK_Port, the struct type CMMISDK_SearchInstrument also takes.
        /// </summary>
        public static int CMMISDK_SetCameraId(int inInstrumentNo, ref CMMISDK_Port inId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCameraId(inInstrumentNo, ref inId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCameraId(inInstrumentNo, ref inId);
            }
        }

        /// <summary>
        /// Fills a CMMISDK_Port by ref.
        /// </summary>
        public static int CMMISDK_GetCameraId(int inInstrumentNo, ref CMMISDK_Port outId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCameraId(inInstrumentNo, ref outId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCameraId(inInstrumentNo, ref outId);
            }
        }

        /// <summary>
        /// Same signature as CMMISDK_SetCameraId but routed to the Ex target method.
        /// </summary>
        public static int CMMISDK_SetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port inId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCameraIdEx(inInstrumentNo, ref inId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCameraIdEx(inInstrumentNo, ref inId);
            }
        }

        /// <summary>
        /// Ex reader; the CMMISDK_Port is passed by ref.
        /// </summary>
        public static int CMMISDK_GetCameraIdEx(int inInstrumentNo, ref CMMISDK_Port outId)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCameraIdEx(inInstrumentNo, ref outId);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCameraIdEx(inInstrumentNo, ref outId);
            }
        }

        /// <summary>
        /// X then Y, both ints by value; a swapped call compiles.
        /// </summary>
        public static int CMMISDK_SetFinderCenterPosition(int inInstrumentNo, int inPosX, int inPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetFinderCenterPosition(inInstrumentNo, inPosX, inPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetFinderCenterPosition(inInstrumentNo, inPosX, inPosY);
            }
        }

        /// <summary>
        /// Returns X and Y through two ref ints, in that order.
        /// </summary>
        public static int CMMISDK_GetFinderCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetFinderCenterPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetFinderCenterPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
        }

        /// <summary>
        /// Two CMMISDK_GroupList refs, X first then Y; they share a type, so swapping them
        /// compiles.
        /// </summary>
        public static int CMMISDK_SetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetMarkingStartPosition(inInstrumentNo, ref inPosX, ref inPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetMarkingStartPosition(inInstrumentNo, ref inPosX, ref inPosY);
            }
        }

        /// <summary>
        /// Fills outPosX and outPosY in that order.
        /// </summary>
        public static int CMMISDK_GetMarkingStartPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetMarkingStartPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetMarkingStartPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
        }

        /// <summary>
        /// Same X-then-Y GroupList pair as the marking positions, routed to the correction corner
        /// method.
        /// </summary>
        public static int CMMISDK_SetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList inPosX, ref CMMISDK_GroupList inPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCorrectionCornerPosition(inInstrumentNo, ref inPosX, ref inPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCorrectionCornerPosition(inInstrumentNo, ref inPosX, ref inPosY);
            }
        }

        /// <summary>
        /// Reader for the correction corner lists, X then Y.
        /// </summary>
        public static int CMMISDK_GetCorrectionCornerPosition(int inInstrumentNo, ref CMMISDK_GroupList outPosX, ref CMMISDK_GroupList outPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCorrectionCornerPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCorrectionCornerPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
        }

        /// <summary>
        /// Takes only the instrument number; nothing comes back but the status.
        /// </summary>
        public static int CMMISDK_ExtractCorrectionCornerPosition(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_ExtractCorrectionCornerPosition(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_ExtractCorrectionCornerPosition(inInstrumentNo);
            }
        }

        /// <summary>
        /// inParam by value, then an IntPtr for the image; as with CMMISDK_GetScreenImage, the
        /// caller supplies and owns the memory.
        /// </summary>
        public static int CMMISDK_GetFinderImageDependingOnParam(int inInstrumentNo, int inParam, IntPtr outImage)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetFinderImageDependingOnParam(inInstrumentNo, inParam, outImage);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetFinderImageDependingOnParam(inInstrumentNo, inParam, outImage);
            }
        }

        /// <summary>
        /// inTime goes by value with no unit conversion or bounds check here.
        /// </summary>
        public static int CMMISDK_SetCameraExposureTime(int inInstrumentNo, int inTime)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCameraExposureTime(inInstrumentNo, inTime);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCameraExposureTime(inInstrumentNo, inTime);
            }
        }

        /// <summary>
        /// outTime comes back through ref int.
        /// </summary>
        public static int CMMISDK_GetCameraExposureTime(int inInstrumentNo, ref int outTime)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCameraExposureTime(inInstrumentNo, ref outTime);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCameraExposureTime(inInstrumentNo, ref outTime);
            }
        }

        /// <summary>
        /// inGain goes by value, unchecked.
        /// </summary>
        public static int CMMISDK_SetCameraGain(int inInstrumentNo, int inGain)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCameraGain(inInstrumentNo, inGain);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCameraGain(inInstrumentNo, inGain);
            }
        }

        /// <summary>
        /// outGain comes back through ref int.
        /// </summary>
        public static int CMMISDK_GetCameraGain(int inInstrumentNo, ref int outGain)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCameraGain(inInstrumentNo, ref outGain);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCameraGain(inInstrumentNo, ref outGain);
            }
        }

        /// <summary>
        /// X then Y by value, like the finder center setter.
        /// </summary>
        public static int CMMISDK_SetPointerCenterPosition(int inInstrumentNo, int inPosX, int inPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetPointerCenterPosition(inInstrumentNo, inPosX, inPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetPointerCenterPosition(inInstrumentNo, inPosX, inPosY);
            }
        }

        /// <summary>
        /// X and Y come back through ref ints, in that order.
        /// </summary>
        public static int CMMISDK_GetPointerCenterPosition(int inInstrumentNo, ref int outPosX, ref int outPosY)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetPointerCenterPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetPointerCenterPosition(inInstrumentNo, ref outPosX, ref outPosY);
            }
        }

        /// <summary>
        /// Takes only the instrument number; the result is the status.
        /// </summary>
        public static int CMMISDK_AdjustPointerCenterPosition(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_AdjustPointerCenterPosition(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_AdjustPointerCenterPosition(inInstrumentNo);
            }
        }

        /// <summary>
        /// inParam is a bare int forwarded unchanged.
        /// </summary>
        public static int CMMISDK_SetCameraWhiteBalance(int inInstrumentNo, int inParam)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetCameraWhiteBalance(inInstrumentNo, inParam);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetCameraWhiteBalance(inInstrumentNo, inParam);
            }
        }

        /// <summary>
        /// outParam comes back by ref int.
        /// </summary>
        public static int CMMISDK_GetCameraWhiteBalance(int inInstrumentNo, ref int outParam)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetCameraWhiteBalance(inInstrumentNo, ref outParam);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetCameraWhiteBalance(inInstrumentNo, ref outParam);
            }
        }

        /// <summary>
        /// inOfflineMode is forwarded by value with no check.
        /// </summary>
        public static int CMMISDK_SetOfflineMode(int inInstrumentNo, int inOfflineMode)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetOfflineMode(inInstrumentNo, inOfflineMode);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetOfflineMode(inInstrumentNo, inOfflineMode);
            }
        }

        /// <summary>
        /// The int is named warning with no prefix, but it is a plain value input.
        /// </summary>
        public static int CMMISDK_SetWarning(int inInstrumentNo, int warning)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetWarning(inInstrumentNo, warning);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetWarning(inInstrumentNo, warning);
            }
        }

        /// <summary>
        /// code is a plain int input, forwarded unchanged.
        /// </summary>
        public static int CMMISDK_SetErrorCode(int inInstrumentNo, int code)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetErrorCode(inInstrumentNo, code);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetErrorCode(inInstrumentNo, code);
            }
        }

        /// <summary>
        /// The count comes back through ref int outCount; nothing here ties it to the Each calls
        /// below.
        /// </summary>
        public static int CMMISDK_GetOfflineMapCount(int inInstrumentNo, ref int outCount)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetOfflineMapCount(inInstrumentNo, ref outCount);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetOfflineMapCount(inInstrumentNo, ref outCount);
            }
        }

        /// <summary>
        /// Takes only the instrument number; no call order among the offline-map methods is
        /// enforced here.
        /// </summary>
        public static int CMMISDK_BeginOfflineMap(int inInstrumentNo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_BeginOfflineMap(inInstrumentNo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_BeginOfflineMap(inInstrumentNo);
            }
        }

        /// <summary>
        /// Takes no index, so which map entry fills outMap is decided by the selected class, not by
        /// an argument.
        /// </summary>
        public static int CMMISDK_GetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap outMap)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetOfflineMapEach(inInstrumentNo, ref outMap);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetOfflineMapEach(inInstrumentNo, ref outMap);
            }
        }

        /// <summary>
        /// Likewise index-free: only inMap, by ref, is passed with the instrument number.
        /// </summary>
        public static int CMMISDK_SetOfflineMapEach(int inInstrumentNo, ref CMMISDK_OfflineMap inMap)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetOfflineMapEach(inInstrumentNo, ref inMap);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetOfflineMapEach(inInstrumentNo, ref inMap);
            }
        }

        /// <summary>
        /// inMode then inRandom, both ints; the order matters and the compiler does not check it.
        /// </summary>
        public static int CMMISDK_SetOfflineOutputMode(int inInstrumentNo, int inMode, int inRandom)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetOfflineOutputMode(inInstrumentNo, inMode, inRandom);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetOfflineOutputMode(inInstrumentNo, inMode, inRandom);
            }
        }

        /// <summary>
        /// Fills a CMMISDK_InstrumentInfoEx by ref.
        /// </summary>
        public static int CMMISDK_GetInstrumentInfoEx(int inInstrumentNo, ref CMMISDK_InstrumentInfoEx outInfo)
        {
            if (!System.Environment.Is64BitProcess)
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetInstrumentInfoEx(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetInstrumentInfoEx(inInstrumentNo, ref outInfo);
            }
        }

        /// <summary>
        ///Function Name: CMMISDK_SearchInstrument
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inPortInfo">Port Information for search</param>
        ///<param name = "outInfo">Result of Search instrument</param> 
        public static int CMMISDK_SearchInstrument(ref CMMISDK_Port inPortInfo, ref CMMISDK_InstInfo outInfo ) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SearchInstrument(ref inPortInfo, ref outInfo);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SearchInstrument(ref inPortInfo, ref outInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetShutdownEnable
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Auto shutdown ON/OFF</param>
        public static int CMMISDK_SetShutdownEnable(int inInstrumentNo, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetShutdownEnable(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetShutdownEnable(inInstrumentNo, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetShutdownEnable
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Auto shutdown ON/OFF</param>
        public static int CMMISDK_GetShutdownEnable(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetShutdownEnable(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetShutdownEnable(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetVariationCode
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inVariationCode">Variation code</param>
        public static int CMMISDK_SetVariationCode(int inInstrumentNo, int inVariationCode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_SetVariationCode(inInstrumentNo, inVariationCode);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_SetVariationCode(inInstrumentNo, inVariationCode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetOptionalDate
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inType">Optional Date Index</param>
        ///<param name = "outDate">Date of measurement</param>
        public static int CMMISDK_GetOptionalDate(int inInstrumentNo, int inType, ref CMMISDK_DateTime outDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_GetOptionalDate(inInstrumentNo, inType, ref outDate);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_GetOptionalDate(inInstrumentNo, inType, ref outDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_DiagnoseLightSource
        ///	Normal return value : CMMISDK_NOERR
        ///Error return value  :CMMISDK_PARAM_ERROR
        ///                     CMMISDK_LOGICAL_ERROR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outRatio">Emission rate</param>
        public static int CMMISDK_DiagnoseLightSource(int inInstrumentNo, ref int outRatio) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_JIG_API_x86.CMMISDK_DiagnoseLightSource(inInstrumentNo, ref outRatio);
            }
            else
            {
                return CMMISDK_JIG_API_x64.CMMISDK_DiagnoseLightSource(inInstrumentNo, ref outRatio);
            }
        }
    }
}
