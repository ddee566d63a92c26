/*
 * Configures the simulated CM-600d instrument with the CM-600d name, the series' common white
 * calibration plate id and a single allowed measurement area.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using System.Collections.Generic;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using Dradevio.CMMISDK.API;

public class DemoCM600dSdk : DemoCM700dSeriesSdk
{
    public DemoCM600dSdk() : base()
    {
    }

    protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalPlateId)
    {
        this.InstInfoCommInit(ref whiteCalPlateId);
        var serialNumber = ConstantDefine.CM700dCommonDefine.CM_600D_INSTRUMENT_NAME;
        instrumentInfo = new(serialNumber, 99999999, 1, 0, 9999, 400, 700, 10);
    }

    protected override void InitMeasArea(ref MeasArea area)
    {
        // Area value 2 is both the only allowed value and the starting value.
        List<int> capability = new()
        {
            2,
        };
        area.Capability.SetProperty(capability);
        area.Data = 2;
    }
}
