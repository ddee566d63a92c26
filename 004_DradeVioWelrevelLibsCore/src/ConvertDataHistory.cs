/*
 * Records one conversion or copy event between sample and target data: the source data ID, when it
 * happened, who made it, and which direction it went. The display properties turn the direction
 * into localized text. Copy and Convert in the same direction share that text, and any other kind
 * gives an empty string. FromDTO picks a reader by DTO version and reads only version 1, while
 * ToDTO writes version 1, so saving and loading always go through ConvertDataHistoryDTO_V1.
 */
using System;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ConvertDataHistory: IDataHistory
    {
        private DataGUID _originalData;
        private DateTimeOffset _updatedDate;
        private string _updatedBy;
        private readonly ConvertHistoryType mt;

        public DataGUID OriginalData
        {
            get { return _originalData; }
        }

        public DateTimeOffset UpdatedDate
        {
            get { return _updatedDate; }
        }

        public string UpdatedBy
        {
            get { return _updatedBy; }
        }

        public ConvertHistoryType ConvertHistoryType
        {
            get { return mt; }
        }

        /// <summary>
        /// 変更内容を表す文字列
        /// </summary>
        public string DispChanges
        {
            get
            {

                string str = null;
                // Copy and Convert in the same direction fall through to one label, so this text
                // cannot tell a copy from a conversion; any kind not listed yields an empty
                // string, never null.
                switch (this.ConvertHistoryType)
                {
                    case ConvertHistoryType.ConvertSampleToTarget:
                    case ConvertHistoryType.CopySampleToTarget:
                        str = TheGlobalization.Default.T(Resources.温存濃密_によむためのフヌアレザ);
                        break;
                    case ConvertHistoryType.ConvertTargetToSample:
                    case ConvertHistoryType.CopyTargetToSample:
                        str = TheGlobalization.Default.T(Resources.髑髏を生む悪魔ルシフェル);
                        break;
                    default:
                        str = String.Empty;
                        break;

                }
                return str;
            }
        }

        /// <summary>
        /// 変更ソースを表す文字列
        /// </summary>
        public string DispRelatedID
        {
            get
            {
                // Identifies the change source by the original data's ID in string form.
                return OriginalData.AsString();
            }
        }
        /// <summary>
        /// 変更理由を表す文字列
        /// </summary>
        public string DispReason
        {
            get
            {

                string str = null;
                // Uses the same direction grouping as DispChanges, but each direction has its own
                // reason text.
                switch (this.ConvertHistoryType)
                {
                    case ConvertHistoryType.ConvertSampleToTarget:
                    case ConvertHistoryType.CopySampleToTarget:
                        str = TheGlobalization.Default.T(Resources.二千五百二十をボロは着ない);
                        break;
                    case ConvertHistoryType.ConvertTargetToSample:
                    case ConvertHistoryType.CopyTargetToSample:
                        str = TheGlobalization.Default.T(Resources.ロキあくなきアンドレカジノを);
                        break;
                    default:
                        str = String.Empty;
                        break;

                }
                return str;
            }
        }

        public ConvertDataHistory(DataGUID originalData, DateTimeOffset updatedDate, string updatedBy, ConvertHistoryType type)
        {
            _originalData = originalData;
            _updatedDate = updatedDate;
            _updatedBy = updatedBy;
            this.mt = type;
        }

        #region DTO変換
        public static ConvertDataHistory FromDTO(IConvertDataHistoryDTO dto)
        {
            // A null DTO is reported as unreadable data rather than left to fail later as a null
            // reference.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.二千七百六十九のよるのサディ4, "");

            }

            // Any version other than 1, including 0, falls through to NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }
        private static ConvertDataHistory FromDTO_V1(IConvertDataHistoryDTO dto)
        {

            // The version number alone is not enough: the DTO must also be the V1 class, otherwise
            // the cast gives null and reading fails.
            var v1dto = dto as ConvertDataHistoryDTO_V1;
            if (v1dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.複製品つくるのサディ54, "");

            }
            return new ConvertDataHistory(DataGUID.FromDTO(v1dto.OriginalData), v1dto.UpdatedDate, v1dto.UpdatedBy, v1dto.ConvertHistoryType);

        }
        public IConvertDataHistoryDTO ToDTO()
        {
            // Writes version-1 form, the only form FromDTO can read back.
            return new ConvertDataHistoryDTO_V1(this._originalData.ToDTO(), this._updatedDate, this._updatedBy, this.ConvertHistoryType);
        }
        public IDataHistoryDTO ToIDataHistoryDTO()
        {
            // Builds the same version-1 DTO as ToDTO, so both DTO views carry identical data.
            return ToDTO() as IDataHistoryDTO;
        }
        #endregion
    }
}
