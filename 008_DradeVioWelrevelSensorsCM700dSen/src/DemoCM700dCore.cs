/*
 * Simulates a CM-700d sensor. Connect creates the instance and installs a DemoCM700dSdk as the
 * legacy SDK object shared through a static member. It then runs identification, condition
 * reading, calibration-date, status, white-plate and illuminant setup in that order. Measurement
 * conditions travel through that SDK object as ints and are cast to the CM-700d enums. Area
 * conversions keep numeric values unchanged. The explicit ISensor members forward to the inherited
 * implementations.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

public class DemoCM700dCore : DemoAbstractCM700dSeries, ICM700dCore
{
    /// <summary>
    /// The private constructor forces creation through Connect, so no instance escapes without its
    /// SDK and status set up.
    /// </summary>
    private DemoCM700dCore(SensorMode sensorMode) : base(sensorMode)
    {
    }

    /// <summary>
    /// This hides the base Connect, so the call must name DemoCM700dCore to run this version.
    /// </summary>
    public static new DemoCM700dCore Connect(SensorMode sensorMode)
    {
        DemoCM700dCore? instance = null;
        try
        {
            instance = new DemoCM700dCore(sensorMode);
            // Because DemoLegacySdk is static, connecting here replaces the SDK object used by any
            // core of the series created before.
            DemoLegacySdk = new DemoCM700dSdk();
            DemoLegacySdk.Connect();
            ((SensorStatus)instance.Status).CanCommunicate = true;
            // The start-up steps depend on the new SDK object being in place and keep this order.
            // Any WelrevelSensorException from them reaches the catch below.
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
            // A partly built instance is disposed before the WelrevelSensorException is rethrown.
            // Other exception types pass through without disposal.
            instance?.Dispose();
            throw;
        }
    }

    [Execute]
    public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
    {
        // Any condition that is not a CM700dMeasurementCondition becomes null here and fails the
        // assert.
        CM700dMeasurementCondition? measCondition = measurementCondition as CM700dMeasurementCondition;
        WelrevelAssert.Assert(measCondition is not null);

        // The area and mode come from the argument. The waiting time and the automatic and manual
        // average counts are taken from the current instance, so they stay as they are.
        this.SetMeasurementConditionMain(measCondition.MeasurementArea, measCondition.MeasurementMode, this.WaitingTime, this.AutoAverageTimes, this.ManualAverageTimes);
    }

    internal override Libs.Core.Property.DeviceModel GetSensorName(Libs.Core.Property.DeviceVariation variation)
    {
        // A variation other than CM-700d throws ConnectFailedSensorException with a localized
        // message.
        if (!CM700dDeviceVariationUtils.IsCM700d(variation))
        {
            throw new ConnectFailedSensorException(TheGlobalization.Default.T(Resources.ConnectedSensorIsNotMatchedInRunningMode));
        }

        return new("CM-700d");
    }

    internal override CM700dConst.CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
    {
        // A plain cast with no range check, so a value of 1 stays 1. Both enums must share their
        // numbering.
        return (CM700dConst.CM700dMeasurementAreaEnum)measCondArea;
    }

    internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dConst.CM700dMeasurementAreaEnum measurementArea)
    {
        return (CPS_MeasCondAreaEnum)measurementArea;
    }

    /// <summary>
    /// All capabilities are on, except remote measurement, which is enabled only in TriggerDemo
    /// mode.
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
        // The ints from the SDK are cast straight into the enums, and the type is fixed to
        // Reflectance.
        DemoLegacySdk.GetMeasurementArea(out int measurementArea);
        DemoLegacySdk.GetSpecularComponent(out int measurementMode);
        return new CM700dMeasurementCondition((CM700dConst.CM700dMeasurementAreaEnum)measurementArea, (CM700dConst.CM700dMeasurementModeEnum)measurementMode, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
    }

    /// <summary>
    /// ISensor calls made through an interface reference land here and are forwarded unchanged to
    /// this class's same-named members.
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
