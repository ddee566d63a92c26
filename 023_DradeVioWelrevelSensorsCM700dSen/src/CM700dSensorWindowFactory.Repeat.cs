/*
 * Translates device condition enums into the shared MeasuredType, MeasurementArea and
 * SpecularComponent values. It then wraps them, together with any UV conditions the analyzer
 * finds, into the WPF measurement-condition view model. Each conversion switch puts its default
 * label on the first case, so unrecognised values fall back to Reflectance, SAV_3mm or SCI instead
 * of failing.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Libs.Nx.Model.Editor.Measurement;

using WpfMeasurementConditionViewModel = DradeVio.Welrevel.Libs.Sensor.WPF.ViewModel.MeasurementConditionViewModel;
using WpfMeasurementConditionControlViewModel = DradeVio.Welrevel.Libs.Sensor.WPF.ViewModel.MeasurementConditionControlViewModel;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700dPlugin.WPF
{
    public class CM700dSensorWindowFactory : ISensorWindowFactory
    {
        #region CreateMeasurementConditionViewModel

        /// <summary>
        /// The condition must be a CM700dMeasurementCondition. traitType is accepted but not passed
        /// to the view model.
        /// </summary>
        public IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(IMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool[] handleItems, bool isUseOpacityAndHaze, GroupTraitType traitType)
        {
            CM700dMeasurementCondition cm700dmeasurementCondition = measurementCondition as CM700dMeasurementCondition;

            WelrevelAssert.Assert(cm700dmeasurementCondition != null);

            // A null analyzer leaves MeasurementConditions null instead of throwing, because of
            // the ?. operator.
            DisplayValues dispValues = new DisplayValues
            {
                MeasuredType = ConvertMeasuredType(cm700dmeasurementCondition.MeasCondMode),

                MeasurementArea = ConvertMeasurementArea(cm700dmeasurementCondition.MeasurementArea),

                SpecularComponent = ConvertSpecularComponent(cm700dmeasurementCondition.MeasurementMode),

                MeasurementConditions = analyzer?.GetProperties<UvCondition>(PropertyCode.UvCondition),
            };

            WpfMeasurementConditionViewModel model = new WpfMeasurementConditionViewModel(dispValues);

            return new WpfMeasurementConditionControlViewModel(model, handleItems, isUseOpacityAndHaze);
        }

        #endregion

        #region conversion methods

        /// <summary>
        /// Only Transmittance maps to Transmittance. Reflectance and any other value, OPACITY for
        /// example, map to Reflectance.
        /// </summary>
        public MeasuredType ConvertMeasuredType(CM700dConst.CM700dMeasurementTypeEnum cm700dMeasType)
        {
            switch (cm700dMeasType)
            {
                default:
                case CM700dConst.CM700dMeasurementTypeEnum.Reflectance:
                    return MeasuredType.Reflectance;

                case CM700dConst.CM700dMeasurementTypeEnum.Transmittance:
                    return MeasuredType.Transmittance;
            }
        }

        /// <summary>
        /// MAV maps to MAV_8mm. SAV and any other value map to SAV_3mm.
        /// </summary>
        public MeasurementArea ConvertMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum cm700dMeasArea)
        {
            switch (cm700dMeasArea)
            {
                default:
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    return MeasurementArea.SAV_3mm;

                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    return MeasurementArea.MAV_8mm;
            }
        }

        /// <summary>
        /// SCE gives a single SCE. SCI, both opacity modes and any other value give a single SCI,
        /// so the result always has exactly one element.
        /// </summary>
        public IEnumerable<SpecularComponent> ConvertSpecularComponent(CM700dConst.CM700dMeasurementModeEnum cm700dMeasMode)
        {
            switch (cm700dMeasMode)
            {
                default:
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                case CM700dConst.CM700dMeasurementModeEnum.MaterialOpacity:
                case CM700dConst.CM700dMeasurementModeEnum.PrintOpacity:
                    return new[] { SpecularComponent.SCI };

                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                    return new[] { SpecularComponent.SCE };
            }
        }

        #endregion
    }
}
