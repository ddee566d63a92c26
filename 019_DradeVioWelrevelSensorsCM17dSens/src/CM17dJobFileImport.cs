/*
 * Reads a job file's header, steps and targets and turns them into CM17d sensor settings, by
 * overriding the hooks of AbstractJobFileImport. The validation hooks range-check step fields and
 * stored colour index codes, and throw WelrevelApplicationException on the first value out of
 * range. Which ranges apply depends on the header's file format version, tested through
 * IsFileOutJobId, in both the step checks and the code checks. ConvertFileToSensorCustomIndex maps
 * a stored short code to SensorCustomIndexEnum through the static ConvertCustomIds table.
 * CreateMeasurementCondition and CreateTargetPropertyAll build the condition object and the SDK
 * target record from file values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.JobFileFormat;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// CM17dJobFileImport class
    /// </summary>
    public class CM17dJobFileImport : AbstractJobFileImport
    {
        /// <summary>
        /// ConvertCustomId struct
        /// </summary>
        public struct ConvertCustomId
        {
            /// <summary>
            /// File custom
            /// </summary>
            public JobFileCustoItemEnum fileCustom;

            /// <summary>
            /// Custom index enum
            /// </summary>
            public SensorCustomIndexEnum customIndexEnum;
        }

        /// <summary>
        /// CustoItemEnum enum
        /// </summary>
        public enum JobFileCustoItemEnum : short
        {
            /// <summary>
            /// GreyScale
            /// </summary>
            ColorGreyScale = -31,

            /// <summary>
            /// ColorStrengthZ
            /// </summary>
            ColorStrengthZ = -30,

            /// <summary>
            /// ColorStrengthY
            /// </summary>
            ColorStrengthY = -29,

            /// <summary>
            /// ColorStrengthX
            /// </summary>
            ColorStrengthX = -28,

            /// <summary>
            /// ColorStrengthXYZ
            /// </summary>
            ColorStrengthXYZ = -27,

            /// <summary>
            /// ColorDE99o
            /// </summary>
            ColorDE99o = -26,

            /// <summary>
            /// ColorDEH
            /// </summary>
            ColorDEH = -25,

            /// <summary>
            /// ColorDE00
            /// </summary>
            ColorDE00 = -24,

            /// <summary>
            /// ColorDE94
            /// </summary>
            ColorDE94 = -23,

            /// <summary>
            /// ColorCMC
            /// </summary>
            ColorCMC = -22,

            /// <summary>
            /// ColorDE
            /// </summary>
            ColorDE = -21,

            /// <summary>
            /// ColorMI
            /// </summary>
            ColorMI = -20,

            /// <summary>
            /// ColorDBISO
            /// </summary>
            ColorDBISO = -19,

            /// <summary>
            /// ColorDYiD1925
            /// </summary>
            ColorDYiD1925 = -18,

            /// <summary>
            /// ColorDYiE31373
            /// </summary>
            ColorDYiE31373 = -17,

            /// <summary>
            /// ColorDTintCIE
            /// </summary>
            ColorDTintCIE = -16,

            /// <summary>
            /// ColorDWiCIE
            /// </summary>
            ColorDWiCIE = -15,

            /// <summary>
            /// ColorDWiE31373
            /// </summary>
            ColorDWiE31373 = -14,

            /// <summary>
            /// ColorDSy
            /// </summary>
            ColorDSy = -13,

            /// <summary>
            /// ColorDSx
            /// </summary>
            ColorDSx = -12,

            /// <summary>
            /// ColorDZ
            /// </summary>
            ColorDZ = -11,

            /// <summary>
            /// ColorDY
            /// </summary>
            ColorDY = -10,

            /// <summary>
            /// ColorDX
            /// </summary>
            ColorDX = -9,

            /// <summary>
            /// ColorDHb
            /// </summary>
            ColorDHb = -8,

            /// <summary>
            /// ColorDHa
            /// </summary>
            ColorDHa = -7,

            /// <summary>
            /// ColorDHL
            /// </summary>
            ColorDHL = -6,

            /// <summary>
            /// ColorDH
            /// </summary>
            ColorDH = -5,

            /// <summary>
            /// ColorDC
            /// </summary>
            ColorDC = -4,

            /// <summary>
            /// ColorDB
            /// </summary>
            ColorDB = -3,

            /// <summary>
            /// ColorDA
            /// </summary>
            ColorDA = -2,

            /// <summary>
            /// ColorDL
            /// </summary>
            ColorDL = -1,

            /// <summary>
            /// None
            /// </summary>
            ColorNone = 0,

            /// <summary>
            /// L
            /// </summary>
            ColorL = 1,

            /// <summary>
            /// A
            /// </summary>
            ColorA = 2,

            /// <summary>
            /// B
            /// </summary>
            ColorB = 3,

            /// <summary>
            /// C
            /// </summary>
            ColorC = 4,

            /// <summary>
            /// H
            /// </summary>
            ColorH = 5,

            /// <summary>
            /// HL
            /// </summary>
            ColorHL = 6,

            /// <summary>
            /// Ha
            /// </summary>
            ColorHa = 7,

            /// <summary>
            /// Hb
            /// </summary>
            ColorHb = 8,

            /// <summary>
            /// X
            /// </summary>
            ColorX = 9,

            /// <summary>
            /// Y
            /// </summary>
            ColorY = 10,

            /// <summary>
            /// Z
            /// </summary>
            ColorZ = 11,

            /// <summary>
            /// Sx
            /// </summary>
            ColorSx = 12,

            /// <summary>
            /// Sy
            /// </summary>
            ColorSy = 13,

            /// <summary>
            /// MslCH
            /// </summary>
            ColorMslCH = 14,

            /// <summary>
            /// MslCV
            /// </summary>
            ColorMslCV = 15,

            /// <summary>
            /// MslCC
            /// </summary>
            ColorMslCC = 16,

            /// <summary>
            /// ColorWiE31373
            /// </summary>
            ColorWiE31373 = 17,

            /// <summary>
            /// ColorWiCIE
            /// </summary>
            ColorWiCIE = 18,

            /// <summary>
            /// ColorTintCIE
            /// </summary>
            ColorTintCIE = 19,

            /// <summary>
            /// ColorYiE31373
            /// </summary>
            ColorYiE31373 = 20,

            /// <summary>
            /// ColorYiD1925
            /// </summary>
            ColorYiD1925 = 21,

            /// <summary>
            /// ColorBISO
            /// </summary>
            ColorBISO = 22,

            /// <summary>
            /// Color8Gloss
            /// </summary>
            Color8Gloss = 23,

            /// <summary>
            /// ColorGLOSS8
            /// </summary>
            ColorGLOSS8 = 24,

            /// <summary>
            /// ColorBLACKNESS
            /// </summary>
            ColorBLACKNESS = 25,

            /// <summary>
            /// ColorJETNESS
            /// </summary>
            ColorJETNESS = 26,

            /// <summary>
            /// ColorBLACKNESSHUE
            /// </summary>
            ColorBLACKNESSHUE = 27,

            /// <summary>
            /// UserE1
            /// </summary>
            UserE1 = 28,

            /// <summary>
            /// UserC1
            /// </summary>
            UserC1 = 29,

            /// <summary>
            /// UserE2
            /// </summary>
            UserE2 = 30,

            /// <summary>
            /// UserC2
            /// </summary>
            UserC2 = 31,

            /// <summary>
            /// UserE3
            /// </summary>
            UserE3 = 32,

            /// <summary>
            /// UserC3
            /// </summary>
            UserC3 = 33,

            /// <summary>
            /// ColorKSStrengthDE
            /// </summary>
            ColorKSStrengthDE = -32,

            /// <summary>
            /// ColorKSStrengthMax
            /// </summary>
            ColorKSStrengthMax = -33,

            /// <summary>
            /// ColorKSStrengthApparent
            /// </summary>
            ColorKSStrengthApparent = -34,

            /// <summary>
            /// ColorStaining
            /// </summary>
            ColorStaining = -35,

            /// <summary>
            /// ColorFMC2
            /// </summary>
            ColorFMC2 = -36,

            /// <summary>
            /// ColorDLFMC2
            /// </summary>
            ColorDLFMC2 = -37,

            /// <summary>
            /// ColorDCrgFMC2
            /// </summary>
            ColorDCrgFMC2 = -38,

            /// <summary>
            /// ColorDCybFMC2
            /// </summary>
            ColorDCybFMC2 = -39,

            /// <summary>
            /// ColorDGLOSS8
            /// </summary>
            ColorDGLOSS8 = -40,

            /// <summary>
            /// ColorDBLACKNESS
            /// </summary>
            ColorDBLACKNESS = -41,

            /// <summary>
            /// ColorDJETNESS
            /// </summary>
            ColorDJETNESS = -42,

            /// <summary>
            /// ColorDBLACKNESSHUE
            /// </summary>
            ColorDBLACKNESSHUE = -43,

            /// <summary>
            /// ColorDE94SP
            /// </summary>
            ColorDE94SP = -44,
        }

        /// <summary>
        /// ConvertCustomIds collection
        /// </summary>
        public static readonly List<ConvertCustomId> ConvertCustomIds = new List<ConvertCustomId>
        {
            new ConvertCustomId
            {
                // Each entry pairs one stored file code with its sensor index. The first entry
                // maps code 0 to NONE, so a step slot holding 0 converts to NONE through a real
                // match rather than through the miss fallback. No fileCustom value appears twice
                // in the list, so the lookup result does not depend on entry order. A code that is
                // in the enum but has no entry here still passes ValidateCustomId if it is in
                // range, and then converts to NONE.
                fileCustom = JobFileCustoItemEnum.ColorNone, customIndexEnum = SensorCustomIndexEnum.NONE
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorL, customIndexEnum = SensorCustomIndexEnum.L,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorA, customIndexEnum = SensorCustomIndexEnum.A,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorB, customIndexEnum = SensorCustomIndexEnum.B
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorC, customIndexEnum = SensorCustomIndexEnum.C,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorH, customIndexEnum = SensorCustomIndexEnum.H
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorHL, customIndexEnum = SensorCustomIndexEnum.HL
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorHa, customIndexEnum = SensorCustomIndexEnum.HA
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorHb, customIndexEnum = SensorCustomIndexEnum.HB
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorX, customIndexEnum = SensorCustomIndexEnum.X
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorY, customIndexEnum = SensorCustomIndexEnum.Y
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorZ, customIndexEnum = SensorCustomIndexEnum.Z
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorSx, customIndexEnum = SensorCustomIndexEnum.SX
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorSy, customIndexEnum = SensorCustomIndexEnum.SY
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorMslCH, customIndexEnum = SensorCustomIndexEnum.MH
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorMslCV, customIndexEnum = SensorCustomIndexEnum.MV
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorMslCC, customIndexEnum = SensorCustomIndexEnum.MC
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorWiE31373,
                customIndexEnum = SensorCustomIndexEnum.WI_E
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorWiCIE, customIndexEnum = SensorCustomIndexEnum.WI_C
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorTintCIE, customIndexEnum = SensorCustomIndexEnum.TINT_C
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorYiE31373,
                customIndexEnum = SensorCustomIndexEnum.YI_E
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorYiD1925, customIndexEnum = SensorCustomIndexEnum.YI_D
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorBISO, customIndexEnum = SensorCustomIndexEnum.B_ISO
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.Color8Gloss, customIndexEnum = SensorCustomIndexEnum.GLOSS8
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorBLACKNESS,
                customIndexEnum = SensorCustomIndexEnum.BLACKNESS
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorJETNESS, customIndexEnum = SensorCustomIndexEnum.JETNESS
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorBLACKNESSHUE,
                customIndexEnum = SensorCustomIndexEnum.BLACKNESS_HUE
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserE1, customIndexEnum = SensorCustomIndexEnum.USER_E1
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserC1, customIndexEnum = SensorCustomIndexEnum.USER_C1,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserE2, customIndexEnum = SensorCustomIndexEnum.USER_E2
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserC2, customIndexEnum = SensorCustomIndexEnum.USER_C2
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserE3, customIndexEnum = SensorCustomIndexEnum.USER_E3
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.UserC3, customIndexEnum = SensorCustomIndexEnum.USER_C3
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDL, customIndexEnum = SensorCustomIndexEnum.DL
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDA, customIndexEnum = SensorCustomIndexEnum.DA
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDB, customIndexEnum = SensorCustomIndexEnum.DB
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDC, customIndexEnum = SensorCustomIndexEnum.DC
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDH, customIndexEnum = SensorCustomIndexEnum.DH
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDHL, customIndexEnum = SensorCustomIndexEnum.DHL
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDHa, customIndexEnum = SensorCustomIndexEnum.DHA
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDHb, customIndexEnum = SensorCustomIndexEnum.DHB
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDX, customIndexEnum = SensorCustomIndexEnum.DX
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDY, customIndexEnum = SensorCustomIndexEnum.DY
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDZ, customIndexEnum = SensorCustomIndexEnum.DZ
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDSx, customIndexEnum = SensorCustomIndexEnum.DSX
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDSy, customIndexEnum = SensorCustomIndexEnum.DSY
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDWiE31373,
                customIndexEnum = SensorCustomIndexEnum.DWI_E
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDWiCIE, customIndexEnum = SensorCustomIndexEnum.DWI_C
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDTintCIE,
                customIndexEnum = SensorCustomIndexEnum.DTINT_C
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDYiE31373,
                customIndexEnum = SensorCustomIndexEnum.DYI_E
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDYiD1925,
                customIndexEnum = SensorCustomIndexEnum.DYI_D
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDBISO, customIndexEnum = SensorCustomIndexEnum.DB_ISO
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorMI, customIndexEnum = SensorCustomIndexEnum.MI,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDE, customIndexEnum = SensorCustomIndexEnum.DE
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorCMC, customIndexEnum = SensorCustomIndexEnum.CMC
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDE94, customIndexEnum = SensorCustomIndexEnum.DE94
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDE00, customIndexEnum = SensorCustomIndexEnum.DE00
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDEH, customIndexEnum = SensorCustomIndexEnum.DEH
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDE99o, customIndexEnum = SensorCustomIndexEnum.DE99O
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorStrengthXYZ,
                customIndexEnum = SensorCustomIndexEnum.STRENGTH_XYZ
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorStrengthX, customIndexEnum = SensorCustomIndexEnum.STRENGTH_X
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorStrengthY, customIndexEnum = SensorCustomIndexEnum.STRENGTH_Y
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorStrengthZ, customIndexEnum = SensorCustomIndexEnum.STRENGTH_Z
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorGreyScale, customIndexEnum = SensorCustomIndexEnum.GREYSCALE
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorKSStrengthDE,
                customIndexEnum = SensorCustomIndexEnum.KSSTRENGTH_DE,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorKSStrengthMax,
                customIndexEnum = SensorCustomIndexEnum.KSSTRENGTH_MAX,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorKSStrengthApparent,
                customIndexEnum = SensorCustomIndexEnum.KSSTRENGTH_APPARENT,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorStaining,
                customIndexEnum = SensorCustomIndexEnum.STAIN_TEST,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorFMC2, customIndexEnum = SensorCustomIndexEnum.FMC2,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDLFMC2,
                customIndexEnum = SensorCustomIndexEnum.FMC2_DL,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDCrgFMC2,
                customIndexEnum = SensorCustomIndexEnum.FMC2_DCRG,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDCybFMC2,
                customIndexEnum = SensorCustomIndexEnum.FMC2_DCYB,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDGLOSS8, customIndexEnum = SensorCustomIndexEnum.GLOSS_8,
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDBLACKNESS,
                customIndexEnum = SensorCustomIndexEnum.DBLACKNESS
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDJETNESS, customIndexEnum = SensorCustomIndexEnum.DJETNESS
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDBLACKNESSHUE,
                customIndexEnum = SensorCustomIndexEnum.DBLACKNESS_HUE
            },

            new ConvertCustomId
            {
                fileCustom = JobFileCustoItemEnum.ColorDE94SP, customIndexEnum = SensorCustomIndexEnum.DE94SP
            },
        };

        /// <summary>
        /// CM17dJobFileImport
        /// </summary>
        public CM17dJobFileImport()
        {
        }

        /// <summary>
        /// Validate different instrument when import
        /// </summary>
        /// <param name="header">FILE_JOBINFO_HEADER</param>
        /// <param name="stepList">Step list</param>
        /// <param name="targetList">Target list</param>
        protected override void ValidateDifferentInstrument(in FILE_JOBINFO_HEADER header,
            in List<FILE_JOBINFO_STEP> stepList, in List<FILE_JOB_TARGET> targetList)
        {
            ConvertByteArrayToString(header.variationCode).Equals(Resources.CM17D);
        }

        /// <summary>
        ///  Validate different firmware when import
        /// </summary>
        /// <param name="header">FILE_JOBINFO_HEADER</param>
        /// <param name="stepList">Step list</param>
        /// <param name="targetList">Target list</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        protected override void ValidateDifferentFirmware(in FILE_JOBINFO_HEADER header,
            in List<FILE_JOBINFO_STEP> stepList, in List<FILE_JOB_TARGET> targetList)
        {
            // Every step in the list is visited, but only steps that pass the stepType test below
            // have their codes checked. Steps of any other type are accepted without looking at
            // their customs.
            foreach (var step in stepList)
            {
                // The value 1 is compared as stored in the file. Steps with any other stepType,
                // including 0 or negative values, skip the custom index check entirely.
                if (step.stepType == 1)
                {
                    // Only the first seven slots of step.customs are range-checked, indexes 0 to
                    // 6. The customs array must therefore hold at least seven entries, or indexing
                    // throws IndexOutOfRangeException before any validation message is produced.
                    for (int i = 0; i < 7; i++)
                    {
                        // The header is passed along so that ValidateCustomId can choose its range
                        // from the file format version. The first slot out of range throws and
                        // ends the whole loop, so later slots and later steps are not examined.
                        ValidateCustomId(header, step.customs[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Validate measurement step
        /// </summary>
        /// <param name="header">FILE_JOBINFO_HEADER</param>
        /// <param name="step">Measurement step</param>
        /// <exception cref="WelrevelApplicationException"></exception>
        protected override void ValidateOperationStep(in FILE_JOBINFO_HEADER header, FILE_JOBINFO_STEP step)
        {
            // check imageNumber
            if (step.imageNumber < 0 || step.imageNumber > 10)
            {
                // The bounds are inclusive, so imageNumber may be 0 through 10. For example, 10
                // passes and 11 throws. This check runs first, so a step with several bad fields
                // reports only the image number.
                throw new WelrevelApplicationException("1C33", "read file job imageNumber invalid.");
            }

            // check measurementMode 
            if (step.measurementMode != (byte)CM17dMeasurementModeEnum.COLOR_ONLY)
            {
                // Any measurementMode byte other than the one matching
                // CM17dMeasurementModeEnum.COLOR_ONLY is rejected. This uses the 1C3E code, where
                // the image number check above uses 1C33.
                throw new WelrevelApplicationException("1C3E",
                    "read file job measurementMode only support B mode (0x02)");
            }

            // check measurementArea 
            if (step.measurementArea != (byte)CM17dMeasurementAreaEnum.MAV &&
                step.measurementArea != (byte)CM17dMeasurementAreaEnum.SAV)
            {
                // Only the two byte values matching CM17dMeasurementAreaEnum.MAV and SAV are
                // accepted, and every other area value fails here. CreateTargetPropertyAll later
                // maps a target's area with a separate enum, JobFileTargetMeasurementAreaEnum, so
                // the step check and the target mapping do not share values.
                throw new WelrevelApplicationException("1C3E",
                    "read file job measurementArea only support B mode (value 1 or 2)");
            }

            // check manualMeasNumber 
            if (step.manualMeasNumber < 0 || step.manualMeasNumber > JobFileFormat.MANUAL_MEASURE_MAX)
            {
                // Zero is allowed, and so is exactly JobFileFormat.MANUAL_MEASURE_MAX, because the
                // comparison is strict greater-than. A step can therefore hold no manual
                // measurements at all.
                throw new WelrevelApplicationException("1C3E", "read file job manualMeasNumber invalid");
            }

            // check autoMeasNumber 
            if (step.autoMeasNumber < 0 || step.autoMeasNumber > JobFileFormat.AUTO_MEASURE_MAX)
            {
                // Uses the same inclusive-range rule as the manual count above, but against
                // JobFileFormat.AUTO_MEASURE_MAX. Because each limit is checked on its own, a step
                // can hold up to both maximums at once.
                throw new WelrevelApplicationException("1C3E", "read file job autoMeasNumber invalid");
            }

            // check comment 
            if (!ValidateString(ConvertByteArrayToString(step.comment).Replace(HalUtility.SR20A_CHAR_ESTERISKMARK,
                HalUtility.SR20A_CHAR_BLANK), 100))
            {
                // Before validation, the comment bytes become a string and each SR20A asterisk
                // character is replaced with the SR20A blank character. The replaced string goes
                // to ValidateString with a limit of 100. Only the validated copy changes, and
                // step.comment itself keeps its original bytes.
                throw new WelrevelApplicationException("1C33", "read file job  comment invalid");
            }

            // check measurementName 
            if (!ValidateString(ConvertByteArrayToString(step.measurementName), JobFileFormat.SIZE_MEASUREMENT_NAME))
            {
                // Unlike the comment check, no character replacement is done here. The name string
                // goes straight to ValidateString, with the limit taken from
                // JobFileFormat.SIZE_MEASUREMENT_NAME rather than a literal.
                throw new WelrevelApplicationException("1C33", "read file job  measurement name invalid");
            }

            // The header's file format version picks which target count rule applies. The same
            // test in ValidateCustomId picks the wider code range, so both checks move together
            // when the version changes.
            if (IsFileOutJobId(header.fileFormatVersion))
            {
                // check targetNumber 
                if (step.targetNumber < 0 || step.targetNumber > JobFileFormat.TARGET_NUMBER_WITH_JOB_MAX)
                {
                    // For versions that IsFileOutJobId accepts, a targetNumber of 0 is allowed.
                    // The upper bound is JobFileFormat.TARGET_NUMBER_WITH_JOB_MAX.
                    throw new WelrevelApplicationException("1C33", "read file job targetNumber invalid");
                }
            }
            else
            {
                // check targetNumber 
                if (step.targetNumber <= 0 || step.targetNumber > JobFileFormat.TARGET_NUMBER_MAX)
                {
                    // For other versions the comparison is less-than-or-equal to zero, so a step
                    // must reference at least one target. The upper bound is
                    // JobFileFormat.TARGET_NUMBER_MAX. For example, a targetNumber of 0 passes in
                    // the branch above but throws here.
                    throw new WelrevelApplicationException("1C33", "read file job targetNumber invalid");
                }
            }
        }

        /// <summary>
        /// Create measurement condition
        /// </summary>
        /// <param name="isResult">Result</param>
        /// <param name="measurementMode">Measurement mode</param>
        /// <param name="measurementArea">Measurement area</param>
        /// <param name="specularComponent">Specular component</param>
        /// <returns>IMeasurementCondition</returns>
        protected override IMeasurementCondition CreateMeasurementCondition(bool isResult,
            CM17dMeasurementModeEnum measurementMode, CM17dMeasurementAreaEnum measurementArea,
            CM17dSpecularComponentEnum specularComponent)
        {
            // A result condition carries only the specular component. The measurementMode and
            // measurementArea arguments are ignored in that case.
            if (isResult)
            {
                // MeasurementMode and MeasurementArea are not set here, so they keep whatever
                // values CM17dMeasurementCondition gives them by default.
                return new CM17dMeasurementCondition { SpecularComponent = specularComponent };
            }

            // A non-result condition copies all three arguments unchanged. No range check happens
            // in this method, so callers pass values that were already validated or converted.
            return new CM17dMeasurementCondition
            {
                MeasurementMode = measurementMode, MeasurementArea = measurementArea,
                SpecularComponent = specularComponent
            };
        }

        /// <summary>
        /// Convert file to sensor custom index
        /// </summary>
        /// <param name="variationCode">Instrument</param>
        /// <param name="item">Item</param>
        /// <returns></returns>
        protected override SensorCustomIndexEnum ConvertFileToSensorCustomIndex(string variationCode, short item)
        {
            // Any() runs first because ConvertCustomId is a struct, so FirstOrDefault on a miss
            // would return a default entry rather than null. That default entry would hold
            // fileCustom 0 and the zero value of SensorCustomIndexEnum. The explicit fallback
            // below keeps the miss result as SensorCustomIndexEnum.NONE whatever that enum's zero
            // value is.
            if (ConvertCustomIds.Any(i => (short)i.fileCustom == item))
            {
                // The predicate casts each enum entry to short and compares it with the raw file
                // value. For example, item -24 matches ColorDE00 and returns DE00, and item 5
                // matches ColorH and returns H. The variationCode argument takes no part in the
                // lookup.
                return ConvertCustomIds.FirstOrDefault(i => (short)i.fileCustom == item).customIndexEnum;
            }

            // This line is reached for any code with no table entry. For example, 24 or 100
            // returns NONE here instead of throwing, so range checking has to happen earlier, in
            // ValidateCustomId.
            return SensorCustomIndexEnum.NONE;
        }

        /// <summary>
        /// Create CMMISDK_TargetPropertyAll
        /// </summary>
        /// <param name="property">FILE_JOB_TARGET_PROPERTY</param>
        /// <returns>CMMISDK_TargetPropertyAll</returns>
        protected override CMMISDK_TargetPropertyAll CreateTargetPropertyAll(FILE_JOB_TARGET_PROPERTY property)
        {
            // Most SDK fields get fixed values here, and only a few are filled from the file
            // property afterwards. The date, uuid and name arrays are allocated at their full
            // sizes of 6, 16 and 64 elements, so the indexed writes and Array.Copy calls below
            // have somewhere to go. The warning level is taken from the file, while warning itself
            // starts at 0 and may be raised further down.
            CMMISDK_TargetPropertyAll result = new CMMISDK_TargetPropertyAll
            {
                date = new int[6],
                group_list = EmptyTargetGroupList,
                meas_type = (int)_CMMISDK_MeasType.MEASTYPE_REF,
                meas_angle = -1,
                meas_ldirection = 0,
                warning_level = property.warningLevel,
                diagnosis = 0,
                trace_attr = (int)_CMMISDK_TraceAttr.TRACEATTR_EXCLUDE,
                trace_cal = (int)_CMMISDK_TraceCal.TRACECAL_NONE,
                trace_cal_table = (int)_CMMISDK_TraceCal.TRACECAL_NONE,
                trace_gcal_table = (int)_CMMISDK_TraceCal.TRACECAL_NONE,
                trace_uv_table = (int)_CMMISDK_TraceCal.TRACECAL_NONE,
                trace_diag_table = (int)_CMMISDK_TraceCal.TRACECAL_NONE,
                uuid = new byte[16],
                name = new byte[64],
                meas_mode = (int)_CMMISDK_MeasMode.MEASMODE_COLORONLY,
                meas_uv = (int)_CMMISDK_Uv.UV_100,
                warning = 0
            };

            // The six date slots are filled in fixed order: year, month, day, hour, minute,
            // second. The values are copied as stored and are not checked against calendar ranges.
            result.date[0] = property.measurementYear;
            // Slot 1 holds the month, copied from the file as stored.
            result.date[1] = property.measurementMonth;
            // Slot 2 holds the day of the month.
            result.date[2] = property.measurementDay;
            // Slot 3 holds the hour.
            result.date[3] = property.measurementHour;
            // Slot 4 holds the minute.
            result.date[4] = property.measurementMinute;
            // Slot 5 holds the second. This completes the six-element array allocated in the
            // initializer.
            result.date[5] = property.measurementSecond;

            // Only an exact match with the MAV enum value maps to AREA_MAV.
            if (property.targetMeasurementArea == (short)JobFileTargetMeasurementAreaEnum.MAV)
            {
                result.meas_area = (int)_CMMISDK_MeasArea.AREA_MAV;
            }
            else
            {
                // Every other targetMeasurementArea value lands here, including values that match
                // neither enum member, so meas_area is always assigned.
                result.meas_area = (int)_CMMISDK_MeasArea.AREA_SAV;
            }

            // The stored short is cast to the enum without checking that it is defined. A value
            // matching none of the three cases leaves meas_scie unassigned, so it keeps the value
            // the initializer left it, which is never set above.
            switch ((JobFileTargetSpecularComponentEnum)property.targetSpecularComponent)
            {
                // The file's SCI value maps to the SDK's SC_SCI.
                case JobFileTargetSpecularComponentEnum.SCI:
                    // Assigns the SDK's SCI constant, cast to int for the record field.
                    result.meas_scie = (int)_CMMISDK_SpecularComponent.SC_SCI;
                    // Ends the SCI case, so the other cases are not run.
                    break;
                // The file's SCE value maps to the SDK's SC_SCE.
                case JobFileTargetSpecularComponentEnum.SCE:
                    // Assigns the SDK's SCE constant, cast to int for the record field.
                    result.meas_scie = (int)_CMMISDK_SpecularComponent.SC_SCE;
                    // Ends the SCE case.
                    break;
                // The combined file value maps to the SDK's single combined constant, SC_SCIE.
                case JobFileTargetSpecularComponentEnum.SCI_SCE:
                    // Assigns SC_SCIE, so one target record carries both components.
                    result.meas_scie = (int)_CMMISDK_SpecularComponent.SC_SCIE;
                    // Ends the combined case. Any value not matched above falls through the switch
                    // with no default branch.
                    break;
            }

            // Works the same way as the specular switch above. A targetInputAttr that matches none
            // of the four cases leaves data_attr unassigned, because there is no default branch.
            switch ((JobFileTargetDataAttrEnum)property.targetInputAttr)
            {
                // The file's SPECTRUM attribute maps to DATAATTR_SPEC.
                case JobFileTargetDataAttrEnum.SPECTRUM:
                    // Assigns the SDK's spectral data constant.
                    result.data_attr = (int)_CMMISDK_DataAttr.DATAATTR_SPEC;
                    // Ends the spectrum case.
                    break;
                // The file's XYZ attribute maps to DATAATTR_XYZ.
                case JobFileTargetDataAttrEnum.XYZ:
                    // Assigns the SDK's XYZ constant.
                    result.data_attr = (int)_CMMISDK_DataAttr.DATAATTR_XYZ;
                    // Ends the XYZ case.
                    break;
                // The file's LAB attribute maps to DATAATTR_LAB.
                case JobFileTargetDataAttrEnum.LAB:
                    // Assigns the SDK's LAB constant.
                    result.data_attr = (int)_CMMISDK_DataAttr.DATAATTR_LAB;
                    // Ends the LAB case.
                    break;
                // The file's HLAB attribute maps to DATAATTR_HLAB.
                case JobFileTargetDataAttrEnum.HLAB:
                    // Assigns the SDK's HLAB constant.
                    result.data_attr = (int)_CMMISDK_DataAttr.DATAATTR_HLAB;
                    // Ends the HLAB case, the last one in this switch.
                    break;
            }

            // Copies exactly 16 bytes into the 16-byte buffer allocated above. Array.Copy throws
            // if property.uuid is null or holds fewer than 16 bytes.
            System.Array.Copy(property.uuid, result.uuid, 16);
            // Only the first 20 bytes of the target name are copied. Bytes 20 to 63 of the 64-byte
            // destination stay zero from the allocation. Array.Copy throws if targetName is null
            // or holds fewer than 20 bytes.
            System.Array.Copy(property.targetName, result.name, 20);

            // Both conditions must hold. targetGuValue has to equal float.MaxValue exactly, and
            // targetMeasurementMode has to equal 6. If either fails, warning stays at the 0 set in
            // the initializer.
            if (property.targetGuValue == float.MaxValue && property.targetMeasurementMode == 6)
            {
                // Because warning starts at 0 and nothing else changes it, the result here is
                // exactly 64. Addition is used rather than assignment, so any value set before
                // this line would be kept and added to.
                result.warning = result.warning + 64;
            }

            // Fields not touched by the steps above keep their initializer values or defaults.
            // That includes meas_scie and data_attr when their switch found no match.
            return result;
        }

        /// <summary>
        /// Range-checks one stored colour index code against the limits for the file's format
        /// version. Values inside the range are accepted even if they have no entry in
        /// ConvertCustomIds. Those later convert to SensorCustomIndexEnum.NONE rather than failing.
        /// </summary>
        private void ValidateCustomId(in FILE_JOBINFO_HEADER header, short item)
        {
            // The same version test as in ValidateOperationStep decides the range. A file that
            // IsFileOutJobId accepts gets the wider range.
            if (IsFileOutJobId(header.fileFormatVersion))
            {
                // The range -44 to 33 covers every JobFileCustoItemEnum member, from ColorDE94SP
                // (-44) up to UserC3 (33). For example, -40 (ColorDGLOSS8) passes here, while -45
                // or 34 throws.
                if (item < -44 || item > 33)
                {
                    // Throwing here aborts the whole import from inside
                    // ValidateDifferentFirmware's loop. No partial conversion to
                    // SensorCustomIndexEnum.NONE is attempted.
                    throw new WelrevelApplicationException("1C33", "read file job  custoimIndex value invalid");
                }
            }
            else
            {
                // Older file versions only accept -31 (ColorGreyScale) to 33 (UserC3). Any code
                // outside that range makes the whole import fail instead of falling back to
                // SensorCustomIndexEnum.NONE. Changing either bound changes which existing job
                // files can be imported.
                if (item < -31 || item > 33)
                {
                    // Example for an older file: -32 (ColorKSStrengthDE) fails here even though it
                    // is an enum member with a table entry, because the lower bound is -31. Code
                    // -31 (ColorGreyScale) passes.
                    throw new WelrevelApplicationException("1C33", "read file job  custoimIndex value invalid");
                }
            }
        }
    }
}
