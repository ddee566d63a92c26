/*
 * Declares the integer codes that identify list item values, plus the smaller enums for manual
 * averaging, statistics, aggregation scope, string search and search range. ListItemCode is laid
 * out by number. Per-wavelength spectral, K/S and absorbance codes sit below 1000, colour spaces
 * and indices from 1001 up, record and instrument fields in the 9000s, and further codes at 100040
 * and above. A value generally has a positive code, and its difference a negative code of the same
 * magnitude. Nothing here runs, and callers cast between these enums and int, so the numeric
 * values are the contract rather than the member order.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// Every member carries an explicit value, so moving lines changes no code. A member added
    /// without a value would take the previous value plus one and could silently equal an existing
    /// code, because C# accepts duplicate enum values and ToString then shows only one of the
    /// names. Values run from -6433 up to 100237, well inside the default int underlying type.
    /// </summary>
    public enum ListItemCode
    {
        #region 反射率(R)
        /// <summary>
        /// Spectral reflectance codes equal their wavelength in nanometres, 360 to 740 in steps of
        /// 10, so a wavelength casts straight to its code: (ListItemCode)550 is Spectral_550. Only
        /// those 39 values have names; casting any other int compiles but matches no member.
        /// </summary>
        Spectral_360 = 360,
        Spectral_370 = 370,
        Spectral_380 = 380,
        Spectral_390 = 390,
        Spectral_400 = 400,
        Spectral_410 = 410,
        Spectral_420 = 420,
        Spectral_430 = 430,
        Spectral_440 = 440,
        Spectral_450 = 450,
        Spectral_460 = 460,
        Spectral_470 = 470,
        Spectral_480 = 480,
        Spectral_490 = 490,
        Spectral_500 = 500,
        Spectral_510 = 510,
        Spectral_520 = 520,
        Spectral_530 = 530,
        Spectral_540 = 540,
        Spectral_550 = 550,
        Spectral_560 = 560,
        Spectral_570 = 570,
        Spectral_580 = 580,
        Spectral_590 = 590,
        Spectral_600 = 600,
        Spectral_610 = 610,
        Spectral_620 = 620,
        Spectral_630 = 630,
        Spectral_640 = 640,
        Spectral_650 = 650,
        Spectral_660 = 660,
        Spectral_670 = 670,
        Spectral_680 = 680,
        Spectral_690 = 690,
        Spectral_700 = 700,
        Spectral_710 = 710,
        Spectral_720 = 720,
        Spectral_730 = 730,
        Spectral_740 = 740,
        #endregion 反射率(R)

        #region 差値(R)
        /// <summary>
        /// Difference codes negate the wavelength: Spectral_d550 is -550, the same magnitude as
        /// Spectral_550.
        /// </summary>
        Spectral_d360 = -360,
        Spectral_d370 = -370,
        Spectral_d380 = -380,
        Spectral_d390 = -390,
        Spectral_d400 = -400,
        Spectral_d410 = -410,
        Spectral_d420 = -420,
        Spectral_d430 = -430,
        Spectral_d440 = -440,
        Spectral_d450 = -450,
        Spectral_d460 = -460,
        Spectral_d470 = -470,
        Spectral_d480 = -480,
        Spectral_d490 = -490,
        Spectral_d500 = -500,
        Spectral_d510 = -510,
        Spectral_d520 = -520,
        Spectral_d530 = -530,
        Spectral_d540 = -540,
        Spectral_d550 = -550,
        Spectral_d560 = -560,
        Spectral_d570 = -570,
        Spectral_d580 = -580,
        Spectral_d590 = -590,
        Spectral_d600 = -600,
        Spectral_d610 = -610,
        Spectral_d620 = -620,
        Spectral_d630 = -630,
        Spectral_d640 = -640,
        Spectral_d650 = -650,
        Spectral_d660 = -660,
        Spectral_d670 = -670,
        Spectral_d680 = -680,
        Spectral_d690 = -690,
        Spectral_d700 = -700,
        Spectral_d710 = -710,
        Spectral_d720 = -720,
        Spectral_d730 = -730,
        Spectral_d740 = -740,
        #endregion 差値(R)

        #region KbyS(R)
        /// <summary>
        /// K/S codes count a wavelength index from 800 instead of using the wavelength itself: code
        /// = 800 + (wavelength - 360) / 10. So 550 nm gives 800 + 19 = 819 (KbyS_550), and 740 nm
        /// gives 838, which stays below the absorbance block at 900.
        /// </summary>
        KbyS_360 = 800,
        KbyS_370 = 801,
        KbyS_380 = 802,
        KbyS_390 = 803,
        KbyS_400 = 804,
        KbyS_410 = 805,
        KbyS_420 = 806,
        KbyS_430 = 807,
        KbyS_440 = 808,
        KbyS_450 = 809,
        KbyS_460 = 810,
        KbyS_470 = 811,
        KbyS_480 = 812,
        KbyS_490 = 813,
        KbyS_500 = 814,
        KbyS_510 = 815,
        KbyS_520 = 816,
        KbyS_530 = 817,
        KbyS_540 = 818,
        KbyS_550 = 819,
        KbyS_560 = 820,
        KbyS_570 = 821,
        KbyS_580 = 822,
        KbyS_590 = 823,
        KbyS_600 = 824,
        KbyS_610 = 825,
        KbyS_620 = 826,
        KbyS_630 = 827,
        KbyS_640 = 828,
        KbyS_650 = 829,
        KbyS_660 = 830,
        KbyS_670 = 831,
        KbyS_680 = 832,
        KbyS_690 = 833,
        KbyS_700 = 834,
        KbyS_710 = 835,
        KbyS_720 = 836,
        KbyS_730 = 837,
        KbyS_740 = 838,
        /// <summary>
        /// The K/S differences are the negatives, -800 to -838; for 550 nm that is -819.
        /// </summary>
        KbyS_d360 = -800,
        KbyS_d370 = -801,
        KbyS_d380 = -802,
        KbyS_d390 = -803,
        KbyS_d400 = -804,
        KbyS_d410 = -805,
        KbyS_d420 = -806,
        KbyS_d430 = -807,
        KbyS_d440 = -808,
        KbyS_d450 = -809,
        KbyS_d460 = -810,
        KbyS_d470 = -811,
        KbyS_d480 = -812,
        KbyS_d490 = -813,
        KbyS_d500 = -814,
        KbyS_d510 = -815,
        KbyS_d520 = -816,
        KbyS_d530 = -817,
        KbyS_d540 = -818,
        KbyS_d550 = -819,
        KbyS_d560 = -820,
        KbyS_d570 = -821,
        KbyS_d580 = -822,
        KbyS_d590 = -823,
        KbyS_d600 = -824,
        KbyS_d610 = -825,
        KbyS_d620 = -826,
        KbyS_d630 = -827,
        KbyS_d640 = -828,
        KbyS_d650 = -829,
        KbyS_d660 = -830,
        KbyS_d670 = -831,
        KbyS_d680 = -832,
        KbyS_d690 = -833,
        KbyS_d700 = -834,
        KbyS_d710 = -835,
        KbyS_d720 = -836,
        KbyS_d730 = -837,
        KbyS_d740 = -838,
        #endregion KbyS(R)

        #region Absorbance(R)
        /// <summary>
        /// Absorbance uses the same index scheme from 900: code = 900 + (wavelength - 360) / 10.
        /// For example, 400 nm gives 900 + 4 = 904 and 740 nm gives 938, below XYZ at 1001.
        /// </summary>
        Absorbance_360 = 900,
        Absorbance_370 = 901,
        Absorbance_380 = 902,
        Absorbance_390 = 903,
        Absorbance_400 = 904,
        Absorbance_410 = 905,
        Absorbance_420 = 906,
        Absorbance_430 = 907,
        Absorbance_440 = 908,
        Absorbance_450 = 909,
        Absorbance_460 = 910,
        Absorbance_470 = 911,
        Absorbance_480 = 912,
        Absorbance_490 = 913,
        Absorbance_500 = 914,
        Absorbance_510 = 915,
        Absorbance_520 = 916,
        Absorbance_530 = 917,
        Absorbance_540 = 918,
        Absorbance_550 = 919,
        Absorbance_560 = 920,
        Absorbance_570 = 921,
        Absorbance_580 = 922,
        Absorbance_590 = 923,
        Absorbance_600 = 924,
        Absorbance_610 = 925,
        Absorbance_620 = 926,
        Absorbance_630 = 927,
        Absorbance_640 = 928,
        Absorbance_650 = 929,
        Absorbance_660 = 930,
        Absorbance_670 = 931,
        Absorbance_680 = 932,
        Absorbance_690 = 933,
        Absorbance_700 = 934,
        Absorbance_710 = 935,
        Absorbance_720 = 936,
        Absorbance_730 = 937,
        Absorbance_740 = 938,
        /// <summary>
        /// Absorbance differences negate those codes, -900 to -938.
        /// </summary>
        Absorbance_d360 = -900,
        Absorbance_d370 = -901,
        Absorbance_d380 = -902,
        Absorbance_d390 = -903,
        Absorbance_d400 = -904,
        Absorbance_d410 = -905,
        Absorbance_d420 = -906,
        Absorbance_d430 = -907,
        Absorbance_d440 = -908,
        Absorbance_d450 = -909,
        Absorbance_d460 = -910,
        Absorbance_d470 = -911,
        Absorbance_d480 = -912,
        Absorbance_d490 = -913,
        Absorbance_d500 = -914,
        Absorbance_d510 = -915,
        Absorbance_d520 = -916,
        Absorbance_d530 = -917,
        Absorbance_d540 = -918,
        Absorbance_d550 = -919,
        Absorbance_d560 = -920,
        Absorbance_d570 = -921,
        Absorbance_d580 = -922,
        Absorbance_d590 = -923,
        Absorbance_d600 = -924,
        Absorbance_d610 = -925,
        Absorbance_d620 = -926,
        Absorbance_d630 = -927,
        Absorbance_d640 = -928,
        Absorbance_d650 = -929,
        Absorbance_d660 = -930,
        Absorbance_d670 = -931,
        Absorbance_d680 = -932,
        Absorbance_d690 = -933,
        Absorbance_d700 = -934,
        Absorbance_d710 = -935,
        Absorbance_d720 = -936,
        Absorbance_d730 = -937,
        Absorbance_d740 = -938,
        #endregion Absorbance(R)

        #region XYZ
        /// <summary>
        /// Each colour-space block takes its own hundred, starting at 1001, 1101, 1202, 1301, 1402,
        /// 1502 and 1601, and the last digit numbers the component 1 to 3. The LCh, Luv and uv
        /// blocks start at 2 because only their second and third components have codes.
        /// </summary>
        XYZ_X = 1001,
        XYZ_Y = 1002,
        XYZ_Z = 1003,
        #endregion

        #region L*a*b*
        Lab_L = 1101,
        Lab_a = 1102,
        Lab_b = 1103,
        #endregion

        #region L*C*h
        LCh_C = 1202,
        LCh_h = 1203,
        #endregion

        #region L*a*b*(CIE1999)
        /// <summary>
        /// The CIE1999 variants sit inside the Lab and LCh hundreds with an offset: Lab99 at 1121
        /// to 1123 (Lab plus 20), LCh99 at 1222 to 1223, the 1999o LCh codes at 1241 to 1243 and
        /// the 1999o a, b codes at 1142 to 1143.
        /// </summary>
        Lab99_L99 = 1121,
        Lab99_a99 = 1122,
        Lab99_b99 = 1123,
        #endregion

        #region L*C*h(CIE1999)
        LCh99_C99 = 1222,
        LCh99_H99 = 1223,
        #endregion

        #region L*a*b*(CIE1999o:Old)
        LCH99o_L99o = 1241,
        LCH99o_C99o = 1242,
        LCH99o_H99o = 1243,
        #endregion

        #region L*a*b*(CIE1999o:New)
        Lab99o_a99o = 1142,
        Lab99o_b99o = 1143,
        #endregion

        #region x,y,Lv
        /// <summary>
        /// Here the luminance Lv takes digit 1, and the chromaticity x, y take 2 and 3.
        /// </summary>
        xy_Lv = 1301,
        xy_x = 1302,
        xy_y = 1303,
        #endregion

        #region L*u*v*
        Luv_u = 1402,
        Luv_v = 1403,
        #endregion

        #region u,v
        uv_u = 1502,
        uv_v = 1503,
        #endregion

        #region LabHunter
        LabHunter_L = 1601,
        LabHunter_a = 1602,
        LabHunter_b = 1603,
        #endregion

        /// <summary>
        /// FF and its difference sit outside any region, at 2140 and -2140.
        /// </summary>
        FF = 2140,
        Diff_FF = -2140,

        #region XYZの差値
        /// <summary>
        /// Difference codes for the colour spaces negate the absolute codes, e.g. Diff_Lab_DL is
        /// -1101 against Lab_L at 1101.
        /// </summary>
        Diff_XYZ_X = -1001,
        Diff_XYZ_Y = -1002,
        Diff_XYZ_Z = -1003,
        #endregion

        #region L*a*b*の差値
        Diff_Lab_DL = -1101,
        Diff_Lab_Da = -1102,
        Diff_Lab_Db = -1103,
        #endregion

        #region L*C*hの差
        Diff_LCh_C = -1202,
        Diff_LCh_h = -1203,
        #endregion

        #region L*a*b*(CIE1999)の差
        Diff_Lab99_L99 = -1221,
        Diff_Lab99_a99 = -1122,
        Diff_Lab99_b99 = -1123,
        #endregion

        #region L*C*h(CIE1999)の差
        Diff_LCH99_C99 = -1222,
        Diff_LCH99_H99 = -1223,
        #endregion

        #region x,y,Lvの差
        Diff_xy_Lv = -1301,
        Diff_xy_x = -1302,
        Diff_xy_y = -1303,
        #endregion

        #region L*u*v*の差
        Diff_Luv_u = -1402,
        Diff_Luv_v = -1403,
        #endregion

        #region u,vの差
        Diff_uv_u = -1502,
        Diff_uv_v = -1503,
        #endregion

        #region LabHunterの差
        Diff_LabHunter_L = -1601,
        Diff_LabHunter_a = -1602,
        Diff_LabHunter_b = -1603,
        #endregion

        #region 色差式
        /// <summary>
        /// The total colour-difference formulas take -6000 to -6009 and have no positive
        /// counterpart: 1976 at -6000, CMC -6001, 94 -6002, 2000 -6003, Hunter -6004, 99 -6005,
        /// FMC2 -6006, NBS100 -6007, NBS200 -6008 and 99o -6009. Their L, C, H components use
        /// separate runs, such as -6201 to -6203 for 94 and -6251 to -6253 for 2000.
        /// </summary>
        Delta_E1976 = -6000,
        Delta_E94 = -6002,
        Diff_E94_L = -6201,
        Diff_E94_C = -6202,
        Diff_E94_H = -6203,
        Delta_E00 = -6003,
        Diff_E00_L = -6251,
        Diff_E00_C = -6252,
        Diff_E00_H = -6253,
        /// <summary>
        /// The colour assessment components are numbered -1651 to -1662, inside the LabHunter
        /// difference range rather than with the -6000 formulas.
        /// </summary>
        Diff_ColorAssessment_Lightness = -1651,
        Diff_ColorAssessment_Saturation = -1652,
        Diff_ColorAssessment_Hue = -1653,
        Diff_ColorAssessment_AStarEvaluation = -1661,
        Diff_ColorAssessment_BStarEvaluation = -1662,
        Delta_EHunter = -6004,
        Delta_E99 = -6005,
        Delta_E99o = -6009,
        /// <summary>
        /// These 1999o component differences negate their absolute codes (1142, 1143 and 1241 to
        /// 1243), although they are declared in the formula region.
        /// </summary>
        Diff_Lab99o_a99o = -1142,
        Diff_Lab99o_b99o = -1143,
        Diff_LCH99o_L99o = -1241,
        Diff_LCH99o_C99o = -1242,
        Diff_LCH99o_H99o = -1243,
        #endregion 色差式

        #region E1994_Special
        /// <summary>
        /// The special 1994 formula takes its own run: the total at -6430 and L, C, H at -6431 to
        /// -6433.
        /// </summary>
        Delta_E1994_Special = -6430,
        Diff_E1994_Special_L = -6431,
        Diff_E1994_Special_C = -6432,
        Diff_E1994_Special_H = -6433,
        #endregion E1994_Special

        #region 自動調整
        /// <summary>
        /// Auto_Adjust at 8900 sits just below the signal colour index codes that start at 8910.
        /// </summary>
        Auto_Adjust = 8900,
        #endregion 自動調整

        /// <summary>
        /// Gloss GU60 and its difference are 2360 and -2360. The formula codes after it continue
        /// the -6000 run: CMC at -6001 with components -6151 to -6153, and FMC2 at -6006 with
        /// components -6101 to -6103.
        /// </summary>
        GU60 = 2360,
        Diff_DGU60 = -2360,
        CMC_lc = -6001,
        Diff_L_CMC = -6151,
        Diff_C_CMC = -6152,
        Diff_H_CMC = -6153,
        FMC2 = -6006,
        Diff_FMC2_L = -6101,
        Diff_FMC2_Crg = -6102,
        Diff_FMC2_Cyb = -6103,
        NBS100 = -6007,
        NBS200 = -6008,

        #region DIN6175
        /// <summary>
        /// The DIN6175 total and its two components run -6300 to -6302; the positive DIN6175 = 6300
        /// is declared near the end of the enum.
        /// </summary>
        Diff_DIN6175 = -6300,
        Diff_Ec_deg = -6301,
        Diff_Ep_deg = -6302,
        #endregion

        #region Audi2000
        /// <summary>
        /// Declaration order differs from value order here. By value the run is dEc -6311, mdEc
        /// -6312, dEcMax -6313, dEp -6314, mdEp -6315, dEpMax -6316, so look members up by value.
        /// </summary>
        Diff_Audi2000 = -6310,
        Diff_Audi2000_dEc = -6311,
        Diff_Audi2000_dEp = -6314,
        Diff_Audi2000_dEcMax = -6313,
        Diff_Audi2000_dEpMax = -6316,
        Diff_Audi2000_mdEc = -6312,
        Diff_Audi2000_mdEp = -6315,
        #endregion Audi2000

        ShadeSorting555 = -2130,

        #region マンセル
        /// <summary>
        /// Munsell uses one hundred per illuminant, C at 1701 and D65 at 1801, with digits 1, 2, 3
        /// for hue, value and chroma.
        /// </summary>
        Munsell_C_Hue = 1701,
        Munsell_C_Value = 1702,
        Munsell_C_Chroma = 1703,
        Munsell_D65_Hue = 1801,
        Munsell_D65_Value = 1802,
        Munsell_D65_Chroma = 1803,
        #endregion マンセル

        #region 白色度
        /// <summary>
        /// Whiteness indices take 2201 to 2210 and tints start at 2601. Where a tint has a
        /// whiteness partner, the last two digits match: WI_Ganz 2210 pairs with Tint_Ganz 2610,
        /// and the three ASTM E313-98 illuminants use 07, 08 and 09 in both.
        /// </summary>
        WI_CIE1982 = 2201,
        WI_ASTM_E313_73 = 2202,
        WI_Hunter = 2203,
        WI_TAUBE = 2204,
        WI_STENSBY = 2205,
        WI_BERGER = 2206,
        WI_ASTM_E313_98_C = 2207,
        WI_ASTM_E313_98_D50 = 2208,
        WI_ASTM_E313_98_D65 = 2209,
        WI_Ganz = 2210,
        Tint_CIE = 2601,
        Tint_ASTM_E313_98_C = 2607,
        Tint_ASTM_E313_98_D50 = 2608,
        Tint_ASTM_E313_98_D65 = 2609,
        Tint_Ganz = 2610,
        #endregion 白色度

        #region YI
        /// <summary>
        /// Yellowness indices run 2301 to 2306 consecutively.
        /// </summary>
        YI_ASTM_D1925 = 2301,
        YI_ASTM_E313_73 = 2302,
        YI_ASTM_E313_98_C = 2303,
        YI_ASTM_E313_98_D65 = 2304,
        YI_DIN_6167_C = 2305,
        YI_DIN_6167_D65 = 2306,
        #endregion YI

        /// <summary>
        /// These codes take 2350, 2354 and 2355, and ITA with its category uses 2361 and 2362, next
        /// to GU60 at 2360.
        /// </summary>
        MELANIN = 2350,
        Hemoglobin = 2354,
        Oxygen_Hemoglobin = 2355,
        ITA = 2361,
        ITA_Category = 2362,
        B_ASTM_E313_73 = 2400,

        #region 明度
        Brightness_TAPPI_T452 = 2801,
        Brightness_ISO_2470 = 2802,
        #endregion 明度

        #region Densityの計算アルゴリズム select box
        /// <summary>
        /// Density codes use the tens digit for the family (Status A 303x, Status T 304x) and the
        /// last digit for the channel: B 1, G 2, R 3. The Rx, Ry and Rz codes use 300x, 301x and
        /// 302x, with illuminant C as 1, D65 as 2 and A as 3.
        /// </summary>
        ISO_Status_A_Density_B = 3031,
        ISO_Status_A_Density_G = 3032,
        ISO_Status_A_Density_R = 3033,
        ISO_Status_T_Density_B = 3041,
        ISO_Status_T_Density_G = 3042,
        ISO_Status_T_Density_R = 3043,
        Rx_C = 3001,
        Rx_D65 = 3002,
        Rx_A = 3003,
        Ry_C = 3011,
        Ry_D65 = 3012,
        Ry_A = 3013,
        Rz_C = 3021,
        Rz_D65 = 3022,
        Rz_A = 3023,
        #endregion Densityの計算アルゴリズム select box

        StandardDepth = 2701,

        #region 白色度の差値
        /// <summary>
        /// The difference codes for whiteness, tint, YI, B, brightness, density, standard depth,
        /// opacity and haze all negate the absolute codes declared earlier; for example,
        /// Diff_WI_Ganz is -2210.
        /// </summary>
        Diff_WI_CIE1982 = -2201,
        Diff_WI_ASTM_E313_73 = -2202,
        Diff_WI_Hunter = -2203,
        Diff_WI_TAUBE = -2204,
        Diff_WI_STENSBY = -2205,
        Diff_WI_BERGER = -2206,
        Diff_WI_ASTM_E313_98_C = -2207,
        Diff_WI_ASTM_E313_98_D50 = -2208,
        Diff_WI_ASTM_E313_98_D65 = -2209,
        Diff_WI_Ganz = -2210,
        Diff_Tint_CIE = -2601,
        Diff_Tint_ASTM_E313_98_C = -2607,
        Diff_Tint_ASTM_E313_98_D50 = -2608,
        Diff_Tint_ASTM_E313_98_D65 = -2609,
        Diff_Tint_Ganz = -2610,

        #endregion 白色度の差値

        #region YIの差値
        Diff_YI_ASTM_D1925 = -2301,
        Diff_YI_ASTM_E313_73 = -2302,
        Diff_YI_ASTM_E313_98_C = -2303,
        Diff_YI_ASTM_E313_98_D65 = -2304,
        Diff_YI_DIN_6167_C = -2305,
        Diff_YI_DIN_6167_D65 = -2306,
        #endregion YIの差値

        Diff_B_ASTM_E313_73 = -2400,

        #region 明度の差値
        Diff_Brightness_TAPPI_T452 = -2801,
        Diff_Brightness_ISO_2470 = -2802,
        #endregion 明度の差値

        #region Densityの差値
        Diff_ISO_Status_A_Density_B = -3031,
        Diff_ISO_Status_A_Density_G = -3032,
        Diff_ISO_Status_A_Density_R = -3033,
        Diff_ISO_Status_T_Density_B = -3041,
        Diff_ISO_Status_T_Density_G = -3042,
        Diff_ISO_Status_T_Density_R = -3043,
        Diff_Rx_C = -3001,
        Diff_Rx_D65 = -3002,
        Diff_Rx_A = -3003,
        Diff_Ry_C = -3011,
        Diff_Ry_D65 = -3012,
        Diff_Ry_A = -3013,
        Diff_Rz_C = -3021,
        Diff_Rz_D65 = -3022,
        Diff_Rz_A = -3023,
        #endregion Densityの差値

        Diff_StandardDepth = -2701,
        /// <summary>
        /// Stain and grey scale results exist only as negative codes from -4231. Each rating is
        /// offset by 4 from its value, e.g. Diff_GreyScale -4241 and Diff_GreyScale_Rating -4245.
        /// </summary>
        Diff_StainTest_2_C = -4231,
        Diff_StainTest_10_D65 = -4232,
        Diff_StainTest_Rating_2_C = -4235,
        Diff_StainTest_Rating_10_D65 = -4236,
        Diff_GreyScale = -4241,
        Diff_GreyScale_2_D65 = -4242,
        Diff_GreyScale_Rating = -4245,
        Diff_GreyScale_Rating_2_D65 = -4246,
        /// <summary>
        /// MI_DIN is a positive code at 2100, placed among the difference codes.
        /// </summary>
        MI_DIN = 2100,
        /// <summary>
        /// The strength codes are negative without a Diff prefix: Strength at -4121 to -4124 and
        /// PseudoStrength at -4221 to -4224, each as total, then X, Y, Z.
        /// </summary>
        Strength = -4121,
        Strength_X = -4122,
        Strength_Y = -4123,
        Strength_Z = -4124,
        PseudoStrength = -4221,
        PseudoStrength_X = -4222,
        PseudoStrength_Y = -4223,
        PseudoStrength_Z = -4224,


        #region Opacity
        /// <summary>
        /// Opacity at 2901 to 2902 and haze at 2911 to 2912 share the 2900s, with the tens digit
        /// telling them apart.
        /// </summary>
        Opacity_ISO_2471 = 2901,
        Opacity_TAPPI_T452_89 = 2902,
        #endregion Opacity

        #region Opacityの差値
        Diff_Opacity_ISO_2471 = -2901,
        Diff_Opacity_TAPPI_T452_89 = -2902,
        #endregion Opacityの差値

        #region Haze
        Haze_ASTM_D1003_97_A = 2911,
        Haze_ASTM_D1003_97_C = 2912,
        #endregion Haze

        #region Hazeの差値
        Diff_Haze_ASTM_D1003_97_A = -2911,
        Diff_Haze_ASTM_D1003_97_C = -2912,
        #endregion Hazeの差値
        /// <summary>
        /// The gloss difference is declared here, while its positive Gloss_8deg at 2120 comes
        /// further down.
        /// </summary>
        Diff_Gloss_8deg = -2120,
        /// <summary>
        /// The liquid colour scales occupy 2030 to 2039 consecutively.
        /// </summary>
        Gardner = 2030,
        Hazen_APHA = 2031,
        Iodine_Color_Number = 2032,
        Ph_EU_AUTO = 2033,
        Ph_EU_B = 2034,
        Ph_EU_BY = 2035,
        Ph_EU_Y = 2036,
        Ph_EU_GY = 2037,
        Ph_EU_R = 2038,
        US_Pharmacopeia = 2039,
        /// <summary>
        /// The K/S strength codes are negative: -4101 and -4102 here, the group below at -4103 to
        /// -4115, and a user code at -4000.
        /// </summary>
        KS_Strength_E_2_C = -4101,
        KS_Strength_E_10_D65 = -4102,

        #region Pseudo Strength(K/S)
        KS_Strength_User = -4000,
        KS_Strength_Max_Abs = -4103,
        KS_Strength_Apparent = -4104,
        /// <summary>
        /// KS_Strength_Max_Abs_Wl takes -4115, after the L, C, H and a, b differences at -4105 to
        /// -4114, although it is declared before them.
        /// </summary>
        KS_Strength_Max_Abs_Wl = -4115,
        KS_Strength_Diff_L_2_C = -4105,
        KS_Strength_Diff_C_2_C = -4106,
        KS_Strength_Diff_H_2_C = -4107,
        KS_Strength_Diff_L_10_D65 = -4110,
        KS_Strength_Diff_C_10_D65 = -4111,
        KS_Strength_Diff_H_10_D65 = -4112,
        KS_Strength_Diff_a_2_C = -4108,
        KS_Strength_Diff_b_2_C = -4109,
        KS_Strength_Diff_a_10_D65 = -4113,
        KS_Strength_Diff_b_10_D65 = -4114,
        #endregion Pseudo Strength(K/S)
        #region NC
        /// <summary>
        /// NC codes alternate value and grade: odd endings hold the value (-4251, -4253) and even
        /// endings the grade (-4252, -4254). Ns repeats this pattern at -4261 to -4264.
        /// </summary>
        NC_2_C = -4251,
        NC_10_D65 = -4253,
        NC_Grade_2_C = -4252,
        NC_Grade_10_D65 = -4254,
        #endregion NC
        #region Ns
        Ns_2_C = -4261,
        Ns_10_D65 = -4263,
        Ns_Grade_2_C = -4262,
        Ns_Grade_10_D65 = -4264,
        #endregion Ns
        Gloss_8deg = 2120,
        /// <summary>
        /// Dominant wavelength and excitation purity take 3051 and 3052, just past the density
        /// codes that end at 3043.
        /// </summary>
        Dominant_Wavelength = 3051,
        Excitation_Purity = 3052,
        /// <summary>
        /// Signal colour index n has code 8909 + n, so SignalColorIndex10 is 8919.
        /// </summary>
        SignalColorIndex1 = 8910,
        SignalColorIndex2 = 8911,
        SignalColorIndex3 = 8912,
        SignalColorIndex4 = 8913,
        SignalColorIndex5 = 8914,
        SignalColorIndex6 = 8915,
        SignalColorIndex7 = 8916,
        SignalColorIndex8 = 8917,
        SignalColorIndex9 = 8918,
        SignalColorIndex10 = 8919,

        /// <summary>
        /// My, Mc and dM take 3601 to 3603, and their differences take the negatives.
        /// </summary>
        My = 3601,
        Mc = 3602,
        dM = 3603,
        Diff_My = -3601,
        Diff_Mc = -3602,
        Diff_dM = -3603,
        /// <summary>
        /// User equation n has code 2500 + n, for n from 1 to 8.
        /// </summary>
        UserEquation1 = 2501,
        UserEquation2 = 2502,
        UserEquation3 = 2503,
        UserEquation4 = 2504,
        UserEquation5 = 2505,
        UserEquation6 = 2506,
        UserEquation7 = 2507,
        UserEquation8 = 2508,
        Pseudo_Color = 2110,

        #region "Detail"
        /// <summary>
        /// Record detail fields use 9500 to 9510, and the creation and measurement fields at the
        /// end of this region use 9000 to 9010; the numbering does not follow declaration order.
        /// </summary>
        TargetName = 9500,     // 測定対象
        Judgement = 9501,      // 判定
        BankJudgement = 9502,  // バンク判定
        Attribute = 9503,      // 属性
        GroupTraits = 9504,    // グループ形質
        DataComment = 9505,    // データコメント
        UserDefInfo = 9506,    // ユーザ定義情報
        ColorObservationCondition = 9507,  // 色形態
        DataTag = 9508,        // データタグ
        InspectionResult = 9509, // 検査結果
        InspectionDate = 9510, // 検査日
        DataName = 9002,       // データ名
        CreatedBy = 9001,      // 作成者
        CreatedDate = 9000,    // 作成日付
        MeasurementDate = 9010, // 測定日付
        #endregion

        #region "Reference"
        /// <summary>
        /// Reference fields share the 9000 range with the detail fields, running from
        /// VisualJudgement 9003 up to 9063, and are declared out of numeric order, so a new code
        /// here must be checked against both regions.
        /// </summary>
        VisualJudgement = 9003,    // 目感判定
        MeasurementType = 9012,    // 測定種類
        Geometry = 9013,           // 光学構成
        SpecularComponent = 9014,  // 鏡面光除去
        MeasurementArea = 9015,    // 測定領域
        UvSettings = 9027,         // UV条件
        OpacityBacking = 9017,     // 不透明度 不透明 測定台材質
        HazeBacking = 9018,        // ヘイズ測定台材質
        IllminantArea = 9016,      // 照射領域
        WhiteCalibrationPlateID = 9022,     // 白色プレートID
        UserCalibrationPlateID = 9044,      // UCプレートID
        GlossCalibrationPlateID = 9042,      // GCプレートID
        CalibratedDate = 9041,     // 校正日時
        GlossCalibratedDate = 9023,// 光沢度校正日付
        SampleTemperature = 9043,           // 試料温度
        InstrumentTemperature = 9032,       // 機器温度
        InstrumentName = 9034,              // 機器名(機器タイプ)
        DeviceVariation = 9035,             // 本体種別(機器形態)
        SerialNumber = 9036,       // 本体シリアル番号
        FirmwareVersion = 9037,    // ファームウエアバージョン
        MeasurementMode = 9056,              // 測定モード
        DataNumber = 9045,         // データ番号
        WhiteCalibratedDate = 9046,         // 白色校正日付
        UserCalibratedDate = 9047,          // ユーザ校正日付
        MeasurementMethod = 9054,           // 測定法
        MaskDetection = 9058,               // マスク有無検出結果
        UvLightIntensity = 9048,            //  UV光源強度最終取得日付情報
        EnvironmentTemperature = 9060,      // モード環境温度
        EnvironmentHumidity = 9061,         // モード環境湿度
        DeviceEnvironmentTemperature = 9062,  // 機器環境温度
        DeviceEnvironmentHumidity = 9063,      // 機器環境湿度
        #endregion
        #region Codes the callers name that have no native counterpart
        /// <summary>
        /// These codes are named by callers (tolerance defaults, evaluator) but have no native
        /// counterpart; their values collide with no existing code. DIN6175 and Audi2000 take the
        /// positive of their difference codes, by the sign convention above.
        /// </summary>
        Angle_All = 100040,
        Audi2000 = 6310,
        /// <summary>
        /// From Angle_All the codes count up by one to 100237; 100069, 100072 and 100080 carry no
        /// member.
        /// </summary>
        Audi2000_Category = 100041,
        Audi2000_Categoryc = 100042,
        Audi2000_ΔE = 100043,
        Audi2000_ΔEc = 100044,
        Audi2000_ΔL = 100045,
        Audi2000_ΔLc = 100046,
        BC_CIE_L = 100047,
        BC_CIE_a = 100048,
        BC_CIE_b = 100049,
        BC_CMCm = 100050,
        BC_DE2000 = 100051,
        BG_CIE_a = 100052,
        BG_CIE_b = 100053,
        BG_CMCm = 100054,
        BG_ContrastRatio = 100055,
        BG_Contrast_CIE_L = 100056,
        BG_Contrast_LE = 100057,
        BG_DE2000 = 100058,
        BlacknessFromDarkSurface = 100059,
        BlacknessFromDarkSurface2 = 100060,
        BlacknessFromLightSurface = 100061,
        CK_CIE_a = 100062,
        CK_CIE_a1 = 100063,
        CK_CIE_b = 100064,
        CK_CIE_b1 = 100065,
        CK_DE2000 = 100066,
        CK_DE20001 = 100067,
        CK_Diff_Value = 100068,
        DIN6175 = 6300,
        DIN6175_2_CH = 100070,
        DIN6175_2_H = 100071,
        Degree = 100073,
        DegreeAll = 100074,
        DegreeNSPD = 100075,
        DegreeSPCP = 100076,
        DegreeSPD = 100077,
        EV_Attitude = 100078,
        Ellipse = 100079,
        Hazeд = 100081,
        Hazeдpercent = 100082,
        /// <summary>
        /// HunterYIREN and HunterYIRen differ only in letter case, which C# treats as distinct
        /// names; a case-insensitive name lookup cannot tell them apart.
        /// </summary>
        HunterYIREN = 100083,
        HunterYIRen = 100084,
        KU_CIE_L = 100085,
        KU_CIE_a = 100086,
        KU_CIE_b = 100087,
        KU_CMCm = 100088,
        KU_CMCm_a = 100089,
        KU_CMCm_b = 100090,
        KU_Chroma = 100091,
        KU_Contrast = 100092,
        KU_Contrast_CIE_L = 100093,
        KU_Contrast_LE = 100094,
        KU_DE2000 = 100095,
        KU_Hue = 100096,
        OD_CIE_L = 100097,
        OD_CIE_a = 100098,
        OD_CIE_b = 100099,
        OD_CMCm = 100100,
        OD_CMCm_a = 100101,
        OD_CMCm_b = 100102,
        OD_Chroma = 100103,
        OD_Contrast = 100104,
        OD_Contrast_CIE_L = 100105,
        OD_Contrast_LE = 100106,
        OD_DE2000 = 100107,
        OD_Hue = 100108,
        OpacityDifference = 100109,
        OpacityDifference2 = 100110,
        Project_DegreeNSPDAll = 100111,
        Project_DegreeSPCPAll = 100112,
        Project_DegreeSPDAll = 100113,
        Project_Distance = 100114,
        Project_Distance_R = 100115,
        Project_Distance_R_X = 100116,
        Project_Distance_R_Y = 100117,
        Project_Distance_X = 100118,
        Project_Distance_Y = 100119,
        Project_Offset_R_X = 100120,
        Project_Offset_R_Y = 100121,
        Project_Offset_X = 100122,
        Project_Offset_Y = 100123,
        SB_CIE_L = 100124,
        SB_CIE_a = 100125,
        SB_CIE_b = 100126,
        SB_CMCm = 100127,
        SB_DE2000 = 100128,
        SD_CIE_L = 100129,
        SD_CIE_a = 100130,
        SD_CIE_b = 100131,
        SD_CMCm = 100132,
        SD_DE2000 = 100133,
        SG2_CIE_L = 100134,
        SG2_CIE_L2 = 100135,
        SG2_CIE_a = 100136,
        SG2_CIE_a2 = 100137,
        SG2_CIE_b = 100138,
        SG2_CIE_b2 = 100139,
        SG2_CMCm = 100140,
        SG2_DE2000 = 100141,
        SGCR = 100142,
        SGCR_6 = 100143,
        SGCR_6_Ratio = 100144,
        SGCR_7 = 100145,
        SGCR_7_Diff_Cent = 100146,
        SGCR_7_Ratio = 100147,
        SGCR_Ratio = 100148,
        SGChroma2_CMCm = 100149,
        SGChroma2_CMCm_Cent = 100150,
        SGChroma2_DE2000 = 100151,
        SGChroma2_DE2000_Cent = 100152,
        SGChroma_Cent = 100153,
        SGHue2_CMCm = 100154,
        SGHue2_CMCm_Cent = 100155,
        SGHue2_DE2000 = 100156,
        SGHue2_DE2000_Cent = 100157,
        SGHue_Cent = 100158,
        SGL_6_Cent = 100159,
        SGL_CIE_L_Cent = 100160,
        SGL_CMCm_Cent = 100161,
        SGL_DE2000_Cent = 100162,
        SGL_Diff_Cent = 100163,
        SG_6_Cent = 100164,
        SG_6_Diff_Cent = 100165,
        SG_7_Cent = 100166,
        SG_7_Diff_Cent = 100167,
        SG_CIE_L_Cent = 100168,
        SG_CMCm_Cent = 100169,
        SG_DE2000_Cent = 100170,
        SG_Diff_Cent = 100171,
        SG_Diff_Cent_LE = 100172,
        SGa = 100173,
        SGa2_6 = 100174,
        SGa2_6_Cent = 100175,
        SGa2_7 = 100176,
        SGa_6_Cent = 100177,
        SGa_6_Ratio = 100178,
        SGa_CIE_L_Cent = 100179,
        SGa_CMCm_Cent = 100180,
        SGa_DE2000_Cent = 100181,
        SGa_Diff_Cent = 100182,
        SGb = 100183,
        SGb2_6 = 100184,
        SGb2_6_Cent = 100185,
        SGb2_7 = 100186,
        SGb_6_Cent = 100187,
        SGb_6_Ratio = 100188,
        SGb_CIE_L_Cent = 100189,
        SGb_CMCm_Cent = 100190,
        SGb_DE2000_Cent = 100191,
        SGb_Diff_Cent = 100192,
        STRING_RESULT_SQAAPFAILUREVALID = 100193,
        STRING_RESULT_SQAAPVALID = 100194,
        Thickness = 100195,
        Thickness2 = 100196,
        Thickness2_Project = 100197,
        Thickness2_Project_L = 100198,
        Thickness2_Project_R = 100199,
        Thickness3 = 100200,
        Thickness3_Project = 100201,
        Thickness3_Project_L = 100202,
        Thickness3_Project_R = 100203,
        Thickness_Project = 100204,
        Thickness_Project_Diff = 100205,
        Thickness_Project_R = 100206,
        Thickness_Project_R_Diff = 100207,
        TotalJudge = 100208,
        Viewing_Angle_1 = 100209,
        Viewing_Angle_2 = 100210,
        Viewing_Angle_3 = 100211,
        Viewing_Angle_4 = 100212,
        Viewing_Angle_5 = 100213,
        Viewing_Angle_6 = 100214,
        Viewing_Angle_7 = 100215,
        Viewing_Angle_8 = 100216,
        VisualJudgement2 = 100217,
        VisualJudgement3 = 100218,
        // Also without a native counterpart: the numeric label's default item, the tilt-angle parametric ΔE codes and the sRGB input codes.
        A1ChromaPT = 100219,
        /// <summary>
        /// Each tilt-angle group takes four consecutive codes (base, then normal, mode 1 and mode
        /// 2), and the groups step by four: 100220, 100224, 100228.
        /// </summary>
        DELTA_E_GRADATION_SENSITIVITY_TILTAG = 100220, DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_NORMAL = 100221, DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_1 = 100222, DELTA_E_GRADATION_SENSITIVITY_TILTAG_MODE_2 = 100223,
        DELTA_E_GLOSS_SENSITIVITY_TILTAG = 100224, DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_NORMAL = 100225, DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_1 = 100226, DELTA_E_GLOSS_SENSITIVITY_TILTAG_MODE_2 = 100227,
        DELTA_E_PARAMETRIC_TILTAG = 100228, DELTA_E_PARAMETRIC_TILTAG_MODE_NORMAL = 100229, DELTA_E_PARAMETRIC_TILTAG_MODE_1 = 100230, DELTA_E_PARAMETRIC_TILTAG_MODE_2 = 100231,
        /// <summary>
        /// sRGB R, G and B take 100232 to 100234.
        /// </summary>
        sRGBR = 100232, sRGBG = 100233, sRGBB = 100234,
        // The skin program's (009) columns without a native counterpart: CSV export columns, manual-average row labels, spread Lab columns (its original L, a, b and its light source and observer columns are Lab_L, Lab_a, Lab_b and ColorObservationCondition). Numbered in the colour range (1001 to 8999), which the factory builds as colour items; a property-range code would need a scope in GetPropertyListItemScope. The colour library computes none of them.
        C04_L_STAR = 7001, D_STAR = 7002, D_STAR_INVERSE = 7003, D_STAR_H = 7004, D_TOP = 7005, D_LEFT = 7006, D_RIGHT = 7007,
        C04_A_STAR = 7008, C04_B_STAR = 7009, C04_C_STAR = 7010, C06_B_STAR = 7011, C06_C_STAR = 7012,
        C04_CIE_DELTA_A_STAR__INPUT = 7013, C04_CIE_DELTA_B_STAR__INPUT = 7014, A_DOT_STAR = 7015, D_DOT_STAR = 7016, CIE_DELTA_CH_STAR = 7017,
        IndexStar = 7018, IndexNumberAndStar = 7019, GroupNumberAndStar = 7020, GroupNumber = 7021,
        S_Lab = 7026, S_Lch = 7027,
        // The CM-700d driver's (008) codes without a native counterpart: the pearl and maximum black colour differences (read in thousandths) and YI D1925 under illuminant C.
        DeltaEPerlCode = 100235, MaxDeltaEBlackCode = 100236, ColorFactor_YI_D1925C = 100237,
        #endregion
    }

    /// <summary>手動平均化の方式</summary>
    public enum ManualAverageMethod
    {
        /// <summary>なし。</summary>
        None,
        /// <summary>手動平均化(トーン部)。</summary>
        Manual,
        /// <summary>SMC3(文字部)</summary>
        SMC,
        /// <summary>JIS; no native counterpart.</summary>
        JIS,
    }

    #region #892 Statistics (統計処理)
    /// <summary>
    /// StatisticsItemはNConvert.Statisticsで指定できる統計値で、
    /// NConvert.Statisticsの戻り値(Array)の添え字と同じ
    /// </summary>
    public enum StatisticsItem
    {
        /// <summary>
        /// Values are contiguous from 0 to 8, so the largest index, FailNumber, needs an array of
        /// at least nine elements.
        /// </summary>
        Max = 0,
        Min = 1,
        Range = 2,
        Average = 3,
        StandardDeviation = 4,
        /// <summary>
        /// Rates and counts alternate: PassRate 5 with PassNumber 6, and FailRate 7 with FailNumber
        /// 8.
        /// </summary>
        PassRate = 5,
        PassNumber = 6,
        FailRate = 7,
        FailNumber = 8,
    }

    /// <summary>
    /// 集計対象のListItemのスコープ選択用列挙体。
    /// </summary>
    public enum ListItemScope
    {
        /// <summary>
        /// 文字列部文字列部ごとに集計
        /// </summary>
        EachBank,

        /// <summary>
        /// データ全体で集計
        /// </summary>
        Data,
    }

    /// <summary>
    /// 文字列部を検索する際の検索方式選択用列挙体。
    /// </summary>
    public enum StringSearchCondition
    {
        /// <summary>
        /// 含む(Like検索)
        /// </summary>
        Contain,
        /// <summary>
        /// 含まない(NotLike検索)
        /// </summary>
        NotContain,

        /// <summary>
        /// 一致(Equal検索)
        /// </summary>
        Match,

        /// <summary>
        /// 一致しない(NotEqual検索)
        /// </summary>
        NotMatch,
        // No native counterpart: no condition, starts with, ends with.
        None, StartWith, EndWith,
    }
    /// <summary>
    /// 統計処理のデータ出力範囲指定列挙体。値はJNIF仕様に対応。
    /// </summary>
    public enum SearchRangeAreaEnum
    {
        /// <summary> 全てのデータを検索する。</summary>
        AllData = 0,
        /// <summary>目標部を検索する。</summary>
        Target = 1,
        /// <summary>試料部を検索する。</summary>
        Sample = 2,
        /// <summary>拡張属性データ #3500 で指定された列を、属性毎に上から下に向かって検索する。</summary>
        Absolute = 3,
        /// <summary>目標部および試料部を検索する。</summary>
        Target_Sample = 4,
        /// <summary>職材料を検索する。</summary>
        Job = 5,
    }
    #endregion
}
