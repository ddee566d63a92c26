/*
 * A tag is a plain name with one shared NoDataTag placeholder, and it round-trips through a
 * version 1 DTO that carries only the name. The collections compare tags by Name, not by
 * reference.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class DataTag
    {
        /// <summary>
        /// 未定義データを表すクラスの枠
        /// </summary>
        public static readonly DataTag NoDataTag = new DataTag(Resources.DataTagNoTag);

        public DataTag(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public static DataTag FromDTO(IDataTagDTO dto)
        {

            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.DtoIsNull, "");
            }
            // Only version 1 is supported, and other versions throw NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public IDataTagDTO ToDTO()
        {
            return new DataTagDTO_V1(Name);
        }

        private static DataTag FromDTO_V1(IDataTagDTO dto)
        {
            var dtoV1 = dto as DataTagDTO_V1;
            // The object must be the concrete V1 class, not just report version 1.
            if (!(dto is DataTagDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.DTOPrecedentError, "");
            }

            return new DataTag(dtoV1.Name);
        }
    }
}
