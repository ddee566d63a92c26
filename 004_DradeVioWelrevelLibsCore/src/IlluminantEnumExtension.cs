using System;
using System.Diagnostics.CodeAnalysis;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Utilities;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core.FormulaCalc;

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
            // The cast keeps the enum's underlying value unchanged, so reordering or renumbering
            // IlluminantEnum members changes what the colour calculation receives.
            return (short)e;
        }


        /// <summary>
        /// Get string Type
        /// </summary>
        public static string DispString(this IlluminantEnum e)
        {
            // Stays empty only when the value hits the default branch, after the assertion has
            // reported it.
            string dispString = string.Empty;
            switch (e)
            {
                case IlluminantEnum.NONE:
                    // NONE returns the identifier as it stands, without the T() translation
                    // applied to every other illuminant.
                    dispString = ID.S009;
                    break;
                case IlluminantEnum.A:
                    dispString = ID.S010.T();
                    break;
                case IlluminantEnum.C:
                    dispString = ID.S011.T();
                    break;
                case IlluminantEnum.D50:
                    dispString = ID.S012.T();
                    break;
                case IlluminantEnum.D65:
                    dispString = ID.S013.T();
                    break;
                case IlluminantEnum.F2:
                    dispString = ID.S014.T();
                    break;
                case IlluminantEnum.F6:
                    dispString = ID.S015.T();
                    break;
                case IlluminantEnum.F7:
                    dispString = ID.S016.T();
                    break;
                case IlluminantEnum.F8:
                    dispString = ID.S017.T();
                    break;
                case IlluminantEnum.F10:
                    dispString = ID.S018.T();
                    break;
                case IlluminantEnum.F11:
                    dispString = ID.S019.T();
                    break;
                case IlluminantEnum.F12:
                    dispString = ID.S020.T();
                    break;
                case IlluminantEnum.D55:
                    dispString = ID.S021.T();
                    break;
                case IlluminantEnum.D75:
                    dispString = ID.S022.T();
                    break;
                case IlluminantEnum.U50:
                    dispString = ID.S023.T();
                    break;
                case IlluminantEnum.ID50:
                    dispString = ID.S024.T();
                    break;
                case IlluminantEnum.ID65:
                    dispString = ID.S025.T();
                    break;
                case IlluminantEnum.LEDB1:
                    dispString = ID.S026.T();
                    break;
                case IlluminantEnum.LEDB2:
                    dispString = ID.S027.T();
                    break;
                case IlluminantEnum.LEDB3:
                    dispString = ID.S028.T();
                    break;
                case IlluminantEnum.LEDB4:
                    dispString = ID.S029.T();
                    break;
                case IlluminantEnum.LEDB5:
                    dispString = ID.S030.T();
                    break;
                case IlluminantEnum.LEDBH1:
                    dispString = ID.S031.T();
                    break;
                case IlluminantEnum.LEDRGB1:
                    dispString = ID.S032.T();
                    break;
                case IlluminantEnum.LEDV1:
                    dispString = ID.S033.T();
                    break;
                case IlluminantEnum.LEDV2:
                    dispString = ID.S034.T();
                    break;
                case IlluminantEnum.USER:
                    dispString = ID.S035.T();
                    break;
                // Values outside the listed members, such as casts from stored integers, reach
                // here; the caller then gets an empty string.
                default:
                    WelrevelAssert.Assert(false, "DataAttribute.DispString()", "Unknown IlluminantEnum value");
                    break;
            }
            
            return dispString;
        }


    }
}
