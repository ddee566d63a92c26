/*
 * Gives IlluminantEnum two mappings: a numeric code for the CalcColor2 side, taken straight from
 * the enum value, and a display string built from one resource per member. The assembly attributes
 * in this file let the two named test assemblies reach this library's internal members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DradeVio.Welrevel.Libs.C2387.Core.Tests")]
[assembly: InternalsVisibleTo("DradeVio.Welrevel.Libs.Core.Tests")]

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Represents the illuminant.
    /// </summary>
    /// <remarks>
    /// This names is consitent with CalcColor2
    /// </remarks>
    [ExcludeFromCodeCoverage]
    public static class IlluminantEnumExtension
    {
        /// <summary>
        /// This mapping is consitent with CalcColor2
        /// </summary>
        public static short MapToCalcColor(this IlluminantEnum e)
        {
            // No lookup table is involved here. The enum's underlying number is narrowed to short,
            // so the result depends entirely on the numbers the members carry, and renumbering or
            // reordering members changes what CalcColor2 receives.
            return (short)e;
        }


        /// <summary>
        /// Get string Type
        /// </summary>
        public static string DispString(this IlluminantEnum e)
        {
            // Stays empty unless a case assigns it, and it is what the default branch returns
            // after the assert.
            string dispString = string.Empty;
            switch (e)
            {
                // NONE returns its resource string as stored. Every other listed member passes its
                // resource through T() before returning.
                case IlluminantEnum.NONE:
                    dispString = Resources.S009;
                    break;
                // Resources S010 through S035 pair one to one with the members below in the order
                // listed, so adding a member means adding both a resource and a case here.
                case IlluminantEnum.A:
                    dispString = Resources.S010.T();
                    break;
                case IlluminantEnum.C:
                    dispString = Resources.S011.T();
                    break;
                case IlluminantEnum.D50:
                    dispString = Resources.S012.T();
                    break;
                case IlluminantEnum.D65:
                    dispString = Resources.S013.T();
                    break;
                case IlluminantEnum.F2:
                    dispString = Resources.S014.T();
                    break;
                case IlluminantEnum.F6:
                    dispString = Resources.S015.T();
                    break;
                case IlluminantEnum.F7:
                    dispString = Resources.S016.T();
                    break;
                case IlluminantEnum.F8:
                    dispString = Resources.S017.T();
                    break;
                case IlluminantEnum.F10:
                    dispString = Resources.S018.T();
                    break;
                case IlluminantEnum.F11:
                    dispString = Resources.S019.T();
                    break;
                case IlluminantEnum.F12:
                    dispString = Resources.S020.T();
                    break;
                case IlluminantEnum.D55:
                    dispString = Resources.S021.T();
                    break;
                case IlluminantEnum.D75:
                    dispString = Resources.S022.T();
                    break;
                case IlluminantEnum.U50:
                    dispString = Resources.S023.T();
                    break;
                case IlluminantEnum.ID50:
                    dispString = Resources.S024.T();
                    break;
                case IlluminantEnum.ID65:
                    dispString = Resources.S025.T();
                    break;
                case IlluminantEnum.LEDB1:
                    dispString = Resources.S026.T();
                    break;
                case IlluminantEnum.LEDB2:
                    dispString = Resources.S027.T();
                    break;
                case IlluminantEnum.LEDB3:
                    dispString = Resources.S028.T();
                    break;
                case IlluminantEnum.LEDB4:
                    dispString = Resources.S029.T();
                    break;
                case IlluminantEnum.LEDB5:
                    dispString = Resources.S030.T();
                    break;
                case IlluminantEnum.LEDBH1:
                    dispString = Resources.S031.T();
                    break;
                case IlluminantEnum.LEDRGB1:
                    dispString = Resources.S032.T();
                    break;
                case IlluminantEnum.LEDV1:
                    dispString = Resources.S033.T();
                    break;
                case IlluminantEnum.LEDV2:
                    dispString = Resources.S034.T();
                    break;
                // USER takes a fixed resource like the standard illuminants, so its display text
                // here does not depend on any user-defined data.
                case IlluminantEnum.USER:
                    dispString = Resources.S035.T();
                    break;
                // An unlisted value trips WelrevelAssert. If the assert returns, control falls
                // through to the final return and the caller receives an empty string rather than
                // an exception.
                default:
                    WelrevelAssert.Assert(false, "DataAttribute.DispString()", "Unknown IlluminantEnum value");
                    break;
            }
            
            return dispString;
        }


    }
}
