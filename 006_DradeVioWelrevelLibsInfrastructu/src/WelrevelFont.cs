/*
 * Holds a font as a family, style and size, picks a default installed family from the current
 * culture, and converts to and from versioned data objects for saving and reading. GetDefaultFont
 * walks a per-culture preference list of family names and takes the first one installed on the
 * machine. ToDTO always writes a version 1 object holding the family's name. FromDTO rebuilds the
 * family from that name, so a round trip keeps only name, style and size, the same three values
 * Equals compares.
 */
namespace DradeVio.Welrevel.Libs.Infrastructure
{
    using DradeVio.Welrevel.Libs.Infrastructure.DTO;
    using System;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Linq;

    public class WelrevelFont
    {
        /// <summary>
        /// Filled by the static constructor from the readonly lists below; in each list the
        /// earliest installed name wins.
        /// </summary>
        private static string[] _fontListOther;
        private static string[] _fontListZhCn;
        private static string[] _fontListZhTw;

        public static FontFamily GetDefaultFont()
        {
            FontFamily ret = null;
            // CultureName is compared exactly, so only "zh-CN" and "zh-TW" get their own lists;
            // "zh-HK" or "en-US", for example, use the other list.
            var cultureName = System.Globalization.CultureInfo.CurrentCulture.TextInfo.CultureName;
            if (cultureName == "zh-CN")
            {
                ret = GetInstalledFontFamily(_fontListZhCn);
            }
            else if (cultureName == "zh-TW")
            {
                ret = GetInstalledFontFamily(_fontListZhTw);
            }
            else
            {
                ret = GetInstalledFontFamily(_fontListOther);
            }

            // GetInstalledFontFamily gives null when no listed name is installed; that case is
            // checked here before the value is returned.
            WelrevelAssert.Assert(ret != null);
            return ret;
        }

        private System.Drawing.FontFamily fontFamily;
        private System.Drawing.FontStyle fontStyle;
        private float fontSize;

        public WelrevelFont(System.Drawing.FontFamily fontFamily, System.Drawing.FontStyle fontStyle, float fontSize)
        {
            this.FontFamily = fontFamily;
            this.FontStyle = fontStyle;
            this.FontSize = fontSize;
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">比較オブジェクト</param>
        /// <returns>比較結果</returns>
        public override bool Equals(object obj)
        {
            // The as cast yields null for a null argument or another type, so both cases return
            // false.
            WelrevelFont other = obj as WelrevelFont;
            if (obj == null || other == null)
            {
                return false;
            }

            // Families match by Name, not by reference, so two separately built FontFamily objects
            // for "Roboto" compare equal; sizes must be exactly the same float.
            if (FontFamily.Name != other.FontFamily.Name || FontStyle != other.FontStyle || FontSize != other.FontSize)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ハッシュ値取得
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            // Every instance returns the same value, so fonts that Equals treats as equal always
            // share a hash code.
            return 1;
        }

        public System.Drawing.FontFamily FontFamily
        {
            get
            {
                return this.fontFamily;
            }

            set
            {
                this.fontFamily = value;
            }
        }

        public System.Drawing.FontStyle FontStyle
        {
            get
            {
                return this.fontStyle;
            }
            set
            {
                this.fontStyle = value;
            }
        }

        public float FontSize
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                this.fontSize = value;
            }
        }

        public static WelrevelFont FromDTO(IWelrevelFontDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto is null.", "");
            }

            // Only version 1 is read; any other version ends in NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // new version
            throw new NotImplementedException();
        }

        private readonly static string[] FontListOther = new string[]
        {
            "Roboto Condensed",
            "Roboto",
            "Droid Sans Fallback",
            "Droid Sans Mono",
            "DejaVu Sans Mono"
        };

        private readonly static string[] FontListZhCn = new string[]
        {
            "Droid Sans Mono",
            "Droid Sans Fallback",
            "Roboto Condensed",
            "Roboto",
            "DejaVu Sans Mono"
        };
        private readonly static string[] FontListZhTw = new string[]
        {
            "Droid Sans Fallback",
            "Droid Sans Mono",
            "Roboto Condensed",
            "Roboto",
            "DejaVu Sans Mono"
        };

        /// <summary>
        /// Static field initializers run before this body, so the readonly lists already hold their
        /// names when they are copied into the fields GetDefaultFont reads.
        /// </summary>
        static WelrevelFont()
        {
            _fontListOther = FontListOther;
            _fontListZhCn = FontListZhCn;
            _fontListZhTw = FontListZhTw;
        }

        private static WelrevelFont FromDTO_V1(IWelrevelFontDTO dto)
        {
            // A version of 1 is not enough: the object must also be the concrete
            // WelrevelFontDTO_V1 type, or reading fails.
            var v1 = dto as WelrevelFontDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException("Not v1 dto.", "");
            }

            var fontFamily = new FontFamily(v1.FontFamily);

            return new WelrevelFont(fontFamily, v1.FontStyle, v1.FontSize);
        }

        public IWelrevelFontDTO ToDTO()
        {
            // Stores only the family's Name, which FromDTO_V1 later passes back to the FontFamily
            // constructor.
            return new WelrevelFontDTO_V1(this.FontFamily.Name, this.FontStyle, this.FontSize);
        }

        private static FontFamily GetInstalledFontFamily(string[] fontList)
        {
            // Built anew on every call, so fonts installed since the last call are seen.
            var installedFontCollection = new InstalledFontCollection();

            foreach (var font in fontList)
            {
                // Names must match an installed family exactly. The outer loop sets priority, so
                // for zh-CN "Droid Sans Mono" wins over "Droid Sans Fallback" when both are
                // installed.
                if (installedFontCollection.Families.Where(f => f.Name == font).Any())
                {
                    return new FontFamily(font);
                }
            }

            return null;
        }
    }
}
