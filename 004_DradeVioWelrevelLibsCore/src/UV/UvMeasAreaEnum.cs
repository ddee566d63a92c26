/*
 * Lists UV measurement area choices, implicitly numbered 0 to 5, with Uv_NONE first.
 */
namespace DradeVio.Welrevel.Libs.Core.UV
{
    public enum UvMeasAreaEnum
    {
        Uv_NONE,
        Uv_SAV,
        Uv_MAV,
        Uv_LAV,
        Uv_LMAV,
        Uv_USAV,
    }
}
