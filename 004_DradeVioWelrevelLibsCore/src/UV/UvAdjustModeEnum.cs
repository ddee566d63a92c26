/*
 * Enumerates UV adjustment modes with implicit values 0 to 8; Mode_None is the default.
 */
namespace DradeVio.Welrevel.Libs.Core.UV
{
    public enum UvAdjustModeEnum
    {
        Mode_None,
        Mode_Profile,
        Mode_WI,
        Mode_Tint,
        Mode_WI_Tint,
        Mode_ISO_Brightness,
        Mode_GG4,
        Mode_GG5,
        Mode_GG
    }
}
