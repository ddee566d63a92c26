/*
 * Turns a fixed set of colour-space enum values into shared, immutable property objects, one
 * static field per supported value. DTO reading checks for null and the version, checks the DTO
 * class, and then maps the stored enum back to the matching static instance instead of building a
 * new one. Display text comes from a per-value resource ID translated through the default
 * globalization. ToString gives the raw enum name. The private constructor keeps every instance
 * among the static fields, and the display lookup relies on that.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    //--------------------------------------------------------------
    // the order of the values is to make sure that zero is WL
    public enum ColorSpaceEnum{ None = 99, Lab = 0, LCh, Hunter_Lab, Yxy, XYZ,
                                /// <summary>
                                /// Because Lab is pinned to 0, the unnumbered members count up from
                                /// it: LCh 1, Hunter_Lab 2, Yxy 3, up to LCh99 15. None sits apart
                                /// at 99, so default(ColorSpaceEnum) is Lab and not None.
                                /// </summary>
                                Munsell_C, Munsell_D65, Gardner, Iodine, Hazen_APHA,
                                /// <summary>
                                /// RGB (13) has no static instance and no entry in _idsDictionary,
                                /// so CreateMeasuredType rejects a DTO that holds it.
                                /// </summary>
                                Phama_EU, US_Phama, Luv, RGB, Lab99, LCh99}

    //--------------------------------------------------------------
    public class ColorSpace : PropertyBase<ColorSpaceEnum>
    {
        /// <summary>
        /// The constructor is private, so these sixteen fields are the only ColorSpace objects. A
        /// value read through FromDTO is one of them, so two ColorSpace objects with equal enums
        /// are the same reference.
        /// </summary>
        public static readonly ColorSpace None = new ColorSpace(ColorSpaceEnum.None);
        public static readonly ColorSpace Lab = new ColorSpace(ColorSpaceEnum.Lab);
        public static readonly ColorSpace LCh = new ColorSpace(ColorSpaceEnum.LCh);
        public static readonly ColorSpace Hunter_Lab = new ColorSpace(ColorSpaceEnum.Hunter_Lab);
        public static readonly ColorSpace Yxy = new ColorSpace(ColorSpaceEnum.Yxy);
        public static readonly ColorSpace XYZ = new ColorSpace(ColorSpaceEnum.XYZ);
        public static readonly ColorSpace Munsell_C = new ColorSpace(ColorSpaceEnum.Munsell_C);
        public static readonly ColorSpace Munsell_D65 = new ColorSpace(ColorSpaceEnum.Munsell_D65);
        public static readonly ColorSpace Gardner = new ColorSpace(ColorSpaceEnum.Gardner);
        public static readonly ColorSpace Iodine  = new ColorSpace(ColorSpaceEnum.Iodine);
        public static readonly ColorSpace Hazen_APHA = new ColorSpace(ColorSpaceEnum.Hazen_APHA);
        public static readonly ColorSpace Phama_EU = new ColorSpace(ColorSpaceEnum.Phama_EU);
        public static readonly ColorSpace US_Phama = new ColorSpace(ColorSpaceEnum.US_Phama);
        public static readonly ColorSpace Luv = new ColorSpace(ColorSpaceEnum.Luv);
        public static readonly ColorSpace Lab99 = new ColorSpace(ColorSpaceEnum.Lab99);
        public static readonly ColorSpace LCh99 = new ColorSpace(ColorSpaceEnum.LCh99);

        /// <summary>
        /// Gives every value that has a static instance a resource ID for translated display. All
        /// sixteen instances have an entry here, which is the condition that DispString asserts
        /// before it indexes.
        /// </summary>
        private static readonly Dictionary<ColorSpaceEnum, IDString> _idsDictionary = new Dictionary<ColorSpaceEnum, IDString>
        {
            { ColorSpaceEnum.None, Resources.ID_NONE },
            { ColorSpaceEnum.Lab, Resources.ID_WL },
            { ColorSpaceEnum.LCh, Resources.ID_WLCH },
            { ColorSpaceEnum.Hunter_Lab, Resources.ID_HUNTER_LAB },
            { ColorSpaceEnum.Yxy, Resources.ID_YXY },
            { ColorSpaceEnum.XYZ, Resources.ID_XYZ },
            { ColorSpaceEnum.Munsell_C, Resources.ID_MUNSELL_C },
            { ColorSpaceEnum.Munsell_D65, Resources.ID_MUNSELL_D65 },
            { ColorSpaceEnum.Gardner, Resources.ID_GARDNER },
            { ColorSpaceEnum.Iodine, Resources.ID_IODINE },
            { ColorSpaceEnum.Hazen_APHA, Resources.ID_HazenAPHA },
            { ColorSpaceEnum.Phama_EU, Resources.ID_EU_PhEur },
            { ColorSpaceEnum.US_Phama, Resources.ID_US_Pharm },
            { ColorSpaceEnum.Luv, Resources.ID_COLORSPACE_LUV },
            { ColorSpaceEnum.Lab99, Resources.ID_WL99 },
            { ColorSpaceEnum.LCh99, Resources.ID_WLCH99 }
        };

        //----------------------------------------------------------------------
        // forward constructors, constants
        private ColorSpace(ColorSpaceEnum e) : base(PropertyCode.ColorSpace, PropertyScope.Component, e) { }

        //----------------------------------------------------------------------
        // conversion -> static functions
        public static ColorSpace FromDTO(IColorSpaceDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            // Only version 1 is understood. Any other version, such as 2, throws
            // NotImplementedException instead of being guessed at.
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static ColorSpace FromDTO_V1(IColorSpaceDTO dto) {
            var temp = dto as ColorSpaceDTO_V1;
            // A DTO of the right interface but another class makes the "as" cast above return
            // null, so this check must throw before temp.Value is read.
            if(!(dto is ColorSpaceDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            return CreateMeasuredType(temp.Value);
        }

        // conversion -> instance functions
        private static ColorSpace CreateMeasuredType(ColorSpaceEnum colorSpace) {
            // Returns the shared instance for the stored enum, for example 2 gives Hunter_Lab.
            // RGB, or a number outside the enum such as 42, reaches the default branch and throws
            // ArgumentException with the value formatted into the resource text.
            switch(colorSpace) {
                case ColorSpaceEnum.None: return None;
                case ColorSpaceEnum.Lab: return Lab;
                case ColorSpaceEnum.LCh: return LCh;
                case ColorSpaceEnum.Hunter_Lab: return Hunter_Lab;
                case ColorSpaceEnum.XYZ: return XYZ;
                case ColorSpaceEnum.Yxy: return Yxy;
                case ColorSpaceEnum.Munsell_C: return Munsell_C;
                case ColorSpaceEnum.Munsell_D65: return Munsell_D65;
                case ColorSpaceEnum.Gardner: return Gardner;
                case ColorSpaceEnum.Iodine: return Iodine;
                case ColorSpaceEnum.Hazen_APHA: return Hazen_APHA;
                case ColorSpaceEnum.Phama_EU: return Phama_EU;
                case ColorSpaceEnum.US_Phama: return US_Phama;
                case ColorSpaceEnum.Luv: return Luv;
                case ColorSpaceEnum.Lab99: return Lab99;
                case ColorSpaceEnum.LCh99: return LCh99;
                default: throw new ArgumentException(String.Format(Resources.InvalidCast, colorSpace));
            }
        }

        /// <summary>
        /// Writes the raw enum value, so reading this DTO back through FromDTO returns the very
        /// same static instance.
        /// </summary>
        public IColorSpaceDTO ToDTO() { return new ColorSpaceDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }

        public override string DispString {
            get {
                // Holds for every instance because each static field has a dictionary entry, for
                // example Lab displays the translation of ID_WL.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value));
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// Gives the enum member name, such as Hunter_Lab, and not the translated DispString, so
        /// the result is the same in every language.
        /// </summary>
        public override string ToString() {
            return Value.ToString();
        }
    }
}
