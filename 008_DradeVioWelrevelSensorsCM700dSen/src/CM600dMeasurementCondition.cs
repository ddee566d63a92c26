/*
 * Holds one CM-700d/600d measurement condition as three enum values (area, specular mode and
 * measurement type) and converts it to and from versioned DTOs. FromDTO checks dto.Version and
 * hands the DTO to a reader for that version, which casts it to the matching DTO class. ToDTO
 * builds the V2 class, so a condition read from a V1 record is written back as V2. GetGroupTraits
 * and GetActiveGroupTraitType make the same two checks in the same order, SCI_SCE mode first and
 * then opacity type, so the two results agree. IsSame compares the three values; Equals is not
 * overridden.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM-700d/600d の測定条件及び測定項目を表現するクラスです。
    /// </summary>
    public class CM600dMeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        #region キャッシュ対照：測定条件
        /// <summary>
        /// 測定タイプ
        /// </summary>
        private CM700dConst.CM700dMeasurementTypeEnum _MeasCondMode;

        /// <summary>
        /// 測定アリア
        /// </summary>
        private CM700dConst.CM700dMeasurementAreaEnum _MeasurementArea;

        /// <summary>
        /// 測定モード
        /// </summary>
        private CM700dConst.CM700dMeasurementModeEnum _MeasurementMode;
        #endregion

        /// <summary>
        /// CM600dMeasurementCondition のインスタンスを初期化します。
        /// </summary>
        /// <param name="measurementArea">測定アリア</param>
        /// <param name="measurementMode">測定モード</param>
        /// <param name="measCondMode">測定タイプ</param>
        public CM600dMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementTypeEnum measCondMode) : base()
        {
            // The values are stored as given, with no validation. The parameterless constructor
            // below instead leaves each field at its enum default, and
            // GetMeasurementConditionForEdit in the analyzer then sets all three.
            this.MeasurementArea = measurementArea;
            this.MeasurementMode = measurementMode;
            this.MeasCondMode = measCondMode;
        }

        /// <summary>
        /// CM600dMeasurementCondition のインスタンスを初期化します。
        /// </summary>
        public CM600dMeasurementCondition() : base()
        {

        }

        /// <summary>
        /// 測定タイプを設定、取得します。
        /// </summary>
        public CM700dConst.CM700dMeasurementTypeEnum MeasCondMode
        {
            get
            {
                return this._MeasCondMode;
            }
            set
            {
                this._MeasCondMode = value;
            }
        }

        /// <summary>
        /// 測定アリアを設定、取得します。
        /// </summary>
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get
            {
                return this._MeasurementArea;
            }
            set
            {
                this._MeasurementArea = value;
            }
        }

        /// <summary>
        /// 測定モードを設定、取得します。
        /// </summary>
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get
            {
                return this._MeasurementMode;
            }
            set
            {
                this._MeasurementMode = value;
            }
        }

        /// <summary>
        /// センサーの名前を取得します。
        /// </summary>
        [JsonIgnore]
        public string SensorName
        {
            // The name is translated on every read from the CM700dSensorName resource. JsonIgnore
            // keeps Newtonsoft.Json from writing it when the condition is serialized.
            get { return TheGlobalization.Default.T(Resources.CM700dSensorName); }
        }

        /// <summary>
        /// この測定条件とまったく同じ測定条件のインスタンスのコピーを返します。
        /// </summary>
        /// <returns>生成されたインスタンス</returns>
        public CM600dMeasurementCondition DeepClone()
        {
            // The whole state is the three enum values, so a new instance built from them is an
            // independent copy. A field added later must also be added here, in IsSame and in
            // ToDTO.
            return new CM600dMeasurementCondition(this.MeasurementArea, this.MeasurementMode, this.MeasCondMode);
        }

        /// <summary>
        /// This explicit implementation gives callers that hold the interface a clone, while the
        /// public DeepClone returns the concrete type.
        /// </summary>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return this.DeepClone();
        }

        /// <summary>
        /// DTO でカプセル化された測定条件から測定条件のインスタンスを生成します。
        /// </summary>
        /// <param name="dto">カプセル化された測定条件</param>
        /// <returns>生成されたインスタンス</returns>
        public static CM600dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            // The null check must come before the switch, because reading dto.Version on null
            // would throw NullReferenceException instead.
            if (dto == null)
            {
                throw new ArgumentNullException(Resources.NotNullArgument_Dto);
            }

            // Version 1 goes to the V1 reader and version 2 to the V2 reader. Any other number,
            // such as 0 or 3, throws NotImplementedException.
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

        private static CM600dMeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
        {
            // `as` yields null when the object is not the CM-600d V2 class, even if its Version is
            // 2. That case is reported as InvalidCastException.
            var cm600 = dto as CM600dMeasurementConditionDTO_V2;
            if (cm600 == null)
            {
                throw new InvalidCastException(Resources.CM600dMeasurementCondition_InstanceUnmatched);
            }
            return new CM600dMeasurementCondition(cm600.MeasurementArea, cm600.MeasurementMode, cm600.MeasurementType);
        }
        private static CM600dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            var cm600 = dto as CM600dMeasurementConditionDTO_V1;
            if (cm600 == null)
            {
                throw new InvalidCastException(Resources.CM600dMeasurementCondition_InstanceUnmatched);
            }
            // The V1 DTO supplies only area and mode. The type is fixed to Reflectance, so a V1
            // record never yields an opacity condition.
            return new CM600dMeasurementCondition(cm600.MeasurementArea, cm600.MeasurementMode, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
        }

        /// <summary>
        /// 測定条件が等しいかどうかを判定します。
        /// </summary>
        /// <param name="measurementCondition">比較対象の測定条件</param>
        /// <returns>等しいならtrue、等しくなければfalse</returns>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {

            // `is` is false for null and for every other condition class, so measCond after the
            // `as` below is never null.
            if (!(measurementCondition is CM600dMeasurementCondition))
            {
                return false;
            }
            var measCond = measurementCondition as CM600dMeasurementCondition;

            // All three values must match. For example, MAV/SCE/Reflectance against
            // MAV/SCE/OPACITY gives false.
            if (this.MeasurementArea == measCond.MeasurementArea &&
                this.MeasurementMode == measCond.MeasurementMode &&
                this.MeasCondMode == measCond.MeasCondMode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 引数にて指定したプロパティの文字列を返します。
        /// </summary>
        /// <param name="t">プロパティの種類</param>
        /// <returns>引数t で指定したプロパティの値。該当しなければEmptyを返す。</returns>
        public string GetPropertyString(Type t)
        {
            // Only the MeasurementArea property type is recognized. It returns the member name of
            // the CM700d area enum, so MAV gives "MAV". Any other type gives an empty string.
            if (t == typeof(MeasurementArea))
            {
                return this.MeasurementArea.ToString();
            }

            return String.Empty;
        }


        /// <summary>
        /// センサ操作でなくソフト内で表示する用のグループを返す。
        /// 現在の測定条件にしたがって、有効なグループを配列にして返す。
        /// </summary>
        /// <returns>グループの配列</returns>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            var ret = new List<GroupTrait>();
            // SCI_SCE is checked first, and the opacity branch runs only when it does not match.
            // So a condition with SCI_SCE mode and OPACITY type yields only Sci and Sce.
            if (this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                ret.Add(GroupTrait.Sci);
                ret.Add(GroupTrait.Sce);
            }
            else if (this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY) //CM-700d固有
            {
                ret.Add(new GroupTrait(OpacityBacking.WhiteBack));
                ret.Add(new GroupTrait(OpacityBacking.BlackBack));
            }

            // Single SCI or SCE with Reflectance matches neither branch. NoTrait is then added, so
            // the result always has at least one entry.
            if (ret.Count == 0)
            {
                ret.Add(GroupTrait.NoTrait);
            }

            return ret;
        }

        /// <summary>
        /// グループの種類を返す。
        /// </summary>
        /// <returns>グループの種類の配列</returns>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // The list is fixed and does not depend on the current condition. It holds every type
            // that GetActiveGroupTraitType can return.
            return new List<GroupTraitType>() { GroupTraitType.None, GroupTraitType.SpecularComponents, GroupTraitType.Opacity };
        }

        /// <summary>
        /// 測定条件をDTOに(persist操作)
        /// </summary>
        /// <returns></returns>
        public IMeasurementConditionDTO ToDTO()
        {
            // The DTO always uses the V2 class and carries all three values, which FromDTO_V2
            // reads back unchanged.
            return new CM600dMeasurementConditionDTO_V2(this.MeasurementArea, this.MeasurementMode, this.MeasCondMode);
        }

        /// <summary>
        /// 測定タイプがオパシティであるかどうか判定します。
        /// </summary>
        /// <returns></returns>
        public bool IsMeasurementModeOpacity()
        {
            return this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
        }

        /// <summary>
        /// 測定モードにヘイズが含まれるかどうか判定します。
        /// </summary>
        /// <returns>ヘイズがあるならTrue</returns>
        public bool IsMeasurementModeHaze()
        {
            // Returns false whatever the condition is, because no field here holds a haze setting.
            // The transmittance, gloss and UV checks below are likewise fixed at false.
            return false;
        }

        /// <summary>
        /// 光学特性が透過率モードかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsMeasurementTypeTransmittance()
        {
            return false;
        }

        /// <summary>
        /// 正反射処理がSCEかどうか判定する
        /// </summary>
        /// <returns>SCEならTrue</returns>
        public bool IsSpecularComponentSCE()
        {
            // Only pure SCE gives true. SCI_SCE gives false even though it includes SCE.
            return (this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCE);
        }

        /// <summary>
        /// 測定条件に付いているグループアイテムを基に、activeな型を返す。
        /// </summary>
        /// <returns></returns>
        public GroupTraitType GetActiveGroupTraitType()
        {
            // The order matches GetGroupTraits: SCI_SCE gives SpecularComponents (traits Sci and
            // Sce), OPACITY gives Opacity (white and black backing), and anything else gives None
            // (NoTrait).
            if (this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                return GroupTraitType.SpecularComponents;
            }
            if (this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
            {
                return GroupTraitType.Opacity;
            }
            return GroupTraitType.None;
        }

        public bool HasMeasurementModeGloss()
        {
            return false;
        }

        /// <summary>
        /// UV補正のパラメータが有効な場合はtrue
        /// </summary>
        /// <returns></returns>
        public bool HasUvAdjustmentCondition()
        {
            return false;
        }
    }
}
