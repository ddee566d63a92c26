/*
 * Reads measurement properties from measured data through a shared general analyzer and converts
 * them into a CM16d measurement condition expressed with CM17d enum values. One instance is
 * created on first use and reused. Two builders read the same properties but differ in their
 * fallbacks: one fills gaps with concrete device defaults, the editing one fills gaps with the
 * general analyzer's common "none" value. Property lookup, maximum spectral value and text checks
 * are passed straight to the general analyzer.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM16d
{
    public class CM16dSensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// Created on the first read of Instance and returned on every later read.
        /// </summary>
        static CM16dSensorAnalyzer _this;
        ISensor _sensor;
        GeneralMeasuredDataAnalyzer _generalAnalyzer;

        public static CM16dSensorAnalyzer Instance { get { return GetInstance(); } }

        private static CM16dSensorAnalyzer GetInstance()
        {
            if (_this == null) _this = new CM16dSensorAnalyzer();
            return _this;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an analyzer.
        /// </summary>
        private CM16dSensorAnalyzer()
        {
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }

        public string UsableCharactorsPattern { get { return Libs.Sensor.Cmmisdk.CmmisdkAdaptor.USABLE_TEXT_CHARACTORS_PATTERN; } }

        /// <summary>
        /// Replaces any previously set sensor and returns the same instance so calls can be
        /// chained.
        /// </summary>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            _sensor = realSensor;
            return this;
        }

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            var measurementMode = _generalAnalyzer.GetMeasurementMode(measuredData);
            // FirstOrDefault gives the type's default value when no area property exists; that
            // value is then compared against MAV_8mm.
            var measurementArea = _generalAnalyzer.GetProperties<Libs.Core.Property.MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            // Distinct makes repeated entries count once, so [SCI, SCI] converts to SCI rather
            // than SCI_SCE.
            var specularComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            var uvConditions = _generalAnalyzer.GetProperties<Libs.Core.Property.UvCondition>(measuredData, PropertyCode.UVCondition).Distinct();
#pragma warning disable 0219
            // Unrecognised values get concrete defaults here: mode becomes COLOR_ONLY, specular
            // becomes SCI, and any area other than MAV_8mm, including a missing one, becomes SAV.
            return new CM16dMeasurementCondition()
            {
                MeasurementMode = ConvertMeasurementMode(measurementMode, CM17dMeasurementModeEnum.COLOR_ONLY),
                MeasurementArea = measurementArea == Libs.Core.Property.MeasurementArea.MAV_8mm ? CM17dMeasurementAreaEnum.MAV : CM17dMeasurementAreaEnum.SAV,
                SpecularComponent = ConvertSpecularComponent(specularComponents, CM17dSpecularComponentEnum.SCI),
            };
#pragma warning restore 0219
        }

        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            var measurementMode = _generalAnalyzer.GetMeasurementMode(measuredData);
            var measurementArea = _generalAnalyzer.GetProperties<Libs.Core.Property.MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            var specularComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            var uvConditions = _generalAnalyzer.GetProperties<Libs.Core.Property.UvCondition>(measuredData, PropertyCode.UVCondition).Distinct();
            // Unlike GetMeasurementCondition, an unrecognised mode or specular value becomes
            // CommonNoneValue cast to the target enum instead of a device default.
            var condition = new CM16dMeasurementCondition()
            {
                MeasurementMode = ConvertMeasurementMode(measurementMode, (CM17dMeasurementModeEnum)_generalAnalyzer.CommonNoneValue),
                SpecularComponent = ConvertSpecularComponent(specularComponents, (CM17dSpecularComponentEnum)_generalAnalyzer.CommonNoneValue),
            };
            // Only MAV_8mm maps to a real area here; everything else, including a missing area,
            // gets the none value, so SAV is never produced by this method.
            if (measurementArea == Libs.Core.Property.MeasurementArea.MAV_8mm)
            {
                condition.MeasurementArea = CM17dMeasurementAreaEnum.MAV;
            }
            else
            {
                condition.MeasurementArea = (CM17dMeasurementAreaEnum)_generalAnalyzer.CommonNoneValue;
            }
            return condition;
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }

        public bool IsValidText(string text)
        {
            // Text is accepted only if it is at most 30 characters long and matches the adaptor's
            // usable character pattern.
            var validator = new TextValidator { MaxLength = 30, UsableCharactorsPattern = UsableCharactorsPattern };
            return _generalAnalyzer.IsValidText(validator, text);
        }

        private CM17dMeasurementModeEnum ConvertMeasurementMode(MeasurementMode measurementMode, CM17dMeasurementModeEnum defaultValue)
        {
            // Only COLOR_ONLY and OPACITY have CM17d counterparts; every other mode returns the
            // caller's fallback.
            switch (measurementMode.Value)
            {
                case MeasurementModeEnum.COLOR_ONLY:
                    return CM17dMeasurementModeEnum.COLOR_ONLY;
                case MeasurementModeEnum.OPACITY:
                    return CM17dMeasurementModeEnum.OPACITY;
                default:
                    return defaultValue;
            }
        }
        private CM17dSpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents, CM17dSpecularComponentEnum defaultValue)
        {
            // Two or more distinct components convert to the combined SCI_SCE value before any
            // single value is checked.
            if (specularComponents.Count() > 1)
            {
                return CM17dSpecularComponentEnum.SCI_SCE;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM17dSpecularComponentEnum.SCI;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM17dSpecularComponentEnum.SCE;
            }
            // Reached when the first component is neither SCI nor SCE.
            return defaultValue;
        }
    }
}
