/*
 * Judges a measured value against an upper limit and a lower limit, each of which can be switched
 * off. It returns NG outside the enabled limits, Warning in a band just inside them, and OK
 * otherwise. Evaluate chooses one of three paths depending on which limits are enabled. On the
 * two-sided path the warning band is placed symmetrically, or, when an enabled target lies between
 * the limits, in proportion to the target's distance from each limit. In both cases the OK region
 * has width span × Warning.Value. The four parts are fixed at construction; FromDTO reads versions
 * 1 and 2, and ToDTO always writes version 2.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using DTO;
    using Infrastructure;
    using QC;

    /// <summary>
    /// 上限下限を判定基準にしたトレランスの管理のクラス
    /// </summary>
    public class UpperLowerTolerance : ITolerance
    {
        private readonly IToleranceItem _upper;
        private readonly IToleranceItem _lower;
        private readonly IToleranceWarningItem _warning;
        /// <summary>
        /// Read only on the two-sided path, and only when both Warning and Target are enabled;
        /// version 1 data supplies a disabled target.
        /// </summary>
        private readonly ToleranceTargetItem _target;

        public UpperLowerTolerance(IToleranceItem upper, IToleranceItem lower, IToleranceWarningItem warning, ToleranceTargetItem target)
        {
            _upper = upper;
            _lower = lower;
            _warning = warning;
            _target = target;
        }

        /// <summary>
        /// 上限
        /// </summary>
        public IToleranceItem Upper
        {
            get { return _upper; }
        }

        /// <summary>
        /// 下限
        /// </summary>
        public IToleranceItem Lower
        {
            get { return _lower; }
        }

        /// <summary>
        /// 警告
        /// </summary>
        public IToleranceWarningItem Warning
        {
            get { return _warning; }
        }

        /// <summary>
        /// 警告エリア計算用
        /// 評価するときに設定する
        /// </summary>
        public ToleranceTargetItem Target
        {
            get { return _target; }
        }

        /// <summary>
        /// dtoからオブジェクトを生成する
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static UpperLowerTolerance FromDTO(IUpperLowerToleranceDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.Msg_NotFoundFile, ""); }
            // A null DTO has already thrown; any version other than 1 or 2 throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
                default: throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// dtoからオブジェクトを生成する
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static UpperLowerTolerance FromDTO_V1(IUpperLowerToleranceDTO dto)
        {
            // Version 1 data has no target, so ToleranceTargetItem.Disabled() is supplied in its
            // place.
            UpperLowerToleranceDTO_V1 _dto = dto as UpperLowerToleranceDTO_V1;
            return new UpperLowerTolerance(ToleranceItem.FromDTO(_dto.Upper), ToleranceItem.FromDTO(_dto.Lower),
                ToleranceWarningItem.FromDTO(_dto.Warning), ToleranceTargetItem.Disabled());
        }

        /// <summary>
        /// dtoからオブジェクトを生成する
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        private static UpperLowerTolerance FromDTO_V2(IUpperLowerToleranceDTO dto)
        {
            // Version 2 supplies all four parts, including the target.
            UpperLowerToleranceDTO_V2 _dto = dto as UpperLowerToleranceDTO_V2;
            return new UpperLowerTolerance(ToleranceItem.FromDTO(_dto.Upper), ToleranceItem.FromDTO(_dto.Lower),
                ToleranceWarningItem.FromDTO(_dto.Warning), ToleranceTargetItem.FromDTO(_dto.Target));
        }

        /// <summary>
        /// dtoに変換する
        /// </summary>
        /// <returns></returns>
        public IToleranceDTO ToDTO()
        {
            // Always version 2, so the target survives a save and reload.
            return new UpperLowerToleranceDTO_V2(Upper.ToDTO(), Lower.ToDTO(), Warning.ToDTO(), Target.ToDTO());
        }

        /// <summary>
        /// 他のトレランスと等しいかを返す
        /// </summary>
        /// <param name="other">比較対象</param>
        /// <returns></returns>
        public bool IsSame(ITolerance other)
        {
            UpperLowerTolerance dest = other as UpperLowerTolerance;
            if (dest == null) { return false; }
            // Compares only Enabled and Value of each part. CanEdit on the limits is not compared,
            // although it changes the warning result on the one-sided paths.
            if (Upper.Enabled != dest.Upper.Enabled || Upper.Value != dest.Upper.Value
                || Lower.Enabled != dest.Lower.Enabled || Lower.Value != dest.Lower.Value
                || Warning.Enabled != dest.Warning.Enabled || Warning.Value != dest.Warning.Value
                || Target.Enabled != dest.Target.Enabled || Target.Value != dest.Target.Value
                )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判定する
        /// </summary>
        /// <param name="d">値</param>
        /// <returns></returns>
        public Judgement Evaluate(double d)
        {
            // With both limits off, the result is NotApplicable for any d, even when the warning
            // is enabled.
            if (!Upper.Enabled && !Lower.Enabled) { return Judgement.NotApplicable; }
            if (Upper.Enabled && Lower.Enabled) { return EvaluateBoth(d); }
            else if (Upper.Enabled) { return EvaluateUpperOnly(d); }

            // Reached only when the lower limit alone is enabled.
            return EvaluateLowerOnly(d);
        }

        private Judgement EvaluateBoth(double d)
        {
            // Restates the condition that Evaluate already used to choose this path.
            WelrevelAssert.Assert(Upper.Enabled && Lower.Enabled,
                Resources.Msg_Err_Invalid_Condition,
                Resources.Msg_Err_Invalid_Condition,
                128);

            //NG判定
            if (d < Lower.Value || Upper.Value < d)
            {
                // The limits are inclusive. With Lower 0 and Upper 10, a value of 10 goes on to
                // the warning check, while 10.0001 is NG.
                return Judgement.NG;
            }
            //WARN判定
            if (IsWarning(d))
            {
                return Judgement.Warning;
            }

            return Judgement.OK;
        }

        private Judgement EvaluateUpperOnly(double d)
        {
            WelrevelAssert.Assert(Upper.Enabled, Resources.ERROR_Unspecified_Code,
                Resources.Msg_Err_Invalid_Condition,
                144);

            //NG判定
            if (d > Upper.Value)
            {
                // A value equal to Upper.Value is not NG.
                return Judgement.NG;
            }
            //WARN判定
            if (IsWarningUpper(d))
            {
                return Judgement.Warning;
            }

            return Judgement.OK;
        }

        private Judgement EvaluateLowerOnly(double d)
        {
            WelrevelAssert.Assert(Lower.Enabled, Resources.ERROR_Unspecified_Code,
                Resources.Msg_Err_Invalid_Condition,
                160);

            //NG判定
            if (d < Lower.Value)
            {
                // A value equal to Lower.Value is not NG.
                return Judgement.NG;
            }
            //WARN判定
            if (IsWarningLower(d))
            {
                return Judgement.Warning;
            }

            return Judgement.OK;
        }

        /// <summary>
        /// 警告状態であるか
        /// </summary>
        /// <param name="value">値</param>
        /// <returns></returns>
        private bool IsWarning(double value)
        {
            // 警告の使用がOFF
            if (!Warning.Enabled) { return false; }
            // ターゲットあり
            if (Target.Enabled && IsWithinTarget())
            {
                // The target is used only when it lies within the limits. A target of 12 with
                // limits 0 and 10 is ignored, and the symmetric band below applies instead.
                return IsWarningWithTarget(value);
            }
            // ターゲットなし
            return IsWarningWithoutTarget(value);
        }

        /// <summary>
        /// Upper-only band: a value warns when it is above Upper − (Upper − Lower)(1 − w). This
        /// uses the full area, not half, and still uses Lower.Value although the lower limit is
        /// off. With Upper 10, Lower 0 and w 0.8 the band starts at 8, so 8.5 warns and 8 is OK.
        /// The target is not used. No warning is given while Lower.CanEdit is true.
        /// </summary>
        private bool IsWarningUpper(double value)
        {
            // 警告の使用がOFF
            if (!Warning.Enabled) { return false; }
            // 下限閾値の入力あり
            if (Lower.CanEdit) { return false; }
            // ターゲットなしで判定
            return value > Upper.Value - CalcWarningArea();
        }

        /// <summary>
        /// Mirror of the upper-only case. With Lower 0, Upper 10 and w 0.8, any value below 2
        /// warns. No warning is given while Upper.CanEdit is true.
        /// </summary>
        private bool IsWarningLower(double value)
        {
            // 警告の使用がOFF
            if (!Warning.Enabled) { return false; }
            // 上限閾値の入力あり
            if (Upper.CanEdit) { return false; }
            // ターゲットなしで判定
            return value < Lower.Value + CalcWarningArea();
        }

        /// <summary>
        /// ターゲットが基準内であるか
        /// </summary>
        /// <returns></returns>
        private bool IsWithinTarget()
        {
            // Both bounds are inclusive, so a target equal to either limit counts as within.
            return Lower.Value <= Target.Value && Target.Value <= Upper.Value;
        }

        /// <summary>
        /// ターゲットを使っての警告判定
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsWarningWithTarget(double value)
        {
            // Worked example with Lower 0, Upper 10, target 4 and w 0.8. The thresholds are 0.8
            // and 8.8, so 0.5 and 9 warn, while 0.8 and 8.8 themselves are OK. The OK width is 8,
            // as it is without a target, but it is shifted toward the target.
            return value < CalcLowerWarningWithTarget() || CalcUpperWarningWithTarget() < value;
        }

        /// <summary>
        /// ターゲットを使わない警告判定
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsWarningWithoutTarget(double value)
        {
            // With Lower 0, Upper 10 and w 0.8, the thresholds are 1 and 9, so 0.5 and 9.5 warn
            // and 5 is OK.
            return value < CalcLowerWarningWithoutTarget() || CalcUpperWarningWithoutTarget() < value;
        }

        /// <summary>
        /// 上限の(ターゲットを使った)警告閾値を算出
        /// |--A--OK---B---->
        /// A = (上限 - ターゲット) * (1 - 設定)
        /// B = 上限 - A
        /// </summary>
        /// <returns></returns>
        private double CalcUpperWarningWithTarget()
        {
            // With w 1 the threshold equals Upper, so there is no band. With w 0 it equals the
            // target, so every value except the target itself warns on one side or the other.
            return Upper.Value - (Upper.Value - Target.Value) * (1 - Warning.Value);
        }

        /// <summary>
        /// 下限の(ターゲットを使った)警告閾値を算出
        /// <----A---OK---B--|
        /// A = (ターゲット - 下限) * (1 - 設定)
        /// B = 下限 + A
        /// </summary>
        /// <returns></returns>
        private double CalcLowerWarningWithTarget()
        {
            return Lower.Value + (Target.Value - Lower.Value) * (1 - Warning.Value);
        }

        /// <summary>
        /// 上限の(ターゲットを使わない)警告閾値を算出
        /// |---OK--A--Warn--|--NG--->
        /// A = 上限 - (((上限 - 下限) * (1 - 設定)) / 2)
        /// </summary>
        /// <returns></returns>
        private double CalcUpperWarningWithoutTarget()
        {
            // The area is split between the two ends, so with the same numbers the threshold is 10
            // − 2/2 = 9.
            return Upper.Value - (CalcWarningArea() / 2);
        }

        /// <summary>
        /// 下限の(ターゲットを使わない)警告閾値を算出
        /// <---NG---|--Warn--A---OK---|
        /// A = ((上限 - 下限) * (1 - 設定)) / 2 + 下限
        /// </summary>
        /// <returns></returns>
        private double CalcLowerWarningWithoutTarget()
        {
            // With the same numbers the threshold is 2/2 + 0 = 1.
            return (CalcWarningArea() / 2) + Lower.Value;
        }

        /// <summary>
        /// 警告エリアを算出
        /// </summary>
        /// <returns></returns>
        private double CalcWarningArea()
        {
            // With Upper 10, Lower 0 and w 0.8 the area is 10 × 0.2 = 2. Warning.Value is not
            // range-checked here: a value above 1 makes the area negative, which moves the
            // thresholds outside the limits.
            return (Upper.Value - Lower.Value) * (1 - Warning.Value);
        }

        public void Dispatch(IToleranceVisitor visitor)
        {
            // Double dispatch: the visitor's Visit overload for UpperLowerTolerance is chosen at
            // compile time from the type of this.
            visitor.Visit(this);
        }
    }
}
