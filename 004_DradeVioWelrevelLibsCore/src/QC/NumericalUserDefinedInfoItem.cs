/*
 * Holds a numerical user-defined search item: a name, optional lower and upper limits, and the
 * UserDefinedInformationRecord it stands for. The record-only constructor sets just the record and
 * name, while the full constructor, used by FromDTO for version 1 data, also sets the limits.
 * Because the limits are readonly, UpdateRecord can refresh only the name and record. ToDTO writes
 * the name, limits and record DTO into a version 1 DTO.
 */
using System;

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
	/// <summary>
	/// User Defined Information of Numerical type.
	/// </summary>
    public class NumericalUserDefinedInfoItem : ISearchUserDefinedInfoItem
    {
        #region Fields

        private string name;
        /// <summary>
        /// Both limits are fixed at construction and either may be null.
        /// </summary>
        private readonly double? upper;
        private readonly double? lower;

        private UserDefinedInformationRecord record;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="record"> Original record. This record is an entity realizing this item.</param>
        public NumericalUserDefinedInfoItem(UserDefinedInformationRecord record)
        {
            // Only the record and its ItemName are taken here, so Lower and Upper stay null.
            this.Record = record;
            this.Name = record.ItemName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NumericalUserDefinedInfoItem(string name, double? lower, double? upper, UserDefinedInformationRecord record)
        {
            // Name comes from the caller rather than from the record, so it can differ from
            // record.ItemName until UpdateRecord runs.
            this.Name = name;
            this.lower = lower;
            this.upper = upper;

            this.Record = record;
        }
        #endregion

        #region Properties

        /// <summary>
        /// <see cref="ISearchUserDefinedInfoItem.Name"/>
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Typical upper of this parameter.
        /// </summary>
        public double? Upper
        {
            get { return this.upper; }
        }
        /// <summary>
        /// Typical lower of this parameter.
        /// </summary>
        public double? Lower
        {
            get { return this.lower; }
        }

        /// <summary>
        /// <see cref="ISearchUserDefinedInfoItem.Record"/>
        /// </summary>
        public UserDefinedInformationRecord Record
        {
            get
            {
                return this.record;
            }

            private set
            {
                this.record = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Generate an object from the DTO.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Generated object.</returns>
        public static NumericalUserDefinedInfoItem FromDTO(INumericalUserDefinedInfoItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only version 1 is readable. A null DTO throws InvalidReadDataApplicationException,
            // and any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return NumericalUserDefinedInfoItem.FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static NumericalUserDefinedInfoItem FromDTO_V1(INumericalUserDefinedInfoItemDTO dto)
        {
            // The DTO must also be the concrete V1 class; a different implementation with version
            // 1 still fails as invalid data.
            NumericalUserDefinedInfoItemDTO_V1 v1 = dto as NumericalUserDefinedInfoItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // The limits pass straight through, nulls included, and the record is restored from
            // its own DTO.
            return new NumericalUserDefinedInfoItem(v1.Name,v1.Lower,v1.Upper, UserDefinedInformationRecord.FromDTO(v1.Record));
        }

        #region DTO converter
        /// <summary>
        /// Generate a DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public INumericalUserDefinedInfoItemDTO ToDTO()
        {
            // Record.ToDTO is called directly, so an item whose Record is null throws
            // NullReferenceException here.
            return new NumericalUserDefinedInfoItemDTO_V1(Name, this.Upper, this.Lower, Record.ToDTO());
        }

        /// <summary>
        /// ISearchUserDefinedInfoItemDTO
        /// </summary>
        /// <returns>Search condition DTO.</returns>
        public ISearchUserDefinedInfoItemDTO ToISearchUserDefinedInfoItemDTO()
        {
            // The as cast yields null, rather than throwing, if the V1 DTO does not implement
            // ISearchUserDefinedInfoItemDTO.
            return this.ToDTO() as ISearchUserDefinedInfoItemDTO;
        }
        #endregion

        /// <summary>
        /// Only the name and record follow the new record. The limits, being readonly, keep their
        /// construction values.
        /// </summary>
        public void UpdateRecord(UserDefinedInformationRecord record)
        {
            this.Name = record.ItemName;
            this.Record = record;
        }

        #endregion
    }
}
