/*
 * Lists the color systems a tolerance judgment can use. Values are implicit, running from 0 for
 * XYZ to 13 for YI_E313, so inserting a member renumbers every member after it.
 */
#pragma warning disable CS1591
namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    /// <summary>
    /// Judge condition【Color system】
    /// </summary>
    public enum ToleranceJudgeColorSystemEnum
    {
	    XYZ, 
	    Yxy, 
	    Lab, 
	    HunterLab, 
	    LCh,
	    CMC,
	    CIE1994,
        Lab99,
        LCh99,
        CIE2000,
        CIE_WI_Tw,
        WI_E313,
        YI_D1925,
        YI_E313 
    }
}
