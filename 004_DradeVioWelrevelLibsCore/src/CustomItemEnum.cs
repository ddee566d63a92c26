namespace DradeVio.Welrevel.Libs.Core
{
  /// <summary>
  /// Positive codes are absolute values, and negative codes are differences or difference metrics.
  /// </summary>
  public enum CustomItemEnum
  {
    NONE = 0,
    Lab_L = 1,
    Lab_a = 2,
    Lab_b = 3,
    LCh_C = 4,
    LCh_h = 5,
    LabHunter_L = 6,
    LabHunter_a = 7,
    LabHunter_b = 8,
    XYZ_X = 9,
    XYZ_Y = 10, // 0x0000000A
    XYZ_Z = 11, // 0x0000000B
    xy_x = 12, // 0x0000000C
    xy_y = 13, // 0x0000000D
    Munsell_H = 14, // 0x0000000E
    Munsell_V = 15, // 0x0000000F
    Munsell_C = 16, // 0x00000010
    WI_E313_73 = 17, // 0x00000011
    WI_CIE = 18, // 0x00000012
    Tint_CIE = 19, // 0x00000013
    YI_E313 = 20, // 0x00000014
    YI_D1925 = 21, // 0x00000015
    Brightness_ISO = 22, // 0x00000016
    GU = 23, // 0x00000017
    UserEquation1 = 24, // 0x00000018
    UserClass1 = 25, // 0x00000019
    UserEquation2 = 26, // 0x0000001A
    UserClass2 = 27, // 0x0000001B
    UserEquation3 = 28, // 0x0000001C
    UserClass3 = 29, // 0x0000001D
    Gloss_8deg = 30, // 0x0000001E
    WI_Ganz = 31, // 0x0000001F
    Tint_Ganz = 32, // 0x00000020
    /// <summary>
    /// For -1 to -13, the negated code equals that of the absolute item with the same suffix, e.g.
    /// Diff_LCh_C is -4 and LCh_C is 4. From -14 on this pairing does not hold (Diff_WI_E313_73 is
    /// -14, WI_E313_73 is 17), so do not derive one code from the other by negation.
    /// </summary>
    Diff_XYZ_L = -1, // 0xFFFFFFFF
    Diff_XYZ__a = -2, // 0xFFFFFFFE
    Diff_XYZ__b = -3, // 0xFFFFFFFD
    Diff_LCh_C = -4, // 0xFFFFFFFC
    Diff_LCh_h = -5, // 0xFFFFFFFB
    Diff_LabHunter_L = -6, // 0xFFFFFFFA
    Diff_LabHunter_a = -7, // 0xFFFFFFF9
    Diff_LabHunter_b = -8, // 0xFFFFFFF8
    Diff_XYZ_X = -9, // 0xFFFFFFF7
    Diff_XYZ_Y = -10, // 0xFFFFFFF6
    Diff_XYZ_Z = -11, // 0xFFFFFFF5
    Diff_xy_x = -12, // 0xFFFFFFF4
    Diff_xy_y = -13, // 0xFFFFFFF3
    Diff_WI_E313_73 = -14, // 0xFFFFFFF2
    Diff_WI_CIE = -15, // 0xFFFFFFF1
    Diff_Tint_CIE = -16, // 0xFFFFFFF0
    Diff_YI_E313 = -17, // 0xFFFFFFEF
    Diff_YI_D1925 = -18, // 0xFFFFFFEE
    Diff_Brightness_ISO = -19, // 0xFFFFFFED
    Diff_GU = -20, // 0xFFFFFFEC
    MI = -21, // 0xFFFFFFEB
    Delta_E1976 = -22, // 0xFFFFFFEA
    CMC = -23, // 0xFFFFFFE9
    Delta_E94 = -24, // 0xFFFFFFE8
    Delta_E00 = -25, // 0xFFFFFFE7
    Delta_EHunter = -26, // 0xFFFFFFE6
    Delta_E99o = -27, // 0xFFFFFFE5
    Strength_XYZ = -28, // 0xFFFFFFE4
    Strength_X = -29, // 0xFFFFFFE3
    Strength_Y = -30, // 0xFFFFFFE2
    Strength_Z = -31, // 0xFFFFFFE1
    GreyScale = -32, // 0xFFFFFFE0
    Diff_WI_Ganz = -33, // 0xFFFFFFDF
    Diff_Tint_Ganz = -34, // 0xFFFFFFDE
    KS_Strength_DiffE = -35, // 0xFFFFFFDD
    KS_Strength_Max = -36, // 0xFFFFFFDC
    KS_Strength_Apparent = -37, // 0xFFFFFFDB
    StainTest = -38, // 0xFFFFFFDA
    FMC2 = -39, // 0xFFFFFFD9
    Diff_FMC2_L = -40, // 0xFFFFFFD8
    Diff_FMC2_Crg = -41, // 0xFFFFFFD7
    Diff_FMC2_Cyb = -42, // 0xFFFFFFD6
  }
}
