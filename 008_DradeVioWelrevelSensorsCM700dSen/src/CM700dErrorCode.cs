/*
 * Maps each CM700d error code string held in CM700dConst to a ready-made WelrevelSensorException
 * subclass. Code that reads an error reply can look the code up and get the matching exception,
 * which carries a name, a localisable message ID and the raw code. The table is built once, when
 * the class is first used. Every lookup of a key returns that same exception instance rather than
 * a new one.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Holds only the static table and has no instance state.
    /// </summary>
    public class CM700dErrorCode
    {
        /// <summary>
        /// Keys compare with the default ordinal, case-sensitive string comparer. The collection
        /// initializer calls Add for each entry, so if two ERR_ERROR constants held the same
        /// string, the type initializer would throw and the class could not be used. Each entry
        /// passes the constant's name as text, an IDString message ID and the constant itself to
        /// the exception, so the raw code travels with the exception.
        /// </summary>
        public static readonly Dictionary<String, WelrevelSensorException> ErrorCodeTable = new Dictionary<String, WelrevelSensorException>
        {
            { CM700dConst.ERR_ERROR_04, new CommandInvalidSensorException("ERR_ERROR_04", IDString.TheSensor.NCOMMAND, CM700dConst.ERR_ERROR_04) },
            { CM700dConst.ERR_ERROR_07, new BatteryVolLowSensorException("ERR_ERROR_07", IDString.TheSensor.NLOWBATTERY, CM700dConst.ERR_ERROR_07) },
            { CM700dConst.ERR_ERROR_10, new InvalidParameterSensorException("ERR_ERROR_10", IDString.TheSensor.NINVALITDPARM, CM700dConst.ERR_ERROR_10) },
            { CM700dConst.ERR_ERROR_14, new XeLampFlashMissSensorException("ERR_ERROR_14", IDString.TheSensor.NFLASHERROR, CM700dConst.ERR_ERROR_14) },
            { CM700dConst.ERR_ERROR_15, new DarkCalibrationUnexecutedSensorException("ERR_ERROR_15", IDString.TheSensor.NNODARKCALIBRATION, CM700dConst.ERR_ERROR_15) },
            { CM700dConst.ERR_ERROR_17, new CommunicationSensorException("ERR_ERROR_17", IDString.TheSensor.NCOMMUNICATIONERROR, CM700dConst.ERR_ERROR_17) },
            { CM700dConst.ERR_ERROR_19, new NoUserCalibrationDataSensorException("ERR_ERROR_19", IDString.TheSensor.NNODATA, CM700dConst.ERR_ERROR_19) },
            { CM700dConst.ERR_ERROR_20, new NoDataSensorException("ERR_ERROR_20", IDString.TheSensor.NNODATA, CM700dConst.ERR_ERROR_20) },
            { CM700dConst.ERR_ERROR_28, new DarkCalibrationIncorrectProcedureSensorException("ERR_ERROR_28", IDString.TheSensor.NINCORRECTPROCEDURE, CM700dConst.ERR_ERROR_28) },
            { CM700dConst.ERR_ERROR_29, new WhiteCalibrationIncorrectProcedureSensorException("ERR_ERROR_29", IDString.TheSensor.NINCORRECTPROCEDURE, CM700dConst.ERR_ERROR_29) },
            { CM700dConst.ERR_ERROR_30, new UserCalibrationIncorrectProcedureSensorException("ERR_ERROR_30", IDString.TheSensor.NINCORRECTPROCEDURE, CM700dConst.ERR_ERROR_30) },
            { CM700dConst.ERR_ERROR_31, new ADConvertSensorException("ERR_ERROR_31", IDString.TheSensor.NADCONVERTER, CM700dConst.ERR_ERROR_31) },
            { CM700dConst.ERR_ERROR_40, new ClockAbnormalSensorException("ERR_ERROR_40", IDString.TheSensor.NDATESETTING, CM700dConst.ERR_ERROR_40) },
            { CM700dConst.ERR_ERROR_41, new WriteDataSensorException("ERR_ERROR_41", IDString.TheSensor.NINITIALPROCESS, CM700dConst.ERR_ERROR_41) },
            { CM700dConst.ERR_ERROR_42, new NoUserCalibrationDataSensorException("ERR_ERROR_42", IDString.TheSensor.NNODATA, CM700dConst.ERR_ERROR_42) },
            { CM700dConst.ERR_ERROR_43, new WhiteCalibrationUnexecutedSensorException("ERR_ERROR_43", IDString.TheSensor.NNOWHITECALIBRATION, CM700dConst.ERR_ERROR_43) },
            { CM700dConst.ERR_ERROR_44, new LensPositionSettingSensorException("ERR_ERROR_44", IDString.TheSensor.NSWITCHERROR, CM700dConst.ERR_ERROR_44) },
            { CM700dConst.ERR_ERROR_45, new ChargingCircuitSensorException("ERR_ERROR_45", IDString.TheSensor.NCHARGINGCIRCUITERROR, CM700dConst.ERR_ERROR_45) },
            { CM700dConst.ERR_ERROR_46, new PreparingMeasurementSensorException("ERR_ERROR_46", IDString.TheSensor.NFUTURE, CM700dConst.ERR_ERROR_46) },
            { CM700dConst.ERR_ERROR_47, new MeasuringSensorException("ERR_ERROR_47", IDString.TheSensor.NINMEASURE, CM700dConst.ERR_ERROR_47) },
            { CM700dConst.ERR_ERROR_50, new UserCalibrationUnexecutedSensorException("ERR_ERROR_50", IDString.TheSensor.NNOUSERCALIBRATION, CM700dConst.ERR_ERROR_50) },
            { CM700dConst.ERR_ERROR_52, new DataProtectedSensorException("ERR_ERROR_52", IDString.TheSensor.NLOCKED, CM700dConst.ERR_ERROR_52) }
        };
    }
}
