/*
 * NO_SELECTED is -1, so the members after it count up from XYZ at 0 to YIE313 at 13.
 */
namespace DradeVio.Welrevel.Libs.Nx
{
    public enum ToleranceJudgementColorSystemEnum
    {
        NO_SELECTED = -1,

        XYZ,

        Yxy,

        Lab,

        HLab,

        LCh,

        CMC,

        CIE1994,

        Lab99,

        LCh99,

        CIE2000,

        CIEWITw,

        WIE313,

        YID1925,

        YIE313
    }
}
