/*
 * Holds the result codes and buffer sizes used with the colour-management SDK, a helper that turns
 * an instrument-less result code into a return message, and a colour-space extension that wraps
 * the native CMMISDK_CalculateColor call. The returned function turns a spectral list, an
 * illuminant name and an observer angle into native enum ids and a wavelength range. It calls the
 * library and maps the three values it writes back into a dictionary keyed by the component names
 * of that colour space.
 */
using Dradevio.CMMISDK.API;
using System;
using System.Collections.Generic;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>結果コード: 未定義エラー (初期値)</summary>
        public const int UndefinedError = ErrorDefine.KmEr;

        /// <summary>結果コード: 内部エラー</summary>
        public const int InternalError = ErrorDefine.KmEr;

        /// <summary>結果コード: パラメータ不正</summary>
        public const int NoParameterError = ErrorDefine.KmErInvalidParameter;

        /// <summary>結果コード: 非対応機種</summary>
        public const int NotSupportedError = ErrorDefine.KmErNotSupported;

        /// <summary>グループリストの要素数 (CMMISDK_GroupList.group)</summary>
        public const int MaxGrupeListSize = 5;

        /// <summary>グループ数 (SIZE_GROUP)</summary>
        public const int GroupBufferSize = 5;

        /// <summary>グループ名称のバイト数 (SIZE_GROUP_NAME)</summary>
        public const int GroupNameBufferSize = 32;

        /// <summary>1グループあたりの名称数 (SIZE_GROUP_ALL / SIZE_GROUP)</summary>
        public const int ItemNameMaxCount = 10;

        /// <summary>選択できる閾値項目の最大数 (CMMISDK_ToleranceList.selected)</summary>
        public const int ToleranceIdMax = 14;

        /// <summary>パラメトリック係数の数 (CMMISDK_ParametricCoef.coef)</summary>
        public const int ParametricCoefCount = 3;

        /// <summary>API上の無効値</summary>
        public const int ApiDisabled = 0;

        /// <summary>API上のパラメトリック係数種別 dE94 SP</summary>
        public const int ApiParametricCoefTypeDeltaE94SP = (int)_CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP;

        /// <summary>
        /// 測定器番号の無い結果コードからリターンメッセージを作成します (警告は読みません)
        /// </summary>
        /// <param name="errorCode">結果コード</param>
        /// <returns>リターンメッセージ</returns>
        protected ReturnMessage ReturnMessageFromErrorCode(int errorCode)
        {
            // Passing null as the second argument selects the two-argument overload with no
            // instrument number supplied.
            return ReturnMessageFromErrorCode(errorCode, null);
        }
    }

    /// <summary>
    /// 色値計算の入力種別
    /// </summary>
    public enum GetColorValueType
    {
        /// <summary>分光反射率</summary>
        ERS_SPEC
    }

    /// <summary>
    /// 表色系ごとの色値計算
    /// </summary>
    public static class ColorSpaceExtensions
    {
        /// <summary>
        /// 分光データから表色系の色値を計算する関数を返します。
        /// 関数の引数は (入力種別, 分光データ, 光源名 (空はD65), 視野 (2 / 10)) です。
        /// 31点は400～700nm、それ以外は360～740nmとして計算し、失敗時は空の辞書を返します。
        /// </summary>
        /// <param name="colorSpace">表色系</param>
        /// <returns>色値計算関数</returns>
        public static Func<GetColorValueType, List<double>, string, int, Dictionary<string, double>> GetCalculationFunction(this ColorSpace colorSpace)
        {
            // The lambda captures colorSpace, so one function serves one colour space, while each
            // call builds its own dictionary and output array.
            return (valueType, specData, illuminantName, observerDegree) =>
            {
                // Every return path hands back this dictionary, so callers test for missing keys
                // rather than catching exceptions.
                var colorValue = new Dictionary<string, double>();
                // Only exactly 2 selects the 2° observer; 10, 0 or any other number gives the 10°
                // observer.
                var observer = observerDegree == 2 ? _CMMISDK_Observer.OBS_02 : _CMMISDK_Observer.OBS_10;
                var illuminant = _CMMISDK_Illuminant.ILL_D65;
                if (!string.IsNullOrEmpty(illuminantName))
                {
                    // The name is prefixed with "ILL_" and matched ignoring case, so "d65" becomes
                    // "ILL_d65" and parses to ILL_D65.
                    Enum.TryParse("ILL_" + illuminantName, true, out illuminant);
                }
                // A 31-point list is read as 400–700 nm in 10 nm steps ((700-400)/10+1 = 31); any
                // other count is passed as 360–740 nm, which at 10 nm is 39 points.
                int startWaveLength = specData.Count == 31 ? 400 : 360;
                int endWaveLength = specData.Count == 31 ? 700 : 740;
                var color = new double[3];
                // The native call fills color with three values whose meaning depends on
                // colorSpace; the input list is copied to an array for it.
                int errorCode = CMMISDK_JIG_API.CMMISDK_CalculateColor((int)observer, (int)illuminant, (int)colorSpace, startWaveLength, endWaveLength, specData.ToArray(), color);
                if (!ErrorDefine.IsNormalCode(errorCode))
                {
                    return colorValue;
                }
                // Only these five colour spaces get keys; for any other value the dictionary comes
                // back empty even when the native call succeeded.
                switch (colorSpace)
                {
                    case ColorSpace.COLOR_LAB:
                        colorValue[CommonDefine.L] = color[0];
                        colorValue[CommonDefine.a] = color[1];
                        colorValue[CommonDefine.b] = color[2];
                        break;
                    case ColorSpace.COLOR_LCH:
                        colorValue[CommonDefine.L] = color[0];
                        colorValue[CommonDefine.C] = color[1];
                        colorValue[CommonDefine.H] = color[2];
                        break;
                    case ColorSpace.COLOR_HLAB:
                        colorValue[CommonDefine.HL] = color[0];
                        colorValue[CommonDefine.Ha] = color[1];
                        colorValue[CommonDefine.Hb] = color[2];
                        break;
                    case ColorSpace.COLOR_YXY:
                        colorValue[CommonDefine.Y] = color[0];
                        colorValue[CommonDefine.x] = color[1];
                        colorValue[CommonDefine.y] = color[2];
                        break;
                    // Unlike Yxy, where Y is the first element, XYZ order puts Y in the second
                    // element.
                    case ColorSpace.COLOR_XYZ:
                        colorValue[CommonDefine.X] = color[0];
                        colorValue[CommonDefine.Y] = color[1];
                        colorValue[CommonDefine.Z] = color[2];
                        break;
                }
                return colorValue;
            };
        }
    }
}
