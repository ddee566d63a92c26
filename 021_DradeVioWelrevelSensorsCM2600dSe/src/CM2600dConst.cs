/*
 * Constants for the CM-2600d instrument family: response code strings for rejected or locked
 * condition settings, model and variation names, packed firmware thresholds, enums for measurement
 * and UV settings, and a table that turns UV conditions into display text. There are no methods.
 * The only shared state is the static readonly dictionary, which is built once when the class is
 * first used. The enums after the firmware ones use default numbering from 0 in declaration order,
 * so inserting or reordering members shifts every later numeric value.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2600dConst
    {
        /// <summary>
        /// Response code of a condition the instrument keeps locked (reported as "23").
        /// </summary>
        public const string ResponceCodeSECondLocked = "ER23";

        /// <summary>
        /// Response codes of rejected condition settings.
        /// </summary>
        public static class CommandResponseCode
        {
            public const string UnsupportedSettings = "ER22";
            public const string InvalidParameterSettings = "ER20";
        }

        /// <summary>
        /// Model names and variations the demo instruments report.
        /// </summary>
        public const string CM2600D_MODEL_NAME = "CM-2600d";
        public const string CM2500D_MODEL_NAME = "CM-2500d";
        public const string CM2500_MODEL_NAME = "CM-2500c";
        public const string CM2300_MODEL_NAME_300 = "CM-2300d";
        /// <summary>
        /// "CM-25" is the leading part of both CM-2500d and CM-2500c, so it matches either model
        /// string by prefix.
        /// </summary>
        public const string VARIATION_LHS = "CM-25";
        /// <summary>
        /// Holds the same text as CM2600D_MODEL_NAME.
        /// </summary>
        public const string VARIATION_LHS_EX = "CM-2600d";

        /// <summary>
        /// Firmware versions packed as major * 100 + minor * 10 + free, e.g. 4.0.0 is 400.
        /// </summary>
        public enum CM2500dFirmVersion
        {
            /// <summary>
            /// Packing traced: firmware 3.0.0 gives 3 * 100 + 0 * 10 + 0 = 300, and 5.1.2 gives
            /// 512. That makes numeric comparisons like version &gt;= V400_Start order versions
            /// correctly.
            /// </summary>
            V300_Start = 300,
            V400_Start = 400,
            V500_Start = 500,
        }

        public enum CM2500cFirmVersion
        {
            V500 = 500,
        }

        public enum CM2300dFirmVersion
        {
            V300 = 300,
            /// <summary>
            /// Uses the same packed value, 400, as the CM2500d V400_Start threshold.
            /// </summary>
            ValOfV400_Start = 400,
        }

        /// <summary>
        /// Values are positions rather than counts: Once is 0 and FiveTimes is 2. The number of
        /// averages has to be mapped separately.
        /// </summary>
        public enum AutoAverageTimesEnum
        {
            Once,
            ThreeTimes,
            FiveTimes,
            EightTimes,
        }

        /// <summary>
        /// There are eight members numbered 0 to 7. The first four are plain and the last four are
        /// the same area and component with the 420nm adjustment, so adding 4 moves between them,
        /// for example MavSCI 0 becomes MavSCIadjust 4.
        /// </summary>
        public enum CM2600dCalibrationStatusDigitEnum
        {
            MavSCI,     //MAV SCI
            MavSCE,     //MAV SCE
            SavSCI,     //SAV SCI
            SavSCE,     //SAV SCE
            MavSCIadjust,//MAV SCI with 420nm adj
            MavSCEadjust,//MAV SCE with 420nm adj
            SavSCIadjust,//SAV SCI with 420nm adj
            SavSCEadjust,//SAV SCE with 420nm adj
        }


        /// <summary>
        /// CM2600d is 0 and CM2300d is 3. Any stored or transmitted numbers depend on this order.
        /// </summary>
        public enum CM2600dInstrumentCodeEnum
        {
            CM2600d,
            CM2500c,
            CM2500d,
            CM2300d
        }

        public enum CM2600dMeasCondModeEnum
        {
            Reflectance,
            OPACITY,
        }

        public enum CM2600dMeasUvConditionEnum
        {
            NORMAL,
            CUT,
            ADJUST
        }

        public enum CM2600dMeasurementAreaEnum
        {
            MAV, // measurement area MAV
            SAV, // measurement area SAV
        }

        public enum CM2600dMeasurementModeEnum
        {
            SCI,
            SCI_SCE,
            SCI_SCICut,
            SCI_SCE_SCICut_SCECut,
            SCI_SCICut_SCIAdjust,
            SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,
        }

        public enum CM2600dSensorLanguageEnum
        {
            English,
            Japanese,
            German,
            French,
            Spanish,
            Italian,
        }

        public enum CM2600dSpecularComponentEnum
        {
            SCI, // SCI
            SCE, // SCE
            SCI_SCE, // SCI + SCE
        }

        /// <summary>
        /// INDEX_MAX is 7, the count of the parameters above it, so it can size an array indexed by
        /// the other members.
        /// </summary>
        public enum CM2600dUvAdjustGanzParameterEnum
        {
            INDEX_D,
            INDEX_P,
            INDEX_Q,
            INDEX_C,
            INDEX_m,
            INDEX_n,
            INDEX_k,
            INDEX_MAX,
        }

        public enum CM2600dUvAdjustInputModeEnum
        {
            New,
            FileRead,
        }

        public enum CM2600dUvAdjustmentModeEnum
        {
            Profile,
            WI,
            TintAndWI,
            ISOBrightness,
            GanzGrieser
        }

        /// <summary>
        /// Full_Cut and Full_Cut_Adjust combine conditions, whereas CM2600dMeasUvConditionEnum
        /// lists only single ones.
        /// </summary>
        public enum CM2600dUvConditionEnum
        {
            Full,
            Cut,
            Adjust,
            Full_Cut,
            Full_Cut_Adjust
        }

        public enum CM2600dUvCutEnum
        {
            Zero_Copy, // zero copy
            Wavelength_Copy, // wavelength copy
        }

        /// <summary>
        /// Adjust has no entry, so a lookup with it through the indexer throws
        /// KeyNotFoundException. Each label's T() result is computed once, when the static field is
        /// initialized, and that stored result is returned afterwards.
        /// </summary>
        public static readonly Dictionary<CM2600dUvConditionEnum, string> UvConditionToStringConverter
            = new Dictionary<CM2600dUvConditionEnum, string>()
            {
                {CM2600dUvConditionEnum.Full, "Full".T()},
                {CM2600dUvConditionEnum.Cut, "Cut".T()},
                {CM2600dUvConditionEnum.Full_Cut, "Full+Cut".T()},
                {CM2600dUvConditionEnum.Full_Cut_Adjust, "Full+Cut+Adjust".T()},
            };
    }
}
