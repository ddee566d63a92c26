/*
 * Declares only enumerations and no methods or shared state. The page IDs, key state and transfer
 * mode take implicit numbers from 0 in declaration order, while the three code enums set explicit,
 * non-contiguous numbers.
 */
namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// Members take 0 to 6 in the order written, so inserting or reordering one changes the number
    /// of every later member wherever that number is stored or cast.
    /// </summary>
    public enum ActivationPageID
    {
        InputProductKey,
        NavigateUserRegistration,
        SoftwareLicenseActivationConfirm,
        DongleLicenseActivationConfirm,
        LicenseUpdateConfirm,
        ActivationComplete,
        InputProxyInfo
    }

    /// <summary>
    /// Values are distinct within this enum but neither ordered nor contiguous, so members cannot
    /// be stepped through by arithmetic. No member is 0, so default(FEATURE_CODE) is not a named
    /// member, and -1 lies below all the others.
    /// </summary>
    public enum FEATURE_CODE
    {
        NX2_PRO_HL = 6200,
        NX2_PRO_SL = 6100,
        NX2_PRO_TimePeriod_SL_3 = 6120,
        NX2_PRO_TimePeriod_SL_6 = 6125,
        NX2_PRO_TimePeriod_SL_12 = 6126,
        NX2_LITE_HL = 6201,
        NX2_LITE_SL = 6101,
        NX2_LITE_TimePeriod_SL = 6121,
        NX_TRIAL_SL = 6300,
        DUMMY_NX2_PRO_SL = 6900,
        DUMMY_NX2_PRO_TimePeriod_SL_3 = 6901,
        DUMMY_NX2_LITE_SL = 6905,
        DUMMY_NX2_LITE_TimePeriod_SL = 6906,
        NX2_INVALID = -1
    }

    /// <summary>
    /// Disabled is 0, so an unassigned KeyState is Disabled.
    /// </summary>
    internal enum KeyState
    {
        Disabled,
        Enabled
    }

    internal enum LicenseTransferPageID
    {
        InitialPage,
        SenderConfirm,
        SenderInProgress,
        RecipientWaiting
    }

    /// <summary>
    /// Like FEATURE_CODE, this has no member at 0. Some numbers recur in PRODUCT_CODE, for example
    /// 6026 and 6902.
    /// </summary>
    public enum MAINTENANCE_CODE
    {
        NX2_SMP_PRO_HL = 6000,
        NX2_SMP_PRO_HL_2 = 6002,
        NX2_SMP_PRO_HL_5 = 6003,
        NX2_SMP_PRO_SL = 6010,
        NX2_SMP_PRO_SL_2 = 6004,
        NX2_SMP_PRO_SL_5 = 6005,
        NX2_SMP_PRO_TimePeriod_SL_3 = 6020,
        NX2_SMP_PRO_TimePeriod_SL_6 = 6025,
        NX2_SMP_PRO_TimePeriod_SL_12 = 6026,
        NX2_SMP_LITE_HL = 6001,
        NX2_SMP_LITE_HL_2 = 6006,
        NX2_SMP_LITE_HL_5 = 6007,
        NX2_SMP_LITE_SL = 6011,
        NX2_SMP_LITE_SL_2 = 6008,
        NX2_SMP_LITE_SL_5 = 6009,
        NX2_SMP_LITE_TimePeriod_SL = 6021,
        DUMMY_NX2_SMP_PRO_HL = 6907,
        DUMMY_NX2_SMP_PRO_SL = 6902,
        DUMMY_NX2_SMP_PRO_TimePeriod_SL = 6908,
        DUMMY_NX2_SMP_LITE_HL = 6911,
        DUMMY_NX2_SMP_LITE_SL = 6912,
        DUMMY_NX2_SMP_LITE_TimePeriod_SL = 6913,
        NX2_SMP_INVALID = -1
    }

    /// <summary>
    /// AE3X100 = 6200 equals FEATURE_CODE.NX2_PRO_HL, so a bare integer does not show which enum it
    /// came from.
    /// </summary>
    public enum PRODUCT_CODE
    {
        AE3X100 = 6200,
        AE3X150 = 6201,
        AE3X101 = 6080,
        AE3X102 = 6108,
        AE3X151 = 6089,
        AE3X103 = 6081,
        AE3X104 = 6026,
        AE3X105 = 6027,
        AE3X109 = 6100,
        AE3X110 = 6105,
        AE3X111 = 6109,
        AE3X112 = 6110,
        AE3X155 = 6090,
        AE3X159 = 6106,
        AE3X160 = 6107,
        AE3X700 = 6084,
        AE3X703 = 6087,
        AE3X706 = 6092,
        AE3X709 = 6093,
        AE3X710 = 6094,
        AE3X750 = 6085,
        AE3X753 = 6095,
        AE3X756 = 6096,
        AE3X759 = 6097,
        AE3X760 = 6098,
        AE3X011 = 6519,
        AE3X031 = 6520,
        AE3X070 = 6502,
        AE3X073 = 6521,
        AE3X074 = 6522,
        Dummy_AE3X101 = 6901,
        Dummy_AE3X151 = 6902,
        Dummy_AE3X103 = 6949,
        Dummy_AE3X155 = 6950,
        Dummy_AE3X700 = 6948,
        Dummy_AE3X750 = 6915
    }

    /// <summary>
    /// Init is 0, so a default TransferMode starts at Init.
    /// </summary>
    public enum TransferMode
    {
        Init,
        Sender,
        Recipient,
        Finished
    }
}
