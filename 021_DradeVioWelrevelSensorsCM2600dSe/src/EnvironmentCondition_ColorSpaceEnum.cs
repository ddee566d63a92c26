/*
 * Public color space choice with the same int values per name as the internal ECR and ECS color
 * space enums, so an int cast maps names one to one.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public enum EnvironmentCondition_ColorSpaceEnum : int
    {
        Lab_E,
        LCh_E,
        LCh_CMC1_1,
        LCh_CMC2_1,
        XYZ,
        LCh_CIE94,
        HunterLab,
        Yxy,
        Mancel,
        WI_ASTM_E313,
        WI_CIE,
        YI_ASTM_E313,
        YI_ASTM_D1925,
        B_ISO_2470,
        Concentration_A,
        Concentration_T,
        WG_TVGG,
        WI_Tint_CIE,
        Lab_CIE00,
        /// <summary>
        /// Alias of Lab_CIE00 at 18, after which LCh_CIE00 follows at 19 and LCh_99 repeats 19.
        /// </summary>
        Lab_99 = 18,
        LCh_CIE00,
        LCh_99 = 19
    }
}
