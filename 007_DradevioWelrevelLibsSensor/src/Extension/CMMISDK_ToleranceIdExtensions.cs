/*
 * Translates an SDK tolerance identifier into the ListItemCode used for QC list items. Most
 * identifiers map one-to-one regardless of viewing conditions, but several (the WI, YI, tint,
 * opacity, grey scale, strength and stain test ones) resolve only for particular observer and
 * illuminant pairs, and some choose between two codes by that pair. Any identifier or condition
 * combination without a mapping falls through to a zero ListItemCode instead of throwing, so
 * callers receive a value rather than an error.
 */
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public static class CMMISDK_ToleranceIdExtensions
    {
        /// <summary>
        /// Returns the list code for the tolerance identifier; observer and illuminant are read
        /// only by the condition-dependent cases and are ignored for every other identifier.
        /// Example: TOLERANCE_ID_WI_E with OBS_02 and ILL_C gives Diff_WI_CIE1982, while the same
        /// identifier with OBS_10 and ILL_C breaks out of the switch and yields 0.
        /// </summary>
        public static ListItemCode ConvertToListItemCode(
            this _CMMISDK_ToleranceId toleranceId,
            _CMMISDK_Observer observer,
            _CMMISDK_Illuminant illuminant)
        {
            switch (toleranceId)
            {
                // Plain cases return their code at once, so the observer and illuminant arguments
                // have no effect on them.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_L:
                    return ListItemCode.Diff_Lab_DL;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_A:
                    return ListItemCode.Diff_Lab_Da;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_B:
                    return ListItemCode.Diff_Lab_Db;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_C:
                    return ListItemCode.Diff_LCh_C;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_H:
                    return ListItemCode.Diff_LCh_h;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HL:
                    return ListItemCode.Diff_LabHunter_L;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HA:
                    return ListItemCode.Diff_LabHunter_a;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HB:
                    return ListItemCode.Diff_LabHunter_b;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_X:
                    return ListItemCode.Diff_XYZ_X;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_Y:
                    return ListItemCode.Diff_XYZ_Y;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_Z:
                    return ListItemCode.Diff_XYZ_Z;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_SX:
                    return ListItemCode.Diff_uv_u;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_SY:
                    return ListItemCode.Diff_uv_v;
                // Needs both the 2-degree observer and illuminant C; any other pair leaves the
                // switch and the method returns 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_E:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_WI_CIE1982;
                    }
                    break;
                // Only the illuminant is tested here, so OBS_02 and OBS_10 both map when the
                // illuminant is D65.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_C:
                    if (illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_WI_ASTM_E313_73;
                    }
                    break;
                // Same illuminant-only rule as the case above: D65 maps to Diff_Tint_CIE, anything
                // else returns 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C:
                    if (illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_Tint_CIE;
                    }
                    break;
                // Shares the OBS_02 plus ILL_C requirement of TOLERANCE_ID_WI_E; the two
                // identifiers differ only in the code they return.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_YI_E:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_YI_ASTM_D1925;
                    }
                    break;
                // Illuminant C with either observer maps; for example OBS_10 with ILL_C still
                // gives Diff_YI_ASTM_E313_73.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_YI_D:
                    if (illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_YI_ASTM_E313_73;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO:
                    return ListItemCode.Diff_Brightness_ISO_2470;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_GU:
                    return ListItemCode.Diff_DGU60;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MI:
                    return ListItemCode.MI_DIN;
                // These difference-formula identifiers ignore viewing conditions, like the
                // single-coordinate cases above.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE:
                    return ListItemCode.Delta_E1976;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_CMC:
                    return ListItemCode.CMC_lc;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94:
                    return ListItemCode.Delta_E94;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE00:
                    return ListItemCode.Delta_E00;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEH:
                    return ListItemCode.Delta_EHunter;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175:
                    return ListItemCode.Diff_Ep_deg;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175:
                    return ListItemCode.Diff_Ec_deg;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FF:
                    return ListItemCode.FF;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE99O:
                    return ListItemCode.Delta_E99o;
                // The six Audi2000 identifiers map one-to-one onto the matching Diff_Audi2000
                // codes with no condition check.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000:
                    return ListItemCode.Diff_Audi2000_dEc;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000:
                    return ListItemCode.Diff_Audi2000_mdEc;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000:
                    return ListItemCode.Diff_Audi2000_dEcMax;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000:
                    return ListItemCode.Diff_Audi2000_dEp;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000:
                    return ListItemCode.Diff_Audi2000_mdEp;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000:
                    return ListItemCode.Diff_Audi2000_dEpMax;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ:
                    return ListItemCode.Strength;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X:
                    return ListItemCode.Strength_X;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Y:
                    return ListItemCode.Strength_Y;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Z:
                    return ListItemCode.Strength_Z;
                // Two accepted pairs choose between two codes: OBS_02 with ILL_C gives the ISO
                // 2471 code, OBS_02 with ILL_A the TAPPI code; with OBS_10 this identifier never
                // maps.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_Opacity_ISO_2471;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_A)
                    {
                        return ListItemCode.Diff_Opacity_TAPPI_T452_89;
                    }
                    break;
                // Branch order matters: OBS_02 with ILL_D65 is tested first, then ILL_C with any
                // observer. So OBS_10 with ILL_C gives Diff_GreyScale, but OBS_10 with ILL_D65
                // gives 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DGRAYSCALE:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_GreyScale_2_D65;
                    }
                    else if (illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_GreyScale;
                    }
                    break;
                // Requires the 10-degree observer with D65; this and TOLERANCE_ID_TINT_G are the
                // only single-pair cases that use OBS_10.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_G:
                    if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_WI_Ganz;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_G:
                    if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_Tint_Ganz;
                    }
                    break;
                // Picks the strength code matching the pair: OBS_02/ILL_C gives KS_Strength_E_2_C,
                // OBS_10/ILL_D65 gives KS_Strength_E_10_D65; mixed pairs such as OBS_02/ILL_D65
                // return 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_DE:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.KS_Strength_E_2_C;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.KS_Strength_E_10_D65;
                    }
                    break;
                // The MAX and APPARENT strength identifiers map without any condition check.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_MAX:
                    return ListItemCode.KS_Strength_Max_Abs;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_APPARENT:
                    return ListItemCode.KS_Strength_Apparent;
                // Same two-pair selection as the strength case above, returning the 2/C or 10/D65
                // stain-test code.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_STAIN_TEST:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.Diff_StainTest_2_C;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.Diff_StainTest_10_D65;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2:
                    return ListItemCode.FMC2;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DL:
                    return ListItemCode.Diff_FMC2_L;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCRG:
                    return ListItemCode.Diff_FMC2_Crg;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCYB:
                    return ListItemCode.Diff_FMC2_Cyb;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DGLOSS8:
                    return ListItemCode.Diff_Gloss_8deg;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS:
                    return ListItemCode.Diff_My;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DJETNESS:
                    return ListItemCode.Diff_Mc;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS_HUE:
                    return ListItemCode.Diff_dM;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94SP:
                    return ListItemCode.Delta_E1994_Special;
                // Any identifier not listed falls through to the return below.
                default:
                    break;
            }

            // Reached for unmapped identifiers and for condition-dependent cases whose pair did
            // not match; the result is the ListItemCode with underlying value 0, so callers have
            // to test for it rather than catch an exception.
            return 0;
        }
    }
}
