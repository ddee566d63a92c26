/*
 * Simulates a CM-700dU sensor. Connect installs a DemoCM700dUSdk as the shared static SDK object
 * and runs the start-up steps, disposing the instance if a WelrevelSensorException escapes them.
 * Unlike the sibling cores, the area conversions translate between Sav and USAV and cast all other
 * values. A variation mismatch is reported through Assert2 rather than a connection exception. The
 * ISensor members forward to the inherited implementations.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

public class DemoCM700dUCore : DemoAbstractCM700dSeries, ICM700dUCore
{
    /// <summary>
    /// Being private, the constructor leaves Connect as the only way to obtain a set-up instance.
    /// </summary>
    private DemoCM700dUCore(SensorMode sensorMode) : base(sensorMode)
    {
    }

    /// <summary>
    /// This hides the base Connect, and static binding means the call must name DemoCM700dUCore.
    /// </summary>
    public static new DemoCM700dUCore Connect(SensorMode sensorMode)
    {
        DemoCM700dUCore? instance = null;
        try
        {
            instance = new DemoCM700dUCore(sensorMode);
            // Assigning this static SDK object replaces the one used by any core of the series
            // already connected.
            DemoLegacySdk = new DemoCM700dUSdk();
            DemoLegacySdk.Connect();
            ((SensorStatus)instance.Status).CanCommunicate = true;
            // These steps run in order on the new instance. A WelrevelSensorException from any of
            // them goes to the catch.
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
            // Disposes the partial instance on WelrevelSensorException, then rethrows.
            instance?.Dispose();
            throw;
        }
    }

    [Execute]
    public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
    {
        // Other condition types become null here and trip the assert.
        CM700dUMeasurementCondition? measCondition = measurementCondition as CM700dUMeasurementCondition;
        WelrevelAssert.Assert(measCondition is not null);

        // Only the area and mode are taken from the argument. The waiting time and average counts
        // are reused from this instance.
        this.SetMeasurementConditionMain(measCondition.MeasurementArea, measCondition.MeasurementMode, this.WaitingTime, this.AutoAverageTimes, this.ManualAverageTimes);
    }

    internal override Libs.Core.Property.DeviceModel GetSensorName(Libs.Core.Property.DeviceVariation variation)
    {
        // A non-CM-700dU variation is passed to Assert2 instead of throwing
        // ConnectFailedSensorException. If Assert2 returns, the name below is still returned.
        if (!CM700dDeviceVariationUtils.IsCM700dU(variation))
        {
            WelrevelAssert.Assert2(false, "Connected device variation is not supported.");
        }

        return new("CM-700dU");
    }

    internal override CM700dConst.CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
    {
        // Sav becomes USAV. Every other value is cast with no range check, so 2 stays 2.
        return measCondArea == CPR_MeasCondAreaEnum.Sav ? CM700dConst.CM700dMeasurementAreaEnum.USAV : (CM700dConst.CM700dMeasurementAreaEnum)measCondArea;
    }

    internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
    {
        // The inverse mapping turns USAV back into Sav, so a round trip returns the starting
        // value.
        return measurementArea == CM700dConst.CM700dMeasurementAreaEnum.USAV ? CPS_MeasCondAreaEnum.Sav : (CPS_MeasCondAreaEnum)measurementArea;
    }

    /// <summary>
    /// Everything is enabled, except remote measurement, which is on only in TriggerDemo mode.
    /// </summary>
    protected override SensorCapability DecideCapability()
    {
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
        return new SensorCapabilityOnDeviceCondition();
    }

    public override IMeasurementCondition ReadAndGetMeasurementCondition()
    {
        // The SDK's int values are cast directly into the enums. A Sav reading is not translated
        // to USAV here, unlike in ConvertToCM700dMeasurementArea.
        DemoLegacySdk.GetMeasurementArea(out int measurementArea);
        DemoLegacySdk.GetSpecularComponent(out int measurementMode);
        return new CM700dUMeasurementCondition((CM700dConst.CM700dMeasurementAreaEnum)measurementArea, (CM700dConst.CM700dMeasurementModeEnum)measurementMode, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
    }

    /// <summary>
    /// The explicit interface members forward to the same-named members of this class, passing the
    /// in arguments on by read-only reference.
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
