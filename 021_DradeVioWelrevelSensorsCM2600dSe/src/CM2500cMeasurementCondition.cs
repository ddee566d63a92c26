/*
 * Holds the two settings of a CM2500c measurement condition, the measurement area and the
 * measurement mode, and converts them to and from versioned DTOs. FromDTO dispatches on the DTO's
 * Version to a per-version reader, while ToDTO always writes the version-2 form, so a version-1
 * record that is read and saved again is stored as version 2. The mode alone decides the opacity
 * answers: IsMeasurementModeOpacity, GetGroupTraits and GetActiveGroupTraitType all branch on
 * whether it is OPACITY. The other capability queries return a fixed false, and IsSame and
 * DeepClone both cover exactly the two fields.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.DTO;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO;
using Prism.Ioc;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    #region Original
    /// <summary>
    /// CM2500c測定条件PresetののModel　
    /// </summary>
    public class CM2500cMeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {

        /// <summary>
        /// Used by DeepClone and the DTO readers; the parameterless constructor below leaves both
        /// fields at their enum defaults, for use with an object initializer.
        /// </summary>
        public CM2500cMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            MeasCondMode = measCondMode;
        }

        public CM2500cMeasurementCondition() { }

        /// <summary>
        /// 測定方法（反射率/不透明度）
        /// </summary>
        private CM2600dConst.CM2600dMeasCondModeEnum _measCondMode;

        public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode
        {
            get { return _measCondMode; }
            set { _measCondMode = value; }
        }
        /// <summary>
        /// 測定面積（MAV:6mm/AV:8mm）
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum _measurementArea;
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea
        {
            get { return _measurementArea; }
            set { _measurementArea = value; }
        }

        /// <summary>
        /// センサー名 / Sensor name
        /// </summary>
        public string SensorName =>
            TheGlobalization.Default.T(SDC.CM2500cSensor);

        /// <summary>
        /// Creates a deep copy.
        /// </summary>
        public CM2500cMeasurementCondition DeepClone()
        {
            // Both fields are enums, so copying them by value gives an independent instance.
            return new CM2500cMeasurementCondition(MeasurementArea, MeasCondMode);
        }
        /// <summary>
        /// Implementation of IDeepCloneable interface for API.
        /// </summary>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return DeepClone();
        }

        public static CM2500cMeasurementCondition FromDTO(
            IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }
            // Versions 1 and 2 are the only accepted values; any other version raises
            // NotImplementedException instead of guessing a layout.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// DTOクラスからのconvert
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static CM2500cMeasurementCondition FromDTO_V1(
            IMeasurementConditionDTO dto)
        {
            // The Version number and the concrete DTO class must agree; a version-1 DTO of another
            // class raises InvalidCastException.
            if (!(dto is CM2500cMeasurementConditionDTO_V1 csmDto))
            {
                throw new InvalidCastException(nameof(dto));
            }

            // Version-1 DTOs carry no mode field, so the mode is set to Reflectance.
            return new CM2500cMeasurementCondition(
                csmDto.MeasurementArea,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);

        }

        /// <summary>
        /// DTOクラスからのconvert
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static CM2500cMeasurementCondition FromDTO_V2(
            IMeasurementConditionDTO dto)
        {
            if (!(dto is CM2500cMeasurementConditionDTO_V2 csmDto))
            {
                throw new InvalidCastException(nameof(dto));
            }

            return new CM2500cMeasurementCondition(
                csmDto.MeasurementArea,
                csmDto.MeasCondMode);

        }

        /// <summary>
        /// パラメータを比較し、同じ場合はtrueを返す。
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <returns></returns>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // Any other condition type, and null, is never treated as the same.
            if (!(measurementCondition is CM2500cMeasurementCondition))
            {
                return false;
            }

            var dmsPreset = measurementCondition as CM2500cMeasurementCondition;
            // Both area and mode must match; SensorName is not compared since it does not depend
            // on the instance.
            if (this.MeasurementArea == dmsPreset.MeasurementArea &&
                this.MeasCondMode == dmsPreset.MeasCondMode)
            {
                return true;
            }

            return false;


        }
        /// <summary>
        /// プロパティから情報を取得する
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public string GetPropertyString(Type t)
        {
            // Only the MeasurementArea property type is answered; every other type yields an empty
            // string.
            if (t == typeof(MeasurementArea))
            {
                return MeasurementArea.ToString();
            }


            return string.Empty;
        }

        /// <summary>
        /// PropertyGroupを取得する。
        /// </summary>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            List<GroupTrait> ret = new List<GroupTrait>();
            // Opacity measurements are split into a white-backing and a black-backing trait, in
            // that order; any other mode yields the single NoTrait entry.
            if (MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                ret.Add(new GroupTrait(OpacityBacking.WhiteBack));
                ret.Add(new GroupTrait(OpacityBacking.BlackBack));
                return ret;
            }

            if (ret.Count == 0)
            {
                ret.Add(GroupTrait.NoTrait);
            }

            return ret;
        }
        /// <summary>
        /// 使用されているPropertyGroupを取得する。
        /// </summary>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // Lists both trait types this condition can switch between, whatever the current mode;
            // GetActiveGroupTraitType picks which one applies.
            return new List<GroupTraitType> { GroupTraitType.None, GroupTraitType.Opacity };
        }

        public IMeasurementConditionDTO ToDTO()
        {
            // Always writes version 2 so the mode is kept; FromDTO_V2 reads it back unchanged.
            return new CM2500cMeasurementConditionDTO_V2(MeasurementArea, MeasCondMode);
        }

        public bool IsMeasurementModeOpacity()
        {
            return MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY;
        }

        public bool IsMeasurementModeHaze()
        {
            // This condition offers no haze, transmittance, SCE, gloss or UV-adjustment option, so
            // these queries return a constant false.
            return false;
        }
        public bool IsMeasurementTypeTransmittance()
        {
            return false;
        }

        public bool IsSpecularComponentSCE()
        {
            return false;
        }

        public GroupTraitType GetActiveGroupTraitType()
        {
            // Must stay consistent with GetGroupTraits: Opacity here pairs with the two backing
            // traits, None with NoTrait.
            if (MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                return GroupTraitType.Opacity;
            }
            else
            {
                return GroupTraitType.None;
            }
        }

        public bool HasMeasurementModeGloss()
        {
            return false;
        }

        public bool HasUvAdjustmentCondition()
        {
            return false;
        }
    }
    #endregion
}
