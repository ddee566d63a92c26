/*
 * Static helpers that let view models ask a Sample whether it holds spectral, classic colour,
 * gloss or image data, fetch the first item of each kind, and turn one of its properties into
 * display text. The Get*Property methods chain through the GetFirst* methods, which check the
 * matching Has* method before calling First(). A Sample that lacks that kind of data therefore
 * yields null. GetDisplayStringOfProperty accepts that nullable dictionary and returns UNKNOWN
 * when the dictionary or the key is absent.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{

    internal static class DataPropertyViewModelUtils
    {

        /// <summary>
        /// Localized text shown in place of any property that cannot be found; it is resolved once,
        /// when the class is first used.
        /// </summary>
        public static readonly string UNKNOWN = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(10744));

        /// <summary>
        /// Sampleに色情報（分光反射率・クラシックカラー値）があるかどうか
        /// </summary>
        public static bool HasColorData(Sample sample)
        {
            // The check short-circuits: when spectrum data is present, the colour bank check is
            // skipped.
            return HasSpectrumData(sample) || HasColorBankData(sample);
        }

        /// <summary>
        /// 分光反射率情報があるかどうか
        /// </summary>
        public static bool HasSpectrumData(Sample sample)
        {
            return sample.Data.HasSpectrumData();
        }
        /// <summary>
        /// クラシックカラー値があるかどうか
        /// </summary>
        public static bool HasColorBankData(Sample sample)
        {
            return sample.Data.HasColorBankData();
        }
        /// <summary>
        /// 光沢情報があるかどうか
        /// </summary>
        public static bool HasGlossData(Sample sample)
        {
            // Gloss counts as present when the physical properties yield at least one ColorGloss
            // entry.
            return sample.Data.PhysicalProperties.TryGet<ColorGloss>().Any();
        }
        /// <summary>
        /// サンプル画像があるか
        /// </summary>
        public static bool HasSampleImage(Sample sample)
        {
            // Presence is judged by the key alone, not by the stored value.
            return sample.Data.Properties.ContainsKey(PropertyCode.SampleImage);
        }
        /// <summary>
        /// Sampleに保持されている分光反射率データの１つめ
        /// </summary>
        public static Spectrum? GetFirstSpectrum(Sample sample)
        {
            if (!HasSpectrumData(sample))
            {
                return null;
            }
            // Only the first spectrum is returned, and any further spectra are ignored.
            return sample.Data.Spectrums.First();
        }
        /// <summary>
        /// Sampleに保持されている色値データの１つめ
        /// </summary>
        public static ColorXYZ? GetFirstColorXyz(Sample sample)
        {
            if (!HasColorBankData(sample))
            {
                return null;
            }
            // Colors is nested, so this takes the first entry of the first inner group.
            return sample.Data.Colors.First().First();
        }
        /// <summary>
        /// Sampleに保持されている光沢データの１つめ
        /// </summary>
        public static ColorGloss? GetFirstColorGloss(Sample sample)
        {
            if (!HasGlossData(sample))
            {
                return null;
            }
            return sample.Data.PhysicalProperties.TryGet<ColorGloss>().First();
        }

        /// <summary>
        /// 分光情報を保持するSampleから、分光反射率情報のプロパティを返す
        /// </summary>
        public static IReadOnlyDictionary<PropertyCode, IProperty>? GetSpectrumProperty(Sample sample)
        {
            // A sample without spectrum data gives null here, and GetDisplayStringOfProperty turns
            // that into UNKNOWN.
            return GetFirstSpectrum(sample)?.Properties;
        }
        /// <summary>
        /// 分光情報を保持するSampleから、色値情報のプロパティを返す
        /// </summary>
        public static IReadOnlyDictionary<PropertyCode, IProperty>? GetColorBankProperty(Sample sample)
        {
            return GetFirstColorXyz(sample)?.Properties;
        }
        /// <summary>
        /// 光沢情報を保持するSampleから、光沢情報のプロパティを返す
        /// </summary>
        public static IReadOnlyDictionary<PropertyCode, IProperty>? GetGlossProperty(Sample sample)
        {
            return GetFirstColorGloss(sample)?.Properties;
        }

        /// <summary>
        /// 表示用に加工した文字列を返す
        /// </summary>
        public static string? GetDisplayStringOfProperty(
            IReadOnlyDictionary<PropertyCode, IProperty>? properties,
            PropertyCode key)
        {
            // This covers both a null dictionary and a missing key; for example,
            // GetDisplayStringOfProperty(null, PropertyCode.MeasurementDate) returns UNKNOWN.
            if (!IsPropertyExist(properties, key))
            {
                return UNKNOWN;
            }

            // The null-forgiving operator relies on IsPropertyExist returning false for a null
            // dictionary.
            var property = properties![key];


            // Date and inspection keys get type-specific strings that include an offset, but only
            // when the stored value is of the matching type.
            if (key == PropertyCode.MeasurementDate &&
                property as MeasuredDate is MeasuredDate measureDate)
            {
                return measureDate.DispStringWithDateOffset;
            }
            if (key == PropertyCode.WhiteCalibratedDate &&
                property as WhiteCalibratedDate is WhiteCalibratedDate whiteCalibratedDate)
            {
                return whiteCalibratedDate.DispStringWithDateOffset;
            }
            if (key == PropertyCode.GlossCalibratedDate &&
                property as GlossCalibratedDate is GlossCalibratedDate glossCalibratedDate)
            {
                return glossCalibratedDate.DispStringWithDateOffset;
            }
            if (key == PropertyCode.UserCalibratedDate &&
                property as UserCalibratedDate is UserCalibratedDate userCalibratedDate)
            {
                return userCalibratedDate.DispStringWithDateOffset;
            }

            if (key == PropertyCode.InspectionResult &&
                property as InspectionResult is InspectionResult inspectionResult)
            {
                return inspectionResult.DispString;
            }

            if (key == PropertyCode.InspectionDate &&
                property as InspectionDate is InspectionDate inspectionDate)
            {
                return inspectionDate.DispStringWithDataOffset;
            }
            // Any other key, or a special key whose value has an unexpected type, falls through to
            // the general display string.
            return property.DispString;
        }

        public static string GetDisplayStringOfUuid(Sample sample)
        {
            return sample.Data.UUID.AsString();
        }

        /// <summary>
        /// プロパティの存在チェックを行い、
        /// データが存在するか（Not Null）を返す
        /// </summary>
        /// <remarks>
        /// 存在はキーの存在の有無で判定する
        /// </remarks>
        public static bool IsPropertyExist(
            IReadOnlyDictionary<PropertyCode, IProperty>? properties,
            PropertyCode key)
        {
            if (properties == null)
            {
                return false;
            }
            if (!properties.ContainsKey(key))
            {
                return false;
            }
            return true;
        }

    }

}
