/*
 * Represents whether band-pass correction is applied, as a component-scoped property with exactly
 * two shared instances, NoCorrection and HasCorrection. The constructor is private, and restoring
 * from a DTO maps the stored enum back onto those instances, so equal values read from data are
 * the same objects. DispString looks the value up in a table of localisation IDs, while ToString
 * gives the raw enum name.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// バンドパス補正有無
    /// </summary>
    /// <remarks>
    /// <para>プロジェクトプロパティ→コンポーネントプロパティ</para>
    /// </remarks>
    public class BandPassCorrection : PropertyBase<BandPassCorrectionEnum>
    {
        /// <summary>   補正無し.   </summary>
        public static readonly BandPassCorrection NoCorrection = new BandPassCorrection(BandPassCorrectionEnum.None);

        /// <summary>   補正有り.   </summary>
        public static readonly BandPassCorrection HasCorrection = new BandPassCorrection(BandPassCorrectionEnum.Present);

        /// <summary> 表示用IDSテーブル </summary>
        static readonly Dictionary<BandPassCorrectionEnum, IDString> _idsDictionary = new Dictionary<BandPassCorrectionEnum, IDString>(){
            {BandPassCorrectionEnum.None, "label_None"}, 
            {BandPassCorrectionEnum.Present, "label_PresentValue"}};

        /// <summary>
        /// Private, so no instances beyond the two shared ones can be created outside this class.
        /// </summary>
        BandPassCorrection(BandPassCorrectionEnum e) : base(PropertyCode.BandPassCorrection, PropertyScope.Component, e)
        { }


        /// <summary> 表示用文字列表現. </summary>
        public override string DispString
        {
            get
            {
                // Every enum value needs an entry in _idsDictionary; an enum value added without
                // one trips this assertion.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), "FailureCategory.Bug", "StimulusSeries", 36);
                // The IDString is translated into the current language, so None shows the text
                // behind label_None rather than "None".
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// Dtoよりクラスを生成する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>クラスインスタンス</returns>
        public static BandPassCorrection FromDTO(IBandPassCorrectionDTO dto)
        {
            if (dto == null)
            {
                // Null DTOs count as unreadable data.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // Only version 1 is known; other versions throw NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        #region Version 1
        /// <summary>
        /// バージョン1より復元
        /// </summary>
        /// <param name="dto">バージョン1データ</param>
        /// <returns></returns>
        private static BandPassCorrection FromDTO_V1(IBandPassCorrectionDTO dto)
        {
            BandPassCorrectionDTO_V1 bandPassCorrectionDTO = dto as BandPassCorrectionDTO_V1;
            if (bandPassCorrectionDTO == null)
            {
                // A version 1 DTO of another type is rejected.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            // Returns one of the shared instances instead of a new one.
            return CreateBandPassCorrection(bandPassCorrectionDTO.Value);
        }

        /// <summary>
        /// bandPassCorrectionから、生成する
        /// </summary>
        /// <param name="bandPassCorrection">バンドパス補正状態</param>
        /// <returns>バンドパス補正</returns>
        private static BandPassCorrection CreateBandPassCorrection(BandPassCorrectionEnum bandPassCorrection)
        {
            switch (bandPassCorrection)
            {
                case BandPassCorrectionEnum.None:
                    return NoCorrection;
                case BandPassCorrectionEnum.Present:
                    return HasCorrection;
                default:
                    // A stored number outside the enum, such as a value cast from unknown data,
                    // ends up here and throws an ArgumentException that names it.
                    throw new ArgumentException(string.Format("Invalid band pass correction:{0}", bandPassCorrection)); 
            }
        }

        /// <summary>
        /// バージョン1のDtoへ変換
        /// </summary>
        /// <returns></returns>
        public IBandPassCorrectionDTO ToDTO()
        {
            // Writes the enum value, with the ID and scope, as version 1.
            return new BandPassCorrectionDTO_V1(this.ID, this.Scope, this.Value);
        }
        #endregion

        /// <summary>
        /// 概念上Dtoに変換
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        /// <summary>
        /// 文字列表現
        /// </summary>
        /// <returns>Enum変換名</returns>
        public override string ToString()
        {
            // Gives the enum name, "None" or "Present", unlike the translated DispString.
            return (Value).ToString();
        }
    }
}
