/*
 * Records one revision of some data, holding when it was made, by whom, and a RevisionContents
 * value that says what changed, and presents them through IDataHistory's display properties.
 * DispReason is rebuilt from the RevisionContents flags on each read, giving one translated line
 * per set flag in a fixed order; the related ID is always empty. FromDTO handles version 1 only,
 * and ToDTO writes a version-1 DTO carrying the same three values.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class RevisionHistory : IDataHistory
    {
        /// <summary>
        /// Treated as a set of flags by MakeReasonString, which turns each recognised flag into one
        /// reason line.
        /// </summary>
        private RevisionContents _revisionContents;
        /// <summary>
        /// リビジョン変更内容
        /// </summary>
        public RevisionContents RevisionContents { get { return _revisionContents; } }

        /// <summary>
        /// リビジョン変更日
        /// </summary>
        private DateTimeOffset _updatedDate;
        public DateTimeOffset UpdatedDate { get { return _updatedDate; } }

        private string _updatedBy;
        public string UpdatedBy { get { return _updatedBy; } }

        public string DispChanges
        {
            get
            {
                // A fixed translated label; the details of what changed come from DispReason.
                return TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(4432));
            }
        }

        public string DispRelatedID
        {
            get
            {
                return "";
            }
        }

        public string DispReason
        {
            get
            {
                return MakeReasonString();
            }
        }

        public RevisionHistory(DateTimeOffset updatedDate, string updatedBy, RevisionContents revisionContents)
        {
            _updatedDate = updatedDate;
            _updatedBy = updatedBy;
            _revisionContents = revisionContents;
        }

        /// <summary>
        /// DTO から初期化する。
        /// </summary>
        public static RevisionHistory FromDTO(IRevisionHistoryDTO dto)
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
        static RevisionHistory FromDTO_V1(IRevisionHistoryDTO dto)
        {
            var dtoV1 = dto as RevisionHistoryDTO_V1;
            if (dtoV1 == null)
            {
                // A DTO of another type is rejected as unreadable data.
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), "");
            }

            return new RevisionHistory(
                dtoV1.UpdatedDate,
                dtoV1.UpdatedBy,
                dtoV1.RevisionContents
            );
        }

        /// <summary>
        /// Tests each known flag in turn and joins the matching translated texts with
        /// Environment.NewLine. For example, with DataTag and Tolerance set the result is two lines
        /// with DataTag's text first; flags not tested here add nothing, and with no matching flags
        /// the result is an empty string.
        /// </summary>
        string MakeReasonString()
        {
            var reasons = new List<string>();

            if (RevisionContents.HasFlag(RevisionContents.DataTag))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14614)));
            }

            if (RevisionContents.HasFlag(RevisionContents.AdditionalInfo))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14696)));
            }

            if (RevisionContents.HasFlag(RevisionContents.Tolerance))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14792)));
            }

            if (RevisionContents.HasFlag(RevisionContents.SampleMeasurementCondition))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14878)));
            }

            if (RevisionContents.HasFlag(RevisionContents.VisualJudgement))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14998)));
            }

            if (RevisionContents.HasFlag(RevisionContents.DataName))
            {
                reasons.Add(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(15096)));
            }

            // The order of the checks above fixes the order of the lines.
            return String.Join(Environment.NewLine, reasons);
        }

        /// <summary>
        /// DTO 化する。
        /// </summary>
        public IRevisionHistoryDTO ToDTO()
        {
            // The DTO stores the same values the constructor took, in the order date, author,
            // contents.
            return new RevisionHistoryDTO_V1(
                _updatedDate,
                _updatedBy,
                _revisionContents);
        }

        public IDataHistoryDTO ToIDataHistoryDTO()
        {
            // The as cast gives null if the DTO's type does not implement IDataHistoryDTO.
            return ToDTO() as IDataHistoryDTO;
        }
    }
}
