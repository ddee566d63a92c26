/*
 * Holds a string user-defined search item: a name, a search value, a StringSearchCondition, and
 * the UserDefinedInformationRecord it stands for. The record-only constructor sets just the name
 * and record, while the full constructor, used by FromDTO for version 1 data, sets all four.
 * UpdateRecord refreshes the name and record only. ToDTO writes all four parts into a version 1
 * DTO.
 */
using System;

using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// User Defined Information of String type.
    /// </summary>
    public class StringUserDefinedInfoItem : ISearchUserDefinedInfoItem
    {

        #region Fields

        private string name;
        /// <summary>
        /// Readonly and fixed at construction. It is stored exactly as given, so it can be null.
        /// </summary>
        private readonly string value;
        private StringSearchCondition condition;
        private UserDefinedInformationRecord record;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="record"> Original record. This record is an entity realizing this item.</param>
        public StringUserDefinedInfoItem(UserDefinedInformationRecord record)
        {
            // Only the name and record are set, so Value stays null and StringSearchCondition
            // stays at the enum's default value.
            this.Name = record.ItemName;
            this.Record = record;
        }

        /// <summary>
        /// Name comes from the caller and may differ from record.ItemName until UpdateRecord runs.
        /// </summary>
        public StringUserDefinedInfoItem(string name, string value, StringSearchCondition condition, UserDefinedInformationRecord record)
        {
            this.Name = name;
            this.value = value;
            this.Record = record;
            this.StringSearchCondition = condition;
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
        /// <see cref="ISearchUserDefinedInfoItem.Value"/>
        /// </summary>
        public string Value { get { return this.value; }}

        /// <summary>
        /// Search condition of this evaluation.
        /// </summary>
        public StringSearchCondition StringSearchCondition
        {
            get 
            { 
                return this.condition; 
            }

            private set
            {
                this.condition = value;
            }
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
        public static StringUserDefinedInfoItem FromDTO(IStringUserDefinedInfoItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only version 1 is readable. A null DTO throws InvalidReadDataApplicationException,
            // and any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return StringUserDefinedInfoItem.FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static StringUserDefinedInfoItem FromDTO_V1(IStringUserDefinedInfoItemDTO dto)
        {
            // The DTO must also be the concrete V1 class; otherwise the read fails as invalid data
            // even when Version is 1.
            StringUserDefinedInfoItemDTO_V1 v1 = dto as StringUserDefinedInfoItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Value and condition pass through unchanged, and the record is restored from its own
            // DTO.
            return new StringUserDefinedInfoItem(v1.Name, v1.Value, v1.StringSearchCondition, UserDefinedInformationRecord.FromDTO(v1.Record));
        }

        #region DTO converter
        /// <summary>
        /// Generate a DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public IStringUserDefinedInfoItemDTO ToDTO()
        {
            // Value is written as stored, so it is null for an item built from the record-only
            // constructor. A null Record throws here, because its ToDTO is called directly.
            return new StringUserDefinedInfoItemDTO_V1(
                Name, Value, this.StringSearchCondition, this.Record.ToDTO());
        }

        /// <summary>
        /// Generate a DTO as ISearchUserDefinedInfoItemDTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public ISearchUserDefinedInfoItemDTO ToISearchUserDefinedInfoItemDTO()
        {
            // The as cast yields null, rather than throwing, if the V1 DTO does not implement
            // ISearchUserDefinedInfoItemDTO.
            return this.ToDTO() as ISearchUserDefinedInfoItemDTO;
        }

        /// <summary>
        /// Value and condition are left untouched; only the name and record follow the new record.
        /// </summary>
        public void UpdateRecord(UserDefinedInformationRecord record)
        {
            this.Name = record.ItemName;
            this.Record = record;
        }

        #endregion

        #endregion
    }
}
