using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// This class is for CM2600d series.
    /// </summary>
    public abstract class DemoCM2600dSeriesSdk : DemoAbstractInstrument
    {
        #region Measurement settings of the demo instruments

        protected const int CMMISDK_MEASUREMENT_SCI = 0;
        protected const int CMMISDK_MEASUREMENT_SCE = 1;
        protected const int CMMISDK_MEASUREMENT_SCIE = 2;

        /// <summary>
        /// UV settings: with UV, without UV (cut 0), the 420 nm cut (cut 1), and the UV levels.
        /// </summary>
        protected const int CMMISDK_MEASUREMENT_UV = 0;
        protected const int CMMISDK_MEASUREMENT_UVCUT0 = 1;
        protected const int CMMISDK_MEASUREMENT_UVCUT1 = 2;
        protected const int CMMISDK_MEASUREMENT_UV0 = 3;
        protected const int CMMISDK_MEASUREMENT_UV25 = 4;
        protected const int CMMISDK_MEASUREMENT_UV50 = 5;
        protected const int CMMISDK_MEASUREMENT_UV75 = 6;

        protected enum CMMISDK_MEASUREMENT_POSITION
        {
            CMMISDK_SCI,
            CMMISDK_SCE,
            CMMISDK_SCIE,
        }

        protected enum CMMISDK_MEASUREMENT_DATATYPE
        {
            CMMISDK_REFLECTANCE,
        }

        protected enum CMMISDK_MEASUREMENT_MEASUREAREA
        {
            CMMISDK_MEASUREAREA_05MMDIA,
            CMMISDK_MEASUREAREA_08MMDIA,
        }

        protected enum CMMISDK_CALSTATUS
        {
            CMMISDK_CALSTATUS_NOTCALIBRATED,
            CMMISDK_CALSTATUS_CALIBRATED,
            CMMISDK_CALSTATUS_NONEEDCALIB,
        }

        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        protected DemoCM2600dSeriesSdk()
            : base()
        {

        }

        /// <summary>
        /// Initialize instrument information.
        /// </summary>
        /// <param name="whiteCalId">white calibration id</param>
        protected void InstInfoCommInit(ref int whiteCalId)
        {
            // Every model in the series gets this same white calibration id, because each
            // InitInstInfo override calls this before building its InstrumentInfo.
            whiteCalId = 1234567;
        }

        #region Initialize measure definition

        /// <summary>
        /// Initialize measurement measure area setting
        /// </summary>
        /// <param name="area">measure area object</param>
        protected override void InitMeasArea(ref MeasArea area)
        {
            // The base series offers a single measuring area, so the capability list and the
            // default value hold the same entry; a default outside the capability list would not
            // match any offered choice.
            List<int> area_property = new List<int>() { (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA };
            area.Capability.SetProperty(area_property);
            area.Data = (int)CMMISDK_MEASUREMENT_MEASUREAREA.CMMISDK_MEASUREAREA_05MMDIA;
        }

        /// <summary>
        /// Initialize SCI/SCE measure
        /// </summary>
        /// <param name="scie">sci sce object</param>
        /// <param name="convertMeasScieTable">conver measScie table</param>
        protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
        {
            // Only SCI is registered in the conversion table here, so a model that keeps this base
            // version cannot convert SCE or SCI+SCE requests; models that offer them override this
            // method.
            convertMeasScieTable[(int)CMMISDK_MEASUREMENT_SCI] = _CMMISDK_SpecularComponent.SC_SCI;
            // The capability list and the table keys should stay in step: every value listed as
            // selectable needs a conversion entry.
            List<int> scie_property = new List<int>() { (int)CMMISDK_MEASUREMENT_SCI };
            scie.Capability.SetProperty(scie_property);
            scie.Data = (int)CMMISDK_MEASUREMENT_SCI;
        }

        /// <summary>
        /// Initialize measure type
        /// </summary>
        /// <param name="type">measure type</param>
        protected override void InitMeasType(ref MeasType type)
        {

        }

        /// <summary>
        /// Initialize measure UV
        /// </summary>
        protected override void InitMeasUV(ref MeasUv measUv, ref MeasUvCut measUvCutConv, ref MeasUvLightIntensity measUvLightIntensity)
        {
            // UV and UV cut both offer only the full UV setting in the base series, and the light
            // intensity object is left unchanged.
            List<int> uv_property = new List<int>() { (int)CMMISDK_MEASUREMENT_UV };
            measUv.Capability.SetProperty(uv_property);
            measUv.Data = (int)CMMISDK_MEASUREMENT_UV;

            // The UV cut capability reuses the UV constant, so the default UV cut value matches
            // its only listed option.
            List<int> measUv_property = new List<int>() { (int)CMMISDK_MEASUREMENT_UV };
            measUvCutConv.Capability.SetProperty(measUv_property);
            measUvCutConv.Data = (int)CMMISDK_MEASUREMENT_UV;
        }

        /// <summary>
        /// Initialize measure condition.
        /// </summary>
        protected override void InitMeasMethod(ref MeasMethod method)
        {

        }

        /// <summary>
        /// Initialize mask detection setting
        /// </summary>
        protected override void InitMaskDetection(ref MaskDetection maskDetection)
        {

        }

        #endregion //Initialize measure definition

        #region Convert lib definition to CM-2600d series definition.

        /// <summary>
        /// Initialize table for return error code.
        /// </summary>
        protected override void InitErrorTable(ref Dictionary<LegacySdkError, string> inConvertReturnCodeTable)
        {
            // Each error code maps to its own enum name, so callers receive the code name as text;
            // codes not added here have no entry in the table.
            inConvertReturnCodeTable[LegacySdkError.Success] = LegacySdkError.Success.ToString();
            inConvertReturnCodeTable[LegacySdkError.ErCannotCommand] = LegacySdkError.ErCannotCommand.ToString();
            inConvertReturnCodeTable[LegacySdkError.ErCannotCommand] = LegacySdkError.ErCannotCommand.ToString();
            inConvertReturnCodeTable[LegacySdkError.ErCalibrationWhiteRequired] = LegacySdkError.ErCalibrationWhiteRequired.ToString();
            inConvertReturnCodeTable[LegacySdkError.ErInvalidParameter] = LegacySdkError.ErInvalidParameter.ToString();
        }

        /// <summary>
        /// Initialize table for return calibration status.
        /// </summary>
        protected override void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> inConvertCalibrationStatusTable)
        {
            // Several library statuses fold into fewer instrument statuses: both forced coloring
            // and plain not-calibrated report NOTCALIBRATED. The core reads these values as
            // STR_WhiteCalibrationExistenceEnum: NOTCALIBRATED (0) no valid calibration, CALIBRATED (1)
            // zero calibration valid but white not, NONEEDCALIB (2) the white calibration valid.
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusMeasure]	                           =  (int)CMMISDK_CALSTATUS.CMMISDK_CALSTATUS_NONEEDCALIB;
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusZero]	 		           =  (int)CMMISDK_CALSTATUS.CMMISDK_CALSTATUS_NOTCALIBRATED;
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusMeasureWrn]	       =  (int)CMMISDK_CALSTATUS.CMMISDK_CALSTATUS_NOTCALIBRATED;
            // Zero calibration done, white calibration still needed.
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusWhite]	       =  (int)CMMISDK_CALSTATUS.CMMISDK_CALSTATUS_CALIBRATED;
        }

        /// <summary>
        /// Initialize table for measurement data type information.
        /// </summary>
        /// <param name="inConvertDataTypeTable">data type convert Table</param>
        protected override void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> inConvertDataTypeTable)
        {
            // Keys are pairs of (specular setting, UV setting); a pair missing from this table,
            // such as SCI+SCE with any UV setting, has no data type.
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCI, (int)CMMISDK_MEASUREMENT_UV)] = _CMMISDK_DataType.DATATYPE_SPEC;
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCE, (int)CMMISDK_MEASUREMENT_UV)] = _CMMISDK_DataType.DATATYPE_SPEC;
            // UVCUT0 stands for measurement without UV and UVCUT1 for the 420 cut; the same
            // pattern repeats for SCI and SCE.
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCI, (int)CMMISDK_MEASUREMENT_UVCUT0)] = _CMMISDK_DataType.DATATYPE_SPEC;
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCE, (int)CMMISDK_MEASUREMENT_UVCUT0)] = _CMMISDK_DataType.DATATYPE_SPEC;
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCI, (int)CMMISDK_MEASUREMENT_UVCUT1)] = _CMMISDK_DataType.DATATYPE_SPEC;
            inConvertDataTypeTable[new Tuple<int, int>((int)CMMISDK_MEASUREMENT_SCE, (int)CMMISDK_MEASUREMENT_UVCUT1)] = _CMMISDK_DataType.DATATYPE_SPEC;
        }

        #endregion //Convert lib definition to CM-2600d series definition.
    }
}
