/*
 * Models the haze backing choice as one of two shared instances, WhiteBack and BlackBack, with
 * translated display text and version 1 DTO conversion. The private constructor keeps construction
 * inside the class. Reading a DTO returns one of the static objects rather than a new one, so two
 * values read from DTOs with the same enum are the same reference. DispString and
 * DispGroupTraitString both resolve the enum through _idsDictionary and the globalization service.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class HazeBacking : PropertyBase<HazeBackingEnum>, IGroupTraitable
    {
        public static readonly HazeBacking WhiteBack = new HazeBacking(HazeBackingEnum.WhiteBack);
        public static readonly HazeBacking BlackBack = new HazeBacking(HazeBackingEnum.BlackBack);

        /// <summary>
        /// Maps each enum member to the resource key of its translated label; a member with no
        /// entry here would make the DispString lookup find no key.
        /// </summary>
        private static readonly Dictionary<HazeBackingEnum, IDString> _idsDictionary =
            new Dictionary<HazeBackingEnum, IDString>()
            {
                {HazeBackingEnum.WhiteBack, (IDString)Resources.ID_Tran_WhiteBack}, // 白底
                {HazeBackingEnum.BlackBack, (IDString)Resources.ID_Tran_BlackBack} // 黑底
            };

        private HazeBacking(HazeBackingEnum value)
            : base(PropertyCode.HazeBacking, PropertyScope.Component, value)
        {
        }

        public override string DispString
        {
            get
            {
                // The assert guards the indexer below, which would throw KeyNotFoundException for
                // an enum value missing from _idsDictionary.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value),
                    Resources.ID_AssertMessage, Resources.ID_HazeBacking_ValueErrMsg);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }


        public static HazeBacking FromDTO(IHazeBackingDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("The DTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new System.NotImplementedException();
            }
        }
        public IHazeBackingDTO ToDTO()
        {
            return new HazeBackingDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        // private
        private static HazeBacking FromDTO_V1(IHazeBackingDTO dto)
        {
            HazeBackingDTO_V1 dtoV1 = dto as HazeBackingDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
            }
            // Resolves to a shared instance; an enum value other than WhiteBack or BlackBack, such
            // as one cast from an unmapped integer, makes CreateHaze throw ArgumentException.
            HazeBacking hazeBacking = CreateHaze(dtoV1.Value);
            return hazeBacking;
        }
        private static HazeBacking CreateHaze(HazeBackingEnum value)
        {
            switch (value)
            {
                case HazeBackingEnum.WhiteBack:
                    return WhiteBack;
                case HazeBackingEnum.BlackBack:
                    return BlackBack;
                default:
                    throw new ArgumentException(string.Format(Resources.ID_HazeBacking_Err, value));
            }
        }

        /// <summary>
        /// The group trait text is exactly DispString, so grouping labels use the same translated
        /// text as the normal display.
        /// </summary>
        public string DispGroupTraitString() => DispString;
    }
}
