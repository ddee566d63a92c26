/*
 * Maps CM2600d error code strings to ready-made exception objects from the sensor exception
 * hierarchy, so a code can be turned into a typed WelrevelSensorException with a single dictionary
 * lookup. Every entry is built once, with two strings and an IDString, when the class is first
 * used.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM2600dのエラーコードと例外の対応表
    /// </summary>
    public class CM2600dErrorCode
    {
        /// <summary>
        /// Keys use the default case-sensitive ordinal string comparison, so "Z10" matches and
        /// "z10" does not. A code missing from the table makes the indexer throw
        /// KeyNotFoundException, so TryGetValue is the way to test an unknown code. Each lookup of
        /// the same code returns the same shared exception instance.
        /// </summary>
        public static readonly Dictionary<string, WelrevelSensorException> ErrorCodeTable = new Dictionary<string, WelrevelSensorException>()
        {
            { "0", new CommandInvalidSensorException("Snsr107", (IDString)"Snsr107", "0") },
            { "Z10", new BatteryVolLowSensorException("Snsr108", (IDString)"Snsr108", "Z10") },
            { "Z20", new XeLampFlashMissSensorException("Snsr109", (IDString)"Snsr109", "Z20") },
            { "Z30", new DarkCalibrationUnexecutedSensorException("Snsr110", (IDString)"Snsr110", "Z30") },
            { "Z80", new CommunicationSensorException("Snsr111", (IDString)"Snsr111", "Z80") },
            { "Z91", new NoUserCalibrationDataSensorException("Snsr114", (IDString)"Snsr112", "Z94") },
            { "Z92", new NoUVFactorDataSensorException("Snsr113", (IDString)"Snsr112", "Z94") },
            { "Z93", new NoEnvironmentConditionDataSensorException("Snsr114", (IDString)"Snsr112", "Z94") },
            { "Z94", new NoDataSensorException("Snsr113", (IDString)"Snsr112", "Z94") },
            { "ZA0", new DarkCalibrationIncorrectProcedureSensorException("Snsr115",(IDString)"Snsr116","Snsr117") },
            { "ZA1", new WhiteCalibrationIncorrectProcedureSensorException("Snsr118",(IDString)"Snsr116","Snsr117") },
            { "ZA2", new UserCalibrationIncorrectProcedureSensorException("Snsr119",(IDString)"Snsr116","Snsr117") },
            { "ZA3", new ADConvertSensorException("Snsr120",(IDString)"Snsr121","ZA3") },
            { "ZA4", new UnableChangeSettingSensorException("Snsr122",(IDString)"Snsr123","ZA4") },
            { "ZA5", new WriteDataSensorException("Snsr124",(IDString)"Snsr125","ZA5") },
            { "ZA6", new WhiteCalibrationUnexecutedSensorException("Snsr126",(IDString)"Snsr127","ZA6") },
            { "ZB0", new LensPositionSettingSensorException("Snsr131",(IDString)"Snsr123","ZB0") },
            { "ZD0", new ChargingCircuitSensorException("Snsr132",(IDString)"Snsr133","ZD0") },
        };
    }
}
