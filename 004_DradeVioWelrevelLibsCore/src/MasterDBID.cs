/*
 * Wraps a Guid as a master database identifier that can be checked for validity, converted to and
 * from a versioned DTO, rendered as text or bytes, and compared by value. FromDTO dispatches on
 * the DTO's Version and handles only version 1, while ToDTO always builds a version-1 DTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class MasterDBID
    {
        /// <summary>
        /// The only state; equality, hashing and both the text and byte forms all derive from it,
        /// so two instances holding the same Guid are interchangeable.
        /// </summary>
        private Guid _guid;

        public MasterDBID(Guid guid)
        {
            _guid = guid;
        }

        /// <summary>
        /// 有効か
        /// </summary>
        public bool IsValid => _guid != Guid.Empty;

        /// <summary>
        /// DTO から初期化する。
        /// </summary>
        public static MasterDBID FromDTO(IMasterDBIDDTO dto)
        {
            if (dto == null)
            {
                // A null DTO is reported as unreadable data rather than as a null argument.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1686), "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // Any version other than 1 ends here.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// DTO V1 から初期化する。
        /// </summary>
        static MasterDBID FromDTO_V1(IMasterDBIDDTO dto)
        {
            // A DTO whose Version is 1 but which is not the MasterDBIDDTO_V1 type gives null here
            // and is rejected as unreadable data below.
            var dtoV1 = dto as MasterDBIDDTO_V1;
            if (!(dtoV1 is MasterDBIDDTO_V1))
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), "");
            }

            return new MasterDBID(
                dtoV1.Guid);
        }

        /// <summary>
        /// DTO 化する。
        /// </summary>
        public IMasterDBIDDTO ToDTO()
        {
            return new MasterDBIDDTO_V1(
                _guid);
        }

        /// <summary>
        /// DBIDをString表現にして返却する。
        /// </summary>
        public string AsString()
        {
            return _guid.ToString();
        }

        /// <summary>
        /// DBIDをbyte配列表現にして返却する。
        /// </summary>
        public byte[] AsBytes()
        {
            // Guid.ToByteArray stores the first three groups little-endian, so the byte order
            // differs from the hex order shown by AsString.
            return _guid.ToByteArray();
        }

        public override bool Equals(object obj)
        {
            var other = obj as MasterDBID;

            // Equality is by Guid value only, matching GetHashCode below; a null argument or one
            // that is not a MasterDBID gives false.
            return other != null && _guid.Equals(other._guid);
        }

        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
    }
}
