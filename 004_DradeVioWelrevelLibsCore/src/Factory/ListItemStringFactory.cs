/*
 * Converts between the text names of list items used in user equations and list item objects, in
 * both directions, using one static table of name-to-code pairs. Parsing looks the name up in the
 * table and passes the resulting code to ListItemFactory.Create. Formatting picks a branch from
 * the item's runtime type, then scans the table for the key whose code's integer value equals the
 * item's Id. Colour items also get a parenthesised parameter list and one or two bracketed
 * observer and illuminant suffixes. The table is the class's only state: it is filled once when
 * the class is initialised, and no method here changes it.
 */
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Factory
{
    /// <summary>
    /// Parsing and formatting read the same table. Adding a pair makes that name accepted by
    /// GetListItemFromString and lets the formatting methods find the same name again, provided the
    /// item's Id equals the integer value of the code it was created from. Because the class is
    /// static and keeps nothing per call, results depend only on the argument and the table.
    /// </summary>
    public static class ListItemStringFactory
    {
        /// <summary>
        /// ListItemの文字列と、変換される列挙子のコレクション
        /// </summary>
        private static readonly Dictionary<string, ListItemCode> _listItemConverter = new Dictionary<string, ListItemCode>
        {
            { "Lab_L",                              ListItemCode.Lab_L },
            { "Lab_a",                              ListItemCode.Lab_a },
            { "Lab_b",                              ListItemCode.Lab_b },
            { "Diff_Lab_DL",                        ListItemCode.Diff_Lab_DL },
            { "Diff_Lab_Da",                        ListItemCode.Diff_Lab_Da },
            { "Diff_Lab_Db",                        ListItemCode.Diff_Lab_Db },
            { "XYZ_X",                              ListItemCode.XYZ_X },
            { "XYZ_Y",                              ListItemCode.XYZ_Y },
            { "XYZ_Z",                              ListItemCode.XYZ_Z },
            { "Diff_XYZ_X",                         ListItemCode.Diff_XYZ_X },
            { "Diff_XYZ_Y",                         ListItemCode.Diff_XYZ_Y },
            { "Diff_XYZ_Z",                         ListItemCode.Diff_XYZ_Z },
            { "LCh_C",                              ListItemCode.LCh_C },
            { "LCh_h",                              ListItemCode.LCh_h},
            { "Diff_LCh_C",                         ListItemCode.Diff_LCh_C },
            { "Diff_LCh_h",                         ListItemCode.Diff_LCh_h },
            { "Lab99_L99",                          ListItemCode.Lab99_L99},
            { "Lab99_a99",                          ListItemCode.Lab99_a99 },
            { "Lab99_b99",                          ListItemCode.Lab99_b99 },
            { "Diff_Lab99_L99",                     ListItemCode.Diff_Lab99_L99 },
            { "Diff_Lab99_a99",                     ListItemCode.Diff_Lab99_a99 },
            { "Diff_Lab99_b99",                     ListItemCode.Diff_Lab99_b99 },
            { "LCh99_C99",                          ListItemCode.LCh99_C99 },
            { "LCh99_H99",                          ListItemCode.LCh99_H99 },
            { "Diff_LCH99_C99",                     ListItemCode.Diff_LCH99_C99 },
            { "Diff_LCH99_H99",                     ListItemCode.Diff_LCH99_H99 },
            { "Lab99o_a99o",                        ListItemCode.Lab99o_a99o },
            { "Lab99o_b99o",                        ListItemCode.Lab99o_b99o },
            { "Diff_Lab99o_a99o",                   ListItemCode.Diff_Lab99o_a99o },
            { "Diff_Lab99o_b99o",                   ListItemCode.Diff_Lab99o_b99o },
            { "LCH99o_L99o",                        ListItemCode.LCH99o_L99o },
            { "LCH99o_C99o",                        ListItemCode.LCH99o_C99o },
            { "LCH99o_H99o",                        ListItemCode.LCH99o_H99o },
            { "Diff_LCH99o_L99o",                   ListItemCode.Diff_LCH99o_L99o },
            { "Diff_LCH99o_C99o",                   ListItemCode.Diff_LCH99o_C99o },
            { "Diff_LCH99o_H99o",                   ListItemCode.Diff_LCH99o_H99o },
            { "xy_Lv",                              ListItemCode.xy_Lv },
            { "xy_x",                               ListItemCode.xy_x },
            { "xy_y",                               ListItemCode.xy_y },
            { "Diff_xy_Lv",                         ListItemCode.Diff_xy_Lv },
            { "Diff_xy_x",                          ListItemCode.Diff_xy_x },
            { "Diff_xy_y",                          ListItemCode.Diff_xy_y },
            { "Luv_u",                              ListItemCode.Luv_u },
            { "Luv_v",                              ListItemCode.Luv_v },
            { "Diff_Luv_u",                         ListItemCode.Diff_Luv_u },
            { "Diff_Luv_v",                         ListItemCode.Diff_Luv_v },
            { "uv_u",                               ListItemCode.uv_u },
            { "uv_v",                               ListItemCode.uv_v },
            { "Diff_uv_u",                          ListItemCode.Diff_uv_u },
            { "Diff_uv_v",                          ListItemCode.Diff_uv_v },
            { "Diff_ColorAssessment_Lightness",     ListItemCode.Diff_ColorAssessment_Lightness },
            { "Diff_ColorAssessment_Saturation",    ListItemCode.Diff_ColorAssessment_Saturation },
            { "Diff_ColorAssessment_Hue",           ListItemCode.Diff_ColorAssessment_Hue },
            { "Diff_ColorAssessment_AStarEvaluation", ListItemCode.Diff_ColorAssessment_AStarEvaluation },
            { "Diff_ColorAssessment_BStarEvaluation", ListItemCode.Diff_ColorAssessment_BStarEvaluation },
            { "LabHunter_L",                        ListItemCode.LabHunter_L },
            { "LabHunter_a",                        ListItemCode.LabHunter_a },
            { "LabHunter_b",                        ListItemCode.LabHunter_b },
            { "Diff_LabHunter_L",                   ListItemCode.Diff_LabHunter_L },
            { "Diff_LabHunter_a",                   ListItemCode.Diff_LabHunter_a },
            { "Diff_LabHunter_b",                   ListItemCode.Diff_LabHunter_b },
            { "FF",                                 ListItemCode.FF },
            { "Diff_FF",                            ListItemCode.Diff_FF },
            { "Delta_E1976",                        ListItemCode.Delta_E1976 },
            { "CMC_lc",                             ListItemCode.CMC_lc },
            { "Diff_L_CMC",                         ListItemCode.Diff_L_CMC },
            { "Diff_C_CMC",                         ListItemCode.Diff_C_CMC },
            { "Diff_H_CMC",                         ListItemCode.Diff_H_CMC },
            { "Delta_E94",                          ListItemCode.Delta_E94 },
            { "Diff_E94_L",                         ListItemCode.Diff_E94_L },
            { "Diff_E94_C",                         ListItemCode.Diff_E94_C },
            { "Diff_E94_H",                         ListItemCode.Diff_E94_H },
            { "Delta_E1994_Special",                ListItemCode.Delta_E1994_Special },
            { "Diff_E1994_Special_L",               ListItemCode.Diff_E1994_Special_L },
            { "Diff_E1994_Special_C",               ListItemCode.Diff_E1994_Special_C },
            { "Diff_E1994_Special_H",               ListItemCode.Diff_E1994_Special_H },
            { "Delta_E00",                          ListItemCode.Delta_E00},
            { "Diff_E00_L",                         ListItemCode.Diff_E00_L },
            { "Diff_E00_C",                         ListItemCode.Diff_E00_C },
            { "Diff_E00_H",                         ListItemCode.Diff_E00_H },
            { "Delta_EHunter",                      ListItemCode.Delta_EHunter },
            { "Delta_E99",                          ListItemCode.Delta_E99 },
            { "Delta_E99o",                         ListItemCode.Delta_E99o },
            { "FMC2",                               ListItemCode.FMC2 },
            { "Diff_FMC2_L",                        ListItemCode.Diff_FMC2_L },
            { "Diff_FMC2_Crg",                      ListItemCode.Diff_FMC2_Crg },
            { "Diff_FMC2_Cyb",                      ListItemCode.Diff_FMC2_Cyb },
            { "NBS100",                             ListItemCode.NBS100 },
            { "NBS200",                             ListItemCode.NBS200 },
            { "Diff_Ec_deg",                        ListItemCode.Diff_Ec_deg },
            { "Diff_Ep_deg",                        ListItemCode.Diff_Ep_deg },
            { "Diff_Audi2000_dEc",                  ListItemCode.Diff_Audi2000_dEc },
            { "Diff_Audi2000_dEp",                  ListItemCode.Diff_Audi2000_dEp },
            { "Diff_Audi2000_dEcMax",               ListItemCode.Diff_Audi2000_dEcMax },
            { "Diff_Audi2000_dEpMax",               ListItemCode.Diff_Audi2000_dEpMax },
            { "Diff_Audi2000_mdEc",                 ListItemCode.Diff_Audi2000_mdEc },
            { "Diff_Audi2000_mdEp",                 ListItemCode.Diff_Audi2000_mdEp },
            { "Munsell_C_Hue",                      ListItemCode.Munsell_C_Hue },
            { "Munsell_C_Value",                    ListItemCode.Munsell_C_Value },
            { "Munsell_C_Chroma",                   ListItemCode.Munsell_C_Chroma },
            { "Munsell_D65_Hue",                    ListItemCode.Munsell_D65_Hue },
            { "Munsell_D65_Value",                  ListItemCode.Munsell_D65_Value },
            { "Munsell_D65_Chroma",                 ListItemCode.Munsell_D65_Chroma },
            { "WI_CIE1982",                         ListItemCode.WI_CIE1982 },
            { "WI_ASTM_E313_73",                    ListItemCode.WI_ASTM_E313_73 },
            { "WI_Hunter",                          ListItemCode.WI_Hunter },
            { "WI_TAUBE",                           ListItemCode.WI_TAUBE },
            { "WI_STENSBY",                         ListItemCode.WI_STENSBY },
            { "WI_BERGER",                          ListItemCode.WI_BERGER },
            { "WI_ASTM_E313_98_C",                  ListItemCode.WI_ASTM_E313_98_C },
            { "WI_ASTM_E313_98_D50",                ListItemCode.WI_ASTM_E313_98_D50 },
            { "WI_ASTM_E313_98_D65",                ListItemCode.WI_ASTM_E313_98_D65 },
            { "WI_Ganz",                            ListItemCode.WI_Ganz },
            { "Tint_CIE",                           ListItemCode.Tint_CIE },
            { "Tint_ASTM_E313_98_C",                ListItemCode.Tint_ASTM_E313_98_C },
            { "Tint_ASTM_E313_98_D50",              ListItemCode.Tint_ASTM_E313_98_D50 },
            { "Tint_ASTM_E313_98_D65",              ListItemCode.Tint_ASTM_E313_98_D65 },
            { "Tint_Ganz",                          ListItemCode.Tint_Ganz },
            { "YI_ASTM_D1925",                      ListItemCode.YI_ASTM_D1925 },
            { "YI_ASTM_E313_73",                    ListItemCode.YI_ASTM_E313_73 },
            { "YI_ASTM_E313_98_C",                  ListItemCode.YI_ASTM_E313_98_C },
            { "YI_ASTM_E313_98_D65",                ListItemCode.YI_ASTM_E313_98_D65 },
            { "YI_DIN_6167_C",                      ListItemCode.YI_DIN_6167_C },
            { "YI_DIN_6167_D65",                    ListItemCode.YI_DIN_6167_D65 },
            { "B_ASTM_E313_73",                     ListItemCode.B_ASTM_E313_73 },
            { "Brightness_TAPPI_T452",              ListItemCode.Brightness_TAPPI_T452 },
            { "Brightness_ISO_2470",                ListItemCode.Brightness_ISO_2470 },
            { "Opacity_ISO_2471",                   ListItemCode.Opacity_ISO_2471 },
            { "Opacity_TAPPI_T452",                 ListItemCode.Opacity_TAPPI_T452_89 },
            { "Haze_ASTM_D1003_97_C",               ListItemCode.Haze_ASTM_D1003_97_C },
            { "Haze_ASTM_D1003_97_A",               ListItemCode.Haze_ASTM_D1003_97_A },
            { "ISO_Status_A_Density_B",             ListItemCode.ISO_Status_A_Density_B },
            { "ISO_Status_A_Density_G",             ListItemCode.ISO_Status_A_Density_G },
            { "ISO_Status_A_Density_R",             ListItemCode.ISO_Status_A_Density_R },
            { "ISO_Status_T_Density_B",             ListItemCode.ISO_Status_T_Density_B },
            { "ISO_Status_T_Density_G",             ListItemCode.ISO_Status_T_Density_G },
            { "ISO_Status_T_Density_R",             ListItemCode.ISO_Status_T_Density_R },
            { "Rx_C",                               ListItemCode.Rx_C },
            { "Rx_D65",                             ListItemCode.Rx_D65 },
            { "Rx_A",                               ListItemCode.Rx_A },
            { "Ry_C",                               ListItemCode.Ry_C },
            { "Ry_D65",                             ListItemCode.Ry_D65 },
            { "Ry_A",                               ListItemCode.Ry_A },
            { "Rz_C",                               ListItemCode.Rz_C },
            { "Rz_D65",                             ListItemCode.Rz_D65 },
            { "Rz_A",                               ListItemCode.Rz_A },
            { "StandardDepth",                      ListItemCode.StandardDepth },
            { "Gardner",                            ListItemCode.Gardner },
            { "Hazen_Apha",                         ListItemCode.Hazen_APHA },
            { "Iodine_Color_number",                ListItemCode.Iodine_Color_Number },
            { "Ph_EU_AUTO",                         ListItemCode.Ph_EU_AUTO },
            { "Ph_EU_B",                            ListItemCode.Ph_EU_B},
            { "Ph_EU_BY",                           ListItemCode.Ph_EU_BY },
            { "Ph_EU_Y",                            ListItemCode.Ph_EU_Y },
            { "Ph_EU_GY",                           ListItemCode.Ph_EU_GY },
            { "Ph_EU_R",                            ListItemCode.Ph_EU_R },
            { "US_Pharmacopeia",                    ListItemCode.US_Pharmacopeia },
            { "GU60",                               ListItemCode.GU60 },
            { "Dominant_Wavelength",                ListItemCode.Dominant_Wavelength },
            { "Excitation_Purity",                  ListItemCode.Excitation_Purity },
            { "Diff_WI_CIE1982",                    ListItemCode.Diff_WI_CIE1982 },
            { "Diff_WI_ASTM_E313_73",               ListItemCode.Diff_WI_ASTM_E313_73 },
            { "Diff_WI_Hunter",                     ListItemCode.Diff_WI_Hunter },
            { "Diff_WI_TAUBE",                      ListItemCode.Diff_WI_TAUBE },
            { "Diff_WI_STENSBY",                    ListItemCode.Diff_WI_STENSBY },
            { "Diff_WI_BERGER",                     ListItemCode.Diff_WI_BERGER },
            { "Diff_WI_ASTM_E313_98_C",             ListItemCode.Diff_WI_ASTM_E313_98_C },
            { "Diff_WI_ASTM_E313_98_D50",           ListItemCode.Diff_WI_ASTM_E313_98_D50 },
            { "Diff_WI_ASTM_E313_98_D65",           ListItemCode.Diff_WI_ASTM_E313_98_D65 },
            { "Diff_WI_Ganz",                       ListItemCode.Diff_WI_Ganz },
            { "Diff_Tint_CIE",                      ListItemCode.Diff_Tint_CIE },
            { "Diff_Tint_ASTM_E313_98_C",           ListItemCode.Diff_Tint_ASTM_E313_98_C },
            { "Diff_Tint_ASTM_E313_98_D50",         ListItemCode.Diff_Tint_ASTM_E313_98_D50 },
            { "Diff_Tint_ASTM_E313_98_D65",         ListItemCode.Diff_Tint_ASTM_E313_98_D65 },
            { "Diff_Tint_Ganz",                     ListItemCode.Diff_Tint_Ganz },
            { "Diff_YI_ASTM_D1925",                 ListItemCode.Diff_YI_ASTM_D1925 },
            { "Diff_YI_ASTM_E313_73",               ListItemCode.Diff_YI_ASTM_E313_73 },
            { "Diff_YI_ASTM_E313_98_C",             ListItemCode.Diff_YI_ASTM_E313_98_C },
            { "Diff_YI_ASTM_E313_98_D65",           ListItemCode.Diff_YI_ASTM_E313_98_D65 },
            { "Diff_YI_DIN_6167_C",                 ListItemCode.Diff_YI_DIN_6167_C },
            { "Diff_YI_DIN_6167_D65",               ListItemCode.Diff_YI_DIN_6167_D65 },
            { "Diff_B_ASTM_E313_73",                ListItemCode.Diff_B_ASTM_E313_73 },
            { "Diff_Brightness_TAPPI_T452",         ListItemCode.Diff_Brightness_TAPPI_T452 },
            { "Diff_Brightness_ISO_2470",           ListItemCode.Diff_Brightness_ISO_2470 },
            { "Diff_Opacity_ISO_2471",              ListItemCode.Diff_Opacity_ISO_2471 },
            { "Diff_Opacity_TAPPI_T452",            ListItemCode.Diff_Opacity_TAPPI_T452_89 },
            { "Diff_Haze_ASTM_D1003_97_C",          ListItemCode.Diff_Haze_ASTM_D1003_97_C },
            { "Diff_Haze_ASTM_D1003_97_A",          ListItemCode.Diff_Haze_ASTM_D1003_97_A },
            { "Diff_ISO_Status_A_Density_B",        ListItemCode.Diff_ISO_Status_A_Density_B },
            { "Diff_ISO_Status_A_Density_G",        ListItemCode.Diff_ISO_Status_A_Density_G },
            { "Diff_ISO_Status_A_Density_R",        ListItemCode.Diff_ISO_Status_A_Density_R },
            { "Diff_ISO_Status_T_Density_B",        ListItemCode.Diff_ISO_Status_T_Density_B },
            { "Diff_ISO_Status_T_Density_G",        ListItemCode.Diff_ISO_Status_T_Density_G },
            { "Diff_ISO_Status_T_Density_R",        ListItemCode.Diff_ISO_Status_T_Density_R },
            { "Diff_Rx_C",                          ListItemCode.Diff_Rx_C },
            { "Diff_Rx_D65",                        ListItemCode.Diff_Rx_D65 },
            { "Diff_Rx_A",                          ListItemCode.Diff_Rx_A },
            { "Diff_Ry_C",                          ListItemCode.Diff_Ry_C },
            { "Diff_Ry_D65",                        ListItemCode.Diff_Ry_D65 },
            { "Diff_Ry_A",                          ListItemCode.Diff_Ry_A },
            { "Diff_Rz_C",                          ListItemCode.Diff_Rz_C },
            { "Diff_Rz_D65",                        ListItemCode.Diff_Rz_D65 },
            { "Diff_Rz_A",                          ListItemCode.Diff_Rz_A },
            { "Diff_StandardDepth",                 ListItemCode.Diff_StandardDepth },
            { "Diff_DGU60",                         ListItemCode.Diff_DGU60 },
            { "Diff_StainTest_2_C",                 ListItemCode.Diff_StainTest_2_C },
            { "Diff_StainTest_10_D65",              ListItemCode.Diff_StainTest_10_D65 },
            { "Diff_StainTest_Rating_2_C",          ListItemCode.Diff_StainTest_Rating_2_C },
            { "Diff_StainTest_Rating_10_D65",       ListItemCode.Diff_StainTest_Rating_10_D65 },
            { "Diff_GreyScale",                     ListItemCode.Diff_GreyScale },
            { "Diff_GreyScale_2_D65",               ListItemCode.Diff_GreyScale_2_D65 },
            { "Diff_GreyScale_Rating",              ListItemCode.Diff_GreyScale_Rating },
            { "Diff_GreyScale_Rating_2_D65",        ListItemCode.Diff_GreyScale_Rating_2_D65 },
            { "KS_Strength_E_2_C",                  ListItemCode.KS_Strength_E_2_C},
            { "KS_Strength_E_10_D65",               ListItemCode.KS_Strength_E_10_D65},
            { "KS_Strength_User",                   ListItemCode.KS_Strength_User},
            { "KS_Strength_Max_Abs",                ListItemCode.KS_Strength_Max_Abs},
            { "KS_Strength_Max_Abs_Wl",             ListItemCode.KS_Strength_Max_Abs_Wl },
            { "KS_Strength_Apparent",               ListItemCode.KS_Strength_Apparent },
            { "KS_Strength_Diff_L_2_C",             ListItemCode.KS_Strength_Diff_L_2_C},
            { "KS_Strength_Diff_C_2_C",             ListItemCode.KS_Strength_Diff_C_2_C},
            { "KS_Strength_Diff_H_2_C",             ListItemCode.KS_Strength_Diff_H_2_C},
            { "KS_Strength_Diff_L_10_D65",          ListItemCode.KS_Strength_Diff_L_10_D65},
            { "KS_Strength_Diff_C_10_D65",          ListItemCode.KS_Strength_Diff_C_10_D65},
            { "KS_Strength_Diff_H_10_D65",          ListItemCode.KS_Strength_Diff_H_10_D65},
            { "KS_Strength_Diff_a_2_C",             ListItemCode.KS_Strength_Diff_a_2_C },
            { "KS_Strength_Diff_b_2_C",             ListItemCode.KS_Strength_Diff_b_2_C },
            { "KS_Strength_Diff_a_10_D65",          ListItemCode.KS_Strength_Diff_a_10_D65 },
            { "KS_Strength_Diff_b_10_D65",          ListItemCode.KS_Strength_Diff_b_10_D65 },
            { "NC_2_C"  ,                           ListItemCode.NC_2_C},
            { "NC_10_D65",                          ListItemCode.NC_10_D65},
            { "NC_Grade_2_C",                       ListItemCode.NC_Grade_2_C},
            { "NC_Grade_10_D65",                    ListItemCode.NC_Grade_10_D65},
            { "Ns_2_C"  ,                           ListItemCode.Ns_2_C},
            { "Ns_10_D65",                          ListItemCode.Ns_10_D65},
            { "Ns_Grade_2_C",                       ListItemCode.Ns_Grade_2_C},
            { "Ns_Grade_10_D65",                    ListItemCode.Ns_Grade_10_D65},
            { "Gloss_8deg" ,                        ListItemCode.Gloss_8deg},
            { "Diff_Gloss_8deg" ,                   ListItemCode.Diff_Gloss_8deg},
            { "MI_DIN" ,                            ListItemCode.MI_DIN},
            { "ShadeSorting555" ,                   ListItemCode.ShadeSorting555},
            { "Diff_Audi2000",                      ListItemCode.Diff_Audi2000},
            { "Strength",                           ListItemCode.Strength},
            { "Strength_X",                         ListItemCode.Strength_X},
            { "Strength_Y",                         ListItemCode.Strength_Y},
            { "Strength_Z",                         ListItemCode.Strength_Z},
            { "PseudoStrength",                     ListItemCode.PseudoStrength},
            { "PseudoStrength_X",                   ListItemCode.PseudoStrength_X},
            { "PseudoStrength_Y",                   ListItemCode.PseudoStrength_Y},
            { "PseudoStrength_Z",                   ListItemCode.PseudoStrength_Z},
            { "Spectral_360",                   ListItemCode.Spectral_360 },
            { "Spectral_370",                   ListItemCode.Spectral_370 },
            { "Spectral_380",                   ListItemCode.Spectral_380 },
            { "Spectral_390",                   ListItemCode.Spectral_390 },
            { "Spectral_400",                   ListItemCode.Spectral_400 },
            { "Spectral_410",                   ListItemCode.Spectral_410 },
            { "Spectral_420",                   ListItemCode.Spectral_420 },
            { "Spectral_430",                   ListItemCode.Spectral_430 },
            { "Spectral_440",                   ListItemCode.Spectral_440 },
            { "Spectral_450",                   ListItemCode.Spectral_450 },
            { "Spectral_460",                   ListItemCode.Spectral_460 },
            { "Spectral_470",                   ListItemCode.Spectral_470 },
            { "Spectral_480",                   ListItemCode.Spectral_480 },
            { "Spectral_490",                   ListItemCode.Spectral_490 },
            { "Spectral_500",                   ListItemCode.Spectral_500 },
            { "Spectral_510",                   ListItemCode.Spectral_510 },
            { "Spectral_520",                   ListItemCode.Spectral_520 },
            { "Spectral_530",                   ListItemCode.Spectral_530 },
            { "Spectral_540",                   ListItemCode.Spectral_540 },
            { "Spectral_550",                   ListItemCode.Spectral_550 },
            { "Spectral_560",                   ListItemCode.Spectral_560 },
            { "Spectral_570",                   ListItemCode.Spectral_570 },
            { "Spectral_580",                   ListItemCode.Spectral_580 },
            { "Spectral_590",                   ListItemCode.Spectral_590 },
            { "Spectral_600",                   ListItemCode.Spectral_600 },
            { "Spectral_610",                   ListItemCode.Spectral_610 },
            { "Spectral_620",                   ListItemCode.Spectral_620 },
            { "Spectral_630",                   ListItemCode.Spectral_630 },
            { "Spectral_640",                   ListItemCode.Spectral_640 },
            { "Spectral_650",                   ListItemCode.Spectral_650 },
            { "Spectral_660",                   ListItemCode.Spectral_660 },
            { "Spectral_670",                   ListItemCode.Spectral_670 },
            { "Spectral_680",                   ListItemCode.Spectral_680 },
            { "Spectral_690",                   ListItemCode.Spectral_690 },
            { "Spectral_700",                   ListItemCode.Spectral_700 },
            { "Spectral_710",                   ListItemCode.Spectral_710 },
            { "Spectral_720",                   ListItemCode.Spectral_720 },
            { "Spectral_730",                   ListItemCode.Spectral_730 },
            { "Spectral_740",                   ListItemCode.Spectral_740 }, 
            { "Spectral_d360",                   ListItemCode.Spectral_d360 },
            { "Spectral_d370",                   ListItemCode.Spectral_d370 },
            { "Spectral_d380",                   ListItemCode.Spectral_d380 },
            { "Spectral_d390",                   ListItemCode.Spectral_d390 },
            { "Spectral_d400",                   ListItemCode.Spectral_d400 },
            { "Spectral_d410",                   ListItemCode.Spectral_d410 },
            { "Spectral_d420",                   ListItemCode.Spectral_d420 },
            { "Spectral_d430",                   ListItemCode.Spectral_d430 },
            { "Spectral_d440",                   ListItemCode.Spectral_d440 },
            { "Spectral_d450",                   ListItemCode.Spectral_d450 },
            { "Spectral_d460",                   ListItemCode.Spectral_d460 },
            { "Spectral_d470",                   ListItemCode.Spectral_d470 },
            { "Spectral_d480",                   ListItemCode.Spectral_d480 },
            { "Spectral_d490",                   ListItemCode.Spectral_d490 },
            { "Spectral_d500",                   ListItemCode.Spectral_d500 },
            { "Spectral_d510",                   ListItemCode.Spectral_d510 },
            { "Spectral_d520",                   ListItemCode.Spectral_d520 },
            { "Spectral_d530",                   ListItemCode.Spectral_d530 },
            { "Spectral_d540",                   ListItemCode.Spectral_d540 },
            { "Spectral_d550",                   ListItemCode.Spectral_d550 },
            { "Spectral_d560",                   ListItemCode.Spectral_d560 },
            { "Spectral_d570",                   ListItemCode.Spectral_d570 },
            { "Spectral_d580",                   ListItemCode.Spectral_d580 },
            { "Spectral_d590",                   ListItemCode.Spectral_d590 },
            { "Spectral_d600",                   ListItemCode.Spectral_d600 },
            { "Spectral_d610",                   ListItemCode.Spectral_d610 },
            { "Spectral_d620",                   ListItemCode.Spectral_d620 },
            { "Spectral_d630",                   ListItemCode.Spectral_d630 },
            { "Spectral_d640",                   ListItemCode.Spectral_d640 },
            { "Spectral_d650",                   ListItemCode.Spectral_d650 },
            { "Spectral_d660",                   ListItemCode.Spectral_d660 },
            { "Spectral_d670",                   ListItemCode.Spectral_d670 },
            { "Spectral_d680",                   ListItemCode.Spectral_d680 },
            { "Spectral_d690",                   ListItemCode.Spectral_d690 },
            { "Spectral_d700",                   ListItemCode.Spectral_d700 },
            { "Spectral_d710",                   ListItemCode.Spectral_d710 },
            { "Spectral_d720",                   ListItemCode.Spectral_d720 },
            { "Spectral_d730",                   ListItemCode.Spectral_d730 },
            { "Spectral_d740",                   ListItemCode.Spectral_d740 },
            { "KbyS_360",                   ListItemCode.KbyS_360 },
            { "KbyS_370",                   ListItemCode.KbyS_370 },
            { "KbyS_380",                   ListItemCode.KbyS_380 },
            { "KbyS_390",                   ListItemCode.KbyS_390 },
            { "KbyS_400",                   ListItemCode.KbyS_400 },
            { "KbyS_410",                   ListItemCode.KbyS_410 },
            { "KbyS_420",                   ListItemCode.KbyS_420 },
            { "KbyS_430",                   ListItemCode.KbyS_430 },
            { "KbyS_440",                   ListItemCode.KbyS_440 },
            { "KbyS_450",                   ListItemCode.KbyS_450 },
            { "KbyS_460",                   ListItemCode.KbyS_460 },
            { "KbyS_470",                   ListItemCode.KbyS_470 },
            { "KbyS_480",                   ListItemCode.KbyS_480 },
            { "KbyS_490",                   ListItemCode.KbyS_490 },
            { "KbyS_500",                   ListItemCode.KbyS_500 },
            { "KbyS_510",                   ListItemCode.KbyS_510 },
            { "KbyS_520",                   ListItemCode.KbyS_520 },
            { "KbyS_530",                   ListItemCode.KbyS_530 },
            { "KbyS_540",                   ListItemCode.KbyS_540 },
            { "KbyS_550",                   ListItemCode.KbyS_550 },
            { "KbyS_560",                   ListItemCode.KbyS_560 },
            { "KbyS_570",                   ListItemCode.KbyS_570 },
            { "KbyS_580",                   ListItemCode.KbyS_580 },
            { "KbyS_590",                   ListItemCode.KbyS_590 },
            { "KbyS_600",                   ListItemCode.KbyS_600 },
            { "KbyS_610",                   ListItemCode.KbyS_610 },
            { "KbyS_620",                   ListItemCode.KbyS_620 },
            { "KbyS_630",                   ListItemCode.KbyS_630 },
            { "KbyS_640",                   ListItemCode.KbyS_640 },
            { "KbyS_650",                   ListItemCode.KbyS_650 },
            { "KbyS_660",                   ListItemCode.KbyS_660 },
            { "KbyS_670",                   ListItemCode.KbyS_670 },
            { "KbyS_680",                   ListItemCode.KbyS_680 },
            { "KbyS_690",                   ListItemCode.KbyS_690 },
            { "KbyS_700",                   ListItemCode.KbyS_700 },
            { "KbyS_710",                   ListItemCode.KbyS_710 },
            { "KbyS_720",                   ListItemCode.KbyS_720 },
            { "KbyS_730",                   ListItemCode.KbyS_730 },
            { "KbyS_740",                   ListItemCode.KbyS_740 },
            { "KbyS_d360",                   ListItemCode.KbyS_d360 },
            { "KbyS_d370",                   ListItemCode.KbyS_d370 },
            { "KbyS_d380",                   ListItemCode.KbyS_d380 },
            { "KbyS_d390",                   ListItemCode.KbyS_d390 },
            { "KbyS_d400",                   ListItemCode.KbyS_d400 },
            { "KbyS_d410",                   ListItemCode.KbyS_d410 },
            { "KbyS_d420",                   ListItemCode.KbyS_d420 },
            { "KbyS_d430",                   ListItemCode.KbyS_d430 },
            { "KbyS_d440",                   ListItemCode.KbyS_d440 },
            { "KbyS_d450",                   ListItemCode.KbyS_d450 },
            { "KbyS_d460",                   ListItemCode.KbyS_d460 },
            { "KbyS_d470",                   ListItemCode.KbyS_d470 },
            { "KbyS_d480",                   ListItemCode.KbyS_d480 },
            { "KbyS_d490",                   ListItemCode.KbyS_d490 },
            { "KbyS_d500",                   ListItemCode.KbyS_d500 },
            { "KbyS_d510",                   ListItemCode.KbyS_d510 },
            { "KbyS_d520",                   ListItemCode.KbyS_d520 },
            { "KbyS_d530",                   ListItemCode.KbyS_d530 },
            { "KbyS_d540",                   ListItemCode.KbyS_d540 },
            { "KbyS_d550",                   ListItemCode.KbyS_d550 },
            { "KbyS_d560",                   ListItemCode.KbyS_d560 },
            { "KbyS_d570",                   ListItemCode.KbyS_d570 },
            { "KbyS_d580",                   ListItemCode.KbyS_d580 },
            { "KbyS_d590",                   ListItemCode.KbyS_d590 },
            { "KbyS_d600",                   ListItemCode.KbyS_d600 },
            { "KbyS_d610",                   ListItemCode.KbyS_d610 },
            { "KbyS_d620",                   ListItemCode.KbyS_d620 },
            { "KbyS_d630",                   ListItemCode.KbyS_d630 },
            { "KbyS_d640",                   ListItemCode.KbyS_d640 },
            { "KbyS_d650",                   ListItemCode.KbyS_d650 },
            { "KbyS_d660",                   ListItemCode.KbyS_d660 },
            { "KbyS_d670",                   ListItemCode.KbyS_d670 },
            { "KbyS_d680",                   ListItemCode.KbyS_d680 },
            { "KbyS_d690",                   ListItemCode.KbyS_d690 },
            { "KbyS_d700",                   ListItemCode.KbyS_d700 },
            { "KbyS_d710",                   ListItemCode.KbyS_d710 },
            { "KbyS_d720",                   ListItemCode.KbyS_d720 },
            { "KbyS_d730",                   ListItemCode.KbyS_d730 },
            { "KbyS_d740",                   ListItemCode.KbyS_d740 },
            { "Absorbance_360",                   ListItemCode.Absorbance_360 },
            { "Absorbance_370",                   ListItemCode.Absorbance_370 },
            { "Absorbance_380",                   ListItemCode.Absorbance_380 },
            { "Absorbance_390",                   ListItemCode.Absorbance_390 },
            { "Absorbance_400",                   ListItemCode.Absorbance_400 },
            { "Absorbance_410",                   ListItemCode.Absorbance_410 },
            { "Absorbance_420",                   ListItemCode.Absorbance_420 },
            { "Absorbance_430",                   ListItemCode.Absorbance_430 },
            { "Absorbance_440",                   ListItemCode.Absorbance_440 },
            { "Absorbance_450",                   ListItemCode.Absorbance_450 },
            { "Absorbance_460",                   ListItemCode.Absorbance_460 },
            { "Absorbance_470",                   ListItemCode.Absorbance_470 },
            { "Absorbance_480",                   ListItemCode.Absorbance_480 },
            { "Absorbance_490",                   ListItemCode.Absorbance_490 },
            { "Absorbance_500",                   ListItemCode.Absorbance_500 },
            { "Absorbance_510",                   ListItemCode.Absorbance_510 },
            { "Absorbance_520",                   ListItemCode.Absorbance_520 },
            { "Absorbance_530",                   ListItemCode.Absorbance_530 },
            { "Absorbance_540",                   ListItemCode.Absorbance_540 },
            { "Absorbance_550",                   ListItemCode.Absorbance_550 },
            { "Absorbance_560",                   ListItemCode.Absorbance_560 },
            { "Absorbance_570",                   ListItemCode.Absorbance_570 },
            { "Absorbance_580",                   ListItemCode.Absorbance_580 },
            { "Absorbance_590",                   ListItemCode.Absorbance_590 },
            { "Absorbance_600",                   ListItemCode.Absorbance_600 },
            { "Absorbance_610",                   ListItemCode.Absorbance_610 },
            { "Absorbance_620",                   ListItemCode.Absorbance_620 },
            { "Absorbance_630",                   ListItemCode.Absorbance_630 },
            { "Absorbance_640",                   ListItemCode.Absorbance_640 },
            { "Absorbance_650",                   ListItemCode.Absorbance_650 },
            { "Absorbance_660",                   ListItemCode.Absorbance_660 },
            { "Absorbance_670",                   ListItemCode.Absorbance_670 },
            { "Absorbance_680",                   ListItemCode.Absorbance_680 },
            { "Absorbance_690",                   ListItemCode.Absorbance_690 },
            { "Absorbance_700",                   ListItemCode.Absorbance_700 },
            { "Absorbance_710",                   ListItemCode.Absorbance_710 },
            { "Absorbance_720",                   ListItemCode.Absorbance_720 },
            { "Absorbance_730",                   ListItemCode.Absorbance_730 },
            { "Absorbance_740",                   ListItemCode.Absorbance_740 },
            { "Absorbance_d360",                   ListItemCode.Absorbance_d360 },
            { "Absorbance_d370",                   ListItemCode.Absorbance_d370 },
            { "Absorbance_d380",                   ListItemCode.Absorbance_d380 },
            { "Absorbance_d390",                   ListItemCode.Absorbance_d390 },
            { "Absorbance_d400",                   ListItemCode.Absorbance_d400 },
            { "Absorbance_d410",                   ListItemCode.Absorbance_d410 },
            { "Absorbance_d420",                   ListItemCode.Absorbance_d420 },
            { "Absorbance_d430",                   ListItemCode.Absorbance_d430 },
            { "Absorbance_d440",                   ListItemCode.Absorbance_d440 },
            { "Absorbance_d450",                   ListItemCode.Absorbance_d450 },
            { "Absorbance_d460",                   ListItemCode.Absorbance_d460 },
            { "Absorbance_d470",                   ListItemCode.Absorbance_d470 },
            { "Absorbance_d480",                   ListItemCode.Absorbance_d480 },
            { "Absorbance_d490",                   ListItemCode.Absorbance_d490 },
            { "Absorbance_d500",                   ListItemCode.Absorbance_d500 },
            { "Absorbance_d510",                   ListItemCode.Absorbance_d510 },
            { "Absorbance_d520",                   ListItemCode.Absorbance_d520 },
            { "Absorbance_d530",                   ListItemCode.Absorbance_d530 },
            { "Absorbance_d540",                   ListItemCode.Absorbance_d540 },
            { "Absorbance_d550",                   ListItemCode.Absorbance_d550 },
            { "Absorbance_d560",                   ListItemCode.Absorbance_d560 },
            { "Absorbance_d570",                   ListItemCode.Absorbance_d570 },
            { "Absorbance_d580",                   ListItemCode.Absorbance_d580 },
            { "Absorbance_d590",                   ListItemCode.Absorbance_d590 },
            { "Absorbance_d600",                   ListItemCode.Absorbance_d600 },
            { "Absorbance_d610",                   ListItemCode.Absorbance_d610 },
            { "Absorbance_d620",                   ListItemCode.Absorbance_d620 },
            { "Absorbance_d630",                   ListItemCode.Absorbance_d630 },
            { "Absorbance_d640",                   ListItemCode.Absorbance_d640 },
            { "Absorbance_d650",                   ListItemCode.Absorbance_d650 },
            { "Absorbance_d660",                   ListItemCode.Absorbance_d660 },
            { "Absorbance_d670",                   ListItemCode.Absorbance_d670 },
            { "Absorbance_d680",                   ListItemCode.Absorbance_d680 },
            { "Absorbance_d690",                   ListItemCode.Absorbance_d690 },
            { "Absorbance_d700",                   ListItemCode.Absorbance_d700 },
            { "Absorbance_d710",                   ListItemCode.Absorbance_d710 },
            { "Absorbance_d720",                   ListItemCode.Absorbance_d720 },
            { "Absorbance_d730",                   ListItemCode.Absorbance_d730 },
            { "Absorbance_d740",                   ListItemCode.Absorbance_d740 },
            { "My" ,                                ListItemCode.My},
            { "Mc" ,                                ListItemCode.Mc},
            { "dM"  ,                               ListItemCode.dM},
            { "Diff_My" ,                           ListItemCode.Diff_My},
            { "Diff_Mc" ,                           ListItemCode.Diff_Mc},
            { "Diff_dM"  ,                          ListItemCode.Diff_dM},
        };

        /// <summary>
        /// 文字列に対応するListItemを取得する。
        /// 登録されていない文字列の場合はHathorInvalidUserEquationException
        /// </summary>
        /// <param name="value">ListItemを特定するために使用する文字列</param>
        /// <returns>生成されたListItem</returns>
        public static IListItem GetListItemFromString(string value)
        {
            // Keys are compared with the dictionary's default string comparer, which is ordinal
            // and case-sensitive. So "lab_L", or "Lab_L" with a trailing space, is not found and
            // falls through to the exception below. A null value makes ContainsKey throw
            // ArgumentNullException before any lookup, while an empty string is simply not a key
            // and ends at the same exception as any other unknown name.
            if (_listItemConverter.ContainsKey(value))
            {
                // The table, not the enum member names, decides which code a name maps to, and
                // some keys differ from the member they select. For example, "Hazen_Apha" yields
                // ListItemCode.Hazen_APHA, "Iodine_Color_number" yields Iodine_Color_Number, and
                // "Opacity_TAPPI_T452" yields Opacity_TAPPI_T452_89. The factory receives only the
                // enum code, so formatting the created item later reproduces the table key, not
                // the caller's original text.
                return ListItemFactory.Create(_listItemConverter[value]);
            }

            // Every name absent from the table ends here. This exception type and the
            // IncorrectListItemString resource differ from the WelrevelApplicationException with
            // IllegalState that the formatting methods throw. Callers can therefore tell an
            // unknown name in input apart from an item that cannot be turned back into text.
            throw new WelrevelInvalidUserEquationException(Resources.IncorrectListItemString, "");

        }
        /// <summary>
        /// Builds the text form of an item. Its leading part is a table key, so that part alone is
        /// accepted by GetListItemFromString. Colour items add suffixes that GetListItemFromString
        /// does not understand, because it matches whole strings against bare keys. Passing a full
        /// formatted colour string such as "CMC_lc(2,1.5)[10,Lamp1]" back to it would therefore
        /// throw the invalid-equation exception.
        /// </summary>
        public static string GetListItemString(IListItem item)
        {
            // The type tests run in a fixed order and the first match decides the format. An
            // object that passes more than one of these tests is formatted by the earliest
            // matching branch, so reordering the tests can change the output. A null item fails
            // every `is` test and reaches the IllegalState exception at the end.
            if (item is ColorListItem)
            {
                // The `as` cast cannot yield null here, because the `is` test on the line above
                // has just succeeded for the same reference.
                return GetSingleColorListItemString(item as ColorListItem);
            }
            else if (item is MultiConditionColorListItem)
            {
                // Multi-condition items are written with two bracketed condition suffixes and no
                // parameter list, unlike single-condition colour items.
                return GetMultiColorListItemString(item as MultiConditionColorListItem);
            }
            // Using a plain `if` instead of `else if` does not change the behaviour, because each
            // earlier branch returns before control gets here.
            if (item is SpectralListItem)
            {
                // Spectral items are written as the bare key, with no parameters or conditions.
                // Unlike physical items, a missing table entry makes the helper throw rather than
                // return null.
                return GetSpectralListItemString(item as SpectralListItem);
            }
            // Physical items are also written as the bare key. The helper returns whatever the
            // reverse lookup finds, without the empty check done for spectral items.
            if (item is PhysicalListItem)
            {
                // The result of this branch can be null when the item's Id has no table entry;
                // that null is returned to the caller as-is.
                return GetPhysicalListItemString(item as PhysicalListItem);
            }

            // Reached for null and for any IListItem implementation other than the four handled
            // here. A new item class needs its own branch above, or formatting it throws here.
            throw new WelrevelApplicationException(Resources.IllegalState, "");
        }

        /// <summary>
        /// MultiConditionColorListItem型変数の文字列を取得する
        /// </summary>
        /// <param name="coloritem">参照するインスタンス</param>
        /// <returns>ListItemStringで取得される文字列</returns>
        private static string GetMultiColorListItemString(MultiConditionColorListItem coloritem)
        {
            // The reverse lookup enumerates the pairs and compares each code's integer value with
            // the item's Id. Its cost grows with the table's several hundred entries on every
            // call. If more than one key mapped to the same code, the first pair met in the
            // dictionary's enumeration would win. When nothing matches, FirstOrDefault returns a
            // default KeyValuePair whose Key is null.
            string listItemString = _listItemConverter.FirstOrDefault(i => (int)i.Value == coloritem.Id).Key;
            // This check is the only guard on the reverse lookup in this method. Its arguments
            // follow WelrevelAssert's own signature.
            WelrevelAssert.Assert(listItemString != null, "No such a listItemString", "developer@mail.example", 556);
            // The primary condition's suffix is written first and the secondary's second, so
            // swapping these two calls reverses the brackets in the output. Either condition may
            // be a NoObservationConditionItem, which contributes an empty string.
            string primalObserverString = GetObserverIlluminantString(coloritem.PrimaryObservationConditionItem);
            // Goes through the same helper as the primary condition. An unsupported observer or an
            // illuminant of NONE here throws before anything is returned.
            string secondaryObserverString = GetObserverIlluminantString(coloritem.SecondaryObservationConditionItem);

            // Example: take an item whose Id is ListItemCode.Delta_E00, with a primary condition
            // of Deg2 and a user illuminant named Lamp1, and a secondary condition of Deg10 with
            // the same illuminant. This returns "Delta_E00" + "[2,Lamp1]" + "[10,Lamp1]", giving
            // "Delta_E00[2,Lamp1][10,Lamp1]".
            return listItemString + primalObserverString + secondaryObserverString;
        }

        /// <summary>
        /// ColorListItem型変数の文字列を取得する
        /// </summary>
        /// <param name="coloritem">参照するインスタンス</param>
        /// <returns>ListItemStringで取得される文字列</returns>
        private static string GetSingleColorListItemString(ColorListItem coloritem)
        {
            // Same linear reverse lookup by Id as for multi-condition items. In the expression
            // below, the parameter list is added only when CalcColorParameters is non-null and has
            // at least one element; otherwise it is an empty string and no parentheses appear.
            // Integer parameters print through IntValue.ToString(). Other values print with "G29"
            // in the invariant culture, which always uses '.' as the decimal separator, so a value
            // never contains a comma that could be confused with the ',' joining the list. For
            // example, 1.5 prints as "1.5" on any machine locale.
            string listItemString = _listItemConverter.FirstOrDefault(i => (int)i.Value == coloritem.Id).Key;

            //「計算式に必要なパラメータの文字列化」
            var calcColorParameterString = coloritem.CalcColorParameters != null
                &&
                coloritem.CalcColorParameters.Any() ?
                "(" + string.Join(",", coloritem.CalcColorParameters.Select(i => i.IsIntParameter
                ? i.IntValue.ToString()
                : i.Value.ToString("G29", CultureInfo.InvariantCulture))) + ")" : string.Empty;

            // A single observation condition follows the parameter list. For a
            // NoObservationConditionItem the helper returns an empty string, so nothing is
            // appended.
            var observerString = GetObserverIlluminantString(coloritem.ObservationConditionItem);

            // Order is key, then parameters, then condition. Example: a key "CMC_lc" with
            // parameters integer 2 and value 1.5, observer Deg10 and a user illuminant named
            // Lamp1, yields "CMC_lc" + "(2,1.5)" + "[10,Lamp1]". With no parameters and no
            // condition the result is just "CMC_lc".
            return listItemString + calcColorParameterString + observerString;
        }

        /// <summary>
        /// Spectral items are identified in text by their table key alone; no parameters or
        /// observation conditions are written for them.
        /// </summary>
        private static string GetSpectralListItemString(SpectralListItem coloritem)
        {
            // Reverse lookup by Id, as in the colour helpers; a miss gives a null key.
            string listItemString = _listItemConverter.FirstOrDefault(i => (int)i.Value == coloritem.Id).Key;
            // IsNullOrEmpty catches the null Key that FirstOrDefault returns from its default pair
            // when no table entry carries the item's Id.
            if (string.IsNullOrEmpty(listItemString))
            {
                // A spectral item whose Id is not in the table is reported with the same
                // IllegalState exception used by the other formatting failures, not the
                // invalid-equation exception used for unknown input names.
                throw new WelrevelApplicationException(Resources.IllegalState, "");
            }
            else
            {
                // On success this is exactly a table key, so passing it to GetListItemFromString
                // creates an item for the same code.
                return listItemString;
            }
        }

        /// <summary>
        /// Physical items, like spectral ones, are written as the bare key with no suffixes.
        /// </summary>
        private static string GetPhysicalListItemString(PhysicalListItem physicalItem)
        {
            // Returns the key directly. When no entry matches the Id, the default pair's Key is
            // null and that null is the return value, with no exception raised.
            return _listItemConverter.FirstOrDefault(i => (int)i.Value == physicalItem.Id).Key;
        }

        /// <summary>
        /// ObservationConditionItemの文字列
        /// </summary>
        /// <param name="item">参照するインスタンス</param>
        /// <returns>ObservationConditionItemの文字列</returns>
        private static string GetObserverIlluminantString(ObservationConditionItem item)
        {
            // A condition of type NoObservationConditionItem produces no brackets at all, so the
            // caller's string ends with the key or parameter list. Any other condition must be
            // non-null, because a null fails this `is` test and would then fail with
            // NullReferenceException when Observer is read below.
            if (item is NoObservationConditionItem) return string.Empty;

            // Starts empty but is always replaced by the switch, or the method throws; the initial
            // value never reaches the output.
            var observerString = "";
            // Only the 2-degree and 10-degree observers have a text form. The observer is checked
            // before the illuminant, so an unsupported observer throws even when the illuminant is
            // valid.
            switch (item.Observer)
            {
                case ObserverEnum.Deg2:
                    // The observer is written as its angle in digits, placed before the comma
                    // inside the brackets.
                    observerString = "2";
                    break;
                case ObserverEnum.Deg10:
                    // Deg10 is written as two digits, which gives the bracket "[10," prefix.
                    observerString = "10";
                    break;
                default:
                    // Any other ObserverEnum value has no text form and is reported as an internal
                    // inconsistency rather than written as an empty or guessed angle.
                    throw new WelrevelApplicationException(Resources.IllegalState, "");
            }


            // Starts empty but is replaced by one of the three branches below, or the method
            // throws.
            var illuminantString = "";
            // A user-defined illuminant is written by its Name, so the bracket carries whatever
            // text that illuminant object holds, exactly as stored.
            if (item.Illuminant == IlluminantEnum.USER)
            {
                // UserIlluminant is read only in this branch, so it is never used when the
                // condition names a standard illuminant.
                illuminantString = item.UserIlluminant.Name;
            }
            else if (item.Illuminant == IlluminantEnum.NONE)
            {
                // NONE has no text form. Any condition that is not a NoObservationConditionItem
                // must name a real illuminant, or formatting the whole item fails here.
                throw new WelrevelApplicationException(Resources.IllegalState, "");
            }
            else
            {
                // Standard illuminants are written with DispString(), so the bracket shows that
                // method's display text for the enum value, not the enum member name.
                illuminantString = item.Illuminant.DispString();
            }
            // The suffix format is "[observer,illuminant]". For example, Deg2 with a user
            // illuminant named Lamp1 gives "[2,Lamp1]", and Deg10 with the same illuminant gives
            // "[10,Lamp1]". Callers append this directly after the key or parameter list, with no
            // separator.
            return "[" + observerString + "," + illuminantString + "]";
        }


    }
}
