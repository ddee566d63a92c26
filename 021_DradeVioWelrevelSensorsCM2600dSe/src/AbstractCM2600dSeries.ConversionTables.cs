/*
 * Holds static lookup tables for a partial sensor class that translate between the instrument's
 * measurement settings and the enum values in its serial command data. The first two tables
 * convert a specular component and UV condition pair into a combined measurement mode, and a mode
 * back into one such pair. Two more pick the calibration-status digit to check for a mode, one
 * table for MAV and one for SAV. The remaining tables turn the geometry and UV codes from SDR, TDR
 * and CDR command data into the sensor's own enums. All tables are built once per type and never
 * rebuilt.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// Groups an observer/illuminant, group trait, specular component, TDR command and count
        /// into one record. Every property has a public setter, and the parameterless constructor
        /// lets a caller fill it field by field instead of through the five-argument constructor.
        /// </summary>
        private class ToleranceBaseData
        {
            public ToleranceBaseData()
            { }

            public ToleranceBaseData(SensorObserverIlluminant obsIll, GroupTrait groupTrait, SpecularComponentEnum specularComponent, TDR_Command tdrCommand, int count)
            {
                this.ObsIll = obsIll;
                this.GroupTrait = groupTrait;
                this.SpecularComponent = specularComponent;
                this.TdrCommand = tdrCommand;
                this.Count = count;
            }

            public SensorObserverIlluminant ObsIll { get; set; }
            public GroupTrait GroupTrait { get; set; }
            public SpecularComponentEnum SpecularComponent { get; set; }
            public TDR_Command TdrCommand { get; set; }
            public int Count { get; set; }
        }

        /// <summary>
        /// Maps a requested component and UV condition to a measurement mode. Each mode contains
        /// the lower UV levels as well, so Full_Cut gives the same mode as Cut, and Full_Cut_Adjust
        /// the same as Adjust. Any SCE request yields a mode that also includes SCI: for example
        /// (SCE, Cut) gives SCI_SCE_SCICut_SCECut. SCI_SCE has entries only for Full, Cut and
        /// Adjust. For a pair with no entry, the indexer throws KeyNotFoundException and
        /// TryGetValue returns false.
        /// </summary>
        private static readonly Dictionary<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>, CM2600dMeasurementModeEnum>
            _measurementConditionToMeasurementModeDictionary = new Dictionary<Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>, CM2600dMeasurementModeEnum>
            {
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full),                    CM2600dMeasurementModeEnum.SCI },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut),                     CM2600dMeasurementModeEnum.SCI_SCICut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust),                  CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full_Cut),                CM2600dMeasurementModeEnum.SCI_SCICut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full_Cut_Adjust),         CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust },

                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full),                    CM2600dMeasurementModeEnum.SCI_SCE },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Cut),                     CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Adjust),                  CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full_Cut),                CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCE, CM2600dUvConditionEnum.Full_Cut_Adjust),         CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },

                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Full),                CM2600dMeasurementModeEnum.SCI_SCE },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut),                 CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut },
                { Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Adjust),              CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust },
            };

        /// <summary>
        /// Converts a mode back to one (component, UV) pair, but it is not the exact inverse of the
        /// table above. Modes containing SCE come back as SCI_SCE, and combined UV requests come
        /// back as the single highest level. For example, (SCE, Full) gives SCI_SCE, which returns
        /// (SCI_SCE, Full), and (SCI, Full_Cut) gives SCI_SCICut, which returns (SCI, Cut). Each of
        /// the six modes has exactly one entry.
        /// </summary>
        private static readonly Dictionary<CM2600dMeasurementModeEnum, Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>
            _measurementModeToMeasurementConditionDictionary = new Dictionary<CM2600dMeasurementModeEnum, Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum>>
            {
                { CM2600dMeasurementModeEnum.SCI,                           Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full) },
                { CM2600dMeasurementModeEnum.SCI_SCE,                       Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Full) },

                { CM2600dMeasurementModeEnum.SCI_SCICut,                    Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Cut) },
                { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,         Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Cut) },

                { CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,              Tuple.Create(CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Adjust) },
                { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,   Tuple.Create(CM2600dSpecularComponentEnum.SCI_SCE, CM2600dUvConditionEnum.Adjust) },
            };

        /// <summary>
        /// Chooses which MAV calibration-status digit matters for a mode. A mode that includes SCE
        /// uses an SCE digit, and one without it uses an SCI digit. Cut-only and adjust modes share
        /// the adjust digit: SCI_SCICut and SCI_SCICut_SCIAdjust both give MavSCIadjust. The keys
        /// match the six modes of the reverse table.
        /// </summary>
        private static readonly Dictionary<CM2600dMeasurementModeEnum, CM2600dCalibrationStatusDigitEnum> _mavWhiteCalibrationExistenceDic = new Dictionary<CM2600dMeasurementModeEnum, CM2600dCalibrationStatusDigitEnum>
        {
            { CM2600dMeasurementModeEnum.SCI,                       CM2600dCalibrationStatusDigitEnum.MavSCI },
            { CM2600dMeasurementModeEnum.SCI_SCE,                   CM2600dCalibrationStatusDigitEnum.MavSCE },
            { CM2600dMeasurementModeEnum.SCI_SCICut,                CM2600dCalibrationStatusDigitEnum.MavSCIadjust },
            { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,     CM2600dCalibrationStatusDigitEnum.MavSCEadjust },
            { CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,      CM2600dCalibrationStatusDigitEnum.MavSCIadjust },
            { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,      CM2600dCalibrationStatusDigitEnum.MavSCEadjust },
        };

        /// <summary>
        /// SAV counterpart of the MAV digit table, with the same keys and the same pairing pattern.
        /// When a mode is added or changed, both tables need the same change, or a lookup for that
        /// mode will find it in one area and not the other.
        /// </summary>
        private static readonly Dictionary<CM2600dMeasurementModeEnum, CM2600dCalibrationStatusDigitEnum> _savWhiteCalibrationExistenceDic = new Dictionary<CM2600dMeasurementModeEnum, CM2600dCalibrationStatusDigitEnum>
        {
            { CM2600dMeasurementModeEnum.SCI,                       CM2600dCalibrationStatusDigitEnum.SavSCI },
            { CM2600dMeasurementModeEnum.SCI_SCE,                   CM2600dCalibrationStatusDigitEnum.SavSCE },
            { CM2600dMeasurementModeEnum.SCI_SCICut,                CM2600dCalibrationStatusDigitEnum.SavSCIadjust },
            { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut,     CM2600dCalibrationStatusDigitEnum.SavSCEadjust },
            { CM2600dMeasurementModeEnum.SCI_SCICut_SCIAdjust,      CM2600dCalibrationStatusDigitEnum.SavSCIadjust },
            { CM2600dMeasurementModeEnum.SCI_SCE_SCICut_SCECut_SCIAdjust_SCEAdjust,      CM2600dCalibrationStatusDigitEnum.SavSCEadjust },
        };

        /// <summary>
        /// Expands a sensor component into the CDR component values it covers. SCI_SCE gives two
        /// entries, Sci then Sce, and the single components give one each. The lists are shared
        /// static instances, so a caller that modifies a returned list changes it for every later
        /// lookup.
        /// </summary>
        private static readonly Dictionary<CM2600dSpecularComponentEnum, List<CDR_SpecularComponentEnum>> _specularComponentCdrParameterTable =
           new Dictionary<CM2600dSpecularComponentEnum, List<CDR_SpecularComponentEnum>>
           {
               { CM2600dSpecularComponentEnum.SCI      , new List<CDR_SpecularComponentEnum> { CDR_SpecularComponentEnum.Sci                                      }},
               { CM2600dSpecularComponentEnum.SCE      , new List<CDR_SpecularComponentEnum> { CDR_SpecularComponentEnum.Sce                                      }},
               { CM2600dSpecularComponentEnum.SCI_SCE  , new List<CDR_SpecularComponentEnum> { CDR_SpecularComponentEnum.Sci, CDR_SpecularComponentEnum.Sce        }},
           };

        /// <summary>
        /// Decodes an SDR geometry code into component values and drops the measurement area: the
        /// Mav and Sav variants of each geometry give equal lists. A combined code gives two
        /// separate entries, SCI and SCE, rather than the single SCI_SCE value.
        /// </summary>
        private static readonly Dictionary<SDR_MeasCondGeometryEnum, List<CM2600dSpecularComponentEnum>> _sdrMeasCondGeometryToSpecularComponent =
            new Dictionary<SDR_MeasCondGeometryEnum, List<CM2600dSpecularComponentEnum>>
            {
                { SDR_MeasCondGeometryEnum.MavSciSce, new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI, CM2600dSpecularComponentEnum.SCE } },
                { SDR_MeasCondGeometryEnum.MavSci,    new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI } },
                { SDR_MeasCondGeometryEnum.MavSce,    new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCE } },
                { SDR_MeasCondGeometryEnum.SavSciSce, new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI, CM2600dSpecularComponentEnum.SCE } },
                { SDR_MeasCondGeometryEnum.SavSci,    new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI } },
                { SDR_MeasCondGeometryEnum.SavSce,    new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCE } },
            };

        /// <summary>
        /// Decodes the UV field of SDR data. Only Normal, Cut and Adjust have entries, so any other
        /// SDR_MeasUVEnum value is not found here.
        /// </summary>
        private static readonly Dictionary<SDR_MeasUVEnum, CM2600dMeasUvConditionEnum>
            _sdrMeasUvToUvCondition = new Dictionary<SDR_MeasUVEnum, CM2600dMeasUvConditionEnum>
            {
                {SDR_MeasUVEnum.Normal, CM2600dMeasUvConditionEnum.NORMAL},
                {SDR_MeasUVEnum.Cut, CM2600dMeasUvConditionEnum.CUT},
                {SDR_MeasUVEnum.Adjust, CM2600dMeasUvConditionEnum.ADJUST}
            };

        /// <summary>
        /// Decodes a TDR geometry code into both the measurement area and the component array,
        /// unlike the SDR table, which drops the area. For example, SavSce gives (SAV, [SCE]). The
        /// element names in the declared type (measurementArea, specularComponents) differ from
        /// those in the constructed type. Tuple element names are not part of the type's identity,
        /// so the assignment compiles, and readers of the field see the declared names.
        /// </summary>
        private static readonly Dictionary<TDR_SpecularComponentEnum,
                (CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum[] specularComponents)> _specularComponentToMeasurementAreaSpecularComponent =
            new Dictionary<TDR_SpecularComponentEnum, (CM2600dMeasurementAreaEnum MeasArea, CM2600dSpecularComponentEnum[] CM2600dSpecularComponentEnum)>
            {
                {TDR_SpecularComponentEnum.MavSciSce, (CM2600dMeasurementAreaEnum.MAV, new[] {CM2600dSpecularComponentEnum.SCI, CM2600dSpecularComponentEnum.SCE })},
                {TDR_SpecularComponentEnum.MavSci, (CM2600dMeasurementAreaEnum.MAV, new[] {CM2600dSpecularComponentEnum.SCI })},
                {TDR_SpecularComponentEnum.MavSce, (CM2600dMeasurementAreaEnum.MAV, new[] {CM2600dSpecularComponentEnum.SCE })},

                {TDR_SpecularComponentEnum.SavSciSce, (CM2600dMeasurementAreaEnum.SAV, new[] {CM2600dSpecularComponentEnum.SCI, CM2600dSpecularComponentEnum.SCE })},
                {TDR_SpecularComponentEnum.SavSci, (CM2600dMeasurementAreaEnum.SAV, new[] {CM2600dSpecularComponentEnum.SCI })},
                {TDR_SpecularComponentEnum.SavSce, (CM2600dMeasurementAreaEnum.SAV, new[] {CM2600dSpecularComponentEnum.SCE })},
            };

        /// <summary>
        /// Decodes the TDR UV field, giving the same three results as the SDR UV table but keyed on
        /// TDR_MeasUVEnum. Values outside Normal, Cut and Adjust have no entry.
        /// </summary>
        private static readonly Dictionary<TDR_MeasUVEnum, CM2600dMeasUvConditionEnum> _measUvToUvCondition = new Dictionary<TDR_MeasUVEnum, CM2600dMeasUvConditionEnum>
        {
            {TDR_MeasUVEnum.Normal, CM2600dMeasUvConditionEnum.NORMAL},
            {TDR_MeasUVEnum.Cut, CM2600dMeasUvConditionEnum.CUT},
            {TDR_MeasUVEnum.Adjust, CM2600dMeasUvConditionEnum.ADJUST}
        };
    }
}
