using DradeVio.Welrevel.Libs.Core.QC;
using Dradevio.CMMISDK.API;

namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Maps quality-check list items to SDK tolerance identifiers; items without an SDK counterpart
    /// map to TOLERANCE_ID_NONE.
    /// </summary>
    public static class ListItemCodeExtensions
    {
        /// <summary>
        /// Several list items share one identifier (opacity, grey scale, KS strength dE, stain
        /// test), so this mapping cannot be inverted one to one.
        /// </summary>
        public static _CMMISDK_ToleranceId ConvertToCMMISDKToleranceId(this ListItemCode listItemCode)
        {
            // TOLERANCE_ID_NONE is what callers receive for every code not listed in the switch.
            _CMMISDK_ToleranceId toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_NONE;

            // The numbered comments follow the Primary and Supplemental item lists; a new code
            // needs a case here or it silently becomes TOLERANCE_ID_NONE.
            switch(listItemCode)
            {
                //--------------------------------------------------
                // Primary
                //--------------------------------------------------
                // X
                case ListItemCode.TDC_1001_DX:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_X;
                    break;
                // Y
                case ListItemCode.TDC_1002_DY:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_Y;
                    break;
                // Z
                case ListItemCode.TDC_1003_DZ:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_Z;
                    break;
                // 3. L*
                case ListItemCode.TDC_1103_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_L;
                    break;
                // 4. a*
                case ListItemCode.TDC_1103_DA:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_A;
                    break;
                // 5. b*
                case ListItemCode.TDC_1103_DB:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_B;
                    break;
                // 6. C*ab
                case ListItemCode.TDC_1202_DC:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_C;
                    break;
                // 7. hab
                case ListItemCode.TDC_1203_DH:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_H;
                    break;
                // 8. Hunter L
                case ListItemCode.TDC_1303_DLH:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HL;
                    break;
                // 9. Hunter a
                case ListItemCode.TDC_1603_DA_H:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HA;
                    break;
                // 10. Hunter b
                case ListItemCode.TDC_1603_DB_H:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_HB;
                    break;
                // 11. CIE1976 u´
                case ListItemCode.TDC_1302_SX:
                    // The u´ and v´ items map to the SX and SY identifiers.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_SX;
                    break;
                // 12. CIE1976 v´
                case ListItemCode.TDC_1303_SY:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_SY;
                    break;
                // 13. CIE Whiteness(ASTME313)
                case ListItemCode.TDC_2201_DWI_E:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_E;
                    break;
                // 14. CIE Whiteness(CIE2004 TC5.03)
                case ListItemCode.TDC_2202_DWI2C:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_C;
                    break;
                // 15. CIE Tint(CIE2004 TC5.03)
                case ListItemCode.TDC_2601_DTINT2C:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C;
                    break;
                // 16. Yellowness(ASTME313)
                case ListItemCode.TDC_2301_DYI_E:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_YI_E;
                    break;
                // 17. Yellowness(DIN6167)
                case ListItemCode.TDC_2302_DYI_6167:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_YI_D;
                    break;
                // 18. Brightness D65
                case ListItemCode.TDC_2902_BRIGHTISO:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO;
                    break;
                // Both gloss-unit items belong to the Primary block with no numbered comment;
                // TDC_2100_GLOSS maps to TOLERANCE_ID_MI.
                case ListItemCode.TDC_2360_DGU:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_GU;
                    break;
                case ListItemCode.TDC_2100_GLOSS:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MI;
                    break;
                //--------------------------------------------------
                // Supplemental
                //--------------------------------------------------
                // 1. dE 1976 (CIE 1976)
                case ListItemCode.TDC_4106_DE_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE;
                    break;
                // 2. CMC(2:1)
                case ListItemCode.TDC_4102_CMC:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_CMC;
                    break;
                // 3. dE 1994 (CIE 1994)
                case ListItemCode.TDC_4099_DE_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE94;
                    break;
                // 4. dE 2000 (CIE 2000)
                case ListItemCode.TDC_6301_DE_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE00;
                    break;
                // 5. Hunterlab 1948 (Hunterlab 1948)
                case ListItemCode.TDC_4221_DE_DH:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEH;
                    break;
                // 6. DIN6175-2 Dp
                case ListItemCode.TDC_4241_DEP_DIN6175:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175;
                    break;
                // 7. DIN6175-2 Dc
                case ListItemCode.TDC_4233_DEC_DIN6175:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175;
                    break;
                // 8. BFD (ASTM)
                case ListItemCode.TDC_1501_GD:
                    // BFD maps to TOLERANCE_ID_FF.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FF;
                    break;
                // 9. dE 1999 (OECD)
                case ListItemCode.TDC_4202_DE_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE99O;
                    break;
                // 10. dE CH (AUDI 2000)
                case ListItemCode.TDC_6201_DEC_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000;
                    break;
                // 11. MdE CH (AUDI 2000)
                case ListItemCode.TDC_6202_DMDEC_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000;
                    break;
                // 12. dECH-M (AUDI 2000)
                case ListItemCode.TDC_6203_DECM_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000;
                    break;
                // 13. dE P (AUDI 2000)
                case ListItemCode.TDC_6204_DEP_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000;
                    break;
                // 14. MdE P (AUDI 2000)
                case ListItemCode.TDC_6205_DMDEP_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000;
                    break;
                // 15. dE P-M (AUDI 2000)
                case ListItemCode.TDC_6206_DEPM_AUDI2000:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000;
                    break;
                // 16. dLAB (34Col)
                case ListItemCode.TDC_8101_34L:
                    // The 34Col dLAB item maps to the combined XYZ strength identifier; dX, dY and
                    // dZ each have their own.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ;
                    break;
                // 17. dX (34Col)
                case ListItemCode.TDC_8102_34X:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X;
                    break;
                // 18. dY (34Col)
                case ListItemCode.TDC_8103_34Y:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Y;
                    break;
                // 19. dZ (34Col)
                case ListItemCode.TDC_8129_34Z:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_Z;
                    break;
                // 20. dTAU (34Col)
                case ListItemCode.TDC_8145_34PA:
                // Both opacity item codes give one tolerance, so a limit set on either applies to
                // both.
                case ListItemCode.TDC_8146_34PA2:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DOPACITY;
                    break;
                // 21. dGL (34Col)
                case ListItemCode.TDC_8117_34DG:
                // Both grey-scale item codes share TOLERANCE_ID_DGRAYSCALE.
                case ListItemCode.TDC_8118_34DG2:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DGRAYSCALE;
                    break;
                // 24. WIG
                case ListItemCode.TDC_2210_DWI_G:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_WI_G;
                    break;
                // 25. Tint G
                case ListItemCode.TDC_2610_DTINT_G:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_TINT_G;
                    break;
                // 26. dKSDE
                case ListItemCode.TDC_2801_DE:
                // Two KS strength dE codes share one identifier.
                case ListItemCode.TDC_2804_DE:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_DE;
                    break;
                // 27. MAX dKS
                case ListItemCode.TDC_2802_DKS:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_MAX;
                    break;
                // 28. Apparent dKS
                case ListItemCode.TDC_2803_DKS:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_APPARENT;
                    break;
                // 29. ST
                case ListItemCode.TDC_3120_ST_TOTAL:
                // The total and per-item stain test codes share one identifier.
                case ListItemCode.TDC_3121_ST:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_STAIN_TEST;
                    break;
                // 30. FMCII
                case ListItemCode.TDC_9101_FMC2:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2;
                    break;
                // 31. FMCII-l
                case ListItemCode.TDC_9103_FMC2_DL:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DL;
                    break;
                // 32. FMCII-rg
                case ListItemCode.TDC_9105_FMC2_DCRG:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCRG;
                    break;
                // 33. FMCII-yb
                case ListItemCode.TDC_9107_FMC2_DCYB:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCYB;
                    break;
                // 34. Gloss8 BVI
                case ListItemCode.TDC_2120_DGLOSS08:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DGLOSS8;
                    break;
                // 35. Extended SI Blackness
                case ListItemCode.TDC_3140_DBLACKNESS_INDEX:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS;
                    break;
                // 36. Extended SI Jetness
                case ListItemCode.TDC_3160_DJETNESS_INDEX:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DJETNESS;
                    break;
                // 37. Extended SI Black Hue
                case ListItemCode.TDC_3180_DBLACKNESS_HUE_INDEX:
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DBLACKNESS_HUE;
                    break;
                // 38. (34Col)
                case ListItemCode.TDC_8162_34SM:
                    // The 34Col SM item maps to TOLERANCE_ID_DE94SP.
                    toleranceId = _CMMISDK_ToleranceId.TOLERANCE_ID_DE94SP;
                    break;
                // Unlisted codes keep TOLERANCE_ID_NONE and do not throw.
                default:
                    break;
            }

            return toleranceId;
        }
    }
}
