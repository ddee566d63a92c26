/*
 * Wraps a Guid as an identifier with value equality, an invalid marker and versioned conversion to
 * and from a serializable DTO. ToDTO always produces a version 1 DTO, and FromDTO dispatches on
 * the DTO's Version, so a DTO from ToDTO converts back to an equal DataGUID.
 */
using System;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Infrastructure
{
    public class DataGUID
    {
        private Guid _guid;

        /// <summary>
        /// Wraps Guid.Empty, so IsValid is false and it equals any other DataGUID built from
        /// Guid.Empty.
        /// </summary>
        public static readonly DataGUID Invalid = new DataGUID(Guid.Empty); // 無効値。参照型で空欄扱いとしても同質。

        /// <summary>
        /// 新規作成。
        /// </summary>
        public static DataGUID Generate()
        {
            return new DataGUID(Guid.NewGuid());
        }

        public DataGUID(Guid guid)
        {
            this._guid = guid;
        }

        public bool IsValid => _guid != Guid.Empty;

        public static DataGUID FromDTO(IDataGUIDDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("DTOがnullです。", "");
            }
            var v = dto.Version;
            if (v == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                // Any version other than 1 is rejected.
                throw new NotSupportedException();
            }
        }

        private static DataGUID FromDTO_V1(IDataGUIDDTO dto)
        {
            // The version number alone is not enough: the DTO must also be the concrete
            // DataGUIDDTO_V1 type.
            var temp = dto as DataGUIDDTO_V1;
            if (temp == null)
            {
                throw new InvalidReadDataApplicationException("指定されたDTOのバージョンの次元読込ロジックに間違いがあります。DTOのバージョンが間違ってないか確認してください。", "");
            }
            return new DataGUID(temp.Guid);
        }
        public static DataGUID Parse(string guid)
        {
            return new DataGUID(Guid.Parse(guid));
        }
        public IDataGUIDDTO ToDTO()
        {
            return new DataGUIDDTO_V1(this._guid);
        }

        public string AsString()
        {
            return _guid.ToString();
        }

        public byte[] AsBytes()
        {
            // Guid.ToByteArray stores the first three groups little-endian, so the byte order
            // differs from the text form.
            return _guid.ToByteArray();
        }

        public override bool Equals(object obj)
        {
            var temp = obj as DataGUID;
            return temp != null
                && this._guid.Equals(temp._guid);
        }
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }
    }
}
