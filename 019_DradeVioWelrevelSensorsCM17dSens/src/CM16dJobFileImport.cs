/*
 * Supplies the CM-17d-specific checks and conversions that AbstractJobFileImport needs to import a
 * job file. The validators reject steps whose custom item ids, measurement mode, area, counts,
 * strings or target counts are out of range, throwing WelrevelApplicationException with a resource
 * message. The factories build measurement conditions and CMMISDK target records from the file
 * structures. Custom display items are stored in the file as signed short codes and are translated
 * to sensor custom indexes through the static ConvertCustomIds table. Several checks branch on
 * IsFileOutJobId(header.fileFormatVersion), which widens the accepted custom id range and allows a
 * step with zero targets.
 */
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.JobFileFormat;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>
    /// Holds no instance state, so every override works only from its arguments and the static
    /// lookup table.
    /// </summary>
    public class CM16dJobFileImport : AbstractJobFileImport
    {
        /// <summary>
        /// Lookup table from file custom codes to sensor custom indexes, searched linearly by
        /// ConvertFileToSensorCustomIndex; when several rows share a file code, the first one in
        /// list order wins. The list is static and shared by every instance, so adding a row
        /// changes the conversion for all imports.
        /// </summary>
        public static readonly List<ConvertCustomId> ConvertCustomIds = new List<ConvertCustomId>()
        {
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorNone, customIndexEnum=SensorCustomIndexEnum.NONE},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorL, customIndexEnum=SensorCustomIndexEnum.L},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorA, customIndexEnum=SensorCustomIndexEnum.A},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorB, customIndexEnum=SensorCustomIndexEnum.B},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorC, customIndexEnum=SensorCustomIndexEnum.C},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorH, customIndexEnum=SensorCustomIndexEnum.H},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorHL, customIndexEnum=SensorCustomIndexEnum.HL},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorHa, customIndexEnum=SensorCustomIndexEnum.HA},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorHb, customIndexEnum=SensorCustomIndexEnum.HB},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorX, customIndexEnum=SensorCustomIndexEnum.X},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorY, customIndexEnum=SensorCustomIndexEnum.Y},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorZ, customIndexEnum=SensorCustomIndexEnum.Z},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorSx, customIndexEnum=SensorCustomIndexEnum.SX},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorSy, customIndexEnum=SensorCustomIndexEnum.SY},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorMslCH, customIndexEnum=SensorCustomIndexEnum.MH},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorMslCV, customIndexEnum=SensorCustomIndexEnum.MV},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorMslCC, customIndexEnum=SensorCustomIndexEnum.MC},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorWiE31373, customIndexEnum=SensorCustomIndexEnum.WI_E},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorWiCIE, customIndexEnum=SensorCustomIndexEnum.WI_C},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorTintCIE, customIndexEnum=SensorCustomIndexEnum.TINT_C},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorYiE31373, customIndexEnum=SensorCustomIndexEnum.YI_E},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorYiD1925, customIndexEnum=SensorCustomIndexEnum.YI_D},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorBISO, customIndexEnum=SensorCustomIndexEnum.B_ISO},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.Color8Gloss, customIndexEnum=SensorCustomIndexEnum.GLOSS8},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorBLACKNESS, customIndexEnum=SensorCustomIndexEnum.BLACKNESS},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorJETNESS, customIndexEnum=SensorCustomIndexEnum.JETNESS},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorBLACKNESSHUE, customIndexEnum=SensorCustomIndexEnum.BLACKNESS_HUE},

            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserE1, customIndexEnum=SensorCustomIndexEnum.USER_E1},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserC1, customIndexEnum=SensorCustomIndexEnum.USER_C1},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserE2, customIndexEnum=SensorCustomIndexEnum.USER_E2},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserC2, customIndexEnum=SensorCustomIndexEnum.USER_C2},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserE3, customIndexEnum=SensorCustomIndexEnum.USER_E3},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.UserC3, customIndexEnum=SensorCustomIndexEnum.USER_C3},

            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDL, customIndexEnum=SensorCustomIndexEnum.DL},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDA, customIndexEnum=SensorCustomIndexEnum.DA},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDB, customIndexEnum=SensorCustomIndexEnum.DB},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDC, customIndexEnum=SensorCustomIndexEnum.DC},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDH, customIndexEnum=SensorCustomIndexEnum.DH},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDHL, customIndexEnum=SensorCustomIndexEnum.DHL},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDHa, customIndexEnum=SensorCustomIndexEnum.DHA},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDHb, customIndexEnum=SensorCustomIndexEnum.DHB},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDX, customIndexEnum=SensorCustomIndexEnum.DX},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDY, customIndexEnum=SensorCustomIndexEnum.DY},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDZ, customIndexEnum=SensorCustomIndexEnum.DZ},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDSx, customIndexEnum=SensorCustomIndexEnum.DSX},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDSy, customIndexEnum=SensorCustomIndexEnum.DSY},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDWiE31373, customIndexEnum=SensorCustomIndexEnum.DWI_E},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDWiCIE, customIndexEnum=SensorCustomIndexEnum.DWI_C},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDTintCIE, customIndexEnum=SensorCustomIndexEnum.DTINT_C},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDYiE31373, customIndexEnum=SensorCustomIndexEnum.DYI_E},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDYiD1925, customIndexEnum=SensorCustomIndexEnum.DYI_D},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDBISO, customIndexEnum=SensorCustomIndexEnum.DB_ISO},

            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorMI, customIndexEnum=SensorCustomIndexEnum.MI},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDE, customIndexEnum=SensorCustomIndexEnum.DE},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorCMC, customIndexEnum=SensorCustomIndexEnum.CMC},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDE94, customIndexEnum=SensorCustomIndexEnum.DE94},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDE00, customIndexEnum=SensorCustomIndexEnum.DE00},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDEH, customIndexEnum=SensorCustomIndexEnum.DEH},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDE99o, customIndexEnum=SensorCustomIndexEnum.DE99O},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorStrengthXYZ, customIndexEnum=SensorCustomIndexEnum.STRENGTH_XYZ},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorStrengthX, customIndexEnum=SensorCustomIndexEnum.STRENGTH_X},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorStrengthY, customIndexEnum=SensorCustomIndexEnum.STRENGTH_Y},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorStrengthZ, customIndexEnum=SensorCustomIndexEnum.STRENGTH_Z},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorGreyScale, customIndexEnum=SensorCustomIndexEnum.GREYSCALE},

            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorKSStrengthDE, customIndexEnum=SensorCustomIndexEnum.KSSTRENGTH_DE},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorKSStrengthMax, customIndexEnum=SensorCustomIndexEnum.KSSTRENGTH_MAX},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorKSStrengthApparent, customIndexEnum=SensorCustomIndexEnum.KSSTRENGTH_APPARENT},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorStaining, customIndexEnum=SensorCustomIndexEnum.STAIN_TEST},

            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorFMC2, customIndexEnum=SensorCustomIndexEnum.FMC2},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDLFMC2, customIndexEnum=SensorCustomIndexEnum.FMC2_DL},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDCrgFMC2, customIndexEnum=SensorCustomIndexEnum.FMC2_DCRG},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDCybFMC2, customIndexEnum=SensorCustomIndexEnum.FMC2_DCYB},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDGLOSS8, customIndexEnum=SensorCustomIndexEnum.GLOSS_8},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDBLACKNESS, customIndexEnum=SensorCustomIndexEnum.DBLACKNESS},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDJETNESS, customIndexEnum=SensorCustomIndexEnum.DJETNESS},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDBLACKNESSHUE, customIndexEnum=SensorCustomIndexEnum.DBLACKNESS_HUE},
            new ConvertCustomId() { fileCustom = JobFileCustoItemEnum.ColorDE94SP, customIndexEnum=SensorCustomIndexEnum.DE94SP}
        };

        public CM16dJobFileImport()
        {
        }

        protected override void ValidateDifferentInstrument(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList,
                                                            in List<JobFileFormat.FILE_JOB_TARGET> targetList)
        {
            // Instrument type (/CM-26d/CM-20d/CM-17d/CM-13d)
            ConvertByteArrayToString(header.variationCode).Equals(Resources.CM17D);
        }

        /// <summary>
        /// Checks custom ids only on steps whose stepType is 1, the measurement steps; other step
        /// types pass through unchecked.
        /// </summary>
        protected override void ValidateDifferentFirmware(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList,
                                                          in List<JobFileFormat.FILE_JOB_TARGET> targetList)
        {
            foreach (var item in stepList)
            {
                // Measurement
                if (item.stepType == 1)
                {
                    // Reads custom slots 0 to 6 of each measurement step, so every measurement
                    // step's customs array must hold at least seven entries or the indexing
                    // throws.
                    for (int i = 0; i < 7; i++)
                    {
                        // Throws on the first id outside the range allowed for this file format
                        // version; later steps are not examined.
                        ValidateCustomId(in header, item.customs[i]);
                    }
                }
            }
        }

        protected override void ValidateOperationStep(in JobFileFormat.FILE_JOBINFO_HEADER header, JobFileFormat.FILE_JOBINFO_STEP step)
        {
            // Accepts image numbers 0 through 10 inclusive, so 10 passes and 11 or -1 throws.
            if (step.imageNumber < 0 || step.imageNumber > 10)
            {
                throw new WelrevelApplicationException(Resources.M3MIDF17, "");
            }

            // measurementMode
            //   0 : Specular Component Exculde Absorb,Auto (for CM-2600d)
            //   1 : Specular Component Include Absorb
            //   3 : Transmittance, Auto (reserved)
            if (step.measurementMode != 1)
            {
                // Only mode 1 is accepted, so a file with mode 0 or 3 is rejected even though
                // those codes are listed above.
                throw new WelrevelApplicationException(Resources.M3MIDF2, "");
            }

            // measurementArea
            //   0 : MAV
            //   1 : SAV
            if (step.measurementArea != 0 && step.measurementArea != 1)
            {
                throw new WelrevelApplicationException(Resources.M3MIDF2, "");
            }

            // Mode, area and measurement count failures throw the M3MIDF2 message, while image
            // number, string and target count failures throw M3MIDF17.
            if (step.manualMeasNumber < 0 || step.manualMeasNumber > JobFileFormat.MANUAL_MEASURE_MAX)
            {
                throw new WelrevelApplicationException(Resources.M3MIDF2, "");
            }

            if (step.autoMeasNumber < 0 || step.autoMeasNumber > JobFileFormat.AUTO_MEASURE_MAX)
            {
                throw new WelrevelApplicationException(Resources.M3MIDF2, "");
            }

            // NUL characters are removed from the comment before its length check against 100, so
            // the padding of a fixed byte field does not count toward the limit.
            if (!ValidateString(ConvertByteArrayToString(step.comment).Replace("\0", ""), 100))
            {
                throw new WelrevelApplicationException(Resources.M3MIDF17, "");
            }

            // The measurement name is passed without removing NULs, and its limit is the field
            // size constant rather than 100.
            if (!ValidateString(ConvertByteArrayToString(step.measurementName), JobFileFormat.SIZE_MEASUREMENT_NAME))
            {
                throw new WelrevelApplicationException(Resources.M3MIDF17, "");
            }

            //1020:M0 JOB file use
            //1019:M1 JOB file use
            //1000:other JOB file use
            if (IsFileOutJobId(header.fileFormatVersion))
            {
                // In this format a step may carry zero targets, so the lower bound is inclusive of
                // 0.
                if (step.targetNumber < 0 || step.targetNumber > JobFileFormat.TARGET_NUMBER_WITH_JOB_MAX)
                {
                    throw new WelrevelApplicationException(Resources.M3MIDF17, "");
                }
            }
            else
            {
                // In other formats each step needs at least one target; 0 throws, and so does
                // anything above TARGET_NUMBER_MAX.
                if (step.targetNumber <= 0 || step.targetNumber > JobFileFormat.TARGET_NUMBER_MAX)
                {
                    throw new WelrevelApplicationException(Resources.M3MIDF17, "");
                }
            }
        }

        protected override IMeasurementCondition CreateMeasurementCondition(bool isResult, CM17dConst.CM17dMeasurementModeEnum measurementMode,
            CM17dConst.CM17dMeasurementAreaEnum measurementArea, CM17dConst.CM17dSpecularComponentEnum specularComponent)
        {
            // For result data only the specular component is set, leaving mode and area at the
            // CM16dMeasurementCondition defaults.
            if (isResult)
            {
                return new CM16dMeasurementCondition()
                {
                    SpecularComponent = specularComponent
                };
            }
            else
            {
                return new CM16dMeasurementCondition()
                {
                    MeasurementMode = measurementMode,
                    MeasurementArea = measurementArea,
                    SpecularComponent = specularComponent
                };
            }
        }

        /// <summary>
        /// variationCode is not consulted; the answer depends only on the short code.
        /// </summary>
        protected override SensorCustomIndexEnum ConvertFileToSensorCustomIndex(string variationCode, short item)
        {
            // Compares the numeric value of each enum row with the raw short, so a code such as
            // -44 matches the ColorDE94SP row and returns DE94SP.
            if (ConvertCustomIds.Any(i => (short)i.fileCustom == item))
            {
                return ConvertCustomIds.FirstOrDefault(i => (short)i.fileCustom == item).customIndexEnum;
            }
            // A code with no row in the table, for example 50, yields NONE instead of throwing.
            return SensorCustomIndexEnum.NONE;
        }

        /// <summary>
        /// Builds an SDK target record from a file target property: fixed defaults first, then the
        /// date, area, specular component, data attribute, uuid, name and gloss warning are filled
        /// from the property.
        /// </summary>
        protected override CMMISDK_TargetPropertyAll CreateTargetPropertyAll(FILE_JOB_TARGET_PROPERTY property)
        {
            // The date array is allocated here so the six assignments below can write into indexes
            // 0 to 5; name is 64 bytes although only the first 20 are filled later.
            CMMISDK_TargetPropertyAll target = new CMMISDK_TargetPropertyAll()
            {
                date = new int[] { 0, 0, 0, 0, 0, 0 },
                group_list = EmptyTargetGroupList,
                meas_type = 0,
                meas_angle = -1,
                meas_ldirection = 0,
                warning_level = property.warningLevel, // 0-65535
                diagnosis = 0,
                trace_attr = 0,
                trace_cal = 0,
                trace_cal_table = 0,
                trace_gcal_table = 0,
                trace_uv_table = 0,
                trace_diag_table = 0,
                uuid = new byte[16],
                name = new byte[64],
                meas_mode = 1,
                meas_uv = 1,
                warning = 0
            };
            // The date is stored in order year, month, day, hour, minute, second.
            target.date[0] = property.measurementYear;
            target.date[1] = property.measurementMonth;
            target.date[2] = property.measurementDay;
            target.date[3] = property.measurementHour;
            target.date[4] = property.measurementMinute;
            target.date[5] = property.measurementSecond;

            // measurement area(Measurement area for the target measurement data)
            if (property.targetMeasurementArea == 4)
            {
                // Only an area code of 4 maps to SDK area 0; every other value, including 0 and 1,
                // maps to 1.
                target.meas_area = 0;
            }
            else
            {
                target.meas_area = 1;
            }

            // specular component(Specular component of target measurement data)
            //   0 : SCI
            //   1 : SCE
            //   2 : DAL(SCI_SCE)
            switch ((JobFileTargetSpecularComponentEnum)property.targetSpecularComponent)
            {
                // The switch has no default, so an unlisted specular code leaves meas_scie at the
                // object's initial value rather than throwing.
                case JobFileTargetSpecularComponentEnum.SCI:
                    target.meas_scie = 0;
                    break;
                case JobFileTargetSpecularComponentEnum.SCE:
                    target.meas_scie = 1;
                    break;
                case JobFileTargetSpecularComponentEnum.SCI_SCE:
                    target.meas_scie = 2;
                    break;
            }

            // data attribute(Data attribute of target measurement data)
            //   0x00000000 : Spectrum
            //   0x00000001 : LAB
            //   0x00000002 : HLAB
            //   0x00000003 : XYZ
            switch ((JobFileTargetDataAttrEnum)property.targetInputAttr)
            {
                // The data attribute switch also has no default, so an unlisted attribute code
                // leaves data_attr at the object's initial value.
                case JobFileTargetDataAttrEnum.SPECTRUM:
                    target.data_attr = 0;
                    break;
                case JobFileTargetDataAttrEnum.XYZ:
                    target.data_attr = 3;
                    break;
                case JobFileTargetDataAttrEnum.LAB:
                    target.data_attr = 1;
                    break;
                case JobFileTargetDataAttrEnum.HLAB:
                    target.data_attr = 2;
                    break;
            }

            // Array.Copy throws ArgumentException if property.uuid holds fewer than 16 bytes.
            System.Array.Copy(property.uuid, target.uuid, 16);
            // Copies 20 name bytes into the 64-byte buffer, so bytes 20 to 63 stay zero; the
            // source must hold at least 20 bytes or Array.Copy throws.
            System.Array.Copy(property.targetName, target.name, 20);

            // GU value (gloss[GU] unit) is largest value of float
            if (property.targetGuValue == float.MaxValue)
            {
                // The warning bit is set only when both conditions hold: a GU value of
                // float.MaxValue on a target measured in another mode leaves warning at 0.
                if (property.targetMeasurementMode == (byte)JobFileTargetMeasurementModeEnum.GLOSS_ONLY)
                {
                    // Adds 1 << 6, which is 64; warning starts at 0 and is not touched elsewhere
                    // here, so the result is exactly 64.
                    target.warning += (1 << 6);
                }
            }

            return target;
        }

        /// <summary>
        /// Range-checks one custom id against the bounds for the header's format version, throwing
        /// M3MIDF17 when it falls outside.
        /// </summary>
        private void ValidateCustomId(in JobFileFormat.FILE_JOBINFO_HEADER header, short item)
        {
            if (IsFileOutJobId(header.fileFormatVersion))
            {
                // This range spans -44 to 33 and so admits the extended codes -32 to -44; for
                // example -40 passes here.
                if (item < -44 || item > 33)
                {
                    throw new WelrevelApplicationException(Resources.M3MIDF17, "");
                }
            }
            else
            {
                // The narrower range of -31 to 33 rejects the extended codes, so -40 throws in
                // this branch.
                if (item < -31 || item > 33)
                {
                    throw new WelrevelApplicationException(Resources.M3MIDF17, "");
                }
            }
        }

        /// <summary>
        /// The underlying type is short to match the raw values read from the file; the numeric
        /// values, not the names, are what ValidateCustomId and the lookup compare.
        /// </summary>
        public enum JobFileCustoItemEnum : short
        {
            ColorGreyScale = -31,
            ColorStrengthZ = -30,
            ColorStrengthY = -29,
            ColorStrengthX = -28,
            ColorStrengthXYZ = -27,
            ColorDE99o = -26,
            ColorDEH = -25,
            ColorDE00 = -24,
            ColorDE94 = -23,
            ColorCMC = -22,
            ColorDE = -21,
            ColorMI = -20,
            ColorDBISO = -19,
            ColorDYiD1925 = -18,
            ColorDYiE31373 = -17,
            ColorDTintCIE = -16,
            ColorDWiCIE = -15,
            ColorDWiE31373 = -14,
            ColorDSy = -13,
            ColorDSx = -12,
            ColorDZ = -11,
            ColorDY = -10,
            ColorDX = -9,
            ColorDHb = -8,
            ColorDHa = -7,
            ColorDHL = -6,
            ColorDH = -5,
            ColorDC = -4,
            ColorDB = -3,
            ColorDA = -2,
            ColorDL = -1,
            ColorNone = 0,
            ColorL = 1,
            ColorA = 2,
            ColorB = 3,
            ColorC = 4,
            ColorH = 5,
            ColorHL = 6,
            ColorHa = 7,
            ColorHb = 8,
            ColorX = 9,
            ColorY = 10,
            ColorZ = 11,
            ColorSx = 12,
            ColorSy = 13,
            ColorMslCH = 14,
            ColorMslCV = 15,
            ColorMslCC = 16,
            ColorWiE31373 = 17,
            ColorWiCIE = 18,
            ColorTintCIE = 19,
            ColorYiE31373 = 20,
            ColorYiD1925 = 21,
            ColorBISO = 22,
            Color8Gloss = 23,
            ColorGLOSS8 = 24,
            ColorBLACKNESS = 25,
            ColorJETNESS = 26,
            ColorBLACKNESSHUE = 27,
            UserE1 = 28,
            UserC1 = 29,
            UserE2 = 30,
            UserC2 = 31,
            UserE3 = 32,
            UserC3 = 33,
            /// <summary>
            /// The codes from -32 down to -44 are accepted only when IsFileOutJobId is true for the
            /// file's format version.
            /// </summary>
            ColorKSStrengthDE = -32,
            ColorKSStrengthMax = -33,
            ColorKSStrengthApparent = -34,
            ColorStaining = -35,
            ColorFMC2 = -36,
            ColorDLFMC2 = -37,
            ColorDCrgFMC2 = -38,
            ColorDCybFMC2 = -39,
            ColorDGLOSS8 = -40,
            ColorDBLACKNESS = -41,
            ColorDJETNESS = -42,
            ColorDBLACKNESSHUE = -43,
            ColorDE94SP = -44
        }

        /// <summary>
        /// One row of ConvertCustomIds, pairing a file custom code with the sensor index it
        /// converts to.
        /// </summary>
        public struct ConvertCustomId
        {
            public JobFileCustoItemEnum fileCustom;
            public SensorCustomIndexEnum customIndexEnum;
        }
    }
}
