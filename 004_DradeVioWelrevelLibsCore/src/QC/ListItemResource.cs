/*
 * Holds only public string constants, one per text key, with no methods and no state. The inline
 * comments group them into list item columns, calculation parameter labels, shared words,
 * illuminants and signal color indexes. Most list item groups come in threes: a base key, a
 * _SELECTED key and a _SERIALPRINT key, whose values are usually the base value with the suffix
 * appended. A few groups have no _SELECTED form, and several values do not spell the same text as
 * their field names. Each field is const, so the C# compiler copies its value into every calling
 * assembly, and a changed value only reaches a caller after that caller is rebuilt.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// An ordinary public class rather than a static one, yet it declares only const members, which
    /// are always reached through the type name. An instance would therefore carry nothing of its
    /// own.
    /// </summary>
    public class ListItemResource
    {
        /// <summary>
        /// Data name has only a base key and a _SERIALPRINT key, so no selected form of this item
        /// has a constant here. Judgement, group traits, user info, target name, specular component
        /// and observation condition below follow the same two-form pattern.
        /// </summary>
        public const string IDS_LISTITEM_DATANAME ="IDS_LISTITEM_DATANAME";
        public const string IDS_LISTITEM_DATANAME_SERIALPRINT ="IDS_LISTITEM_DATANAME_SERIALPRINT";
        // Judgement
        public const string IDS_LISTITEM_JUDGEMENT ="IDS_LISTITEM_JUDGEMENT";
        public const string IDS_LISTITEM_JUDGEMENT_SERIALPRINT ="IDS_LISTITEM_JUDGEMENT_SERIALPRINT";
        // GroupTraits
        public const string IDS_LISTITEM_GROUPTRAITS ="IDS_LISTITEM_GROUPTRAITS";
        public const string IDS_LISTITEM_GROUPTRAITS_SERIALPRINT ="IDS_LISTITEM_GROUPTRAITS_SERIALPRINT";
        // UserDefInfo
        public const string IDS_LISTITEM_USERDEFINFO ="IDS_LISTITEM_USERDEFINFO";
        public const string IDS_LISTITEM_USERDEFINFO_SERIALPRINT ="IDS_LISTITEM_USERDEFINFO_SERIALPRINT";
        // AutoNo
        public const string IDS_LISTITEM_AUTO_ADJUST ="IDS_LISTITEM_AUTO_ADJUST";
        public const string IDS_LISTITEM_AUTO_ADJUST_SELECTED ="IDS_LISTITEM_AUTO_ADJUST_SELECTED";
        public const string IDS_LISTITEM_AUTO_ADJUST_SERIALPRINT ="IDS_LISTITEM_AUTO_ADJUST_SERIALPRINT";
        // TargetName
        public const string IDS_LISTITEM_TARGETNAME ="IDS_LISTITEM_TARGETNAME";
        public const string IDS_LISTITEM_TARGETNAME_SERIALPRINT ="IDS_LISTITEM_TARGETNAME_SERIALPRINT";
        // SpecularComponentState
        public const string IDS_LISTITEM_SPECULARCOMPONENT ="IDS_LISTITEM_SPECULARCOMPONENT";
        public const string IDS_LISTITEM_SPECULARCOMPONENT_SERIALPRINT ="IDS_LISTITEM_SPECULARCOMPONENT_SERIALPRINT";
        // Observation Condition
        public const string IDS_LISTITEM_COLOROBSERVATIONCONDITION ="IDS_LISTITEM_COLOROBSERVATIONCONDITION";
        public const string IDS_LISTITEM_COLOROBSERVATIONCONDITION_SERIALPRINT ="IDS_LISTITEM_COLOROBSERVATIONCONDITION_SERIALPRINT";
        // XYZ
        public const string IDS_LISTITEM_XYZ_X ="IDS_LISTITEM_XYZ_X";
        public const string IDS_LISTITEM_XYZ_X_SELECTED ="IDS_LISTITEM_XYZ_X_SELECTED";
        public const string IDS_LISTITEM_XYZ_X_SERIALPRINT ="IDS_LISTITEM_XYZ_X_SERIALPRINT";
        public const string IDS_LISTITEM_XYZ_Y ="IDS_LISTITEM_XYZ_Y";
        public const string IDS_LISTITEM_XYZ_Y_SELECTED ="IDS_LISTITEM_XYZ_Y_SELECTED";
        public const string IDS_LISTITEM_XYZ_Y_SERIALPRINT ="IDS_LISTITEM_XYZ_Y_SERIALPRINT";
        public const string IDS_LISTITEM_XYZ_Z ="IDS_LISTITEM_XYZ_Z";
        public const string IDS_LISTITEM_XYZ_Z_SELECTED ="IDS_LISTITEM_XYZ_Z_SELECTED";
        public const string IDS_LISTITEM_XYZ_Z_SERIALPRINT ="IDS_LISTITEM_XYZ_Z_SERIALPRINT";
        // Lab
        public const string IDS_LISTITEM_LAB_L ="IDS_LISTITEM_LAB_L";
        public const string IDS_LISTITEM_LAB_L_SELECTED ="IDS_LISTITEM_LAB_L_SELECTED";
        public const string IDS_LISTITEM_LAB_L_SERIALPRINT ="IDS_LISTITEM_LAB_L_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_A ="IDS_LISTITEM_LAB_A";
        public const string IDS_LISTITEM_LAB_A_SELECTED ="IDS_LISTITEM_LAB_A_SELECTED";
        public const string IDS_LISTITEM_LAB_A_SERIALPRINT ="IDS_LISTITEM_LAB_A_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_B ="IDS_LISTITEM_LAB_B";
        public const string IDS_LISTITEM_LAB_B_SELECTED ="IDS_LISTITEM_LAB_B_SELECTED";
        public const string IDS_LISTITEM_LAB_B_SERIALPRINT ="IDS_LISTITEM_LAB_B_SERIALPRINT";
        // Lab Hunter
        public const string IDS_LISTITEM_LAB_HUNTER_L ="IDS_LISTITEM_LABHUNTER_L";
        public const string IDS_LISTITEM_LAB_HUNTER_L_SELECTED ="IDS_LISTITEM_LABHUNTER_L_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_L_SERIALPRINT ="IDS_LISTITEM_LABHUNTER_L_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_HUNTER_A ="IDS_LISTITEM_LABHUNTER_A";
        public const string IDS_LISTITEM_LAB_HUNTER_A_SELECTED ="IDS_LISTITEM_LABHUNTER_A_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_A_SERIALPRINT ="IDS_LISTITEM_LABHUNTER_A_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_HUNTER_B ="IDS_LISTITEM_LABHUNTER_B";
        public const string IDS_LISTITEM_LAB_HUNTER_B_SELECTED ="IDS_LISTITEM_LABHUNTER_B_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_B_SERIALPRINT ="IDS_LISTITEM_LABHUNTER_B_SERIALPRINT";
        // Gu
        public const string IDS_LISTITEM_GU_GEO_60 ="IDS_LISTITEM_GU60";
        public const string IDS_LISTITEM_GU_GEO_60_SERIALPRINT ="IDS_LISTITEM_GU60_SERIALPRINT";
        public const string IDS_LISTITEM_GU_GEO_20 ="IDS_LISTITEM_GU_GEO_20";
        public const string IDS_LISTITEM_GU_GEO_20_SERIALPRINT ="IDS_LISTITEM_GU_GEO_20_SERIALPRINT";
        public const string IDS_LISTITEM_GU_GEO_85 ="IDS_LISTITEM_GU_GEO_85";
        public const string IDS_LISTITEM_GU_GEO_85_SERIALPRINT ="IDS_LISTITEM_GU_GEO_85_SERIALPRINT";
        // LAB Diff
        public const string IDS_LISTITEM_LAB_DL ="IDS_LISTITEM_DIFF_LAB_DL";
        public const string IDS_LISTITEM_LAB_DL_SELECTED ="IDS_LISTITEM_DIFF_LAB_DL_SELECTED";
        public const string IDS_LISTITEM_LAB_DL_SERIALPRINT ="IDS_LISTITEM_DIFF_LAB_DL_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_DA ="IDS_LISTITEM_DIFF_LAB_DA";
        public const string IDS_LISTITEM_LAB_DA_SELECTED ="IDS_LISTITEM_DIFF_LAB_DA_SELECTED";
        public const string IDS_LISTITEM_LAB_DA_SERIALPRINT ="IDS_LISTITEM_DIFF_LAB_DA_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_DB ="IDS_LISTITEM_DIFF_LAB_DB";
        public const string IDS_LISTITEM_LAB_DB_SELECTED ="IDS_LISTITEM_DIFF_LAB_DB_SELECTED";
        public const string IDS_LISTITEM_LAB_DB_SERIALPRINT ="IDS_LISTITEM_DIFF_LAB_DB_SERIALPRINT";
        // ΔEab
        public const string IDS_LISTITEM_DEAB ="IDS_LISTITEM_DEAB";
        public const string IDS_LISTITEM_DEAB_SELECTED ="IDS_LISTITEM_DEAB_SELECTED";
        public const string IDS_LISTITEM_DEAB_SERIALPRINT ="IDS_LISTITEM_DEAB_SERIALPRINT";
        // ΔGu
        public const string IDS_LISTITEM_DGU_GEO_60 ="IDS_LISTITEM_DIFF_DGU60";
        public const string IDS_LISTITEM_DGU_GEO_60_SERIALPRINT ="IDS_LISTITEM_DIFF_DGU60_SERIALPRINT";
        public const string IDS_LISTITEM_DGU_GEO_20 ="IDS_LISTITEM_DGU_GEO_20";
        public const string IDS_LISTITEM_DGU_GEO_20_SERIALPRINT ="IDS_LISTITEM_DGU_GEO_20_SERIALPRINT";
        public const string IDS_LISTITEM_DGU_GEO_85 ="IDS_LISTITEM_DGU_GEO_85";
        public const string IDS_LISTITEM_DGU_GEO_85_SERIALPRINT ="IDS_LISTITEM_DGU_GEO_85_SERIALPRINT";
        // ΔE1976
        public const string IDS_LISTITEM_DELTA_E1976 ="IDS_LISTITEM_DELTA_E1976";
        public const string IDS_LISTITEM_DELTA_E1976_SELECTED ="IDS_LISTITEM_DELTA_E1976_SELECTED";
        public const string IDS_LISTITEM_DELTA_E1976_SERIALPRINT ="IDS_LISTITEM_DELTA_E1976_SERIALPRINT";
        // ΔCMC
        public const string IDS_LISTITEM_CMC_LC ="IDS_LISTITEM_CMC_LC";
        public const string IDS_LISTITEM_CMC_LC_SELECTED ="IDS_LISTITEM_CMC_LC_SELECTED";
        public const string IDS_LISTITEM_CMC_LC_SERIALPRINT ="IDS_LISTITEM_CMC_LC_SERIALPRINT";
        // ΔE00
        public const string IDS_LISTITEM_DELTA_E00 ="IDS_LISTITEM_DELTA_E00";
        public const string IDS_LISTITEM_DELTA_E00_SELECTED ="IDS_LISTITEM_DELTA_E00_SELECTED";
        public const string IDS_LISTITEM_DELTA_E00_SERIALPRINT ="IDS_LISTITEM_DELTA_E00_SERIALPRINT";
        // PseudoColor
        public const string IDS_LISTITEM_PSEUDO_COLOR ="IDS_LISTITEM_PSEUDO_COLOR";
        public const string IDS_LISTITEM_PSEUDO_COLOR_SELECTED ="IDS_LISTITEM_PSEUDO_COLOR_SELECTED";
        public const string IDS_LISTITEM_PSEUDO_COLOR_SERIALPRINT ="IDS_LISTITEM_PSEUDO_COLOR_SERIALPRINT";
        // Strength
        public const string IDS_LISTITEM_STRENGTH_APPARENT ="IDS_LISTITEM_KS_STRENGTH_APPARENT";
        public const string IDS_LISTITEM_STRENGTH_APPARENT_SELECTED ="IDS_LISTITEM_KS_STRENGTH_APPARENT_SELECTED";
        public const string IDS_LISTITEM_STRENGTH_APPARENT_SERIALPRINT ="IDS_LISTITEM_KS_STRENGTH_APPARENT_SERIALPRINT";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS_SELECTED ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS_SELECTED";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS_SERIALPRINT ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS_SERIALPRINT";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS_WL ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS_WL";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS_WL_SELECTED ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS_WL_SELECTED";
        public const string IDS_LISTITEM_STRENGTH_MAX_ABS_WL_SERIALPRINT ="IDS_LISTITEM_KS_STRENGTH_MAX_ABS_WL_SERIALPRINT";
        public const string IDS_LISTITEM_STRENGTH_USER ="IDS_LISTITEM_KS_STRENGTH_USER";
        public const string IDS_LISTITEM_STRENGTH_USER_SELECTED ="IDS_LISTITEM_KS_STRENGTH_USER_SELECTED";
        public const string IDS_LISTITEM_STRENGTH_USER_SERIALPRINT ="IDS_LISTITEM_KS_STRENGTH_USER_SERIALPRINT";
        // LabHunter Diff
        public const string IDS_LISTITEM_LAB_HUNTER_DL ="IDS_LISTITEM_DIFF_LABHUNTER_L";
        public const string IDS_LISTITEM_LAB_HUNTER_DL_SELECTED ="IDS_LISTITEM_DIFF_LABHUNTER_L_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_DL_SERIALPRINT ="IDS_LISTITEM_LAB_HUNTER_DL_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_HUNTER_DA ="IDS_LISTITEM_DIFF_LABHUNTER_A";
        public const string IDS_LISTITEM_LAB_HUNTER_DA_SELECTED ="IDS_LISTITEM_DIFF_LABHUNTER_A_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_DA_SERIALPRINT ="IDS_LISTITEM_LAB_HUNTER_DA_SERIALPRINT";
        public const string IDS_LISTITEM_LAB_HUNTER_DB ="IDS_LISTITEM_DIFF_LABHUNTER_B";
        public const string IDS_LISTITEM_LAB_HUNTER_DB_SELECTED ="IDS_LISTITEM_DIFF_LABHUNTER_B_SELECTED";
        public const string IDS_LISTITEM_LAB_HUNTER_DB_SERIALPRINT ="IDS_LISTITEM_LAB_HUNTER_DB_SERIALPRINT";
        // xy
        public const string IDS_LISTITEM_XY_X ="IDS_LISTITEM_XY_X";
        public const string IDS_LISTITEM_XY_X_SELECTED ="IDS_LISTITEM_XY_X_SELECTED";
        public const string IDS_LISTITEM_XY_X_SERIALPRINT ="IDS_LISTITEM_XY_X_SERIALPRINT";
        public const string IDS_LISTITEM_XY_Y ="IDS_LISTITEM_XY_Y";
        public const string IDS_LISTITEM_XY_Y_SELECTED ="IDS_LISTITEM_XY_Y_SELECTED";
        public const string IDS_LISTITEM_XY_Y_SERIALPRINT ="IDS_LISTITEM_XY_Y_SERIALPRINT";
        // MY
        public const string IDS_LISTITEM_MY ="IDS_LISTITEM_MY";
        public const string IDS_LISTITEM_MY_SELECTED ="IDS_LISTITEM_MY_SELECTED";
        public const string IDS_LISTITEM_MY_SERIALPRINT ="IDS_LISTITEM_MY_SERIALPRINT";
        // MC
        public const string IDS_LISTITEM_MC ="IDS_LISTITEM_MC";
        public const string IDS_LISTITEM_MC_SELECTED ="IDS_LISTITEM_MC_SELECTED";
        public const string IDS_LISTITEM_MC_SERIALPRINT ="IDS_LISTITEM_MC_SERIALPRINT";
        // DM
        public const string IDS_LISTITEM_DM ="IDS_LISTITEM_DM";
        public const string IDS_LISTITEM_DM_SELECTED ="IDS_LISTITEM_DM_SELECTED";
        public const string IDS_LISTITEM_DM_SERIALPRINT ="IDS_LISTITEM_DM_SERIALPRINT";
        // ΔMY
        public const string IDS_LISTITEM_DIFF_MY ="IDS_LISTITEM_DIFF_MY";
        public const string IDS_LISTITEM_DIFF_MY_SELECTED ="IDS_LISTITEM_DIFF_MY_SELECTED";
        public const string IDS_LISTITEM_DIFF_MY_SERIALPRINT ="IDS_LISTITEM_DIFF_MY_SERIALPRINT";
        // ΔMC
        public const string IDS_LISTITEM_DIFF_MC ="IDS_LISTITEM_DIFF_MC";
        public const string IDS_LISTITEM_DIFF_MC_SELECTED ="IDS_LISTITEM_DIFF_MC_SELECTED";
        public const string IDS_LISTITEM_DIFF_MC_SERIALPRINT ="IDS_LISTITEM_DIFF_MC_SERIALPRINT";
        // ΔDM
        public const string IDS_LISTITEM_DIFF_DM ="IDS_LISTITEM_DIFF_DM";
        public const string IDS_LISTITEM_DIFF_DM_SELECTED ="IDS_LISTITEM_DIFF_DM_SELECTED";
        public const string IDS_LISTITEM_DIFF_DM_SERIALPRINT ="IDS_LISTITEM_DIFF_DM_SERIALPRINT";

        // パラメータタブ
        public const string IDS_CALCCOLOR_PARAMETER_L ="IDS_CALCCOLOR_PARAMETER_L";
        public const string IDS_CALCCOLOR_PARAMETER_C ="IDS_CALCCOLOR_PARAMETER_C";
        public const string IDS_CALCCOLOR_PARAMETER_H ="IDS_CALCCOLOR_PARAMETER_H";
        public const string IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_L ="IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_L";
        public const string IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_A ="IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_A";
        public const string IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_B ="IDS_CALCCOLOR_PARAMETER_BLOCKSIZE_DIFF_B";

        // 共通文字
        public const string IDS_COMMON_2DEGREE = "IDS_COMMON_2DEGREE";
        public const string IDS_COMMON_10DEGREE = "IDS_COMMON_10DEGREE";
        public const string IDS_COMMON_REFLECTIVITY = "IDS_COMMON_REFLECTIVITY";
        public const string IDS_COMMON_KBYS = "IDS_COMMON_KBYS";
        public const string IDS_COMMON_KBYS_SERIALPRINT = "IDS_COMMON_KBYS_SERIALPRINT";
        public const string IDS_COMMON_ABSORBANCE = "IDS_COMMON_ABSORBANCE";
        public const string IDS_COMMON_ABSORBANCE_SERIALPRINT = "IDS_COMMON_ABSORBANCE_SERIALPRINT";
        public const string IDS_COMMON_TRANSMITTANCE = "IDS_COMMON_TRANSMITTANCE";
        public const string IDS_COMMON_TRANSMITTANCE_SERIALPRINT = "IDS_COMMON_TRANSMITTANCE_SERIALPRINT";
        // 標準光源
        public const string IDS_ILLUMINANT_A = "IDS_ILLUMINANT_A";
        public const string IDS_ILLUMINANT_C = "IDS_ILLUMINANT_C";
        public const string IDS_ILLUMINANT_D50 = "IDS_ILLUMINANT_D50";
        public const string IDS_ILLUMINANT_D65 = "IDS_ILLUMINANT_D65";
        public const string IDS_ILLUMINANT_F2 = "IDS_ILLUMINANT_F2";
        public const string IDS_ILLUMINANT_F6 = "IDS_ILLUMINANT_F6";
        public const string IDS_ILLUMINANT_F7 = "IDS_ILLUMINANT_F7";
        public const string IDS_ILLUMINANT_F8 = "IDS_ILLUMINANT_F8";
        public const string IDS_ILLUMINANT_F10 = "IDS_ILLUMINANT_F10";
        public const string IDS_ILLUMINANT_F11 = "IDS_ILLUMINANT_F11";
        public const string IDS_ILLUMINANT_F12 = "IDS_ILLUMINANT_F12";
        public const string IDS_ILLUMINANT_D55 = "IDS_ILLUMINANT_D55";
        public const string IDS_ILLUMINANT_D75 = "IDS_ILLUMINANT_D75";
        public const string IDS_ILLUMINANT_U50 = "IDS_ILLUMINANT_U50";
        public const string IDS_ILLUMINANT_ID50 = "IDS_ILLUMINANT_ID50";
        public const string IDS_ILLUMINANT_ID65 = "IDS_ILLUMINANT_ID65";
        /// <summary>
        /// The LED entries are numbered within each letter code, for example LEDB1 to LEDB5 and
        /// LEDV1 to LEDV2. A new entry needs its own constant, since nothing in the class builds
        /// these names from a number.
        /// </summary>
        public const string IDS_ILLUMINANT_LEDB1 = "IDS_ILLUMINANT_LEDB1";
        public const string IDS_ILLUMINANT_LEDB2 = "IDS_ILLUMINANT_LEDB2";
        public const string IDS_ILLUMINANT_LEDB3 = "IDS_ILLUMINANT_LEDB3";
        public const string IDS_ILLUMINANT_LEDB4 = "IDS_ILLUMINANT_LEDB4";
        public const string IDS_ILLUMINANT_LEDB5 = "IDS_ILLUMINANT_LEDB5";
        public const string IDS_ILLUMINANT_LEDBH1 = "IDS_ILLUMINANT_LEDBH1";
        public const string IDS_ILLUMINANT_LEDRGB1 = "IDS_ILLUMINANT_LEDRGB1";
        public const string IDS_ILLUMINANT_LEDV1 = "IDS_ILLUMINANT_LEDV1";
        public const string IDS_ILLUMINANT_LEDV2 = "IDS_ILLUMINANT_LEDV2";
        /// <summary>
        /// The USER illuminant key follows the same naming as the fixed illuminants above it.
        /// </summary>
        public const string IDS_ILLUMINANT_USER = "IDS_ILLUMINANT_USER";

        // シグナルカラー
        public const string IDS_LISTITEM_SIGNALCOLORINDEX1 ="IDS_LISTITEM_SIGNALCOLORINDEX1";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX1_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX1_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX1_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX1_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX2 ="IDS_LISTITEM_SIGNALCOLORINDEX2";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX2_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX2_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX2_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX2_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX3 ="IDS_LISTITEM_SIGNALCOLORINDEX3";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX3_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX3_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX3_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX3_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX4 ="IDS_LISTITEM_SIGNALCOLORINDEX4";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX4_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX4_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX4_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX4_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX5 ="IDS_LISTITEM_SIGNALCOLORINDEX5";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX5_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX5_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX5_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX5_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX6 ="IDS_LISTITEM_SIGNALCOLORINDEX6";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX6_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX6_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX6_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX6_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX7 ="IDS_LISTITEM_SIGNALCOLORINDEX7";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX7_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX7_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX7_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX7_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX8 ="IDS_LISTITEM_SIGNALCOLORINDEX8";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX8_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX8_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX8_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX8_SERIALPRINT";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX9 ="IDS_LISTITEM_SIGNALCOLORINDEX9";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX9_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX9_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX9_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX9_SERIALPRINT";
        /// <summary>
        /// Index 10 is the last one declared. Another index would need three new constants: a base,
        /// a _SELECTED and a _SERIALPRINT key.
        /// </summary>
        public const string IDS_LISTITEM_SIGNALCOLORINDEX10 ="IDS_LISTITEM_SIGNALCOLORINDEX10";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX10_SELECTED ="IDS_LISTITEM_SIGNALCOLORINDEX10_SELECTED";
        public const string IDS_LISTITEM_SIGNALCOLORINDEX10_SERIALPRINT ="IDS_LISTITEM_SIGNALCOLORINDEX10_SERIALPRINT";
    }
}
