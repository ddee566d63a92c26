/*
 * Wraps one measured data comment for display and converts it to and from its version-1 DTO. Only
 * DisplayedString goes into the DTO, so IsNewlyCreated is not kept and comes back false after
 * FromDTO.
 */
using DradeVio.NewCMSA.Core.DTO;
using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// 測定データのコメント
    /// </summary>
    public class MeasuredDataComment
    {
        public MeasuredDataComment(string value)
        {
            DisplayedString = value;
        }

        /// <summary>
        /// 表示するコメント
        /// </summary>
        public string DisplayedString { get; }

        /// <summary>
        /// 新規作成されたコメントかどうか（評価結果をコメントに入れる対象）
        /// </summary>
        public bool IsNewlyCreated { get; set; }

        public IMeasuredDataCommentDTO ToDTO()
        {
            return new MeasuredDataCommentDTO_V1(DisplayedString);
        }

        public static MeasuredDataComment FromDTO(IMeasuredDataCommentDTO dto)
        {
            // Only a DTO that reports version 1 and is the V1 type is read; any other version or
            // type throws NotSupportedException.
            if (dto.Version == 1 && dto is MeasuredDataCommentDTO_V1 dto_v1)
            {
                return new MeasuredDataComment(dto_v1.Comment);
            }
            throw new NotSupportedException();
        }
    }
}
