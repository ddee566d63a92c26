using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Maps instrument tolerance identifiers to quality-control list item codes, taking the
    /// observation condition into account where an index is only defined for certain observer and
    /// illuminant pairs.
    /// </summary>
    public static class CMMISDK_ToleranceIdExtensions
    {
        /// <summary>
        /// Returns 0 when the identifier has no list item or the observer and illuminant pair does
        /// not fit it, so callers must treat 0 as no mapping.
        /// </summary>
        public static ListItemCode ConvertToListItemCode(
            this _CMMISDK_ToleranceId toleranceId,
            _CMMISDK_Observer observer,
            _CMMISDK_Illuminant illuminant)
        {
            switch (toleranceId)
            {
                case _CMMISDK_ToleranceId.TOLERANCE_ID_L:
                    return ListItemCode.L;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_A:
                    return ListItemCode.a;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_B:
                    return ListItemCode.b;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_C:
                    return ListItemCode.c;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_H:
                    return ListItemCode.h;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HL:
                    return ListItemCode.HL;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HA:
                    return ListItemCode.Ha;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_HB:
                    return ListItemCode.Hb;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_X:
                    return ListItemCode.X;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_Y:
                    return ListItemCode.Y;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_Z:
                    return ListItemCode.Z;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_SX:
                    return ListItemCode.sx;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_SY:
                    return ListItemCode.sy;
                // Only the 2 degree observer with illuminant C gives a list item; any other pair
                // falls through to the 0 result.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_E:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.WINBS;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_C:
                    // The observer is not checked here, so either observer with D65 maps to this
                    // item.
                    if (illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.WIASTM313;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C:
                    if (illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.TintASTM313;
                    }
                    break;
                // Same rule as the E whiteness case: 2 degree observer and illuminant C only.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_YI_E:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.YINBS;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_YI_D:
                    // Only the illuminant is checked; any observer with C maps to this item.
                    if (illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.YIASTM313;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO:
                    return ListItemCode.IsoBrightness;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_GU:
                    return ListItemCode.CM_GU;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MI:
                    return ListItemCode.MI;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE:
                    return ListItemCode.DE;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_CMC:
                    return ListItemCode.CmcET1;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94:
                    return ListItemCode.CIE94;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE00:
                    return ListItemCode.CIEDE2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEH:
                    return ListItemCode.DEH;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175:
                    return ListItemCode.DEP_DIN6175;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175:
                    return ListItemCode.DEC_DIN6175;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FF:
                    return ListItemCode.FF;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE99O:
                    return ListItemCode.DE99o;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000:
                    return ListItemCode.DEC_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000:
                    return ListItemCode.MDEC_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000:
                    return ListItemCode.DECM_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000:
                    return ListItemCode.DEP_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000:
                    return ListItemCode.MDEP_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000:
                    return ListItemCode.DEPM_AUDI2000;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ:
                    return ListItemCode.DSTRENGTH_XYZ;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X:
                    return ListItemCode.DSTRENGTH_X;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Y:
                    return ListItemCode.DSTRENGTH_Y;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Z:
                    return ListItemCode.DSTRENGTH_Z;
                // One tolerance identifier yields two list items, chosen by illuminant C or A,
                // both under the 2 degree observer.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.OFTENCSIN;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_A)
                    {
                        return ListItemCode.OFTENASIN;
                    }
                    break;
                // The D65 branch needs the 2 degree observer, while the C branch accepts any
                // observer; a 10 degree observer with D65 gives 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DGRAYSCALE:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.GrayScaleE313;
                    }
                    else if (illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.GrayScaleSN;
                    }
                    break;
                // Only the 10 degree observer with D65 maps here, unlike the C whiteness case,
                // which ignores the observer.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_WI_G:
                    if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.WIASTME313;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_G:
                    if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.TintASTME313;
                    }
                    break;
                // 2 degree with C and 10 degree with D65 map to different list items; mixed pairs
                // such as 10 degree with C give 0.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_DE:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.DSRSTRENGTHDE;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.DSRSTRENGTHDE10;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_MAX:
                    return ListItemCode.DsStrengthMax;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_APPARENT:
                    return ListItemCode.DSrStrengthApp;
                // Like the strength case, the chosen item depends on which of the two standard
                // pairs is in use.
                case _CMMISDK_ToleranceId.TOLERANCE_ID_STAIN_TEST:
                    if (observer == _CMMISDK_Observer.OBS_02
                        && illuminant == _CMMISDK_Illuminant.ILL_C)
                    {
                        return ListItemCode.StainTestWhOffset;
                    }
                    else if (observer == _CMMISDK_Observer.OBS_10
                        && illuminant == _CMMISDK_Illuminant.ILL_D65)
                    {
                        return ListItemCode.StainTestOffWh;
                    }
                    break;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2:
                    return ListItemCode.FMC2;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DL:
                    return ListItemCode.FMC2_DL;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCRG:
                    return ListItemCode.FMC2_DCRG;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCYB:
                    return ListItemCode.FMC2_DCYB;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DGLOSS8:
                    return ListItemCode.gloss;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS:
                    return ListItemCode.DBlackness;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DJETNESS:
                    return ListItemCode.DJetness;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS_HUE:
                    return ListItemCode.DBlackness_HUE;
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94SP:
                    return ListItemCode.DE94SP;
                // Identifiers not listed here also end in the 0 result below.
                default:
                    break;
            }

            return 0;
        }
    }
}
