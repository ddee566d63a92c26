/*
 * Works out the default number of decimal places used to show a measurement item, given either an
 * item object or its ListItemCode. The public overloads funnel into one switch that first matches
 * named codes to fixed counts of 1, 2, 3 or 4 digits. Any code the switch does not name falls
 * through to a lookup in two static tables of inclusive negative ID ranges, which map to 4 or 2
 * digits. If neither the switch nor the tables match, the result is -1, which callers receive as
 * "no default digit count". The tables are read-only and shared, and the class holds no other
 * state, so calls need no ordering.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 小数点表示桁数を求めるクラス
    /// </summary>
    public class DecimalDigitFactory
    {
        /// <summary>
        /// 小数点以下2桁となる測定項目IDの範囲（下限, 上限）
        /// </summary>
        private static readonly int[,] TwoDigitIdRanges =
        {
            { -6433, -6430 },
            { -6316, -6311 },
            { -6302, -6301 },
            { -6253, -6251 },
            { -6203, -6201 },
            { -6153, -6151 },
            { -6103, -6101 },
            { -6009, -6000 },
            { -4242, -4241 },
            { -4232, -4231 },
            { -4224, -4221 },
            { -4124, -4121 },
            { -4114, -4101 },
            { -3603, -3601 },
            { -3043, -3041 },
            { -3033, -3031 },
            { -3023, -3021 },
            { -3013, -3011 },
            { -3003, -3001 },
            { -2912, -2911 },
            { -2902, -2901 },
            { -2802, -2801 },
            { -2610, -2607 },
            { -2306, -2301 },
            { -2210, -2201 },
            { -1662, -1661 },
            { -1653, -1651 },
            { -1603, -1601 },
            { -1403, -1402 },
            { -1243, -1241 },
            { -1223, -1221 },
            { -1203, -1202 },
            { -1143, -1142 },
            { -1123, -1122 },
            { -1103, -1101 },
            { -1003, -1001 },
            { -938, -900 },
            { -838, -800 },
        };

        /// <summary>
        /// 小数点以下4桁となる測定項目IDの範囲（下限, 上限）
        /// </summary>
        private static readonly int[,] FourDigitIdRanges =
        {
            { -1503, -1502 },
            { -1303, -1302 },
        };

        /// <summary>
        /// デフォルトの小数点以下桁数を取得する <br />
        /// 
        /// 指定された測定項目IDの種類を判断して、小数点以下の桁数を返す non-user specified decimal digits <br />
        /// 例：L*・a*・b*は小数点以下2桁（設定から影響されない） <br />
        /// 
        /// その他の戻り値は、-1<br />
        /// </summary>
        /// <param name="listItem">[in] 測定項目の情報</param>
        /// <returns>小数点表示桁数</returns>
        public static int CreateDefaultDecimalDigit(IListItem listItem)
        {
            // The item's integer Id is cast straight to the enum; the cast never fails, so an Id
            // with no named ListItemCode member still reaches the switch and ends in the default
            // branch's range lookup. A null listItem throws here when Id is read, before any
            // lookup runs.
            return CreateDefaultDecimalDigit((ListItemCode)listItem.Id);
        }

        /// <summary>
        /// デフォルトの小数点以下桁数を取得する <br />
        /// 
        /// 指定されたListItemCodeの種類を判断して、小数点以下の桁数を返す non-user specified decimal digits <br />
        /// 例：L*・a*・b*は小数点以下2桁（設定から影響されない） <br />
        /// 
        /// その他の戻り値は、-1<br />
        /// </summary>
        /// <param name="code">[in] </param>
        /// <returns>小数点表示桁数を返す</returns>
        public static int CreateDefaultDecimalDigit(ListItemCode code)
        {
            // Named cases are checked before the ID-range tables are consulted, so a code listed
            // here always gets the value of its case even if its numeric value also lies inside
            // one of the ranges. Moving a code out of this switch hands its result to the range
            // tables, or to -1 if no range covers it.
            switch (code)
            {
                // Colour-space components, colour indices, user equations, density, reflectance
                // and the listed difference codes share a fixed default of 2 decimal places. The
                // summary says these values do not depend on user settings, so this count is used
                // as the default whatever the user has chosen.
                case ListItemCode.XYZ_X:
                case ListItemCode.XYZ_Y:
                case ListItemCode.XYZ_Z:
                case ListItemCode.Lab_L:
                case ListItemCode.Lab_a:
                case ListItemCode.Lab_b:
                case ListItemCode.Lab99_L99:
                case ListItemCode.Lab99_a99:
                case ListItemCode.Lab99_b99:
                case ListItemCode.Lab99o_a99o:
                case ListItemCode.Lab99o_b99o:
                case ListItemCode.LCh_C:
                case ListItemCode.LCh_h:
                case ListItemCode.LCh99_C99:
                case ListItemCode.LCh99_H99:
                case ListItemCode.LCH99o_L99o:
                case ListItemCode.LCH99o_C99o:
                case ListItemCode.LCH99o_H99o:
                case ListItemCode.Luv_u:
                case ListItemCode.Luv_v:
                case ListItemCode.LabHunter_L:
                case ListItemCode.LabHunter_a:
                case ListItemCode.LabHunter_b:
                case ListItemCode.Munsell_C_Hue:
                case ListItemCode.Munsell_C_Value:
                case ListItemCode.Munsell_C_Chroma:
                case ListItemCode.Munsell_D65_Hue:
                case ListItemCode.Munsell_D65_Value:
                case ListItemCode.Munsell_D65_Chroma:
                case ListItemCode.Gardner:
                case ListItemCode.Hazen_APHA:
                case ListItemCode.Iodine_Color_Number:
                case ListItemCode.Ph_EU_AUTO:
                case ListItemCode.Ph_EU_B:
                case ListItemCode.Ph_EU_BY:
                case ListItemCode.Ph_EU_Y:
                case ListItemCode.Ph_EU_GY:
                case ListItemCode.Ph_EU_R:
                case ListItemCode.US_Pharmacopeia:
                case ListItemCode.MI_DIN:
                case ListItemCode.Gloss_8deg:
                case ListItemCode.FF:
                case ListItemCode.WI_CIE1982:
                case ListItemCode.WI_ASTM_E313_73:
                case ListItemCode.WI_Hunter:
                case ListItemCode.WI_TAUBE:
                case ListItemCode.WI_STENSBY:
                case ListItemCode.WI_BERGER:
                case ListItemCode.WI_ASTM_E313_98_C:
                case ListItemCode.WI_ASTM_E313_98_D50:
                case ListItemCode.WI_ASTM_E313_98_D65:
                case ListItemCode.WI_Ganz:
                case ListItemCode.YI_ASTM_D1925:
                case ListItemCode.YI_ASTM_E313_73:
                case ListItemCode.YI_ASTM_E313_98_C:
                case ListItemCode.YI_ASTM_E313_98_D65:
                case ListItemCode.YI_DIN_6167_C:
                case ListItemCode.YI_DIN_6167_D65:
                case ListItemCode.GU60:
                case ListItemCode.B_ASTM_E313_73:
                case ListItemCode.UserEquation1:
                case ListItemCode.UserEquation2:
                case ListItemCode.UserEquation3:
                case ListItemCode.UserEquation4:
                case ListItemCode.UserEquation5:
                case ListItemCode.UserEquation6:
                case ListItemCode.UserEquation7:
                case ListItemCode.UserEquation8:
                case ListItemCode.Tint_CIE:
                case ListItemCode.Tint_ASTM_E313_98_C:
                case ListItemCode.Tint_ASTM_E313_98_D50:
                case ListItemCode.Tint_ASTM_E313_98_D65:
                case ListItemCode.Tint_Ganz:
                case ListItemCode.StandardDepth:
                case ListItemCode.Brightness_TAPPI_T452:
                case ListItemCode.Brightness_ISO_2470:
                case ListItemCode.Opacity_ISO_2471:
                case ListItemCode.Opacity_TAPPI_T452_89:
                case ListItemCode.Haze_ASTM_D1003_97_A:
                case ListItemCode.Haze_ASTM_D1003_97_C:
                case ListItemCode.Rx_C:
                case ListItemCode.Rx_D65:
                case ListItemCode.Rx_A:
                case ListItemCode.Ry_C:
                case ListItemCode.Ry_D65:
                case ListItemCode.Ry_A:
                case ListItemCode.Rz_C:
                case ListItemCode.Rz_D65:
                case ListItemCode.Rz_A:
                case ListItemCode.ISO_Status_A_Density_B:
                case ListItemCode.ISO_Status_A_Density_G:
                case ListItemCode.ISO_Status_A_Density_R:
                case ListItemCode.ISO_Status_T_Density_B:
                case ListItemCode.ISO_Status_T_Density_G:
                case ListItemCode.ISO_Status_T_Density_R:
                case ListItemCode.Dominant_Wavelength:
                case ListItemCode.Excitation_Purity:
                case ListItemCode.My:
                case ListItemCode.Mc:
                case ListItemCode.dM:
                case ListItemCode.Spectral_d360:
                case ListItemCode.Spectral_d370:
                case ListItemCode.Spectral_d380:
                case ListItemCode.Spectral_d390:
                case ListItemCode.Spectral_d400:
                case ListItemCode.Spectral_d410:
                case ListItemCode.Spectral_d420:
                case ListItemCode.Spectral_d430:
                case ListItemCode.Spectral_d440:
                case ListItemCode.Spectral_d450:
                case ListItemCode.Spectral_d460:
                case ListItemCode.Spectral_d470:
                case ListItemCode.Spectral_d480:
                case ListItemCode.Spectral_d490:
                case ListItemCode.Spectral_d500:
                case ListItemCode.Spectral_d510:
                case ListItemCode.Spectral_d520:
                case ListItemCode.Spectral_d530:
                case ListItemCode.Spectral_d540:
                case ListItemCode.Spectral_d550:
                case ListItemCode.Spectral_d560:
                case ListItemCode.Spectral_d570:
                case ListItemCode.Spectral_d580:
                case ListItemCode.Spectral_d590:
                case ListItemCode.Spectral_d600:
                case ListItemCode.Spectral_d610:
                case ListItemCode.Spectral_d620:
                case ListItemCode.Spectral_d630:
                case ListItemCode.Spectral_d640:
                case ListItemCode.Spectral_d650:
                case ListItemCode.Spectral_d660:
                case ListItemCode.Spectral_d670:
                case ListItemCode.Spectral_d680:
                case ListItemCode.Spectral_d690:
                case ListItemCode.Spectral_d700:
                case ListItemCode.Spectral_d710:
                case ListItemCode.Spectral_d720:
                case ListItemCode.Spectral_d730:
                case ListItemCode.Spectral_d740:
                case ListItemCode.Ns_10_D65:
                case ListItemCode.Ns_2_C:
                case ListItemCode.NC_10_D65:
                case ListItemCode.NC_2_C:
                case ListItemCode.KS_Strength_User:
                case ListItemCode.Diff_StandardDepth:
                case ListItemCode.Diff_Tint_CIE:
                case ListItemCode.Diff_B_ASTM_E313_73:
                case ListItemCode.Diff_DGU60:
                case ListItemCode.Diff_FF:
                case ListItemCode.Diff_Gloss_8deg:
                    return 2; //2桁Default
                // These two codes are the only ones in the switch given a single decimal place.
                case ListItemCode.Oxygen_Hemoglobin:
                case ListItemCode.ITA:
                    return 1; //1桁Default
                // These two codes alone return 3 digits; no range in the tables yields 3, so
                // adding another 3-digit item requires a case here.
                case ListItemCode.MELANIN:
                case ListItemCode.Hemoglobin:
                    return 3;  // 小数点以下の桁数を3桁にする
                // The per-wavelength groups for 360 to 740 in steps of 10 (spectral, K/S and
                // absorbance) return 2, the same value as the first group; they sit in a separate
                // block only, and their result does not differ.
                case ListItemCode.Spectral_360:
                case ListItemCode.Spectral_370:
                case ListItemCode.Spectral_380:
                case ListItemCode.Spectral_390:
                case ListItemCode.Spectral_400:
                case ListItemCode.Spectral_410:
                case ListItemCode.Spectral_420:
                case ListItemCode.Spectral_430:
                case ListItemCode.Spectral_440:
                case ListItemCode.Spectral_450:
                case ListItemCode.Spectral_460:
                case ListItemCode.Spectral_470:
                case ListItemCode.Spectral_480:
                case ListItemCode.Spectral_490:
                case ListItemCode.Spectral_500:
                case ListItemCode.Spectral_510:
                case ListItemCode.Spectral_520:
                case ListItemCode.Spectral_530:
                case ListItemCode.Spectral_540:
                case ListItemCode.Spectral_550:
                case ListItemCode.Spectral_560:
                case ListItemCode.Spectral_570:
                case ListItemCode.Spectral_580:
                case ListItemCode.Spectral_590:
                case ListItemCode.Spectral_600:
                case ListItemCode.Spectral_610:
                case ListItemCode.Spectral_620:
                case ListItemCode.Spectral_630:
                case ListItemCode.Spectral_640:
                case ListItemCode.Spectral_650:
                case ListItemCode.Spectral_660:
                case ListItemCode.Spectral_670:
                case ListItemCode.Spectral_680:
                case ListItemCode.Spectral_690:
                case ListItemCode.Spectral_700:
                case ListItemCode.Spectral_710:
                case ListItemCode.Spectral_720:
                case ListItemCode.Spectral_730:
                case ListItemCode.Spectral_740:
                case ListItemCode.KbyS_360:
                case ListItemCode.KbyS_370:
                case ListItemCode.KbyS_380:
                case ListItemCode.KbyS_390:
                case ListItemCode.KbyS_400:
                case ListItemCode.KbyS_410:
                case ListItemCode.KbyS_420:
                case ListItemCode.KbyS_430:
                case ListItemCode.KbyS_440:
                case ListItemCode.KbyS_450:
                case ListItemCode.KbyS_460:
                case ListItemCode.KbyS_470:
                case ListItemCode.KbyS_480:
                case ListItemCode.KbyS_490:
                case ListItemCode.KbyS_500:
                case ListItemCode.KbyS_510:
                case ListItemCode.KbyS_520:
                case ListItemCode.KbyS_530:
                case ListItemCode.KbyS_540:
                case ListItemCode.KbyS_550:
                case ListItemCode.KbyS_560:
                case ListItemCode.KbyS_570:
                case ListItemCode.KbyS_580:
                case ListItemCode.KbyS_590:
                case ListItemCode.KbyS_600:
                case ListItemCode.KbyS_610:
                case ListItemCode.KbyS_620:
                case ListItemCode.KbyS_630:
                case ListItemCode.KbyS_640:
                case ListItemCode.KbyS_650:
                case ListItemCode.KbyS_660:
                case ListItemCode.KbyS_670:
                case ListItemCode.KbyS_680:
                case ListItemCode.KbyS_690:
                case ListItemCode.KbyS_700:
                case ListItemCode.KbyS_710:
                case ListItemCode.KbyS_720:
                case ListItemCode.KbyS_730:
                case ListItemCode.KbyS_740:
                case ListItemCode.Absorbance_360:
                case ListItemCode.Absorbance_370:
                case ListItemCode.Absorbance_380:
                case ListItemCode.Absorbance_390:
                case ListItemCode.Absorbance_400:
                case ListItemCode.Absorbance_410:
                case ListItemCode.Absorbance_420:
                case ListItemCode.Absorbance_430:
                case ListItemCode.Absorbance_440:
                case ListItemCode.Absorbance_450:
                case ListItemCode.Absorbance_460:
                case ListItemCode.Absorbance_470:
                case ListItemCode.Absorbance_480:
                case ListItemCode.Absorbance_490:
                case ListItemCode.Absorbance_500:
                case ListItemCode.Absorbance_510:
                case ListItemCode.Absorbance_520:
                case ListItemCode.Absorbance_530:
                case ListItemCode.Absorbance_540:
                case ListItemCode.Absorbance_550:
                case ListItemCode.Absorbance_560:
                case ListItemCode.Absorbance_570:
                case ListItemCode.Absorbance_580:
                case ListItemCode.Absorbance_590:
                case ListItemCode.Absorbance_600:
                case ListItemCode.Absorbance_610:
                case ListItemCode.Absorbance_620:
                case ListItemCode.Absorbance_630:
                case ListItemCode.Absorbance_640:
                case ListItemCode.Absorbance_650:
                case ListItemCode.Absorbance_660:
                case ListItemCode.Absorbance_670:
                case ListItemCode.Absorbance_680:
                case ListItemCode.Absorbance_690:
                case ListItemCode.Absorbance_700:
                case ListItemCode.Absorbance_710:
                case ListItemCode.Absorbance_720:
                case ListItemCode.Absorbance_730:
                case ListItemCode.Absorbance_740:
                    return 2; //2桁Default
                // Chromaticity coordinates get 4 decimal places, the most this method returns; for
                // example xy_x returns 4 straight from this case without touching the range
                // tables.
                case ListItemCode.xy_x:
                case ListItemCode.xy_y:
                case ListItemCode.uv_u:
                case ListItemCode.uv_v:
                    return 4;  // 小数点以下の桁数を4桁にする
                default:
                    // Every code not named above arrives here, including integer values that have
                    // no enum member, and is converted back to its raw integer ID so the range
                    // tables can be searched. The value returned here, including -1, is passed to
                    // the caller unchanged.
                    return CreateDecimalDigitFromIdRange((int)code);
            }
        }

        /// <summary>
        /// 測定項目IDの範囲から小数点以下桁数を求める <br />
        /// 
        /// 該当する範囲がない場合は、-1<br />
        /// </summary>
        /// <param name="id">[in] 測定項目ID</param>
        /// <returns>小数点表示桁数</returns>
        private static int CreateDecimalDigitFromIdRange(int id)
        {
            // The 4-digit table is searched before the 2-digit one, so if an ID were ever placed
            // in ranges in both tables, 4 would win. For example, ID -1502 falls inside the row
            // -1503 to -1502 and returns 4 at once. In the current tables the two sets of ranges
            // do not overlap, so the order matters only if rows are added.
            if (IsInRanges(id, FourDigitIdRanges))
            {
                return 4;
            }
            // Reached only when no 4-digit range matched. For example, ID -920 lies within the row
            // -938 to -900 and returns 2, while ID -939 lies just outside that row and needs
            // another row to match.
            if (IsInRanges(id, TwoDigitIdRanges))
            {
                return 2;
            }
            // No table row covers the ID, so the caller gets -1. For example, -1504 is one below
            // the 4-digit row -1503 to -1502 and is not in any 2-digit row, so it returns -1.
            // Because every range bound is negative, any positive ID that no switch case names
            // also ends here.
            return -1;
        }

        /// <summary>
        /// 測定項目IDがいずれかの範囲に含まれるかを判定する
        /// </summary>
        /// <param name="id">[in] 測定項目ID</param>
        /// <param name="ranges">[in] 範囲（下限, 上限）の一覧</param>
        /// <returns>含まれる場合はtrue</returns>
        private static bool IsInRanges(int id, int[,] ranges)
        {
            // Rows are scanned in order with a linear search, and GetLength(0) gives the number of
            // rows, which for these tables is each lower and upper pair. Row order does not matter
            // because the scan stops at the first row that matches, and every row is tested in the
            // same way. A table with no rows skips the loop and returns false.
            for (int i = 0; i < ranges.GetLength(0); i++)
            {
                // Both bounds are inclusive: against the row -6009 to -6000, ID -6000 and ID -6009
                // match, but -5999 does not. Column 0 must hold the lower, more negative bound and
                // column 1 the upper; a row written the other way round could never satisfy both
                // comparisons, so it would silently match nothing.
                if (ranges[i, 0] <= id && id <= ranges[i, 1])
                {
                    return true;
                }
            }
            // Returned only after every row has failed, so the caller falls through to the next
            // table or to the -1 result.
            return false;
        }
    }
}
