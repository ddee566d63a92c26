/*
 * Lists UV specular component settings, implicitly 0 to 3, with UV_None as default.
 */
namespace DradeVio.Welrevel.Libs.Core.UV
{
    public enum UvSpecularComponentEnum
    {
        UV_None,
        UV_SCI,
        UV_SCE,
        UV_SCIE,
    }
}
