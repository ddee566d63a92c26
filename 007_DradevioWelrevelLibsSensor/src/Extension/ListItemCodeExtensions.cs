/*
 * Maps the library's ListItemCode difference, delta E and strength codes onto the SDK's
 * _CMMISDK_ToleranceId. A single switch does the work: each listed code picks one id, four pairs
 * of codes share an id, and every code not listed returns TOLERANCE_ID_NONE. The mapping runs one
 * way only. Because several codes collapse onto one id, an id cannot be turned back into a unique
 * ListItemCode. No state is kept between calls.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public static class ListItemCodeExtensions
    {
        /// <summary>
        /// Returns TOLERANCE_ID_NONE rather than throwing for any code it does not know, so callers
        /// that need a real id must check for NONE themselves. A ListItemCode that should carry a
        /// tolerance needs its own case here. C# rejects a second case label for a value already
        /// listed, so each code can appear only once.
        /// </summary>
        public static _CMMISDK_ToleranceId ConvertToCMMISDKToleranceId(this ListItemCode listItemCode)
        {
            // NONE is the result of the default branch, which leaves this value unchanged.
            _CMMISDK_ToleranceId toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_NONE;

            // The Primary and Supplemental headings only group the cases for reading; a switch on
            // an enum jumps straight to the matching label, so their order has no effect.
            switch(listItemCode)
            {
                //--------------------------------------------------
                // Primary
                //--------------------------------------------------
                // X
                case ListItemCode.Diff_XYZ_X:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_X;
                    break;
                // Y
                case ListItemCode.Diff_XYZ_Y:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_Y;
                    break;
                // Z
                case ListItemCode.Diff_XYZ_Z:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_Z;
                    break;
                // 3. L*
                case ListItemCode.Diff_Lab_DL:
                    // The Lab, LCh and Hunter differences likewise map one code to one id each.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_L;
                    break;
                // 4. a*
                case ListItemCode.Diff_Lab_Da:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_A;
                    break;
                // 5. b*
                case ListItemCode.Diff_Lab_Db:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_B;
                    break;
                // 6. C*ab
                case ListItemCode.Diff_LCh_C:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_C;
                    break;
                // 7. hab
                case ListItemCode.Diff_LCh_h:
                    // The hue difference goes to TOLERANCE_ID_H, not to the Hunter ids below,
                    // which carry HL, HA and HB names.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_H;
                    break;
                // 8. Hunter L
                case ListItemCode.Diff_LabHunter_L:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HL;
                    break;
                // 9. Hunter a
                case ListItemCode.Diff_LabHunter_a:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HA;
                    break;
                // 10. Hunter b
                case ListItemCode.Diff_LabHunter_b:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HB;
                    break;
                // 11. CIE1976 u´
                case ListItemCode.Diff_uv_u:
                    // The CIE 1976 u′ and v′ differences use the SX and SY ids.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_SX;
                    break;
                // 12. CIE1976 v´
                case ListItemCode.Diff_uv_v:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_SY;
                    break;
                // 13. CIE Whiteness(ASTME313)
                case ListItemCode.Diff_WI_CIE1982:
                    // In the whiteness and yellowness block, the case labels, not the names, fix
                    // the pairing. Diff_WI_CIE1982 goes to WI_E and Diff_WI_ASTM_E313_73 to WI_C.
                    // The yellowness pair maps D1925 to YI_E and E313_73 to YI_D. Keep these
                    // pairings as written when editing nearby lines.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_E;
                    break;
                // 14. CIE Whiteness(CIE2004 TC5.03)
                case ListItemCode.Diff_WI_ASTM_E313_73:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_C;
                    break;
                // 15. CIE Tint(CIE2004 TC5.03)
                case ListItemCode.Diff_Tint_CIE:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C;
                    break;
                // 16. Yellowness(ASTME313)
                case ListItemCode.Diff_YI_ASTM_D1925:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_YI_E;
                    break;
                // 17. Yellowness(DIN6167)
                case ListItemCode.Diff_YI_ASTM_E313_73:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_YI_D;
                    break;
                // 18. Brightness D65
                case ListItemCode.Diff_Brightness_ISO_2470:
                    // Diff_Brightness_ISO_2470 goes to B_ISO, which is separate from
                    // TOLERANCE_ID_B used above for the b* difference.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO;
                    break;
                // Diff_DGU60 and MI_DIN have no numbered label but follow the same
                // one-code-to-one-id rule.
                case ListItemCode.Diff_DGU60:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_GU;
                    break;
                case ListItemCode.MI_DIN:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MI;
                    break;
                //--------------------------------------------------
                // Supplemental
                //--------------------------------------------------
                // 1. dE 1976 (CIE 1976)
                case ListItemCode.Delta_E1976:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE;
                    break;
                // 2. CMC(2:1)
                case ListItemCode.CMC_lc:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_CMC;
                    break;
                // 3. dE 1994 (CIE 1994)
                case ListItemCode.Delta_E94:
                    // Example: Delta_E94 leaves with TOLERANCE_ID_DE94, while Delta_E1994_Special,
                    // despite its similar name, goes to DE94SP near the end of the switch.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE94;
                    break;
                // 4. dE 2000 (CIE 2000)
                case ListItemCode.Delta_E00:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE00;
                    break;
                // 5. Hunterlab 1948 (Hunterlab 1948)
                case ListItemCode.Delta_EHunter:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEH;
                    break;
                // 6. DIN6175-2 Dp
                case ListItemCode.Diff_Ep_deg:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175;
                    break;
                // 7. DIN6175-2 Dc
                case ListItemCode.Diff_Ec_deg:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175;
                    break;
                // 8. BFD (ASTM)
                case ListItemCode.Diff_FF:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FF;
                    break;
                // 9. dE 1999 (OECD)
                case ListItemCode.Delta_E99o:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE99O;
                    break;
                // 10. dE CH (AUDI 2000)
                case ListItemCode.Diff_Audi2000_dEc:
                    // Six AUDI 2000 codes, mean and maximum variants included, map to six distinct
                    // ids, so none of them shares a tolerance id.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000;
                    break;
                // 11. MdE CH (AUDI 2000)
                case ListItemCode.Diff_Audi2000_mdEc:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000;
                    break;
                // 12. dECH-M (AUDI 2000)
                case ListItemCode.Diff_Audi2000_dEcMax:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000;
                    break;
                // 13. dE P (AUDI 2000)
                case ListItemCode.Diff_Audi2000_dEp:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000;
                    break;
                // 14. MdE P (AUDI 2000)
                case ListItemCode.Diff_Audi2000_mdEp:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000;
                    break;
                // 15. dE P-M (AUDI 2000)
                case ListItemCode.Diff_Audi2000_dEpMax:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000;
                    break;
                // 16. dLAB (34Col)
                case ListItemCode.Strength:
                    // Strength and its X, Y and Z parts keep separate ids.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ;
                    break;
                // 17. dX (34Col)
                case ListItemCode.Strength_X:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X;
                    break;
                // 18. dY (34Col)
                case ListItemCode.Strength_Y:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Y;
                    break;
                // 19. dZ (34Col)
                case ListItemCode.Strength_Z:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Z;
                    break;
                // 20. dTAU (34Col)
                case ListItemCode.Diff_Opacity_ISO_2471:
                // Diff_Opacity_ISO_2471 has no body of its own and falls through to the next
                // label, so both opacity codes yield TOLERANCE_ID_DOPACITY. This is one of four
                // many-to-one pairs in the switch.
                case ListItemCode.Diff_Opacity_TAPPI_T452_89:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY;
                    break;
                // 21. dGL (34Col)
                case ListItemCode.Diff_GreyScale:
                // Both grey-scale codes share TOLERANCE_ID_DGRAYSCALE in the same way, so the
                // returned id alone cannot tell them apart.
                case ListItemCode.Diff_GreyScale_2_D65:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DGRAYSCALE;
                    break;
                // 24. WIG
                case ListItemCode.Diff_WI_Ganz:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_G;
                    break;
                // 25. Tint G
                case ListItemCode.Diff_Tint_Ganz:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_G;
                    break;
                // 26. dKSDE
                case ListItemCode.KS_Strength_E_2_C:
                // The two KS strength codes that differ only by suffix both give
                // TOLERANCE_ID_KSSTRENGTH_DE.
                case ListItemCode.KS_Strength_E_10_D65:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_DE;
                    break;
                // 27. MAX dKS
                case ListItemCode.KS_Strength_Max_Abs:
                    // Max and apparent KS strength each keep an id of their own, unlike the KS
                    // pair above.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_MAX;
                    break;
                // 28. Apparent dKS
                case ListItemCode.KS_Strength_Apparent:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_APPARENT;
                    break;
                // 29. ST
                case ListItemCode.Diff_StainTest_2_C:
                // The stain test pair likewise shares one id.
                case ListItemCode.Diff_StainTest_10_D65:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_STAIN_TEST;
                    break;
                // 30. FMCII
                case ListItemCode.FMC2:
                    // The FMC2 total and its three components map to four distinct ids.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2;
                    break;
                // 31. FMCII-l
                case ListItemCode.Diff_FMC2_L:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DL;
                    break;
                // 32. FMCII-rg
                case ListItemCode.Diff_FMC2_Crg:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCRG;
                    break;
                // 33. FMCII-yb
                case ListItemCode.Diff_FMC2_Cyb:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCYB;
                    break;
                // 34. Gloss8 BVI
                case ListItemCode.Diff_Gloss_8deg:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DGLOSS8;
                    break;
                // 35. Extended SI Blackness
                case ListItemCode.Diff_My:
                    // Diff_My, Diff_Mc and Diff_dM go to the blackness, jetness and black-hue ids,
                    // in that order.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS;
                    break;
                // 36. Extended SI Jetness
                case ListItemCode.Diff_Mc:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DJETNESS;
                    break;
                // 37. Extended SI Black Hue
                case ListItemCode.Diff_dM:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS_HUE;
                    break;
                // 38. (34Col)
                case ListItemCode.Delta_E1994_Special:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE94SP;
                    break;
                // Every other ListItemCode, including any without a case above, lands here and
                // returns TOLERANCE_ID_NONE with no error.
                default:
                    break;
            }

            return toleranceId;
        }
    }
}
