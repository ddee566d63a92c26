/*
 * Holds the setup shared by the three simulated instrument SDKs of the series. It fills the
 * conversion tables and settings that the DemoAbstractInstrument initialisation hooks receive by
 * reference. The model classes add only the instrument info and the measurement area. Several
 * hooks are left empty, so those settings keep whatever the caller passed in.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

public abstract class DemoCM700dSeriesSdk : DemoAbstractInstrument
{
    protected DemoCM700dSeriesSdk() : base()
    {
    }

    protected void InstInfoCommInit(ref int whiteCalId)
    {
        // The value is fixed, so every model that calls this reports the same white calibration
        // plate id.
        whiteCalId = 12345678;
    }

    /// <summary>
    /// Empty override: the measurement type is left as it was passed in.
    /// </summary>
    protected override void InitMeasType(ref MeasType type)
    {
    }

    protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
    {
        // Keys 0 to 3 map to the specular component settings. Indexer assignment overwrites any
        // existing entry rather than throwing.
        convertMeasScieTable[0] = _CMMISDK_SpecularComponent.SC_NONE;
        convertMeasScieTable[1] = _CMMISDK_SpecularComponent.SC_SCE;
        convertMeasScieTable[2] = _CMMISDK_SpecularComponent.SC_SCI;
        convertMeasScieTable[3] = _CMMISDK_SpecularComponent.SC_SCIE;

        // Only 0, 1 and 2 are allowed, so key 3 has a conversion but is never offered.
        List<int> capability = new()
        {
            0,
            1,
            2,
        };
        scie.Capability.SetProperty(capability);
        // The starting value is 2, which the table above maps to SC_SCI.
        scie.Data = 2;
    }

    /// <summary>
    /// The UV, method and mask detection hooks are empty, so those values stay as received.
    /// </summary>
    protected override void InitMeasUV(ref MeasUv uv, ref MeasUvCut uvCutConv, ref MeasUvLightIntensity uvLightIntensity)
    {
    }

    protected override void InitMeasMethod(ref MeasMethod method)
    {
    }

    protected override void InitMaskDetection(ref MaskDetection maskDetection)
    {
    }

    protected override void InitErrorTable(ref Dictionary<LegacySdkError, string> inConvertReturnCodeTable)
    {
        // Only these four errors get text here. No entry is added for any other error.
        inConvertReturnCodeTable[LegacySdkError.ErCannotCommand] = "Communication error.";
        inConvertReturnCodeTable[LegacySdkError.ErCalibrationWhiteRequired] = "Calibration error.";
        inConvertReturnCodeTable[LegacySdkError.ErCalibrationZeroRequired] = "Zero adjustment error.";
        inConvertReturnCodeTable[LegacySdkError.ErNoData] = "Failed to get measurement data.";
    }

    protected override void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> inConvertCalibrationStatusTable)
    {
        // The core reads these values as STR_WhiteCalibrationExistenceEnum: 0 no valid calibration,
        // 1 zero valid but white not, 2 zero valid but user not, 3 measurement possible.
        inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusUser] = 2;
        inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusZero] = 0;
        inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusWhite] = 1;
        inConvertCalibrationStatusTable[_CMMISDK_CalStatus.StatusMeasure] = 3;
    }

    protected override void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> inConvertDataTypeTable)
    {
        // Tuple keys compare by value, so a lookup with a new Tuple(1, -1) finds this entry. Both
        // keys map to spectral data.
        inConvertDataTypeTable[new(1, -1)] = _CMMISDK_DataType.DATATYPE_SPEC;
        inConvertDataTypeTable[new(2, -1)] = _CMMISDK_DataType.DATATYPE_SPEC;
    }

    protected override LegacySdkError InitTestMeasurement(Dictionary<string, string> inParam, TestMeasurement inTest, MeasArea inMeasArea, MeasType inMeasType, MeasScie inMeasScie)
    {
        // The capability flags are fixed, with only the third one true.
        TestMeasCapability measCapability = new(false, false, true, false);

        // Initialisation always reports Success, whatever the inputs.
        inTest.Initialize(inParam, measCapability, inMeasArea, inMeasType, inMeasScie, true);
        return LegacySdkError.Success;
    }
}
