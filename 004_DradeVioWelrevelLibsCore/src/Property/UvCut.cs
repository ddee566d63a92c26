/*
 * Represents a component's UV cut setting as one of three shared instances, Unknown, ZeroCopy and
 * WavelentghCopy, created through a private constructor. Reading goes through FromDTO, FromDTO_V1
 * and then CreateUvCut, which maps the stored enum value back to the matching shared instance.
 * ToDTO writes a version 1 DTO carrying the enum value.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class UvCut : PropertyBase<UvCutEnum>
    {
        public static readonly UvCut Unknown = new UvCut(UvCutEnum.Unknown, Resources.None);
        public static readonly UvCut ZeroCopy = new UvCut(UvCutEnum.Zero_Copy, Resources.UvCut_Zero_Copy);
        public static readonly UvCut WavelentghCopy = new UvCut(UvCutEnum.Wavelentgh_Copy, Resources.UvCut_Wavelentgh_Copy);

        /// <summary>
        /// Resource id for the display name; DispString translates it on each read.
        /// </summary>
        private IDString _idstring;

        private UvCut(UvCutEnum value, IDString id) :
            base(PropertyCode.UvCut, PropertyScope.Component, value)
        {
            DoInvariantCheck();
            _idstring = "";
            _idstring = id;
        }

        public override string DispString => TheGlobalization.Default.T(_idstring.Value);



        public static UvCut FromDTO(IUvCutDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static UvCut FromDTO_V1(IUvCutDTO dto)
        {
            UvCutDTO_V1 concreteDTO = dto as UvCutDTO_V1;
            if (!(dto is UvCutDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return CreateUvCut(concreteDTO.Value);
        }

        /// <summary>
        /// Only the three listed enum members map to an instance. Any other value, including a new
        /// member not yet added here, throws ArgumentException with the value as its message.
        /// </summary>
        private static UvCut CreateUvCut(UvCutEnum uvCut)
        {
            switch (uvCut)
            {
                case UvCutEnum.Unknown:
                    return Unknown;
                case UvCutEnum.Zero_Copy:
                    return ZeroCopy;
                case UvCutEnum.Wavelentgh_Copy:
                    return WavelentghCopy;
            }

            throw new ArgumentException($"{uvCut}");
        }

        
       
        public IUvCutDTO ToDTO()
        {
            return new UvCutDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// The as cast gives null rather than throwing if the V1 DTO does not implement
        /// IPropertyDTO.
        /// </summary>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
