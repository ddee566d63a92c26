namespace Dradevio.CMMISDK.API {
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Each method forwards to the native CMMISDK library that matches the bitness of the running
    /// process (CMMISDK_x86.dll or CMMISDK_x64.dll) and returns the native status code unchanged,
    /// so callers compare it with CMMISDK_NOERR themselves. The signatures follow the callers and
    /// the structs beside this file; enum values are passed as int.
    /// </summary>
    public class CMMISDK_API {
        
        /// <summary>
        ///Function Name:CMMISDK_CancelMeasurement
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_CancelMeasurement(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_CancelMeasurement(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_CancelMeasurement(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ClearCoefForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_ClearCoefForUvAdjust(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ClearCoefForUvAdjust(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ClearCoefForUvAdjust(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ClearJobInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        public static int CMMISDK_ClearJobInfo(int inInstrumentNo, int inJobNum) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ClearJobInfo(inInstrumentNo, inJobNum);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ClearJobInfo(inInstrumentNo, inJobNum);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ClearTargetInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_ClearTargetInfo(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ClearTargetInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ClearTargetInfo(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ClearTriggerData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_ClearTriggerData(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ClearTriggerData(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ClearTriggerData(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ClearUvAdjustInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_ClearUvAdjustInfo(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ClearUvAdjustInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ClearUvAdjustInfo(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_Connect
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inPort">Port</param>
        ///<param name = "outInstrumentNo">Instrument Number</param>
        public static int CMMISDK_Connect(ref CMMISDK_Port inPort, ref int outInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_Connect(ref inPort, ref outInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_Connect(ref inPort, ref outInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_DeleteAllSampleData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_DeleteAllSampleData(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_DeleteAllSampleData(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_DeleteAllSampleData(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_DeleteAllTargetData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_DeleteAllTargetData(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_DeleteAllTargetData(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_DeleteAllTargetData(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_DeleteSampleData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSampleNumber">Sample Number</param>
        public static int CMMISDK_DeleteSampleData(int inInstrumentNo, int inSampleNumber) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_DeleteSampleData(inInstrumentNo, inSampleNumber);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_DeleteSampleData(inInstrumentNo, inSampleNumber);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_DeleteTargetData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTargetNumber">Target Number</param>
        public static int CMMISDK_DeleteTargetData(int inInstrumentNo, int inTargetNumber) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_DeleteTargetData(inInstrumentNo, inTargetNumber);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_DeleteTargetData(inInstrumentNo, inTargetNumber);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_Disconnect
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_Disconnect(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_Disconnect(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_Disconnect(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetActiveGroup
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outGroup">Group</param>
        public static int CMMISDK_GetActiveGroup(int inInstrumentNo, ref CMMISDK_GroupList outGroup) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetActiveGroup(inInstrumentNo, ref outGroup);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetActiveGroup(inInstrumentNo, ref outGroup);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetActiveTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outNum">Num</param>
        public static int CMMISDK_GetActiveTarget(int inInstrumentNo, ref int outNum) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetActiveTarget(inInstrumentNo, ref outNum);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetActiveTarget(inInstrumentNo, ref outNum);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAdminPassword
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outAdminPass">Admin Pass</param>
        public static int CMMISDK_GetAdminPassword(int inInstrumentNo, ref CMMISDK_AdminPass outAdminPass) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetAdminPassword(inInstrumentNo, ref outAdminPass);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetAdminPassword(inInstrumentNo, ref outAdminPass);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAnnualCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outValue">Value</param>
        public static int CMMISDK_GetAnnualCalibration(int inInstrumentNo, ref int outValue) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetAnnualCalibration(inInstrumentNo, ref outValue);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetAnnualCalibration(inInstrumentNo, ref outValue);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAutoAverageTimes
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outAutoAverageTimes">Auto Average Times</param>
        public static int CMMISDK_GetAutoAverageTimes(int inInstrumentNo, ref int outAutoAverageTimes) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetAutoAverageTimes(inInstrumentNo, ref outAutoAverageTimes);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetAutoAverageTimes(inInstrumentNo, ref outAutoAverageTimes);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAutoPrint
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outAutoPrint">Auto Print</param>
        public static int CMMISDK_GetAutoPrint(int inInstrumentNo, ref int outAutoPrint) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetAutoPrint(inInstrumentNo, ref outAutoPrint);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetAutoPrint(inInstrumentNo, ref outAutoPrint);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetAutoTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable</param>
        ///<param name = "outThreshold">Threshold</param>
        public static int CMMISDK_GetAutoTarget(int inInstrumentNo, ref int outEnable, ref float outThreshold) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetAutoTarget(inInstrumentNo, ref outEnable, ref outThreshold);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetAutoTarget(inInstrumentNo, ref outEnable, ref outThreshold);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetBrightness
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outBrightness">Brightness</param>
        public static int CMMISDK_GetBrightness(int inInstrumentNo, ref int outBrightness) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetBrightness(inInstrumentNo, ref outBrightness);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetBrightness(inInstrumentNo, ref outBrightness);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outInterval">Interval</param>
        public static int CMMISDK_GetCalibrationInterval(int inInstrumentNo, ref int outInterval) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetCalibrationInterval(inInstrumentNo, ref outInterval);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetCalibrationInterval(inInstrumentNo, ref outInterval);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetCalibrationStatus
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outWarningCode">Warning Code</param>
        public static int CMMISDK_GetCalibrationStatus(int inInstrumentNo, ref int outWarningCode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetCalibrationStatus(inInstrumentNo, ref outWarningCode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetCalibrationStatus(inInstrumentNo, ref outWarningCode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetCoefForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasArea">Meas Area</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outCond">Cond</param>
        ///<param name = "outCoef">Coef</param>
        public static int CMMISDK_GetCoefForUvAdjust(int inInstrumentNo, int inMeasArea, int inDataType, ref int outCond, ref CMMISDK_UvAdjustCoef outCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetCoefForUvAdjust(inInstrumentNo, inMeasArea, inDataType, ref outCond, ref outCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetCoefForUvAdjust(inInstrumentNo, inMeasArea, inDataType, ref outCond, ref outCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetColorSpace
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outColorSpace">Color Space</param>
        public static int CMMISDK_GetColorSpace(int inInstrumentNo, ref int outColorSpace) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetColorSpace(inInstrumentNo, ref outColorSpace);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetColorSpace(inInstrumentNo, ref outColorSpace);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetCondSMC
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outCondSmc">Cond Smc</param>
        public static int CMMISDK_GetCondSMC(int inInstrumentNo, ref CMMISDK_CondSMC outCondSmc) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetCondSMC(inInstrumentNo, ref outCondSmc);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetCondSMC(inInstrumentNo, ref outCondSmc);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetCustomIndex
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNumber">Number</param>
        ///<param name = "outCustomIndex">Custom Index</param>
        public static int CMMISDK_GetCustomIndex(int inInstrumentNo, int inNumber, ref int outCustomIndex) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetCustomIndex(inInstrumentNo, inNumber, ref outCustomIndex);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetCustomIndex(inInstrumentNo, inNumber, ref outCustomIndex);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDataForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "outFullData">Full Data</param>
        ///<param name = "outCutData">Cut Data</param>
        public static int CMMISDK_GetDataForUvAdjust(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_Data outFullData, ref CMMISDK_Data outCutData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetDataForUvAdjust(inInstrumentNo, inDataType, inNum, ref outFullData, ref outCutData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetDataForUvAdjust(inInstrumentNo, inDataType, inNum, ref outFullData, ref outCutData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDateFormat
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDateFormat">Date Format</param>
        public static int CMMISDK_GetDateFormat(int inInstrumentNo, ref int outDateFormat) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetDateFormat(inInstrumentNo, ref outDateFormat);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetDateFormat(inInstrumentNo, ref outDateFormat);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDetectedMask
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outArea">Area</param>
        public static int CMMISDK_GetDetectedMask(int inInstrumentNo, ref int outArea) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetDetectedMask(inInstrumentNo, ref outArea);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetDetectedMask(inInstrumentNo, ref outArea);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDirection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDirection">Direction</param>
        public static int CMMISDK_GetDirection(int inInstrumentNo, ref int outDirection) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetDirection(inInstrumentNo, ref outDirection);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetDirection(inInstrumentNo, ref outDirection);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetDisplayType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDisplayType">Display Type</param>
        public static int CMMISDK_GetDisplayType(int inInstrumentNo, ref int outDisplayType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetDisplayType(inInstrumentNo, ref outDisplayType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetDisplayType(inInstrumentNo, ref outDisplayType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEachGanzForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "outGgData">Gg Data</param>
        public static int CMMISDK_GetEachGanzForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustGG outGgData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEachGanzForUvAdjust(inInstrumentNo, inSpecular, ref outGgData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEachGanzForUvAdjust(inInstrumentNo, inSpecular, ref outGgData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEachIsoBrightnessForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "outIsoBData">Iso BData</param>
        public static int CMMISDK_GetEachIsoBrightnessForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outIsoBData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEachIsoBrightnessForUvAdjust(inInstrumentNo, inSpecular, ref outIsoBData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEachIsoBrightnessForUvAdjust(inInstrumentNo, inSpecular, ref outIsoBData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEachProfileForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "outProfileData">Profile Data</param>
        public static int CMMISDK_GetEachProfileForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_Data outProfileData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEachProfileForUvAdjust(inInstrumentNo, inSpecular, ref outProfileData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEachProfileForUvAdjust(inInstrumentNo, inSpecular, ref outProfileData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEachTintForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "outTintData">Tint Data</param>
        public static int CMMISDK_GetEachTintForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outTintData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEachTintForUvAdjust(inInstrumentNo, inSpecular, ref outTintData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEachTintForUvAdjust(inInstrumentNo, inSpecular, ref outTintData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEachWiForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "outWiData">Wi Data</param>
        public static int CMMISDK_GetEachWiForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex outWiData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEachWiForUvAdjust(inInstrumentNo, inSpecular, ref outWiData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEachWiForUvAdjust(inInstrumentNo, inSpecular, ref outWiData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetEquation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEquation">Equation</param>
        public static int CMMISDK_GetEquation(int inInstrumentNo, ref int outEquation) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetEquation(inInstrumentNo, ref outEquation);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetEquation(inInstrumentNo, ref outEquation);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetFinderImage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outImage">Image</param>
        public static int CMMISDK_GetFinderImage(int inInstrumentNo, IntPtr outImage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetFinderImage(inInstrumentNo, outImage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetFinderImage(inInstrumentNo, outImage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetGanzForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outGgData">Gg Data</param>
        public static int CMMISDK_GetGanzForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustGG outGgData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetGanzForUvAdjust(inInstrumentNo, ref outGgData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetGanzForUvAdjust(inInstrumentNo, ref outGgData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetGlossCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasArea">Meas Area</param>
        ///<param name = "outCalPlateId">Cal Plate Id</param>
        ///<param name = "outCalData">Cal Data</param>
        public static int CMMISDK_GetGlossCalibrationData(int inInstrumentNo, int inMeasArea, ref int outCalPlateId, ref double outCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetGlossCalibrationData(inInstrumentNo, inMeasArea, ref outCalPlateId, ref outCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetGlossCalibrationData(inInstrumentNo, inMeasArea, ref outCalPlateId, ref outCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetGlossCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDateTime">Date Time</param>
        public static int CMMISDK_GetGlossCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDateTime) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetGlossCalibrationDate(inInstrumentNo, ref outDateTime);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetGlossCalibrationDate(inInstrumentNo, ref outDateTime);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetGroupName
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inGroupNum">Group Num</param>
        ///<param name = "outGroupName">Group Name</param>
        public static int CMMISDK_GetGroupName(int inInstrumentNo, int inGroupNum, ref CMMISDK_Group outGroupName) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetGroupName(inInstrumentNo, inGroupNum, ref outGroupName);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetGroupName(inInstrumentNo, inGroupNum, ref outGroupName);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetInstrumentInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outInfo">Info</param>
        public static int CMMISDK_GetInstrumentInfo(int inInstrumentNo, ref CMMISDK_InstrumentInfo outInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetInstrumentInfo(inInstrumentNo, ref outInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetInstrumentInfo(inInstrumentNo, ref outInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetInstrumentMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outMode">Mode</param>
        public static int CMMISDK_GetInstrumentMode(int inInstrumentNo, ref int outMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetInstrumentMode(inInstrumentNo, ref outMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetInstrumentMode(inInstrumentNo, ref outMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetIsoBrightnessForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outIsoBData">Iso BData</param>
        public static int CMMISDK_GetIsoBrightnessForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outIsoBData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetIsoBrightnessForUvAdjust(inInstrumentNo, ref outIsoBData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetIsoBrightnessForUvAdjust(inInstrumentNo, ref outIsoBData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetJobImage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inImageNum">Image Num</param>
        ///<param name = "outImage">Image</param>
        public static int CMMISDK_GetJobImage(int inInstrumentNo, int inJobNum, int inImageNum, IntPtr outImage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetJobImage(inInstrumentNo, inJobNum, inImageNum, outImage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetJobImage(inInstrumentNo, inJobNum, inImageNum, outImage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetJobInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "outInfo">Info</param>
        public static int CMMISDK_GetJobInfo(int inInstrumentNo, int inJobNum, ref CMMISDK_JobInfo outInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetJobInfo(inInstrumentNo, inJobNum, ref outInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetJobInfo(inInstrumentNo, inJobNum, ref outInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetJobStepForOperation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inStepNum">Step Num</param>
        ///<param name = "outStepInfo">Step Info</param>
        public static int CMMISDK_GetJobStepForOperation(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepOperation outStepInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetJobStepForOperation(inInstrumentNo, inJobNum, inStepNum, ref outStepInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetJobStepForOperation(inInstrumentNo, inJobNum, inStepNum, ref outStepInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetJobStepForResult
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inStepNum">Step Num</param>
        ///<param name = "outStepInfo">Step Info</param>
        public static int CMMISDK_GetJobStepForResult(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepResult outStepInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetJobStepForResult(inInstrumentNo, inJobNum, inStepNum, ref outStepInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetJobStepForResult(inInstrumentNo, inJobNum, inStepNum, ref outStepInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetJobStepType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inStepNum">Step Num</param>
        ///<param name = "outType">Type</param>
        public static int CMMISDK_GetJobStepType(int inInstrumentNo, int inJobNum, int inStepNum, ref int outType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetJobStepType(inInstrumentNo, inJobNum, inStepNum, ref outType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetJobStepType(inInstrumentNo, inJobNum, inStepNum, ref outType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetLanguage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outLanguage">Language</param>
        public static int CMMISDK_GetLanguage(int inInstrumentNo, ref int outLanguage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetLanguage(inInstrumentNo, ref outLanguage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetLanguage(inInstrumentNo, ref outLanguage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetLatestDataColor
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outColorCond">Color Cond</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_GetLatestDataColor(int inInstrumentNo, int inDataType, ref CMMISDK_ColorCond outColorCond, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetLatestDataColor(inInstrumentNo, inDataType, ref outColorCond, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetLatestDataColor(inInstrumentNo, inDataType, ref outColorCond, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetLatestDataEnv
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_GetLatestDataEnv(int inInstrumentNo, int inDataType, ref CMMISDK_EnvironmentalData outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetLatestDataEnv(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetLatestDataEnv(inInstrumentNo, inDataType, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetLatestDataSpec
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_GetLatestDataSpec(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetLatestDataSpec(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetLatestDataSpec(inInstrumentNo, inDataType, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetManualAverageSaveMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outManualAverageSaveMode">Manual Average Save Mode</param>
        public static int CMMISDK_GetManualAverageSaveMode(int inInstrumentNo, ref int outManualAverageSaveMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetManualAverageSaveMode(inInstrumentNo, ref outManualAverageSaveMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetManualAverageSaveMode(inInstrumentNo, ref outManualAverageSaveMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetManualAverageTimes
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outManualAverageTimes">Manual Average Times</param>
        public static int CMMISDK_GetManualAverageTimes(int inInstrumentNo, ref int outManualAverageTimes) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetManualAverageTimes(inInstrumentNo, ref outManualAverageTimes);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetManualAverageTimes(inInstrumentNo, ref outManualAverageTimes);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMeasurementAngle
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outAngle">Angle</param>
        public static int CMMISDK_GetMeasurementAngle(int inInstrumentNo, ref int outAngle) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMeasurementAngle(inInstrumentNo, ref outAngle);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMeasurementAngle(inInstrumentNo, ref outAngle);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMeasurementArea
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outMeasurementArea">Measurement Area</param>
        public static int CMMISDK_GetMeasurementArea(int inInstrumentNo, ref int outMeasurementArea) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMeasurementArea(inInstrumentNo, ref outMeasurementArea);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMeasurementArea(inInstrumentNo, ref outMeasurementArea);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMeasurementImage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outImage">Image</param>
        public static int CMMISDK_GetMeasurementImage(int inInstrumentNo, IntPtr outImage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMeasurementImage(inInstrumentNo, outImage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMeasurementImage(inInstrumentNo, outImage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMeasurementMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outMeasurementMode">Measurement Mode</param>
        public static int CMMISDK_GetMeasurementMode(int inInstrumentNo, ref int outMeasurementMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMeasurementMode(inInstrumentNo, ref outMeasurementMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMeasurementMode(inInstrumentNo, ref outMeasurementMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMeasurementType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outMeasurementType">Measurement Type</param>
        public static int CMMISDK_GetMeasurementType(int inInstrumentNo, ref int outMeasurementType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMeasurementType(inInstrumentNo, ref outMeasurementType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMeasurementType(inInstrumentNo, ref outMeasurementType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetMultipleGroupName
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outGroupAll">Group All</param>
        public static int CMMISDK_GetMultipleGroupName(int inInstrumentNo, ref CMMISDK_GroupAll outGroupAll) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetMultipleGroupName(inInstrumentNo, ref outGroupAll);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetMultipleGroupName(inInstrumentNo, ref outGroupAll);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetObserverAndIlluminant
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "outObserver">Observer</param>
        ///<param name = "outIlluminant">Illuminant</param>
        public static int CMMISDK_GetObserverAndIlluminant(int inInstrumentNo, int inObsIll, ref int outObserver, ref int outIlluminant) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetObserverAndIlluminant(inInstrumentNo, inObsIll, ref outObserver, ref outIlluminant);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetObserverAndIlluminant(inInstrumentNo, inObsIll, ref outObserver, ref outIlluminant);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetOutputMinus
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outOnOff">On Off</param>
        public static int CMMISDK_GetOutputMinus(int inInstrumentNo, ref int outOnOff) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetOutputMinus(inInstrumentNo, ref outOnOff);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetOutputMinus(inInstrumentNo, ref outOnOff);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetParametric
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inParametricId">Parametric Id</param>
        ///<param name = "outParametricCoef">Parametric Coef</param>
        public static int CMMISDK_GetParametric(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef outParametricCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetParametric(inInstrumentNo, inToleranceType, inParametricId, ref outParametricCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetParametric(inInstrumentNo, inToleranceType, inParametricId, ref outParametricCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetParametricForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inParametricId">Parametric Id</param>
        ///<param name = "outParametricCoef">Parametric Coef</param>
        public static int CMMISDK_GetParametricForTarget(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef outParametricCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetParametricForTarget(inInstrumentNo, inToleranceType, inParametricId, ref outParametricCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetParametricForTarget(inInstrumentNo, inToleranceType, inParametricId, ref outParametricCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetPowerSaving
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outTime">Time</param>
        public static int CMMISDK_GetPowerSaving(int inInstrumentNo, ref int outTime) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetPowerSaving(inInstrumentNo, ref outTime);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetPowerSaving(inInstrumentNo, ref outTime);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetProfileForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outProfileData">Profile Data</param>
        public static int CMMISDK_GetProfileForUvAdjust(int inInstrumentNo, ref CMMISDK_Data outProfileData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetProfileForUvAdjust(inInstrumentNo, ref outProfileData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetProfileForUvAdjust(inInstrumentNo, ref outProfileData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSampleData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataId">Data Id</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_GetSampleData(int inInstrumentNo, int inDataId, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSampleData(inInstrumentNo, inDataId, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSampleData(inInstrumentNo, inDataId, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSampleProperty
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outProperty">Property</param>
        public static int CMMISDK_GetSampleProperty(int inInstrumentNo, ref CMMISDK_SampleProperty outProperty) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSampleProperty(inInstrumentNo, ref outProperty);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSampleProperty(inInstrumentNo, ref outProperty);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSampleTemperatureEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable</param>
        public static int CMMISDK_GetSampleTemperatureEnable(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSampleTemperatureEnable(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSampleTemperatureEnable(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSavedSampleCount
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outCount">Count</param>
        public static int CMMISDK_GetSavedSampleCount(int inInstrumentNo, ref int outCount) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSavedSampleCount(inInstrumentNo, ref outCount);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSavedSampleCount(inInstrumentNo, ref outCount);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSavedTargetList
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outSavedTargetList">Saved Target List</param>
        public static int CMMISDK_GetSavedTargetList(int inInstrumentNo, ref CMMISDK_SavedTargetList outSavedTargetList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSavedTargetList(inInstrumentNo, ref outSavedTargetList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSavedTargetList(inInstrumentNo, ref outSavedTargetList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetScreenDirection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDirection">Direction</param>
        public static int CMMISDK_GetScreenDirection(int inInstrumentNo, ref int outDirection) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetScreenDirection(inInstrumentNo, ref outDirection);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetScreenDirection(inInstrumentNo, ref outDirection);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSDKVersion
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "outVersion">Version</param>
        public static int CMMISDK_GetSDKVersion(ref CMMISDK_Version outVersion) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSDKVersion(ref outVersion);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSDKVersion(ref outVersion);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSelectedTolerance
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outToleranceList">Tolerance List</param>
        public static int CMMISDK_GetSelectedTolerance(int inInstrumentNo, ref CMMISDK_ToleranceList outToleranceList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSelectedTolerance(inInstrumentNo, ref outToleranceList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSelectedTolerance(inInstrumentNo, ref outToleranceList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSelectedToleranceForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outToleranceList">Tolerance List</param>
        public static int CMMISDK_GetSelectedToleranceForTarget(int inInstrumentNo, ref CMMISDK_ToleranceList outToleranceList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSelectedToleranceForTarget(inInstrumentNo, ref outToleranceList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSelectedToleranceForTarget(inInstrumentNo, ref outToleranceList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSound
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outSound">Sound</param>
        public static int CMMISDK_GetSound(int inInstrumentNo, ref int outSound) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSound(inInstrumentNo, ref outSound);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSound(inInstrumentNo, ref outSound);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetSpecularComponent
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outSpecularComponent">Specular Component</param>
        public static int CMMISDK_GetSpecularComponent(int inInstrumentNo, ref int outSpecularComponent) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetSpecularComponent(inInstrumentNo, ref outSpecularComponent);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetSpecularComponent(inInstrumentNo, ref outSpecularComponent);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_GetTargetData(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetData(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetData(inInstrumentNo, inDataType, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetDataColor
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataId">Data Id</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "outColorCondition">Color Condition</param>
        ///<param name = "outColorData">Color Data</param>
        public static int CMMISDK_GetTargetDataColor(int inInstrumentNo, int inDataId, int inObsIll, ref CMMISDK_ColorCond outColorCondition, ref CMMISDK_Data outColorData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetDataColor(inInstrumentNo, inDataId, inObsIll, ref outColorCondition, ref outColorData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetDataColor(inInstrumentNo, inDataId, inObsIll, ref outColorCondition, ref outColorData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetFilter
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outFilter">Filter</param>
        ///<param name = "outGroups">Groups</param>
        public static int CMMISDK_GetTargetFilter(int inInstrumentNo, ref int outFilter, ref CMMISDK_GroupList outGroups) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetFilter(inInstrumentNo, ref outFilter, ref outGroups);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetFilter(inInstrumentNo, ref outFilter, ref outGroups);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetListInFilter
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outSavedTargetList">Saved Target List</param>
        public static int CMMISDK_GetTargetListInFilter(int inInstrumentNo, ref CMMISDK_SavedTargetList outSavedTargetList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetListInFilter(inInstrumentNo, ref outSavedTargetList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetListInFilter(inInstrumentNo, ref outSavedTargetList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetProperty
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outTargetProperty">Target Property</param>
        public static int CMMISDK_GetTargetProperty(int inInstrumentNo, ref CMMISDK_TargetProperty outTargetProperty) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetProperty(inInstrumentNo, ref outTargetProperty);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetProperty(inInstrumentNo, ref outTargetProperty);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTargetProtect
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outProtect">Protect</param>
        public static int CMMISDK_GetTargetProtect(int inInstrumentNo, ref int outProtect) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTargetProtect(inInstrumentNo, ref outProtect);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTargetProtect(inInstrumentNo, ref outProtect);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTiltDetection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outValue">Value</param>
        public static int CMMISDK_GetTiltDetection(int inInstrumentNo, ref int outValue) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTiltDetection(inInstrumentNo, ref outValue);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTiltDetection(inInstrumentNo, ref outValue);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTintForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outTintData">Tint Data</param>
        public static int CMMISDK_GetTintForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outTintData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTintForUvAdjust(inInstrumentNo, ref outTintData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTintForUvAdjust(inInstrumentNo, ref outTintData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTolerance
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inToleranceId">Tolerance Id</param>
        ///<param name = "outToleranceData">Tolerance Data</param>
        public static int CMMISDK_GetTolerance(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData outToleranceData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTolerance(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref outToleranceData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTolerance(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref outToleranceData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetToleranceForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inToleranceId">Tolerance Id</param>
        ///<param name = "outToleranceData">Tolerance Data</param>
        public static int CMMISDK_GetToleranceForTarget(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData outToleranceData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetToleranceForTarget(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref outToleranceData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetToleranceForTarget(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref outToleranceData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetTriggerMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outTrigger">Trigger</param>
        public static int CMMISDK_GetTriggerMode(int inInstrumentNo, ref int outTrigger) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetTriggerMode(inInstrumentNo, ref outTrigger);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetTriggerMode(inInstrumentNo, ref outTrigger);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outUuid">Uuid</param>
        ///<param name = "outCalData">Cal Data</param>
        public static int CMMISDK_GetUserCalibrationData(int inInstrumentNo, int inDataType, ref CMMISDK_UserCalId outUuid, ref CMMISDK_Data outCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserCalibrationData(inInstrumentNo, inDataType, ref outUuid, ref outCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserCalibrationData(inInstrumentNo, inDataType, ref outUuid, ref outCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDate">Date</param>
        public static int CMMISDK_GetUserCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserCalibrationDate(inInstrumentNo, ref outDate);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserCalibrationDate(inInstrumentNo, ref outDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserCalibrationEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outEnable">Enable</param>
        public static int CMMISDK_GetUserCalibrationEnable(int inInstrumentNo, ref int outEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserCalibrationEnable(inInstrumentNo, ref outEnable);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserCalibrationEnable(inInstrumentNo, ref outEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserEquation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "outEquation">Equation</param>
        public static int CMMISDK_GetUserEquation(int inInstrumentNo, int inNum, ref CMMISDK_UserEquation outEquation) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserEquation(inInstrumentNo, inNum, ref outEquation);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserEquation(inInstrumentNo, inNum, ref outEquation);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserIlluminant
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outUserIlluminantData">User Illuminant Data</param>
        public static int CMMISDK_GetUserIlluminant(int inInstrumentNo, ref CMMISDK_UserIlluminant outUserIlluminantData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserIlluminant(inInstrumentNo, ref outUserIlluminantData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserIlluminant(inInstrumentNo, ref outUserIlluminantData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserIlluminantMulti
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "outUserIlluminantData">User Illuminant Data</param>
        public static int CMMISDK_GetUserIlluminantMulti(int inInstrumentNo, int inNum, ref CMMISDK_UserIlluminant outUserIlluminantData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserIlluminantMulti(inInstrumentNo, inNum, ref outUserIlluminantData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserIlluminantMulti(inInstrumentNo, inNum, ref outUserIlluminantData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUserType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outUserType">User Type</param>
        public static int CMMISDK_GetUserType(int inInstrumentNo, ref int outUserType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUserType(inInstrumentNo, ref outUserType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUserType(inInstrumentNo, ref outUserType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUv
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outUv">Uv</param>
        public static int CMMISDK_GetUv(int inInstrumentNo, ref int outUv) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUv(inInstrumentNo, ref outUv);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUv(inInstrumentNo, ref outUv);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetUvFilter
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outUv">Uv</param>
        public static int CMMISDK_GetUvFilter(int inInstrumentNo, ref int outUv) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetUvFilter(inInstrumentNo, ref outUv);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetUvFilter(inInstrumentNo, ref outUv);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWakeOnCommunication
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outWakeOn">Wake On</param>
        public static int CMMISDK_GetWakeOnCommunication(int inInstrumentNo, ref int outWakeOn) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWakeOnCommunication(inInstrumentNo, ref outWakeOn);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWakeOnCommunication(inInstrumentNo, ref outWakeOn);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarning
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outWarningCode">Warning Code</param>
        public static int CMMISDK_GetWarning(int inInstrumentNo, ref int outWarningCode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWarning(inInstrumentNo, ref outWarningCode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWarning(inInstrumentNo, ref outWarningCode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWarningLevel
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outLevel">Level</param>
        public static int CMMISDK_GetWarningLevel(int inInstrumentNo, ref int outLevel) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWarningLevel(inInstrumentNo, ref outLevel);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWarningLevel(inInstrumentNo, ref outLevel);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWhiteCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCalDataType">Cal Data Type</param>
        ///<param name = "outNum">Num</param>
        ///<param name = "outCalData">Cal Data</param>
        public static int CMMISDK_GetWhiteCalibrationData(int inInstrumentNo, int inCalDataType, ref int outNum, ref CMMISDK_Data outCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWhiteCalibrationData(inInstrumentNo, inCalDataType, ref outNum, ref outCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWhiteCalibrationData(inInstrumentNo, inCalDataType, ref outNum, ref outCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWhiteCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outDateTime">Date Time</param>
        public static int CMMISDK_GetWhiteCalibrationDate(int inInstrumentNo, ref CMMISDK_DateTime outDateTime) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWhiteCalibrationDate(inInstrumentNo, ref outDateTime);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWhiteCalibrationDate(inInstrumentNo, ref outDateTime);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetWiForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outWiData">Wi Data</param>
        public static int CMMISDK_GetWiForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex outWiData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetWiForUvAdjust(inInstrumentNo, ref outWiData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetWiForUvAdjust(inInstrumentNo, ref outWiData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetZeroCalibrationDate
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCalibration">Calibration</param>
        ///<param name = "outDateTime">Date Time</param>
        public static int CMMISDK_GetZeroCalibrationDate(int inInstrumentNo, int inCalibration, ref CMMISDK_DateTime outDateTime) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetZeroCalibrationDate(inInstrumentNo, inCalibration, ref outDateTime);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetZeroCalibrationDate(inInstrumentNo, inCalibration, ref outDateTime);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_GetZeroCalibrationSkip
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outSkip">Skip</param>
        public static int CMMISDK_GetZeroCalibrationSkip(int inInstrumentNo, ref int outSkip) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_GetZeroCalibrationSkip(inInstrumentNo, ref outSkip);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_GetZeroCalibrationSkip(inInstrumentNo, ref outSkip);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_IsTriggerData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outIsTriggerData">Is Trigger Data</param>
        public static int CMMISDK_IsTriggerData(int inInstrumentNo, ref int outIsTriggerData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_IsTriggerData(inInstrumentNo, ref outIsTriggerData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_IsTriggerData(inInstrumentNo, ref outIsTriggerData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_LoadDefaultInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_LoadDefaultInfo(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_LoadDefaultInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_LoadDefaultInfo(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_LoadLatestData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_LoadLatestData(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_LoadLatestData(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_LoadLatestData(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_LoadSampleInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSampleNumber">Sample Number</param>
        public static int CMMISDK_LoadSampleInfo(int inInstrumentNo, int inSampleNumber) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_LoadSampleInfo(inInstrumentNo, inSampleNumber);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_LoadSampleInfo(inInstrumentNo, inSampleNumber);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_LoadTargetInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTargetNumber">Target Number</param>
        public static int CMMISDK_LoadTargetInfo(int inInstrumentNo, int inTargetNumber) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_LoadTargetInfo(inInstrumentNo, inTargetNumber);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_LoadTargetInfo(inInstrumentNo, inTargetNumber);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_Measure
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTimeoutTimeMs">Timeout Time Ms</param>
        public static int CMMISDK_Measure(int inInstrumentNo, int inTimeoutTimeMs) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_Measure(inInstrumentNo, inTimeoutTimeMs);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_Measure(inInstrumentNo, inTimeoutTimeMs);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformGlossCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_PerformGlossCalibration(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformGlossCalibration(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformGlossCalibration(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformMeasurement
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_PerformMeasurement(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformMeasurement(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformMeasurement(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformUserCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_PerformUserCalibration(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformUserCalibration(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformUserCalibration(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCond">Cond</param>
        public static int CMMISDK_PerformUvAdjust(int inInstrumentNo, int inCond) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformUvAdjust(inInstrumentNo, inCond);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformUvAdjust(inInstrumentNo, inCond);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformUvAdjustUsingData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCond">Cond</param>
        public static int CMMISDK_PerformUvAdjustUsingData(int inInstrumentNo, int inCond) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformUvAdjustUsingData(inInstrumentNo, inCond);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformUvAdjustUsingData(inInstrumentNo, inCond);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformWhiteCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_PerformWhiteCalibration(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformWhiteCalibration(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformWhiteCalibration(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PerformZeroCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_PerformZeroCalibration(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PerformZeroCalibration(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PerformZeroCalibration(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_PollingMeasurement
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "outPollingStatus">Polling Status</param>
        public static int CMMISDK_PollingMeasurement(int inInstrumentNo, ref int outPollingStatus) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_PollingMeasurement(inInstrumentNo, ref outPollingStatus);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_PollingMeasurement(inInstrumentNo, ref outPollingStatus);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ReadLatestDataColor
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outColorCond">Color Cond</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_ReadLatestDataColor(int inInstrumentNo, int inDataType, ref CMMISDK_ColorCond outColorCond, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ReadLatestDataColor(inInstrumentNo, inDataType, ref outColorCond, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ReadLatestDataColor(inInstrumentNo, inDataType, ref outColorCond, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ReadLatestDataEnv
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outEnvData">Env Data</param>
        public static int CMMISDK_ReadLatestDataEnv(int inInstrumentNo, int inDataType, ref CMMISDK_EnvironmentalData outEnvData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ReadLatestDataEnv(inInstrumentNo, inDataType, ref outEnvData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ReadLatestDataEnv(inInstrumentNo, inDataType, ref outEnvData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ReadLatestDataSpec
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "outData">Data</param>
        public static int CMMISDK_ReadLatestDataSpec(int inInstrumentNo, int inDataType, ref CMMISDK_Data outData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ReadLatestDataSpec(inInstrumentNo, inDataType, ref outData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ReadLatestDataSpec(inInstrumentNo, inDataType, ref outData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_ResetSettingAndData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_ResetSettingAndData(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_ResetSettingAndData(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_ResetSettingAndData(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SaveDefaultInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        public static int CMMISDK_SaveDefaultInfo(int inInstrumentNo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SaveDefaultInfo(inInstrumentNo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SaveDefaultInfo(inInstrumentNo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SaveTargetInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTargetNumber">Target Number</param>
        public static int CMMISDK_SaveTargetInfo(int inInstrumentNo, int inTargetNumber) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SaveTargetInfo(inInstrumentNo, inTargetNumber);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SaveTargetInfo(inInstrumentNo, inTargetNumber);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetActiveGroup
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inGroupList">Group List</param>
        public static int CMMISDK_SetActiveGroup(int inInstrumentNo, ref CMMISDK_GroupList inGroupList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetActiveGroup(inInstrumentNo, ref inGroupList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetActiveGroup(inInstrumentNo, ref inGroupList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetActiveTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Num</param>
        public static int CMMISDK_SetActiveTarget(int inInstrumentNo, int inNum) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetActiveTarget(inInstrumentNo, inNum);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetActiveTarget(inInstrumentNo, inNum);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAdminPassword
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inAdminPass">Admin Pass</param>
        public static int CMMISDK_SetAdminPassword(int inInstrumentNo, ref CMMISDK_AdminPass inAdminPass) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetAdminPassword(inInstrumentNo, ref inAdminPass);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetAdminPassword(inInstrumentNo, ref inAdminPass);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAnnualCalibration
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inAnnualCal">Annual Cal</param>
        public static int CMMISDK_SetAnnualCalibration(int inInstrumentNo, int inAnnualCal) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetAnnualCalibration(inInstrumentNo, inAnnualCal);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetAnnualCalibration(inInstrumentNo, inAnnualCal);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAutoAverageTimes
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inAutoAverageTimes">Auto Average Times</param>
        public static int CMMISDK_SetAutoAverageTimes(int inInstrumentNo, int inAutoAverageTimes) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetAutoAverageTimes(inInstrumentNo, inAutoAverageTimes);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetAutoAverageTimes(inInstrumentNo, inAutoAverageTimes);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAutoPrint
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inAutoPrint">Auto Print</param>
        public static int CMMISDK_SetAutoPrint(int inInstrumentNo, int inAutoPrint) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetAutoPrint(inInstrumentNo, inAutoPrint);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetAutoPrint(inInstrumentNo, inAutoPrint);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetAutoTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Enable</param>
        ///<param name = "inThreshold">Threshold</param>
        public static int CMMISDK_SetAutoTarget(int inInstrumentNo, int inEnable, float inThreshold) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetAutoTarget(inInstrumentNo, inEnable, inThreshold);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetAutoTarget(inInstrumentNo, inEnable, inThreshold);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetBrightness
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inBrightness">Brightness</param>
        public static int CMMISDK_SetBrightness(int inInstrumentNo, int inBrightness) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetBrightness(inInstrumentNo, inBrightness);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetBrightness(inInstrumentNo, inBrightness);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetCalibrationInterval
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inInterval">Interval</param>
        public static int CMMISDK_SetCalibrationInterval(int inInstrumentNo, int inInterval) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetCalibrationInterval(inInstrumentNo, inInterval);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetCalibrationInterval(inInstrumentNo, inInterval);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetCoefForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasArea">Meas Area</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inCond">Cond</param>
        ///<param name = "inCoef">Coef</param>
        public static int CMMISDK_SetCoefForUvAdjust(int inInstrumentNo, int inMeasArea, int inDataType, int inCond, ref CMMISDK_UvAdjustCoef inCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetCoefForUvAdjust(inInstrumentNo, inMeasArea, inDataType, inCond, ref inCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetCoefForUvAdjust(inInstrumentNo, inMeasArea, inDataType, inCond, ref inCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetColorSpace
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inColorSpace">Color Space</param>
        public static int CMMISDK_SetColorSpace(int inInstrumentNo, int inColorSpace) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetColorSpace(inInstrumentNo, inColorSpace);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetColorSpace(inInstrumentNo, inColorSpace);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetCondSMC
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCondSmc">Cond Smc</param>
        public static int CMMISDK_SetCondSMC(int inInstrumentNo, ref CMMISDK_CondSMC inCondSmc) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetCondSMC(inInstrumentNo, ref inCondSmc);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetCondSMC(inInstrumentNo, ref inCondSmc);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetCustomIndex
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCustomNum">Custom Num</param>
        ///<param name = "inCustomItem">Custom Item</param>
        public static int CMMISDK_SetCustomIndex(int inInstrumentNo, int inCustomNum, int inCustomItem) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetCustomIndex(inInstrumentNo, inCustomNum, inCustomItem);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetCustomIndex(inInstrumentNo, inCustomNum, inCustomItem);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDataForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "inFullData">Full Data</param>
        ///<param name = "inCutData">Cut Data</param>
        public static int CMMISDK_SetDataForUvAdjust(int inInstrumentNo, int inDataType, int inNum, ref CMMISDK_Data inFullData, ref CMMISDK_Data inCutData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetDataForUvAdjust(inInstrumentNo, inDataType, inNum, ref inFullData, ref inCutData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetDataForUvAdjust(inInstrumentNo, inDataType, inNum, ref inFullData, ref inCutData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDateFormat
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDateFormat">Date Format</param>
        public static int CMMISDK_SetDateFormat(int inInstrumentNo, int inDateFormat) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetDateFormat(inInstrumentNo, inDateFormat);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetDateFormat(inInstrumentNo, inDateFormat);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDateTime
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDate">Date</param>
        public static int CMMISDK_SetDateTime(int inInstrumentNo, ref CMMISDK_DateTime inDate) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetDateTime(inInstrumentNo, ref inDate);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetDateTime(inInstrumentNo, ref inDate);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDirection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDirection">Direction</param>
        public static int CMMISDK_SetDirection(int inInstrumentNo, int inDirection) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetDirection(inInstrumentNo, inDirection);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetDirection(inInstrumentNo, inDirection);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetDisplayType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDisplayType">Display Type</param>
        public static int CMMISDK_SetDisplayType(int inInstrumentNo, int inDisplayType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetDisplayType(inInstrumentNo, inDisplayType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetDisplayType(inInstrumentNo, inDisplayType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEachGanzForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "inGgData">Gg Data</param>
        public static int CMMISDK_SetEachGanzForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustGG inGgData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEachGanzForUvAdjust(inInstrumentNo, inSpecular, ref inGgData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEachGanzForUvAdjust(inInstrumentNo, inSpecular, ref inGgData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEachIsoBrightnessForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "inIsoBData">Iso BData</param>
        public static int CMMISDK_SetEachIsoBrightnessForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inIsoBData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEachIsoBrightnessForUvAdjust(inInstrumentNo, inSpecular, ref inIsoBData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEachIsoBrightnessForUvAdjust(inInstrumentNo, inSpecular, ref inIsoBData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEachProfileForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "inProfileData">Profile Data</param>
        public static int CMMISDK_SetEachProfileForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_Data inProfileData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEachProfileForUvAdjust(inInstrumentNo, inSpecular, ref inProfileData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEachProfileForUvAdjust(inInstrumentNo, inSpecular, ref inProfileData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEachTintForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "inTintData">Tint Data</param>
        public static int CMMISDK_SetEachTintForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inTintData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEachTintForUvAdjust(inInstrumentNo, inSpecular, ref inTintData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEachTintForUvAdjust(inInstrumentNo, inSpecular, ref inTintData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEachWiForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecular">Specular</param>
        ///<param name = "inWiData">Wi Data</param>
        public static int CMMISDK_SetEachWiForUvAdjust(int inInstrumentNo, int inSpecular, ref CMMISDK_UvAdjustIndex inWiData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEachWiForUvAdjust(inInstrumentNo, inSpecular, ref inWiData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEachWiForUvAdjust(inInstrumentNo, inSpecular, ref inWiData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetEquation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEquation">Equation</param>
        public static int CMMISDK_SetEquation(int inInstrumentNo, int inEquation) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetEquation(inInstrumentNo, inEquation);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetEquation(inInstrumentNo, inEquation);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetFinderEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnableValue">Enable Value</param>
        public static int CMMISDK_SetFinderEnable(int inInstrumentNo, int inEnableValue) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetFinderEnable(inInstrumentNo, inEnableValue);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetFinderEnable(inInstrumentNo, inEnableValue);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetGanzForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inGgData">Gg Data</param>
        public static int CMMISDK_SetGanzForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustGG inGgData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetGanzForUvAdjust(inInstrumentNo, ref inGgData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetGanzForUvAdjust(inInstrumentNo, ref inGgData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetGlossCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasArea">Meas Area</param>
        ///<param name = "inCalPlateId">Cal Plate Id</param>
        ///<param name = "inCalData">Cal Data</param>
        public static int CMMISDK_SetGlossCalibrationData(int inInstrumentNo, int inMeasArea, int inCalPlateId, double inCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetGlossCalibrationData(inInstrumentNo, inMeasArea, inCalPlateId, inCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetGlossCalibrationData(inInstrumentNo, inMeasArea, inCalPlateId, inCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetGroupName
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inGroupNum">Group Num</param>
        ///<param name = "inGroupName">Group Name</param>
        public static int CMMISDK_SetGroupName(int inInstrumentNo, int inGroupNum, ref CMMISDK_Group inGroupName) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetGroupName(inInstrumentNo, inGroupNum, ref inGroupName);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetGroupName(inInstrumentNo, inGroupNum, ref inGroupName);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetInstrumentMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMode">Mode</param>
        public static int CMMISDK_SetInstrumentMode(int inInstrumentNo, int inMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetInstrumentMode(inInstrumentNo, inMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetInstrumentMode(inInstrumentNo, inMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetIsoBrightnessForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inIsoBData">Iso BData</param>
        public static int CMMISDK_SetIsoBrightnessForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inIsoBData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetIsoBrightnessForUvAdjust(inInstrumentNo, ref inIsoBData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetIsoBrightnessForUvAdjust(inInstrumentNo, ref inIsoBData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetJobImage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inImageNum">Image Num</param>
        ///<param name = "inImage">Image</param>
        public static int CMMISDK_SetJobImage(int inInstrumentNo, int inJobNum, int inImageNum, IntPtr inImage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetJobImage(inInstrumentNo, inJobNum, inImageNum, inImage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetJobImage(inInstrumentNo, inJobNum, inImageNum, inImage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetJobInfo
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inInfo">Info</param>
        public static int CMMISDK_SetJobInfo(int inInstrumentNo, int inJobNum, ref CMMISDK_JobInfo inInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetJobInfo(inInstrumentNo, inJobNum, ref inInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetJobInfo(inInstrumentNo, inJobNum, ref inInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetJobStepForOperation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inStepNum">Step Num</param>
        ///<param name = "inStepInfo">Step Info</param>
        public static int CMMISDK_SetJobStepForOperation(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepOperation inStepInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetJobStepForOperation(inInstrumentNo, inJobNum, inStepNum, ref inStepInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetJobStepForOperation(inInstrumentNo, inJobNum, inStepNum, ref inStepInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetJobStepForResult
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inJobNum">Job Num</param>
        ///<param name = "inStepNum">Step Num</param>
        ///<param name = "inStepInfo">Step Info</param>
        public static int CMMISDK_SetJobStepForResult(int inInstrumentNo, int inJobNum, int inStepNum, ref CMMISDK_JobStepResult inStepInfo) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetJobStepForResult(inInstrumentNo, inJobNum, inStepNum, ref inStepInfo);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetJobStepForResult(inInstrumentNo, inJobNum, inStepNum, ref inStepInfo);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetLanguage
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inLanguage">Language</param>
        public static int CMMISDK_SetLanguage(int inInstrumentNo, int inLanguage) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetLanguage(inInstrumentNo, inLanguage);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetLanguage(inInstrumentNo, inLanguage);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetManualAverageSaveMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMode">Mode</param>
        public static int CMMISDK_SetManualAverageSaveMode(int inInstrumentNo, int inMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetManualAverageSaveMode(inInstrumentNo, inMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetManualAverageSaveMode(inInstrumentNo, inMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetManualAverageTimes
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inManualAverageTimes">Manual Average Times</param>
        public static int CMMISDK_SetManualAverageTimes(int inInstrumentNo, int inManualAverageTimes) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetManualAverageTimes(inInstrumentNo, inManualAverageTimes);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetManualAverageTimes(inInstrumentNo, inManualAverageTimes);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMeasurementAngle
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inAngle">Angle</param>
        public static int CMMISDK_SetMeasurementAngle(int inInstrumentNo, int inAngle) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetMeasurementAngle(inInstrumentNo, inAngle);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetMeasurementAngle(inInstrumentNo, inAngle);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMeasurementArea
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasurementArea">Measurement Area</param>
        public static int CMMISDK_SetMeasurementArea(int inInstrumentNo, int inMeasurementArea) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetMeasurementArea(inInstrumentNo, inMeasurementArea);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetMeasurementArea(inInstrumentNo, inMeasurementArea);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMeasurementMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasurementMode">Measurement Mode</param>
        public static int CMMISDK_SetMeasurementMode(int inInstrumentNo, int inMeasurementMode) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetMeasurementMode(inInstrumentNo, inMeasurementMode);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetMeasurementMode(inInstrumentNo, inMeasurementMode);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMeasurementType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inMeasurementType">Measurement Type</param>
        public static int CMMISDK_SetMeasurementType(int inInstrumentNo, int inMeasurementType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetMeasurementType(inInstrumentNo, inMeasurementType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetMeasurementType(inInstrumentNo, inMeasurementType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetMultipleGroupName
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inGroupNameAll">Group Name All</param>
        public static int CMMISDK_SetMultipleGroupName(int inInstrumentNo, ref CMMISDK_GroupAll inGroupNameAll) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetMultipleGroupName(inInstrumentNo, ref inGroupNameAll);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetMultipleGroupName(inInstrumentNo, ref inGroupNameAll);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetObserverAndIlluminant
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inObserver">Observer</param>
        ///<param name = "inIlluminant">Illuminant</param>
        public static int CMMISDK_SetObserverAndIlluminant(int inInstrumentNo, int inObsIll, int inObserver, int inIlluminant) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetObserverAndIlluminant(inInstrumentNo, inObsIll, inObserver, inIlluminant);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetObserverAndIlluminant(inInstrumentNo, inObsIll, inObserver, inIlluminant);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetOutputMinus
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inOnOff">On Off</param>
        public static int CMMISDK_SetOutputMinus(int inInstrumentNo, int inOnOff) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetOutputMinus(inInstrumentNo, inOnOff);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetOutputMinus(inInstrumentNo, inOnOff);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetParametric
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inParametricId">Parametric Id</param>
        ///<param name = "inParametricCoef">Parametric Coef</param>
        public static int CMMISDK_SetParametric(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef inParametricCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetParametric(inInstrumentNo, inToleranceType, inParametricId, ref inParametricCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetParametric(inInstrumentNo, inToleranceType, inParametricId, ref inParametricCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetParametricForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inParametricId">Parametric Id</param>
        ///<param name = "inParametricCoef">Parametric Coef</param>
        public static int CMMISDK_SetParametricForTarget(int inInstrumentNo, int inToleranceType, int inParametricId, ref CMMISDK_ParametricCoef inParametricCoef) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetParametricForTarget(inInstrumentNo, inToleranceType, inParametricId, ref inParametricCoef);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetParametricForTarget(inInstrumentNo, inToleranceType, inParametricId, ref inParametricCoef);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetPointerEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCalEnable">Cal Enable</param>
        ///<param name = "inFrameEnable">Frame Enable</param>
        public static int CMMISDK_SetPointerEnable(int inInstrumentNo, int inCalEnable, int inFrameEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetPointerEnable(inInstrumentNo, inCalEnable, inFrameEnable);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetPointerEnable(inInstrumentNo, inCalEnable, inFrameEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetPowerSaving
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTime">Time</param>
        public static int CMMISDK_SetPowerSaving(int inInstrumentNo, int inTime) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetPowerSaving(inInstrumentNo, inTime);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetPowerSaving(inInstrumentNo, inTime);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetProfileForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inProfileData">Profile Data</param>
        public static int CMMISDK_SetProfileForUvAdjust(int inInstrumentNo, ref CMMISDK_Data inProfileData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetProfileForUvAdjust(inInstrumentNo, ref inProfileData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetProfileForUvAdjust(inInstrumentNo, ref inProfileData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetSampleTemperatureEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inOnOff">On Off</param>
        public static int CMMISDK_SetSampleTemperatureEnable(int inInstrumentNo, int inOnOff) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetSampleTemperatureEnable(inInstrumentNo, inOnOff);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetSampleTemperatureEnable(inInstrumentNo, inOnOff);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetScreenDirection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDirection">Direction</param>
        public static int CMMISDK_SetScreenDirection(int inInstrumentNo, int inDirection) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetScreenDirection(inInstrumentNo, inDirection);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetScreenDirection(inInstrumentNo, inDirection);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetSelectedTolerance
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceList">Tolerance List</param>
        public static int CMMISDK_SetSelectedTolerance(int inInstrumentNo, ref CMMISDK_ToleranceList inToleranceList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetSelectedTolerance(inInstrumentNo, ref inToleranceList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetSelectedTolerance(inInstrumentNo, ref inToleranceList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetSelectedToleranceForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceList">Tolerance List</param>
        public static int CMMISDK_SetSelectedToleranceForTarget(int inInstrumentNo, ref CMMISDK_ToleranceList inToleranceList) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetSelectedToleranceForTarget(inInstrumentNo, ref inToleranceList);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetSelectedToleranceForTarget(inInstrumentNo, ref inToleranceList);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetSound
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSound">Sound</param>
        public static int CMMISDK_SetSound(int inInstrumentNo, int inSound) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetSound(inInstrumentNo, inSound);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetSound(inInstrumentNo, inSound);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetSpecularComponent
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSpecularComponent">Specular Component</param>
        public static int CMMISDK_SetSpecularComponent(int inInstrumentNo, int inSpecularComponent) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetSpecularComponent(inInstrumentNo, inSpecularComponent);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetSpecularComponent(inInstrumentNo, inSpecularComponent);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTargetData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inData">Data</param>
        public static int CMMISDK_SetTargetData(int inInstrumentNo, int inDataType, ref CMMISDK_Data inData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTargetData(inInstrumentNo, inDataType, ref inData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTargetData(inInstrumentNo, inDataType, ref inData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTargetDataColor
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataId">Data Id</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inColorCondition">Color Condition</param>
        ///<param name = "inColorData">Color Data</param>
        public static int CMMISDK_SetTargetDataColor(int inInstrumentNo, int inDataId, int inObsIll, ref CMMISDK_ColorCond inColorCondition, ref CMMISDK_Data inColorData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTargetDataColor(inInstrumentNo, inDataId, inObsIll, ref inColorCondition, ref inColorData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTargetDataColor(inInstrumentNo, inDataId, inObsIll, ref inColorCondition, ref inColorData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTargetFilter
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inFilter">Filter</param>
        ///<param name = "inGroup">Group</param>
        public static int CMMISDK_SetTargetFilter(int inInstrumentNo, int inFilter, ref CMMISDK_GroupList inGroup) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTargetFilter(inInstrumentNo, inFilter, ref inGroup);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTargetFilter(inInstrumentNo, inFilter, ref inGroup);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTargetProperty
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inProp">Prop</param>
        public static int CMMISDK_SetTargetProperty(int inInstrumentNo, ref CMMISDK_TargetProperty inProp) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTargetProperty(inInstrumentNo, ref inProp);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTargetProperty(inInstrumentNo, ref inProp);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTargetProtect
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inProtect">Protect</param>
        public static int CMMISDK_SetTargetProtect(int inInstrumentNo, int inProtect) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTargetProtect(inInstrumentNo, inProtect);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTargetProtect(inInstrumentNo, inProtect);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTiltDetection
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTilt">Tilt</param>
        public static int CMMISDK_SetTiltDetection(int inInstrumentNo, int inTilt) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTiltDetection(inInstrumentNo, inTilt);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTiltDetection(inInstrumentNo, inTilt);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTintForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTintData">Tint Data</param>
        public static int CMMISDK_SetTintForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inTintData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTintForUvAdjust(inInstrumentNo, ref inTintData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTintForUvAdjust(inInstrumentNo, ref inTintData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTolerance
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inToleranceId">Tolerance Id</param>
        ///<param name = "inToleranceData">Tolerance Data</param>
        public static int CMMISDK_SetTolerance(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData inToleranceData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTolerance(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref inToleranceData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTolerance(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref inToleranceData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetToleranceForTarget
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inToleranceType">Tolerance Type</param>
        ///<param name = "inObsIll">Obs Ill</param>
        ///<param name = "inToleranceId">Tolerance Id</param>
        ///<param name = "inToleranceData">Tolerance Data</param>
        public static int CMMISDK_SetToleranceForTarget(int inInstrumentNo, int inToleranceType, int inObsIll, int inToleranceId, ref CMMISDK_ToleranceData inToleranceData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetToleranceForTarget(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref inToleranceData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetToleranceForTarget(inInstrumentNo, inToleranceType, inObsIll, inToleranceId, ref inToleranceData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetTriggerMode
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inTrigger">Trigger</param>
        public static int CMMISDK_SetTriggerMode(int inInstrumentNo, int inTrigger) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetTriggerMode(inInstrumentNo, inTrigger);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetTriggerMode(inInstrumentNo, inTrigger);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inUuid">Uuid</param>
        ///<param name = "inCalData">Cal Data</param>
        public static int CMMISDK_SetUserCalibrationData(int inInstrumentNo, int inDataType, ref CMMISDK_UserCalId inUuid, ref CMMISDK_Data inCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserCalibrationData(inInstrumentNo, inDataType, ref inUuid, ref inCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserCalibrationData(inInstrumentNo, inDataType, ref inUuid, ref inCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserCalibrationEnable
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inCalEnable">Cal Enable</param>
        public static int CMMISDK_SetUserCalibrationEnable(int inInstrumentNo, int inCalEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserCalibrationEnable(inInstrumentNo, inCalEnable);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserCalibrationEnable(inInstrumentNo, inCalEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserEquation
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "inEquation">Equation</param>
        public static int CMMISDK_SetUserEquation(int inInstrumentNo, int inNum, ref CMMISDK_UserEquation inEquation) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserEquation(inInstrumentNo, inNum, ref inEquation);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserEquation(inInstrumentNo, inNum, ref inEquation);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserIlluminant
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inUserIlluminantData">User Illuminant Data</param>
        public static int CMMISDK_SetUserIlluminant(int inInstrumentNo, ref CMMISDK_UserIlluminant inUserIlluminantData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserIlluminant(inInstrumentNo, ref inUserIlluminantData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserIlluminant(inInstrumentNo, ref inUserIlluminantData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserIlluminantMulti
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inNum">Num</param>
        ///<param name = "inUserIlluminantData">User Illuminant Data</param>
        public static int CMMISDK_SetUserIlluminantMulti(int inInstrumentNo, int inNum, ref CMMISDK_UserIlluminant inUserIlluminantData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserIlluminantMulti(inInstrumentNo, inNum, ref inUserIlluminantData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserIlluminantMulti(inInstrumentNo, inNum, ref inUserIlluminantData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUserType
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inUserType">User Type</param>
        public static int CMMISDK_SetUserType(int inInstrumentNo, int inUserType) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUserType(inInstrumentNo, inUserType);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUserType(inInstrumentNo, inUserType);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUv
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inUvCondition">Uv Condition</param>
        public static int CMMISDK_SetUv(int inInstrumentNo, int inUvCondition) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUv(inInstrumentNo, inUvCondition);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUv(inInstrumentNo, inUvCondition);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetUvFilter
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inUv">Uv</param>
        public static int CMMISDK_SetUvFilter(int inInstrumentNo, int inUv) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetUvFilter(inInstrumentNo, inUv);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetUvFilter(inInstrumentNo, inUv);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWakeOnCommunication
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inEnable">Enable</param>
        public static int CMMISDK_SetWakeOnCommunication(int inInstrumentNo, int inEnable) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetWakeOnCommunication(inInstrumentNo, inEnable);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetWakeOnCommunication(inInstrumentNo, inEnable);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWarningLevel
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inLevel">Level</param>
        public static int CMMISDK_SetWarningLevel(int inInstrumentNo, int inLevel) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetWarningLevel(inInstrumentNo, inLevel);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetWarningLevel(inInstrumentNo, inLevel);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWhiteCalibrationData
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inDataType">Data Type</param>
        ///<param name = "inCalPlateId">Cal Plate Id</param>
        ///<param name = "inCalData">Cal Data</param>
        public static int CMMISDK_SetWhiteCalibrationData(int inInstrumentNo, int inDataType, int inCalPlateId, ref CMMISDK_Data inCalData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetWhiteCalibrationData(inInstrumentNo, inDataType, inCalPlateId, ref inCalData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetWhiteCalibrationData(inInstrumentNo, inDataType, inCalPlateId, ref inCalData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetWiForUvAdjust
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inWiData">Wi Data</param>
        public static int CMMISDK_SetWiForUvAdjust(int inInstrumentNo, ref CMMISDK_UvAdjustIndex inWiData) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetWiForUvAdjust(inInstrumentNo, ref inWiData);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetWiForUvAdjust(inInstrumentNo, ref inWiData);
            }
        }
        
        /// <summary>
        ///Function Name:CMMISDK_SetZeroCalibrationSkip
        ///	Normal return value : CMMISDK_NOERR
        ///	 </summary>
        ///<param name = "inInstrumentNo">Instrument Number</param>
        ///<param name = "inSkip">Skip</param>
        public static int CMMISDK_SetZeroCalibrationSkip(int inInstrumentNo, int inSkip) {
            if( !System.Environment.Is64BitProcess )
            {
                return CMMISDK_API_x86.CMMISDK_SetZeroCalibrationSkip(inInstrumentNo, inSkip);
            }
            else
            {
                return CMMISDK_API_x64.CMMISDK_SetZeroCalibrationSkip(inInstrumentNo, inSkip);
            }
        }
    }
}
