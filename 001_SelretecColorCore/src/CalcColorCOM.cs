/*
 * Declares the shared enumerations of the color core: business unit, software variation, data
 * type, result codes, illuminant and observer codes with their user-defined ranges, judgement,
 * calculation type and mode. Several enums set explicit numbers, including range markers that
 * share values with ordinary members.
 */
namespace Selretec.ColorCore
{
    /// <summary>
    /// 当前业务组
    /// </summary>
    public enum BusinessUnit
    {
        Unknown, 
        Object, 
        Light,
        Common,
        LightObjectMode,
    }

    /// <summary>
    /// 软件需求变量对应的Code
    /// </summary>
    public enum SoftwareVariation
    {
        /// <summary>
        /// Codes step by ten from All at 0, so Vari1 is 10 and Vari5 is 50.
        /// </summary>
        All = 0,
        Vari1 = 10,
        Vari2 = 20,
        Vari3 = 30,
        Vari4 = 40,
        Vari5 = 50,
    }

    public enum DataType
    {
        Specular_Light,
        Specular_Object,
        XYZ,
        Others,
    }

    public enum CalcErrorCode
    {
        /// <summary>
        /// Both success codes are positive, Failure is zero and Unusable negative.
        /// </summary>
        Success_UE = 2,
        Success = 1,
        Failure = 0,
        Unusable = -1
    }

    public enum CalcIlluminant
    {
        ILLUMI_NONE = 0,
        ILLUMI_A = 1,
        ILLUMI_C = 2,
        ILLUMI_D50 = 3,
        ILLUMI_D65 = 4,
        ILLUMI_F2 = 5,
        ILLUMI_F6 = 6,
        ILLUMI_F7 = 7,
        ILLUMI_F8 = 8,
        ILLUMI_F10 = 9,
        ILLUMI_F11 = 10,
        ILLUMI_F12 = 11,
        ILLUMI_D55 = 12,
        ILLUMI_D75 = 13,
        ILLUMI_U50 = 14,
        ILLUMI_ID50 = 15,
        ILLUMI_ID65 = 16,
        ILLUMI_B = 17,
        ILLUMI_E = 18,
        ILLUMI_D95 = 19,
        /// <summary>
        /// COUNT reuses 19, the last built-in code, so codes 1 through COUNT span every named
        /// illuminant except NONE; because it shares 19 with D95, converting 19 to text may yield
        /// either name.
        /// </summary>
        ILLUMI_COUNT = 19,
    }

    public enum CalcUserIlluminant
    {
        /// <summary>
        /// ST and ED mark the inclusive user range 40 to 42, aliasing USER01 and USER03.
        /// </summary>
        ILLUMI_USER_ST = 40,
        ILLUMI_USER01 = ILLUMI_USER_ST,
        ILLUMI_USER02 = 41,
        ILLUMI_USER03 = 42,
        ILLUMI_USER_ED = ILLUMI_USER03,
    }

    public enum CalcObserver
    {
        OBSERVER_NONE = 0,
        OBSERVER_02 = 1,
        OBSERVER_10 = 2,
        /// <summary>
        /// COUNT equals OBSERVER_10, so 1 through COUNT covers both standard observers.
        /// </summary>
        OBSERVER_COUNT = 2,
    }

    public enum CalcUserObserver
    {
        /// <summary>
        /// User observer codes run inclusively from ST at 10 to ED at 12.
        /// </summary>
        OBSERVER_USER_ST = 10,
        OBSERVER_USER01 = OBSERVER_USER_ST,
        OBSERVER_USER02 = 11,
        OBSERVER_USER03 = 12,
        OBSERVER_USER_ED = OBSERVER_USER03,
    }

    public enum CalcJudge
    {
        JUDGE_NONE = 0,
        JUDGE_PASS = 1,
        JUDGE_FAIL = 2,
        JUDGE_WARNING = 3,
    }

    public enum CalcType
    {
        CALC_ABS = 0,
        CALC_DIF = 1,
        CALC_EQU = 2,
        CALC_MI = 3,
        CALC_SPECIAL = 4,
        CALC_NONE = 5,
        CALC_MULTICHANNEL = 6,
    }

    public enum CalcMode
    {
        Target,
        Sample,
    }
}
