/*
 * Holds a measured data name as display text and converts it to and from its version-1 DTO.
 */
using DradeVio.NewCMSA.Core.DTO;
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データ名
    /// </summary>
    public class MeasuredDataName
    {
        public MeasuredDataName(string value)
        {
            DisplayedString = value;
        }

        /// <summary>
        /// 表示するデータ名
        /// </summary>
        public string DisplayedString { get; }

        public IMeasuredDataNameDTO ToDTO()
        {
            return new MeasuredDataNameDTO_V1(DisplayedString);
        }

        public static MeasuredDataName FromDTO(IMeasuredDataNameDTO dto)
        {
            // A DTO is accepted only when it reports version 1 and is the V1 type; anything else
            // throws NotSupportedException.
            if (dto.Version == 1 && dto is MeasuredDataNameDTO_V1 dto_v1)
            {
                return new MeasuredDataName(dto_v1.DataName);
            }
            throw new NotSupportedException();
        }
    }
}
