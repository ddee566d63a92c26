/*
 * Enumerates UV adjustment conditions with implicit values 0 to 7; default(UVAdjustCondtionEnum)
 * is UVCond_None.
 */
namespace DradeVio.Welrevel.Libs.Core.UV
{
    public enum UVAdjustCondtionEnum
    {
        UVCond_None,
        UVCond_400Normal,
        UVCond_400Low,
        UVCond_420Normal,
        UVCond_420Low,
        UVCond_Adjust,
        UVCond_Cut400,
        UVCond_Cut420,
    }
}
