/*
 * Wraps the native SDK's UV-adjustment and user-illuminant calls for the single instrument
 * selected by the shared _instrumentNo field. Every method follows the same path: it declares a
 * fixed SDK method name and integer tag, converts enum arguments to int, and calls the SDK. It
 * then hands the raw code to ThrowExceptionIfCommandIsFailed, copies any ref results into out
 * parameters, and returns the code cast to ResultCodeEnum. Most calls go through CMMISDK_API, and
 * two go through CMMISDK_JIG_API. The user-illuminant methods also reshape the byte-array name on
 * the way in (padded or truncated to SIZE_UUID) and on the way out (all zero bytes removed).
 */
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// Cmmisdkを使うためのヘルパークラスです。
    /// </summary>
    public partial class CmmisdkAdaptor : IDisposable
    {
        /// <summary>
        /// Class name passed with each failure in this file, to label the error report.
        /// </summary>
        private const string className = nameof(CmmisdkAdaptor);

        /// <summary>
        /// CMMISDK_ClearUvAdjustInfo
        /// </summary>
        /// <returns></returns>
        public ResultCodeEnum ClearUvAdjustInfo()
        {
            // The method string, className and the integer tag below are the only context passed
            // to ThrowExceptionIfCommandIsFailed, so the string is kept equal to the SDK entry
            // point it reports on.
            const string method = "CMMISDK_ClearUvAdjustInfo";
            // The tag is a fixed constant per method, passed unchanged alongside the method name;
            // each method in this file declares its own distinct value.
            const int line = 1909;
            // _instrumentNo is the instance field every method here passes first; it picks the
            // instrument the call targets, and nothing in this file changes it.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_ClearUvAdjustInfo(_instrumentNo);
            // パラメータ等エラーならばここで抜ける
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // The cast does not validate the value: an SDK code with no matching ResultCodeEnum
            // member still comes back as that numeric enum value.
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetProfileForUvAdjust
        /// </summary>
        /// <param name="profileData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetProfileForUvAdjust(Dradevio.CMMISDK.API.CMMISDK_Data profileData)
        {
            const string method = "CMMISDK_SetProfileForUvAdjust";
            const int line = 1923;
            // C# requires the ref keyword to match the SDK signature, so the method passes its own
            // parameter; nothing read back through it is handed to the caller.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetProfileForUvAdjust(_instrumentNo, ref profileData);
            // パラメータ等エラーならばここで抜ける
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetEachProfileForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="profileData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetEachProfileForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            Dradevio.CMMISDK.API.CMMISDK_Data profileData)
        {
            const string method = "CMMISDK_SetEachProfileForUvAdjust";
            const int line = 1937;
            // The Each variants differ from the plain ones only by this extra argument; the enum
            // is cast to its underlying int, so an undefined specular value is forwarded as-is.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetEachProfileForUvAdjust(_instrumentNo, (int)specular, ref profileData);
            // パラメータ等エラーならばここで抜ける
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetProfileForUvAdjust
        /// </summary>
        /// <param name="profileData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetProfileForUvAdjust(out Dradevio.CMMISDK.API.CMMISDK_Data profileData)
        {
            const string method = "CMMISDK_GetProfileForUvAdjust";
            const int line = 1952;
            // A ref argument must be definitely assigned before the call, so a fresh instance is
            // created for the SDK to fill.
            var _profileData = new Dradevio.CMMISDK.API.CMMISDK_Data();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetProfileForUvAdjust(_instrumentNo, ref _profileData);
            // パラメータ等エラーならばここで抜ける
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // The out value is assigned only after the result check, so if
            // ThrowExceptionIfCommandIsFailed throws, the caller never sees a half-filled profile.
            profileData = _profileData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachProfileForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="profileData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachProfileForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            out Dradevio.CMMISDK.API.CMMISDK_Data profileData)
        {
            const string method = "CMMISDK_GetEachProfileForUvAdjust";
            const int line = 1968;
            var _profileData = new Dradevio.CMMISDK.API.CMMISDK_Data();
            // Same read as GetProfileForUvAdjust, but for one specular component chosen by the
            // int-cast enum.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetEachProfileForUvAdjust(_instrumentNo, (int)specular, ref _profileData);
            // パラメータ等エラーならばここで抜ける
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Assigned only once the check has passed, as in the other getters.
            profileData = _profileData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetWiForUvAdjust
        /// </summary>
        /// <param name="wiData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetWiForUvAdjust(Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex wiData)
        {
            const string method = "CMMISDK_SetWiForUvAdjust";
            const int line = 1983;
            // The WI index is sent by ref through the method's own parameter; the caller's
            // argument is only read here, and the method returns no data, only the result code.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetWiForUvAdjust(_instrumentNo, ref wiData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetEachWiForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="wiData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetEachWiForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex wiData)
        {
            const string method = "CMMISDK_SetEachWiForUvAdjust";
            const int line = 1997;
            // Same as SetWiForUvAdjust with the specular component inserted as the second SDK
            // argument.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetEachWiForUvAdjust(_instrumentNo, (int)specular, ref wiData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetWiForUvAdjust
        /// </summary>
        /// <param name="wiData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetWiForUvAdjust(out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex wiData)
        {
            const string method = "CMMISDK_GetWiForUvAdjust";
            const int line = 2012;
            // Freshly created so it can be passed by ref; any field the SDK does not write keeps
            // its default value.
            var _wiData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetWiForUvAdjust(_instrumentNo, ref _wiData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Reached only if the check did not throw.
            wiData = _wiData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachWiForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="wiData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachWiForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex wiData)
        {
            const string method = "CMMISDK_GetEachWiForUvAdjust";
            const int line = 2028;
            var _wiData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            // Per-component counterpart of GetWiForUvAdjust.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetEachWiForUvAdjust(_instrumentNo, (int)specular, ref _wiData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            wiData = _wiData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetTintForUvAdjust
        /// </summary>
        /// <param name="tintData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetTintForUvAdjust(Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex tintData)
        {
            const string method = "CMMISDK_SetTintForUvAdjust";
            const int line = 2043;
            // The tint setters reuse the CMMISDK_UvAdjustIndex type used by the WI and ISO
            // brightness calls; only the SDK entry point differs.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetTintForUvAdjust(_instrumentNo, ref tintData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetEachTintForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="tintData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetEachTintForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex tintData)
        {
            const string method = "CMMISDK_SetEachTintForUvAdjust";
            const int line = 2057;
            // Per-component tint set; specular goes in as its int value.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetEachTintForUvAdjust(_instrumentNo, (int)specular, ref tintData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetTintForUvAdjust
        /// </summary>
        /// <param name="tintData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetTintForUvAdjust(out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex tintData)
        {
            const string method = "CMMISDK_GetTintForUvAdjust";
            const int line = 2072;
            // Default-initialised holder for the SDK to fill.
            var _tintData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetTintForUvAdjust(_instrumentNo, ref _tintData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            tintData = _tintData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachTintForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="tintData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachTintForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex tintData)
        {
            const string method = "CMMISDK_GetEachTintForUvAdjust";
            const int line = 2088;
            var _tintData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            // Per-component tint read; the out value is assigned after the check below.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetEachTintForUvAdjust(_instrumentNo, (int)specular, ref _tintData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            tintData = _tintData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetIsoBrightnessForUvAdjust
        /// </summary>
        /// <param name="isoBData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetIsoBrightnessForUvAdjust(Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex isoBData)
        {
            const string method = "CMMISDK_SetIsoBrightnessForUvAdjust";
            const int line = 2103;
            // ISO brightness is set through the same index type as WI and tint.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetIsoBrightnessForUvAdjust(_instrumentNo, ref isoBData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetEachIsoBrightnessForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="isoBData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetEachIsoBrightnessForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex isoBData)
        {
            const string method = "CMMISDK_SetEachIsoBrightnessForUvAdjust";
            const int line = 2117;
            // Per-component ISO brightness set.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetEachIsoBrightnessForUvAdjust(_instrumentNo, (int)specular, ref isoBData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetIsoBrightnessForUvAdjust
        /// </summary>
        /// <param name="isoBData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetIsoBrightnessForUvAdjust(out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex isoBData)
        {
            const string method = "CMMISDK_GetIsoBrightnessForUvAdjust";
            const int line = 2132;
            // Fresh holder, passed by ref, copied to the out parameter only after the check.
            var _isoBData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetIsoBrightnessForUvAdjust(_instrumentNo, ref _isoBData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            isoBData = _isoBData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachIsoBrightnessForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="isoBData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachIsoBrightnessForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex isoBData)
        {
            const string method = "CMMISDK_GetEachIsoBrightnessForUvAdjust";
            const int line = 2148;
            var _isoBData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustIndex();
            // Per-component ISO brightness read.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetEachIsoBrightnessForUvAdjust(_instrumentNo, (int)specular, ref _isoBData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            isoBData = _isoBData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetGanzForUvAdjust
        /// </summary>
        /// <param name="ggData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetGanzForUvAdjust(Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG ggData)
        {
            const string method = "CMMISDK_SetGanzForUvAdjust";
            const int line = 2163;
            // Unlike the index setters, this one takes a CMMISDK_UvAdjustGG value.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetGanzForUvAdjust(_instrumentNo, ref ggData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetEachGanzForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="ggData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetEachGanzForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG ggData)
        {
            const string method = "CMMISDK_SetEachGanzForUvAdjust";
            const int line = 2177;
            // Per-component Ganz set, same argument order as the other Each setters: instrument,
            // specular as int, then data by ref.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetEachGanzForUvAdjust(_instrumentNo, (int)specular, ref ggData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetGanzForUvAdjust
        /// </summary>
        /// <param name="ggData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetGanzForUvAdjust(out Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG ggData)
        {
            const string method = "CMMISDK_GetGanzForUvAdjust";
            const int line = 2192;
            // Fresh CMMISDK_UvAdjustGG for the SDK to fill.
            var _ggData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetGanzForUvAdjust(_instrumentNo, ref _ggData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            ggData = _ggData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachGanzForUvAdjust
        /// </summary>
        /// <param name="specular"></param>
        /// <param name="ggData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachGanzForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_SpecularComponent specular,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG ggData)
        {
            const string method = "CMMISDK_GetEachGanzForUvAdjust";
            const int line = 2208;
            var _ggData = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustGG();
            // Per-component Ganz read.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetEachGanzForUvAdjust(_instrumentNo, (int)specular, ref _ggData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            ggData = _ggData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetDataForUvAdjust
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="num"></param>
        /// <param name="fullData"></param>
        /// <param name="cutData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetDataForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_UvAdjustDataType dataType,
            int num,
            Dradevio.CMMISDK.API.CMMISDK_Data fullData,
            Dradevio.CMMISDK.API.CMMISDK_Data cutData)
        {
            const string method = "CMMISDK_SetDataForUvAdjust";
            const int line = 2225;
            // dataType is forwarded as its int value and num unchanged; no range check happens
            // here, so an out-of-range num is left for the SDK to reject through its return code.
            // fullData is passed before cutData, matching the getter's order.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetDataForUvAdjust(_instrumentNo, (int)dataType,
                num, ref fullData, ref cutData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetDataForUvAdjust
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="num"></param>
        /// <param name="fullData"></param>
        /// <param name="cutData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetDataForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_UvAdjustDataType dataType,
            int num,
            out Dradevio.CMMISDK.API.CMMISDK_Data fullData,
            out Dradevio.CMMISDK.API.CMMISDK_Data cutData)
        {
            const string method = "CMMISDK_GetDataForUvAdjust";
            const int line = 2243;
            // Two separate holders are created so the full and cut results cannot alias each
            // other.
            var _fullData = new Dradevio.CMMISDK.API.CMMISDK_Data();
            var _cutData = new Dradevio.CMMISDK.API.CMMISDK_Data();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetDataForUvAdjust(_instrumentNo, (int)dataType,
                num, ref _fullData, ref _cutData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Both outs are assigned together only after the check, so a failed call never yields
            // one filled and one empty value.
            fullData = _fullData;
            cutData = _cutData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_PerformUvAdjust
        /// </summary>
        /// <param name="cond"></param>
        /// <returns></returns>
        public ResultCodeEnum PerformUvAdjust(Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust cond)
        {
            const string method = "CMMISDK_PerformUvAdjust";
            const int line = 2259;
            // Only the int value of cond is passed; the adjustment works on whatever the SDK
            // already holds for this instrument.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_PerformUvAdjust(_instrumentNo, (int)cond);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_PerformUvAdjustUsingData
        /// </summary>
        /// <param name="cond"></param>
        /// <returns></returns>
        public ResultCodeEnum PerformUvAdjustUsingData(Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust cond)
        {
            const string method = "CMMISDK_PerformUvAdjustUsingData";
            const int line = 2273;
            // Takes the same condition type as PerformUvAdjust but calls a separate SDK entry
            // point; both forward cond only as its int value.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_PerformUvAdjustUsingData(_instrumentNo, (int)cond);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_ClearCoefForUvAdjust
        /// </summary>
        /// <returns></returns>
        public ResultCodeEnum ClearCoefForUvAdjust()
        {
            const string method = "CMMISDK_ClearCoefForUvAdjust";
            const int line = 2285;
            // Takes no arguments besides the instrument number.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_ClearCoefForUvAdjust(_instrumentNo);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetCoefForUvAdjust
        /// </summary>
        /// <param name="measArea"></param>
        /// <param name="dataType"></param>
        /// <param name="cond"></param>
        /// <param name="coef"></param>
        /// <returns></returns>
        public ResultCodeEnum SetCoefForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_MeasArea measArea,
            Dradevio.CMMISDK.API._CMMISDK_UvAdjustDataType dataType,
            Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust cond,
            Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef coef)
        {
            const string method = "CMMISDK_SetCoefForUvAdjust";
            const int line = 2301;
            // The three enums are cast to int and passed in the order measArea, dataType, cond,
            // with coef last by ref.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetCoefForUvAdjust(_instrumentNo,
                (int)measArea, (int)dataType, (int)cond, ref coef);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetCoefForUvAdjust
        /// </summary>
        /// <param name="measArea"></param>
        /// <param name="dataType"></param>
        /// <param name="cond"></param>
        /// <param name="coef"></param>
        /// <returns></returns>
        public ResultCodeEnum GetCoefForUvAdjust(Dradevio.CMMISDK.API._CMMISDK_MeasArea measArea,
            Dradevio.CMMISDK.API._CMMISDK_UvAdjustDataType dataType,
            out Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust cond,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef coef)
        {
            const string method = "CMMISDK_GetCoefForUvAdjust";
            const int line = 2319;
            var _coef = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef();
            // Starts at 0; if the SDK leaves it unwritten, cond comes back as the enum member
            // whose value is 0.
            int _cond = 0;
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetCoefForUvAdjust(_instrumentNo,
                (int)measArea, (int)dataType, ref _cond, ref _coef);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // A plain cast with no Enum.IsDefined check, so an unlisted code from the SDK passes
            // through as a numeric enum value.
            cond = (Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust)_cond;
            coef = _coef;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetUserIlluminant
        /// </summary>
        /// <param name="userIlluminantData"></param>
        /// <returns></returns>
        public ResultCodeEnum SetUserIlluminant(Dradevio.CMMISDK.API.CMMISDK_UserIlluminant userIlluminantData)
        {
            const string method = "CMMISDK_SetUserIlluminant";
            const int line = 2338;
            // The name is rebuilt as a zero-filled array of exactly SIZE_UUID bytes before it is
            // sent.
            var param = new byte[SIZE_UUID];
            // Copies at most SIZE_UUID bytes: a 3-byte name fills the first three slots and leaves
            // the rest zero, while a longer name is cut at SIZE_UUID. A null name throws
            // NullReferenceException when its Length is read, before any SDK call.
            Array.Copy(userIlluminantData.name, param, Math.Min(param.Length, userIlluminantData.name.Length));
            // The padded array replaces the name on the value passed to the SDK.
            userIlluminantData.name = param;
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetUserIlluminant(_instrumentNo, ref userIlluminantData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_SetUserIlluminantMulti
        /// </summary>
        /// <param name="userIlluminantData"></param>
        /// <param name="inNum"></param>
        /// <returns></returns>
        public ResultCodeEnum SetUserIlluminantMulti(Dradevio.CMMISDK.API.CMMISDK_UserIlluminant userIlluminantData, int inNum)
        {
            const string method = "CMMISDK_SetUserIlluminantMulti";
            const int line = 2355;
            // Same fixed-length padding as SetUserIlluminant.
            var param = new byte[SIZE_UUID];
            // Shorter names are zero-filled and longer ones truncated to SIZE_UUID bytes.
            Array.Copy(userIlluminantData.name, param, Math.Min(param.Length, userIlluminantData.name.Length));
            userIlluminantData.name = param;
            // inNum is forwarded unchanged as the second argument; this method does no range check
            // on it.
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_SetUserIlluminantMulti(_instrumentNo, inNum, ref userIlluminantData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetUserIlluminant
        /// </summary>
        /// <param name="userIlluminantData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetUserIlluminant(out Dradevio.CMMISDK.API.CMMISDK_UserIlluminant userIlluminantData)
        {
            const string method = "CMMISDK_GetUserIlluminant";
            const int line = 2368;
            // Fresh holder for the SDK to fill by ref.
            var _userIlluminantData = new Dradevio.CMMISDK.API.CMMISDK_UserIlluminant();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetUserIlluminant(_instrumentNo, ref _userIlluminantData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Every zero byte is dropped, not only trailing ones: {0x41, 0x00, 0x42, 0x00, 0x00}
            // becomes {0x41, 0x42}. This is the inverse of the padding done by the setters. If
            // name is still null after the call, Where throws ArgumentNullException.
            _userIlluminantData.name = _userIlluminantData.name.Where(x => x != 0).ToArray();
            userIlluminantData = _userIlluminantData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetUserIlluminantMulti
        /// </summary>
        /// <param name="inNum"></param>
        /// <param name="userIlluminantData"></param>
        /// <returns></returns>
        public ResultCodeEnum GetUserIlluminantMulti(int inNum, out Dradevio.CMMISDK.API.CMMISDK_UserIlluminant userIlluminantData)
        {
            const string method = "CMMISDK_GetUserIlluminantMulti";
            const int line = 2386;
            // Same as GetUserIlluminant, but inNum selects which entry the SDK reads.
            var _userIlluminantData = new Dradevio.CMMISDK.API.CMMISDK_UserIlluminant();
            var ret = Dradevio.CMMISDK.API.CMMISDK_API.CMMISDK_GetUserIlluminantMulti(_instrumentNo, inNum, ref _userIlluminantData);
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Same zero-byte stripping as GetUserIlluminant, so the result length can be anything
            // from 0 up to the array the SDK returned.
            _userIlluminantData.name = _userIlluminantData.name.Where(x => x != 0).ToArray();
            userIlluminantData = _userIlluminantData;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetEachCoefForUvAdjust
        /// </summary>
        /// <param name="inArea"></param>
        /// <param name="inType"></param>
        /// <param name="inUv"></param>
        /// <param name="outCond"></param>
        /// <param name="outCoef"></param>
        /// <returns></returns>
        public ResultCodeEnum GetEachCoefForUvAdjust(
            Dradevio.CMMISDK.API._CMMISDK_MeasArea inArea,
            Dradevio.CMMISDK.API._CMMISDK_UvAdjustDataType inType,
            Dradevio.CMMISDK.API._CMMISDK_Uv inUv,
            out Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust outCond,
            out Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef outCoef
            )
        {
            const string method = "CMMISDK_GetEachCoefForUvAdjust";
            const int line = 2409;
            // Default-initialised coefficient holder for the SDK to fill.
            var _outCoef = new Dradevio.CMMISDK.API.CMMISDK_UvAdjustCoef();
            // The condition comes back as a raw int and is converted to the enum after the check.
            var _outcond = 0;
            // Unlike most calls in this file, this one goes through CMMISDK_JIG_API. It takes the
            // extra inUv selector after area and type, and each enum is passed as its int value.
            var ret = Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetEachCoefForUvAdjust(
                _instrumentNo,
                (int)inArea,
                (int)inType,
                (int)inUv,
                ref _outcond,
                ref _outCoef
            );
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Enum.ToObject gives the same result as the direct cast used in GetCoefForUvAdjust.
            // It does no validation, so an undefined condition code is returned as a numeric enum
            // value.
            outCond = (Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust)Enum.ToObject(typeof(Dradevio.CMMISDK.API._CMMISDK_CondUvAdjust), _outcond);
            outCoef = _outCoef;
            return (ResultCodeEnum)ret;
        }

        /// <summary>
        /// CMMISDK_GetTraceabilityForUvAdjust
        /// </summary>
        /// <param name="outNum"></param>
        /// <returns></returns>
        public ResultCodeEnum GetTraceabilityForUvAdjust(out int outNum)
        {
            const string method = "CMMISDK_GetTraceabilityForUvAdjust";
            const int line = 2426;
            // Starts at 0; the caller gets 0 back if the SDK does not write it.
            var _outNum = 0;
            // Also routed through CMMISDK_JIG_API; the only result is a single int written by ref.
            var ret = Dradevio.CMMISDK.API.CMMISDK_JIG_API.CMMISDK_GetTraceabilityForUvAdjust(
                _instrumentNo,
                ref _outNum
            );
            ThrowExceptionIfCommandIsFailed(ret, method, className, line);
            // Copied to the out parameter only after the check has passed.
            outNum = _outNum;
            return (ResultCodeEnum)ret;
        }
    }
}
