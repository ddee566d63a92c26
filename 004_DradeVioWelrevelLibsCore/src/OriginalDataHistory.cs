/*
 * Records a history entry pointing to original data, holding that data's DataGUID, the update time
 * and who made the update, and presents them through IDataHistory's display properties. The
 * related ID shown is the DataGUID's string form and the reason is always empty. FromDTO accepts
 * version 1 only and rebuilds the DataGUID through DataGUID.FromDTO; ToDTO writes a version-1 DTO
 * with the DataGUID converted by its own ToDTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class OriginalDataHistory : IDataHistory
    {
        private DataGUID _originalData;
        public DataGUID OriginalData { get { return _originalData; } }

        private DateTimeOffset _updatedDate;
        public DateTimeOffset UpdatedDate { get { return _updatedDate; } }

        private string _updatedBy;
        public string UpdatedBy { get { return _updatedBy; } }

        public string DispChanges
        {
            get
            {
                // The change description is a fixed translated text, not built from the stored
                // values.
                return TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14536));
            }
        }

        public string DispRelatedID
        {
            get
            {
                return OriginalData.AsString();
            }
        }

        public string DispReason
        {
            get
            {
                return "";
            }
        }

        public OriginalDataHistory(DataGUID originalData, DateTimeOffset updatedDate, string updatedBy)
        {
            _originalData = originalData;
            _updatedDate = updatedDate;
            _updatedBy = updatedBy;
        }

        /// <summary>
        /// DTO から初期化する。
        /// </summary>
        public static OriginalDataHistory FromDTO(IOriginalDataHistoryDTO dto)
        {
            if (dto == null)
            {
                // A null DTO is reported as unreadable data.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1686), "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            // Versions other than 1 are not supported.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// DTO V1 から初期化する。
        /// </summary>
        static OriginalDataHistory FromDTO_V1(IOriginalDataHistoryDTO dto)
        {
            var dtoV1 = dto as OriginalDataHistoryDTO_V1;
            if (dtoV1 == null)
            {
                // A DTO of any other type is rejected as unreadable data.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), "");
            }

            return new OriginalDataHistory(
                DataGUID.FromDTO(dtoV1.OriginalData),
                dtoV1.UpdatedDate,
                dtoV1.UpdatedBy);
        }

        /// <summary>
        /// DTO 化する。
        /// </summary>
        public IOriginalDataHistoryDTO ToDTO()
        {
            return new OriginalDataHistoryDTO_V1(
            _originalData.ToDTO(),
            _updatedDate,
            _updatedBy);
        }

        public IDataHistoryDTO ToIDataHistoryDTO()
        {
            // The as cast gives null if the DTO's type does not implement IDataHistoryDTO.
            return ToDTO() as IDataHistoryDTO;
        }
    }
}
