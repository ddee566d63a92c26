/*
 * Wraps a native color calculation library, reached through CalcColorAdapter, in static methods
 * that turn target and sample measurements into evaluation results, invert color values back to
 * XYZ, manage user equations and compute an ITA angle. Before a calculation, InitializeOnce
 * prepares the library. Then, under one static lock, the code registers the observer and
 * illuminant, target, sample and optional parameters, runs a single library calculation and
 * converts the first returned entry. Managed arrays given to the library are pinned with GCHandles
 * collected in a list. The caller frees that list in a finally block, after the user illuminant
 * ids are cleared. A non-success library code becomes an exception, so no partial result is
 * returned.
 */
using Selretec.ColorCore;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DradeVio.Welrevel.Libs.Core.Color
{
    /// <summary>
    /// 計算ライブラリのラップクラス
    /// </summary>    
    public static class CalcColor
    {
        #region 単体計算

        /// <summary>
        /// Guards initialization and every set-then-calculate sequence. The library holds the
        /// observer, illuminant, target and sample as global state, so two threads interleaving
        /// their set calls would mix each other's inputs.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// Becomes true only after Calc_Initialize and both Set calls have succeeded. If either Set
        /// call throws, the flag stays false and the next call runs the whole initialization again.
        /// </summary>
        private static bool _initialized = false;

        /// <summary>
        /// Clac_Initializeを呼び出す。
        /// </summary>
        public static void InitializeOnce()
        {
            // Once the flag is true, callers skip the lock and the library calls entirely, so the
            // check costs nothing after the first successful run.
            if (!_initialized)
            {
                lock (_lock)
                {
                    CalcColorAdapter.Calc_Initialize();

                    // Both settings are applied right after Calc_Initialize. Any code other than
                    // Success is thrown as a CalcColorException that carries that code, and
                    // initialization is left unfinished.
                    CalcErrorCode error = CalcColorAdapter.Calc_SetBusinessUnit(Selretec.ColorCore.BusinessUnit.Object);
                    if (error != CalcErrorCode.Success)
                    {
                        throw new CalcColorException(error);
                    }

                    error = CalcColorAdapter.Calc_SetSoftwareVariation(SoftwareVariation.All);
                    if (error != CalcErrorCode.Success)
                    {
                        throw new CalcColorException(error);
                    }

                    _initialized = true;
                }
            }
        }

        /// <summary>
        /// Does not use the native library; the stored gloss value is converted to a numerical
        /// result as it is.
        /// </summary>
        public static IEvaluationResult CalculateGloss(ColorGloss sample)
        {
            WelrevelAssert.Assert(sample != null);
            return sample.Value.ToNumericalEvaluationResult();
        }

        /// <summary>
        /// Gives sample minus target. For example, target 80.0 and sample 83.5 give 3.5, and
        /// swapping them would give -3.5.
        /// </summary>
        public static IEvaluationResult CalculateGlossDiff(ColorGloss target, ColorGloss sample)
        {
            WelrevelAssert.Assert(target != null);
            WelrevelAssert.Assert(sample != null);
            return (sample.Value - target.Value).ToNumericalEvaluationResult();
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="color"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult Calculate(ICalculableData sample, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(sample != null);

            // The caller's color number is turned into a library id before use; for example, 5
            // becomes 10005. The null target tells CalculateImpl to skip target registration, so
            // the result depends on the sample alone.
            int id = CalcId(color);
            return CalculateImpl(null, sample, id, condition, calcParam);
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="target"></param>
        /// <param name="sample"></param>
        /// <param name="color"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult Calculate(ICalculableData target, ICalculableData sample, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(target != null);
            WelrevelAssert.Assert(sample != null);

            // Same translation as the sample-only overload, but the target is registered first at
            // data number 0, so the library can relate the sample to it.
            int id = CalcId(color);
            return CalculateImpl(target, sample, id, condition, calcParam);
        }

        /// <summary>
        /// Takes two observation conditions instead of a CalcParam. The primary one goes to
        /// observer/illuminant slot 0 and the secondary one to slot 1, and no calculation
        /// parameters are set.
        /// </summary>
        public static IEvaluationResult Calculate(ICalculableData target, ICalculableData sample, int color, ObservationConditionItem primaryCondition, ObservationConditionItem secondaryCondition)
        {
            WelrevelAssert.Assert(target != null);
            WelrevelAssert.Assert(sample != null);
            WelrevelAssert.Assert(primaryCondition != null);
            WelrevelAssert.Assert(secondaryCondition != null);

            int id = CalcId(color);
            return CalculateImpl(target, sample, id, primaryCondition, secondaryCondition);
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="samples"></param>
        /// <param name="color"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult Calculate(IReadOnlyList<ICalculableData> samples, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(samples != null);

            // The list overloads go to the list form of CalculateImpl, which registers every item
            // at its own index and calculates through CalculateSpecial.
            int id = CalcId(color);
            return CalculateImpl(null, samples, id, condition, calcParam);
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="targets"></param>
        /// <param name="samples"></param>
        /// <param name="color"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult Calculate(IReadOnlyList<ICalculableData> targets, IReadOnlyList<ICalculableData> samples, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(targets != null);
            WelrevelAssert.Assert(samples != null);

            int id = CalcId(color);
            // Targets and samples are numbered separately from 0, so the first target and the
            // first sample both use number 0.
            return CalculateImpl(targets, samples, id, condition, calcParam);
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="sample"></param>
        /// <param name="color"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult CalculateSpectral(Spectrum sample, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(sample != null);
            // Spectral overloads pass color to the library unchanged, without CalcId, so it must
            // already be a spectral list item id; the assertion checks this.
            WelrevelAssert.Assert(SpectralListItem.IsSpectralListItem(color));

            return CalculateImpl(null, sample, color, condition, calcParam);
        }

        /// <summary>
        /// 測色計算
        /// </summary>
        /// <param name="target"></param>
        /// <param name="sample"></param>
        /// <param name="condition"></param>
        /// <param name="calcParam"></param>
        /// <returns></returns>
        public static IEvaluationResult CalculateSpectral(Spectrum target, Spectrum sample, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            WelrevelAssert.Assert(target != null);
            WelrevelAssert.Assert(sample != null);
            WelrevelAssert.Assert(SpectralListItem.IsSpectralListItem(color));

            // Like the non-spectral target/sample overload, but a Spectrum is passed directly and
            // the id is not translated.
            return CalculateImpl(target, sample, color, condition, calcParam);
        }

        #endregion

        /// <summary>
        /// 測色値からXYZ値を算出
        /// </summary>
        /// <param name="baseData"></param>
        /// <returns></returns>
        public static ColorXYZ CalculateInvert(int color, ObservationConditionItem condition, double[] baseData)
        {
            // baseData must hold exactly three values, because CalculateInvertColor reads three
            // inputs through a pointer to its first element.
            WelrevelAssert.Assert(condition != null);
            WelrevelAssert.Assert(baseData.Length == 3);

            var xyz = CalculateInvertImpl(color, condition, baseData);

            // For id 1202 the inversion runs twice. The three outputs of the first pass are fed as
            // input to a second pass with id 1101 under the same condition, and only that second
            // result is returned.
            if (IsConvertedToLab(color))
            {
                double[] labValue = { xyz.X, xyz.Y, xyz.Z };
                xyz = CalculateInvertImpl(1101, condition, labValue);
            }
            return xyz;
        }

        /// <summary>
        /// Only 1202 selects the two-pass inversion; every other id is inverted once.
        /// </summary>
        private static bool IsConvertedToLab(int color)
        {
            return color == 1202;
        }

        #region 計算式計算

        /// <summary>
        /// 計算式エントリ
        /// </summary>
        /// <param name="id"></param>
        /// <param name="equation"></param>
        public static void SetUserEquation(int id, string equation)
        {
            // The id is forwarded unchanged, without CalcId. A failure becomes a
            // WelrevelApplicationException keyed by the function name; the library error code is
            // not kept.
            WelrevelAssert.Assert(equation != string.Empty);
            CalcErrorCode error = CalcColorAdapter.Calc_SetUserEquation(id, equation);
            if (error != CalcErrorCode.Success)
            {
                throw new WelrevelApplicationException("Calc_SetUserEquation", "");
            }
        }

        /// <summary>
        /// 計算式取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="equation"></param>
        public static void GetUserEquation(int id, ref string equation)
        {
            // equation starts as empty before the library writes into it. On failure the method
            // throws instead of returning.
            equation = string.Empty;
            CalcErrorCode error = CalcColorAdapter.Calc_GetUserEquation(id, ref equation);
            if (error != CalcErrorCode.Success)
            {
                throw new WelrevelApplicationException("Calc_GetUserEquation", "");
            }
        }

        /// <summary>
        /// 計算式クリア
        /// </summary>
        /// <param name="id"></param>
        public static void ClearUserEquation(int id)
        {
            CalcErrorCode error = CalcColorAdapter.Calc_ClearUserEquation(id);
            if (error != CalcErrorCode.Success)
            {
                throw new WelrevelApplicationException("Calc_ClearUserEquation", "");
            }
        }

        /// <summary>
        /// 計算式を使用して計算
        /// </summary>
        /// <param name="id"></param>
        /// <param name="result"></param>
        public static void CalculateUserEquation(int id, ref IEvaluationResult result)
        {
            // The condition is fixed to D65 and a 10-degree observer, whatever the caller's data
            // was measured with. silType is passed to the library as it is.
            InitializeOnce();

            int silType = 1;

            List<GCHandle> handles = new List<GCHandle>();
            try
            {
                // The observer and illuminant are shared library state, so setting them and
                // calculating run under the same lock as the Calculate overloads.
                lock (_lock)
                {
                    // 協議体を上書きするためデフォルトは読み取り計測値を設定する
                    ObservationConditionItem condition = new ObservationConditionItem()
                    {
                        Illuminant = IlluminantEnum.D65,
                        Observer = ObserverEnum.Deg10
                    };
                    // Unlike CalculateImpl, this path does not clear the observer, target or
                    // sample data first. The equation is calculated against whatever data the
                    // library currently holds, with only the observer and illuminant replaced.
                    SetObserverAndIlluminant(condition, ref handles);

                    Selretec.ColorCore.CalculateColorHelper.ColorResult ccResult = new Selretec.ColorCore.CalculateColorHelper.ColorResult() { Id = id };
                    Selretec.ColorCore.CalculateColorHelper.ColorResult[] list = new Selretec.ColorCore.CalculateColorHelper.ColorResult[1] { ccResult };

                    // Success_UE is accepted as success, just as in the normal calculations. Any
                    // other code is thrown with its name as the message.
                    CalcErrorCode error = CalcColorAdapter.Calc_CalculateUserEquation(CalcMode.Sample, id, silType, ref list);
                    if (error != CalcErrorCode.Success && error != CalcErrorCode.Success_UE)
                    {
                        throw new CalcColorException(error, error.ToString() ?? "");
                    }

                    result = list[0].ToEvaluationResult();
                }
            }
            finally
            {
                lock (_lock)
                {
                    // Clears user illuminant id 40 as every other path does, even though the fixed
                    // D65 condition never registers one here.
                    CalcColorAdapter.Calc_ClearUserIlluminant(40);
                }
                foreach (GCHandle item in handles)
                {
                    item.Free();
                }
            }
        }

        /// <summary>
        /// 計算式を使用して計算するセンサのスペクトルを設定
        /// </summary>
        public static void SetDataForUserEquation()
        {
        }

        #endregion

        #region 計算実装

        /// <summary>
        /// Clears observer/illuminant, target and sample data, then sets them in this order:
        /// condition, target, sample, parameters. It runs one calculation and throws
        /// CalculationFailedApplicationException if no result was produced.
        /// </summary>
        private static IEvaluationResult CalculateImpl(ICalculableData? target, ICalculableData sample, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            InitializeOnce();

            IEvaluationResult? result = null;

            List<GCHandle> handles = new List<GCHandle>();
            try
            {
                lock (_lock)
                {
                    // Clearing first keeps data from an earlier call out of this one. For example,
                    // a target left by a target/sample calculation would otherwise still be
                    // registered for a later sample-only calculation.
                    CalcColorAdapter.Calc_ClearObserverAndIlluminant();
                    CalcColorAdapter.Calc_ClearTargetData();
                    CalcColorAdapter.Calc_ClearSampleData();

                    // 分光表色系以外の場合(値の取得に照明と視野が不要)
                    if (condition is not NoObservationConditionItem)
                    {
                        SetObserverAndIlluminant(condition, ref handles);
                    }
                    if (target is not null)
                    {
                        SetTarget(target, ref handles);
                    }
                    SetSample(sample, ref handles);

                    // An empty parameter array means no parameters are sent; any non-empty array
                    // is pinned and passed with its capability id.
                    if (calcParam.CalcParams.Length != 0)
                    {
                        SetCalcParame(calcParam, ref handles);
                    }

                    CalculateNormalColor(color, ref result);
                }
            }
            finally
            {
                // Slot 40 is cleared and every pin is released here, even when a step above
                // throws. The clearing takes the lock again, so it cannot wipe the user illuminant
                // of a calculation that another thread has started meanwhile. The pins must not be
                // freed before the native calculation has finished, because the library reads the
                // data through pointers set earlier.
                lock (_lock)
                {
                    CalcColorAdapter.Calc_ClearUserIlluminant(40);
                }
                foreach (GCHandle item in handles)
                {
                    item.Free();
                }
            }

            // A null result is never returned; it is turned into an exception after the pins have
            // been released.
            if (result == null)
            {
                throw new CalculationFailedApplicationException("CalculationFail", "");
            }

            return result;
        }

        /// <summary>
        /// The list form registers every target and sample at its list index; for example, three
        /// samples go to numbers 0, 1 and 2. The result comes from CalculateSpecial, and this form
        /// has no separate null check.
        /// </summary>
        private static IEvaluationResult CalculateImpl(IReadOnlyList<ICalculableData>? targets, IReadOnlyList<ICalculableData> samples, int color, ObservationConditionItem condition, CalcParam calcParam)
        {
            InitializeOnce();

            IEvaluationResult? result = null;

            List<GCHandle> handles = new List<GCHandle>();
            try
            {
                lock (_lock)
                {
                    CalcColorAdapter.Calc_ClearObserverAndIlluminant();
                    CalcColorAdapter.Calc_ClearTargetData();
                    CalcColorAdapter.Calc_ClearSampleData();

                    // 分光表色系以外の場合(値の取得に照明と視野が不要)
                    if (condition is not NoObservationConditionItem)
                    {
                        SetObserverAndIlluminant(condition, ref handles);
                    }
                    if (targets is not null)
                    {
                        // Select pairs each item with its position, so the index passed to
                        // SetTarget matches the item's place in the list.
                        foreach ((ICalculableData target, int index) in targets.Select((target, index) => (target, index)))
                        {
                            SetTarget(target, ref handles, index);
                        }
                    }

                    foreach ((ICalculableData sample, int index) in samples.Select((sample, index) => (sample, index)))
                    {
                        SetSample(sample, ref handles, index);
                    }

                    if (calcParam.CalcParams.Length != 0)
                    {
                        SetCalcParame(calcParam, ref handles);
                    }

                    CalculateSpecial(color, ref result);
                }
            }
            finally
            {
                lock (_lock)
                {
                    CalcColorAdapter.Calc_ClearUserIlluminant(40);
                }
                foreach (GCHandle item in handles)
                {
                    item.Free();
                }
            }

            return result;
        }

        /// <summary>
        /// Registers both conditions, at slots 0 and 1, before the target and sample, then runs the
        /// normal single-result calculation.
        /// </summary>
        private static IEvaluationResult CalculateImpl(ICalculableData target, ICalculableData sample, int color, ObservationConditionItem primaryCondition, ObservationConditionItem secondaryCondition)
        {
            InitializeOnce();

            IEvaluationResult? result = null;

            List<GCHandle> handles = new List<GCHandle>();
            try
            {
                lock (_lock)
                {
                    CalcColorAdapter.Calc_ClearObserverAndIlluminant();
                    CalcColorAdapter.Calc_ClearTargetData();
                    CalcColorAdapter.Calc_ClearSampleData();

                    SetObserverAndIlluminant(primaryCondition, ref handles, 0);
                    SetObserverAndIlluminant(secondaryCondition, ref handles, 1);
                    if (target is not null)
                    {
                        SetTarget(target, ref handles, 0);
                    }
                    SetSample(sample, ref handles, 0);

                    CalculateNormalColor(color, ref result);
                }
            }
            finally
            {
                lock (_lock)
                {
                    // Both user illuminant ids are cleared, because slot 0 may have used id 40 and
                    // slot 1 id 41.
                    CalcColorAdapter.Calc_ClearUserIlluminant(40);
                    CalcColorAdapter.Calc_ClearUserIlluminant(41);
                }
                foreach (GCHandle item in handles)
                {
                    item.Free();
                }
            }

            if (result == null)
            {
                throw new CalculationFailedApplicationException("CalculationFail", "");
            }

            return result;
        }

        /// <summary>
        /// Does not clear target or sample data. It only sets the observer and illuminant, unless
        /// the condition is NoObservationConditionItem, then inverts under the lock so that no
        /// other calculation can change that setting in between.
        /// </summary>
        private static ColorXYZ CalculateInvertImpl(int color, ObservationConditionItem condition, double[] baseData)
        {
            InitializeOnce();

            ColorXYZ? xyz = null;

            List<GCHandle> handles = new List<GCHandle>();
            try
            {
                lock (_lock)
                {
                    // 分光表色系以外の場合(値の取得に照明と視野が不要)
                    if (condition is not NoObservationConditionItem)
                    {
                        SetObserverAndIlluminant(condition, ref handles);
                    }

                    CalculateInvertColor(color, condition, baseData, out xyz);
                }
            }
            finally
            {
                lock (_lock)
                {
                    CalcColorAdapter.Calc_ClearUserIlluminant(40);
                }
                foreach (GCHandle item in handles)
                {
                    item.Free();
                }
            }

            // A missing XYZ value becomes CalculationFailedApplicationException rather than a null
            // return.
            if (xyz == null)
            {
                throw new CalculationFailedApplicationException("CalculationFail", "");
            }

            return xyz;
        }

        #endregion

        #region ライブラリ計算

        /// <summary>
        /// 協議体、照明設定
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="handles"></param>
        /// <param name="index"></param>
        /// <exception cref="CalcColorException"></exception>
        private static void SetObserverAndIlluminant(ObservationConditionItem condition, ref List<GCHandle> handles, short index = 0)
        {
            CalcErrorCode error;
            // For a USER illuminant with attached spectral data, the mapped value is replaced by a
            // user illuminant id. A USER illuminant without data keeps the mapped value.
            short illuminant = condition.Illuminant.MapToCalcColor();
            if (condition.Illuminant == IlluminantEnum.USER && condition.UserIlluminant != null)
            {
                // Each observer/illuminant slot has its own user illuminant id, 40 for slot 0 and
                // 41 for slot 1, so a secondary user illuminant does not replace the primary one.
                illuminant = (short)(40 + index);

                // That id is emptied before the new user illuminant is registered, so a spectrum
                // left over from an earlier call is not reused.
                CalcColorAdapter.Calc_ClearUserIlluminant(illuminant);

                // ユーザ照明のポインタは関数外では取り出せないので固定する必要がある
                var pinnedArray = GCHandle.Alloc(
                    condition.UserIlluminant.DataList.Select(a => a.Spectrum).ToArray(),
                    GCHandleType.Pinned);
                // ToArray creates a new array of the spectrum values in DataList order. Its pin
                // goes into the caller's list, so it stays fixed until the caller's finally block
                // frees it after the calculation.
                handles.Add(pinnedArray);

                unsafe
                {
                    double* p = (double*)pinnedArray.AddrOfPinnedObject().ToPointer();
                    // The struct describes the spectrum as running from 360 to 780 with pitch 5,
                    // which is 85 points (360, 365, ..., 780). The struct itself is pinned too,
                    // because the library receives a pointer to it rather than a copy.
                    var pinnedStruct = GCHandle.Alloc(
                        new Selretec.ColorCore.CalculateColorHelper.CalcUserIlluminantData
                        {
                            bu = 0,
                            wl_sp = 360,
                            wl_ep = 780,
                            wl_pitch = 5,
                            p_data = p,
                        },
                        GCHandleType.Pinned);

                    handles.Add(pinnedStruct);

                    Selretec.ColorCore.CalculateColorHelper.CalcUserIlluminantData* ptrPin = (Selretec.ColorCore.CalculateColorHelper.CalcUserIlluminantData*)pinnedStruct.AddrOfPinnedObject().ToPointer();
                    CalcColorAdapter.Calc_SetUserIlluminant(illuminant, ptrPin);
                }
            }

            // index selects the slot, 0 unless a second condition is being set. The observer is
            // mapped separately, and any code other than Success throws.
            error = CalcColorAdapter.Calc_SetObserverAndIlluminant(index, condition.Observer.MapToCalcColor(), illuminant);
            if (error != CalcErrorCode.Success)
            {
                throw new CalcColorException(error);
            }
        }

        /// <summary>
        /// 基準測色データの設定
        /// </summary>
        /// <param name="data"></param>
        /// <param name="handles"></param>
        /// <exception cref="CalcColorException"></exception>
        private static void SetTarget(ICalculableData data, ref List<GCHandle> handles, int num = 0)
        {
            // SetTarget and SetSample differ only in the adapter function they hand to
            // SetMeasuredData. num selects which target or sample number receives the data.
            SetColorDataFunc setColorDataFunc = CalcColorAdapter.Calc_SetTargetData;
            SetMeasuredData(data, ref handles, setColorDataFunc, num);
        }

        /// <summary>
        /// 計測測色データの設定
        /// </summary>
        /// <param name="data"></param>
        /// <param name="handles"></param>
        /// <exception cref="CalcColorException"></exception>
        private static void SetSample(ICalculableData data, ref List<GCHandle> handles, int num = 0)
        {
            SetColorDataFunc setColorDataFunc = CalcColorAdapter.Calc_SetSampleData;
            SetMeasuredData(data, ref handles, setColorDataFunc, num);
        }

        /// <summary>
        /// 測色データ設定
        /// </summary>
        /// <param name="data"></param>
        /// <param name="handles"></param>
        /// <param name="setColorDataFunc"></param>
        /// <exception cref="CalcColorException"></exception>
        private static void SetMeasuredData(ICalculableData data, ref List<GCHandle> handles, SetColorDataFunc setColorDataFunc, int num)
        {
            // The data array is pinned and its handle recorded before the set call. If that call
            // fails and throws, the caller's finally block still frees the pin.
            Selretec.ColorCore.CalculateColorHelper.DataInfo dataInfo = ToDataInfo(data, ref handles);
            CalcErrorCode error = setColorDataFunc(num, ref dataInfo);
            if (error != CalcErrorCode.Success)
            {
                throw new CalcColorException(error);
            }
        }

        /// <summary>
        /// 計算パラメータ設定
        /// </summary>
        /// <param name="calcParam"></param>
        /// <param name="handles"></param>
        private static unsafe void SetCalcParame(CalcParam calcParam, ref List<GCHandle> handles)
        {
            // The parameter array stays pinned until the calculation completes, because the
            // library is given only a pointer to it.
            var pinned = GCHandle.Alloc(calcParam.CalcParams, GCHandleType.Pinned);
            handles.Add(pinned);
            double* pinnedData = (double*)pinned.AddrOfPinnedObject().ToPointer();

            // Capability id 2610 is sent to the library as 2210; every other id is passed through
            // unchanged.
            if (calcParam.CalcCapabilityId == 2610)
            {
                CalcColorAdapter.Calc_SetCalcParameter(2210, pinnedData);
                return;
            }

            CalcColorAdapter.Calc_SetCalcParameter(calcParam.CalcCapabilityId, pinnedData);
        }


        /// <summary>
        /// 通常色測色計算
        /// </summary>
        /// <param name="color"></param>
        /// <param name="result"></param>
        /// <exception cref="Selretec.ColorCore.CalcColorException"></exception>
        private static void CalculateNormalColor(int color, ref IEvaluationResult? result)
        {
            // Exactly one result is requested. The entry carries the requested id in, and the
            // library fills the same entry, which is then converted.
            int num = 1; // 計算数

            Selretec.ColorCore.CalculateColorHelper.ColorResult ccResult = new Selretec.ColorCore.CalculateColorHelper.ColorResult() { Id = color };
            Selretec.ColorCore.CalculateColorHelper.ColorResult[] list = new Selretec.ColorCore.CalculateColorHelper.ColorResult[1] { ccResult };

            CalcErrorCode error = CalcColorAdapter.Calc_CalculateColor(CalcMode.Sample, 0, num, ref list);
            // Success_UE counts as success as well as Success; any other code is thrown with its
            // name as the message.
            if (error != CalcErrorCode.Success && error != CalcErrorCode.Success_UE)
            {
                throw new CalcColorException(error, error.ToString() ?? "");
            }

            result = list[0].ToEvaluationResult();
        }

        /// <summary>
        /// 測色値からXYZ値を取得
        /// </summary>
        /// <param name="id"></param>
        /// <param name="condition"></param>
        /// <param name="baseData"></param>
        /// <param name="xyz"></param>
        /// <exception cref="Selretec.ColorCore.CalcColorException"></exception>
        private static unsafe void CalculateInvertColor(int id, ObservationConditionItem condition, double[] baseData, out ColorXYZ xyz)
        {
            // The result is tagged as manual input and carries the observer and illuminant of the
            // condition that was used for the inversion.
            XYZBuilder builder = new XYZBuilder(DataAttribute.ManualInput);
            double[] values = new double[3];
            // fixed pins both arrays only for the duration of the synchronous call, so no GCHandle
            // is needed. The three outputs are read as X, Y and Z from consecutive doubles.
            fixed (double* pin = &baseData[0])
            {
                fixed (double* pout = &values[0])
                {
                    CalcErrorCode error = CalcColorAdapter.Calc_Invert(id, condition.Observer.MapToCalcColor(), condition.Illuminant.MapToCalcColor(), pin, pout);
                    if (error != CalcErrorCode.Success && error != CalcErrorCode.Success_UE)
                    {
                        throw new CalcColorException(error, error.ToString() ?? "");
                    }
                    else
                    {
                        builder.X(*pout).Y(*(pout + 1)).Z(*(pout + 2)).Observer(condition.Observer).Illuminant(condition.Illuminant);
                    }
                }
            }
            xyz = builder.Build();
        }

        /// <summary>
        /// 特殊計算
        /// </summary>
        /// <param name="color"></param>
        /// <param name="result"></param>
        /// <exception cref="Selretec.ColorCore.CalcColorException"></exception>
        private static void CalculateSpecial(int color, ref IEvaluationResult result)
        {
            // Makes the same single-result library call as CalculateNormalColor; the list
            // overloads reach the library through this method.
            int num = 1; // 計算数

            Selretec.ColorCore.CalculateColorHelper.ColorResult ccResult = new Selretec.ColorCore.CalculateColorHelper.ColorResult() { Id = color };
            Selretec.ColorCore.CalculateColorHelper.ColorResult[] list = new Selretec.ColorCore.CalculateColorHelper.ColorResult[1] { ccResult };

            CalcErrorCode error = CalcColorAdapter.Calc_CalculateColor(CalcMode.Sample, 0, num, ref list);
            if (error != CalcErrorCode.Success && error != CalcErrorCode.Success_UE)
            {
                throw new CalcColorException(error, error.ToString() ?? "");
            }

            result = list[0].ToEvaluationResult();
        }

        /// <summary>
        /// Returns atan((L - 50) / b) in degrees, so the result always lies strictly between -90
        /// and 90. For example, L 60 and b 10 give atan(1) = 45, and L 40 with b 10 gives -45.
        /// </summary>
        public static double CalculateITA(double lValue, double bValue)
        {
            // A negative L, or a b below 0.00001 (including zero and any negative b), is rejected
            // with a Failure code instead of producing an infinite or sign-flipped angle.
            if (lValue < 0 || bValue < 0.00001)
            {
                throw new CalcColorException(CalcErrorCode.Failure);
            }

            // L値の50を基準値として計算する
            return Math.Atan((lValue - 50) / bValue) * 180 / Math.PI;
        }

        private static unsafe Selretec.ColorCore.CalculateColorHelper.DataInfo ToDataInfo(ICalculableData data, ref List<GCHandle> handles)
        {
            // The data's own description supplies the data type, wavelength range and pitch. Each
            // value is narrowed to short for the library structure.
            CalculableDataInfo dataInfo = data.CreateDataInfo();

            // The pin is recorded in the caller's list, so the pointer stored in the returned
            // DataInfo stays valid until that list is freed.
            var pinnedData = GCHandle.Alloc(dataInfo.Data, GCHandleType.Pinned);

            handles.Add(pinnedData);

            return new Selretec.ColorCore.CalculateColorHelper.DataInfo(
                (short)dataInfo.DataType, 
                (short)dataInfo.WavelengthStartPoint, 
                (short)dataInfo.WavelengthEndPoint, 
                (short)dataInfo.WavelengthPitch,
                (double*)pinnedData.AddrOfPinnedObject().ToPointer());
        }

        /// <summary>
        /// 計算のときに指定するIDを取得する。
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private static int CalcId(int color)
        {
            // Lab@2はLab@とは違うが、計算ライブラリではLab@1と同じなるので 
            if (color == 2100)
                return color + 20000;

            // 2100 is handled above and becomes 22100. Other positive ids gain 10000 and zero or
            // negative ids lose 10000; for example, 5 becomes 10005, 0 becomes -10000 and -3
            // becomes -10003.
            return color <= 0 ? color - 10000 : color + 10000;
        }
        #endregion

        /// <summary>
        /// Matches both Calc_SetTargetData and Calc_SetSampleData, which lets one SetMeasuredData
        /// body serve both targets and samples.
        /// </summary>
        private delegate CalcErrorCode SetColorDataFunc(int number, ref Selretec.ColorCore.CalculateColorHelper.DataInfo dataInfo);
    }
}
