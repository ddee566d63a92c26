/*
 * Holds a user name string as a data-scoped property stored under the CreateUserID code. FromDTO
 * accepts only a version 1 DTO of the concrete V1 type, and ToDTO always produces version 1.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class UserName : PropertyBase<string>
    {
        /// <summary>
        /// MAX_LENGTH is a static property that returns 64 on each read, not a constant, so it
        /// can't be used in attribute arguments or switch case labels.
        /// </summary>
        public static int MAX_LENGTH => 64;

        /// <param name="value">Username which is read for one job</param>
        public UserName(string value)
            : base(PropertyCode.CreateUserID, PropertyScope.Data, value)
        {
            DoInvariantCheck();
        }

        public override string DispString => Value;
        public static implicit operator string(UserName n)
        {
            return n.Value;
        }

        public static UserName FromDTO(IUserNameDTO dto)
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

        private static UserName FromDTO_V1(IUserNameDTO dto)
        {
            UserNameDTO_V1 concreteDTO = dto as UserNameDTO_V1;
            if (!(dto is UserNameDTO_V1))
            {
                // A DTO that reports version 1 but is not a UserNameDTO_V1 is treated as bad read
                // data, the same as a null DTO.
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return new UserName(concreteDTO.Value);
        }

        public IUserNameDTO ToDTO()
        {
            return new UserNameDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
