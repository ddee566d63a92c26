/*
 * Holds one user-registered illuminant: its table ID, DB ID, GUID, name, list of spectral points,
 * a DB flag, and its registration and update times. FromDTO reads version 1 or version 2 transfer
 * objects, and ToDTO always writes version 2, so writing back a record read as version 1 produces
 * version 2. Equality follows the GUID and the points, and hashing follows the GUID, which the
 * collection relies on to spot changed illuminants. DeepClone gives a separate copy of the point
 * list for editing.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class UserIlluminantDocumentData
    {

        /// <summary>
        /// Document User IlluminantTable ID
        /// </summary>
        private int _id;
        /// <summary>
        /// DB ID
        /// </summary>
        private string _dbid;
        /// <summary>
        /// GUID
        /// </summary>
        private string _guid;
        /// <summary>
        /// 光源名称
        /// </summary>
        private string _name;
        /// <summary>
        /// データリスト
        /// </summary>
        private List<UserIlluminantData> _dataList;

        private bool _isDBdata;

        private DateTimeOffset _registerdDateTime;

        private DateTimeOffset _updateDateTime;

        /// <summary>
        /// Stores dataList as given rather than a copy, so the caller and this object share the
        /// same point list.
        /// </summary>
        public UserIlluminantDocumentData(int id, string dbid, string guid, string name, List<UserIlluminantData> dataList, bool isDBdata, DateTimeOffset registerdDateTime, DateTimeOffset updateDateTime)
        {
            ID = id;
            DBID = dbid;
            GUID = guid;
            Name = name;
            DataList = dataList;
            IsDBdata = isDBdata;
            RegisterdDateTime = registerdDateTime;
            UpdateDateTime = updateDateTime;
        }

        /// <summary>
        /// Document User IlluminantTable ID
        /// </summary>
        public int ID { get => _id; set => _id = value; }
        /// <summary>
        /// DB ID
        /// </summary>
        public string DBID { get => _dbid; set => _dbid = value; }
        /// <summary>
        /// GUID
        /// </summary>
        public string GUID { get => _guid; set => _guid = value; }
        /// <summary>
        /// 光源名称
        /// </summary>
        public string Name { get => _name; set => _name = value; }
        /// <summary>
        /// データリスト
        /// </summary>
        public List<UserIlluminantData> DataList { get => _dataList; set => _dataList = value; }

        public bool IsDBdata { get => _isDBdata; set => _isDBdata = value; }

        public DateTimeOffset RegisterdDateTime { get => _registerdDateTime; set => _registerdDateTime = value; }

        public DateTimeOffset UpdateDateTime { get => _updateDateTime; set => _updateDateTime = value; }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException; versions 1 and 2 are read, and
        /// any other version throws NotImplementedException.
        /// </summary>
        public static UserIlluminantDocumentData FromDTO(IUserIlluminantDocumentDataDTO dto)
        {
            if (dto == null)
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
            }
            throw new NotImplementedException();
        }

        public IUserIlluminantDocumentDataDTO ToDTO()
        {
            // Passes the DataList reference itself into the DTO.
            return new UserIlluminantDocumentDataDTO_V2(this.ID, this.DBID, this.GUID, this.Name, this.DataList, this.IsDBdata, this.RegisterdDateTime, this.UpdateDateTime);
        }

        public override bool Equals(object obj)
        {
            if (obj is UserIlluminantDocumentData target)
            {
                // Name, IDs, IsDBdata and both times are ignored. Points are compared in order
                // with UserIlluminantData.Equals, so the same points in a different order are not
                // equal. A null DataList on either side makes SequenceEqual throw
                // ArgumentNullException.
                return target.GUID == this.GUID && this.DataList.SequenceEqual(target.DataList);
            }
            // Any other type falls back to reference equality.
            return base.Equals(obj);
        }

        /// <summary>
        /// A null GUID hashes to 0.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash uses the GUID only, so equal sources always share a hash bucket.
            return GUID?.GetHashCode() ?? 0;
        }

        private static UserIlluminantDocumentData FromDTO_V2(IUserIlluminantDocumentDataDTO dto)
        {
            // A DTO reporting version 2 but of another type is rejected here.
            var target = dto as UserIlluminantDocumentDataDTO_V2;
            if (target == null)
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }

            return new UserIlluminantDocumentData(target.Id, target.DBID, target.GUID, target.Name, target.DataList, target.IsDBData, target.RegisterdDateTime, target.UpdateDateTime);
        }

        private static UserIlluminantDocumentData FromDTO_V1(IUserIlluminantDocumentDataDTO dto)
        {
            var target = dto as UserIlluminantDocumentDataDTO_V1;
            if (target == null)
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }

            // Version 1 carries no update time, so the registration time fills both time fields.
            return new UserIlluminantDocumentData(target.Id, target.DBID, target.GUID, target.Name, target.DataList, target.IsDBData,
                                                  target.RegisterdDateTime, target.RegisterdDateTime);
        }

        /// <summary>
        /// MemberwiseClone copies every other field as it is, and a null DataList stays null in the
        /// clone.
        /// </summary>
        public UserIlluminantDocumentData DeepClone()
        {
            // DataList and its points are copied, so changes to the clone's points do not reach the
            // original.
            var clone = (UserIlluminantDocumentData)MemberwiseClone();
            clone.DataList = DataList?.Select(d => new UserIlluminantData { Wavelength = d.Wavelength, Spectrum = d.Spectrum }).ToList();
            return clone;
        }
    }
}
