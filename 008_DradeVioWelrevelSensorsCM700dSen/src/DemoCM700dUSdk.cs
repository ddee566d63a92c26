/*
 * Configures the simulated CM-700dU instrument with the CM-700dU name and the common white
 * calibration plate id. Its single allowed area value is 3.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using System.Collections.Generic;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

public class DemoCM700dUSdk : DemoCM700dSeriesSdk
{
    public DemoCM700dUSdk() : base()
    {
    }

    protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalPlateId)
    {
        this.InstInfoCommInit(ref whiteCalPlateId);
        var serialNumber = ConstantDefine.CM700dCommonDefine.CM_700DU_INSTRUMENT_NAME;
        // The same fixed data as the sibling models; only the variation (the model name) differs.
        instrumentInfo = new(serialNumber, 99999999, 1, 0, 9999, 400, 700, 10);
    }

    protected override void InitMeasArea(ref MeasArea area)
    {
        // Only area value 3 is allowed and set. Value 2, which the other two models start with, is
        // not offered.
        List<int> capability = new()
        {
            3,
        };
        area.Capability.SetProperty(capability);
        area.Data = 3;
    }
}
