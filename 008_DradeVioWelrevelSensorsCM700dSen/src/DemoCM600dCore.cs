/*
 * Simulates a CM-600d sensor. Connect builds the instance and installs a DemoCM600dSdk as the
 * shared legacy SDK object. It then runs the base class's start-up steps in a fixed order and
 * disposes the instance if one of them fails. Afterwards, measurement conditions are read from and
 * written through that SDK object, and the area enum conversions are plain numeric casts. The
 * ISensor calibration and job members are forwarded to the members this class inherits.
 * Capabilities are fixed, except remote measurement, which depends on the sensor mode.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

public class DemoCM600dCore : DemoAbstractCM700dSeries, ICM600dCore
{
    /// <summary>
    /// The constructor is private, so instances only come from Connect, which also prepares the SDK
    /// and status before handing the instance out.
    /// </summary>
    private DemoCM600dCore(SensorMode sensorMode) : base(sensorMode)
    {
    }

    /// <summary>
    /// The new modifier hides the base Connect. Static calls bind to the type named at the call
    /// site, so callers must name DemoCM600dCore to reach this version.
    /// </summary>
    public static new DemoCM600dCore Connect(SensorMode sensorMode)
    {
        DemoCM600dCore? instance = null;
        try
        {
            instance = new DemoCM600dCore(sensorMode);
            // DemoLegacySdk is assigned from a static method without an instance, so it is a
            // static member. Each Connect call replaces the SDK object that every core of the
            // series reads, including cores connected earlier.
            DemoLegacySdk = new DemoCM600dSdk();
            // The communication flag below is set only after the SDK Connect call has returned
            // without throwing.
            DemoLegacySdk.Connect();
            ((SensorStatus)instance.Status).CanCommunicate = true;
            // The remaining start-up steps run on the new instance in this order. A
            // WelrevelSensorException from any of them ends in the catch below.
            instance.GetSensorIdentification();
            instance.ReadMeasurementConditionFromSensor();
            instance.SetCalibrationDateTable();
            instance.StatusUpdate();
            instance.SetPropertyWhiteCalibrationPlateIdAndData();
            instance.GetAvailableIlluminantList();

            return instance;
        }
        catch (WelrevelSensorException)
        {
            // Only WelrevelSensorException is caught; the half-built instance is disposed and the
            // exception rethrown, so the caller never receives a partly initialised sensor.
            instance?.Dispose();
            throw;
        }
    }

    [Execute]
    public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
    {
        // The as cast yields null for any other condition type, including the CM-700d ones, and
        // the assert then fires.
        CM600dMeasurementCondition? measCondition = measurementCondition as CM600dMeasurementCondition;
        WelrevelAssert.Assert(measCondition is not null);

        // Only the area and the mode come from the argument. The waiting time and both average
        // counts are the instance's current values, so they pass through unchanged.
        this.SetMeasurementConditionMain(measCondition.MeasurementArea, measCondition.MeasurementMode, this.WaitingTime, this.AutoAverageTimes, this.ManualAverageTimes);
    }

    internal override Libs.Core.Property.DeviceModel GetSensorName(Libs.Core.Property.DeviceVariation variation)
    {
        // A variation that is not a CM-600d is rejected with a localized
        // ConnectFailedSensorException. Otherwise the model name is the fixed string below.
        if (!CM700dDeviceVariationUtils.IsCM600d(variation))
        {
            throw new ConnectFailedSensorException(TheGlobalization.Default.T(Resources.ConnectedSensorIsNotMatchedInRunningMode));
        }

        return new("CM-600d");
    }

    internal override CM700dConst.CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
    {
        // A plain cast keeps the numeric value, for example area 2 stays 2. It relies on both
        // enums sharing their numbering and checks no range.
        return (CM700dConst.CM700dMeasurementAreaEnum)measCondArea;
    }

    internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
    {
        // The reverse conversion is also a plain cast, so a round trip returns the starting value.
        return (CPS_MeasCondAreaEnum)measurementArea;
    }

    protected override SensorCapability DecideCapability()
    {
        // Every flag is true except RemoteMeasurement, which is true only when the sensor mode is
        // TriggerDemo.
        return new()
        {
            DarkCalibration = true,
            WhiteCalibration = true,
            MeasureReflectance = true,
            PeriodicalCalibrationSetting = true,
            TriggerModeOption = true,
            MeasurementCondition = true,
            RemoteMeasurement = this.Mode.Mode == SensorModeEnum.TriggerDemo,
            CanOperateInTriggerMode = true,
        };
    }

    protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
    {
        // A new object is returned on each call.
        return new SensorCapabilityOnDeviceCondition();
    }

    public override IMeasurementCondition ReadAndGetMeasurementCondition()
    {
        // The area and the specular component are read as ints from the shared SDK object and cast
        // without validation. The measurement type is always Reflectance.
        DemoLegacySdk.GetMeasurementArea(out int measurementArea);
        DemoLegacySdk.GetSpecularComponent(out int measurementMode);
        return new CM600dMeasurementCondition((CM700dConst.CM700dMeasurementAreaEnum)measurementArea, (CM700dConst.CM700dMeasurementModeEnum)measurementMode, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
    }

    /// <summary>
    /// These explicit ISensor members forward to the class's own members of the same name. The in
    /// parameters are passed on as read-only references.
    /// </summary>
    void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
    {
        this.SetWhiteCalibrationData(condition, whiteCalId, in data);
    }

    void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
    {
        this.SetUserCalibrationData(condition, userCalId, in data);
    }

    void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
    {
        this.ReadJobInfo(in jobNum, out jobInfo);
    }

    void ISensor.ClearJobInfo(in int jobNum)
    {
        this.ClearJobInfo(in jobNum);
    }

    void ISensor.WriteJobHeader(in JobInfo jobInfo)
    {
        this.WriteJobHeader(in jobInfo);
    }

    void ISensor.WriteJobStep(int jobNum, in IJobStep step)
    {
        this.WriteJobStep(jobNum, in step);
    }

    void ISensor.WriteJobImage(int jobNum, in JobImage image)
    {
        this.WriteJobImage(jobNum, in image);
    }
}
