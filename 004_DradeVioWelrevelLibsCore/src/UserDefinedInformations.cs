/*
 * Keeps a collection of user-defined information items, keyed by the GUID of each item's Item,
 * with add, remove, lookup, comparison and conversion to and from versioned DTOs. Loading goes
 * through FromDTO and the version-1 reader, which builds the numeric, text or selection item that
 * matches each DTO's interface. Saving converts each item with its own ToDTO. Add, Remove and
 * Clear do not raise UserDefinedInformationChanged, so callers raise it through IssueValueChanged
 * after making changes.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    public class UserDefinedInformations
    {
        #region property
        private Dictionary<DataGUID, IUserDefinedInformation> _values;
        public Dictionary<DataGUID, IUserDefinedInformation> Values
        {
            get { return _values; }
        }
        #endregion property

        #region method
        public UserDefinedInformations()
        {
            _values = new Dictionary<DataGUID, IUserDefinedInformation>();
        }
        /// <summary>
        /// The given dictionary is stored as is, not copied. Later changes made through this
        /// instance or by the caller are visible to both.
        /// </summary>
        public UserDefinedInformations(Dictionary<DataGUID, IUserDefinedInformation> values)
        {
            this._values = values;
        }
        public static UserDefinedInformations FromDTO(IUserDefinedInformationsDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException($"アプリケーションのデータ読み込みに失敗(null pointer. ",
                    "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        #endregion method

        #region public method
        /// <summary>
        /// Raises UserDefinedInformationChanged with null event args. Nothing happens when no
        /// handler is attached.
        /// </summary>
        public void IssueValueChanged()
        {
            UserDefinedInformationChanged?.Invoke(this, null);
        }
        /// <summary>
        /// ユーザ定義情報を追加する
        /// </summary>
        /// <param name="info"></param>
        public void Add(IUserDefinedInformation info)
        {
            // A second item whose GUID is already stored is ignored without error, so the first
            // one added is kept.
            if (!_values.ContainsKey(info.Item.GUID))
            {
                _values.Add(info.Item.GUID, info);
            }
        }
        /// <summary>
        /// ユーザ定義情報を削除する
        /// </summary>
        /// <param name="id"></param>
        public void Remove(DataGUID id)
        {
            // An unknown id is ignored rather than reported.
            if (_values.ContainsKey(id))
            {
                _values.Remove(id);
            }
        }
        public Boolean Contains(IUserDefinedInformation userDefinedInformation)
        {
            foreach (KeyValuePair<DataGUID, IUserDefinedInformation> uds in _values)
            {
                // Returns true only when an entry has the same GUID key and a DisplayValue that is
                // equal under the == operator. An item with a matching GUID but a different value
                // gives false.
                if (userDefinedInformation.Item.GUID.Equals(uds.Key) && uds.Value.DisplayValue == userDefinedInformation.DisplayValue)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// ユーザー定義情報に変更が必要な場合は、変更を行う
        /// </summary>
        /// <param name="records"></param>
        public void ChangeInfoItemIfChanged(IList<UserDefinedInformationRecord> records)
        {
            // Every stored item is given every record, so the work grows as items times records.
            // Each item's Item decides whether a record applies to it.
            foreach (var udi in Values.Values)
            {
                foreach (var record in records)
                {
                    udi.Item.ChangeItemNameIfChanged(record);
                    udi.Item.ChangeSelectListIfChanged(record);
                }
            }
        }
        public void Clear()
        {
            _values.Clear();
        }
        #endregion public method
        #region dto
        public QC.DTO.IUserDefinedInformationsDTO ToDTO()
        {
            List<IUserDefinedInfomationDTO> lists = new List<IUserDefinedInfomationDTO>();
            foreach (var info in _values.Values)
            {
                lists.Add(info.ToDTO());
            }

            return new UserDefinedInformationsDTO_V1(lists);
        }
        private static UserDefinedInformations FromDTO_V1(QC.DTO.IUserDefinedInformationsDTO dto)
        {
            var dto_v1 = dto as QC.DTO.UserDefinedInformationsDTO_V1;
            if (dto_v1 == null)
            {
                throw new InvalidReadDataApplicationException($"アプリケーションのデータ読み込みに失敗(failed cast specDTO. ",
                    "");
            }

            Dictionary<DataGUID, IUserDefinedInformation> values = new Dictionary<DataGUID, IUserDefinedInformation>();
            foreach(var infoDTO in dto_v1.Values)
            {
                IUserDefinedInformation info;
                // The DTO's interface decides the concrete type, tested in the order numeric,
                // text, selection. A DTO that implements none of them aborts the whole load.
                if (infoDTO as IUserDefinedNumericInfoDTO != null)
                {
                    info = UserDefinedNumericInfo.FromDTO(infoDTO as IUserDefinedNumericInfoDTO);
                }
                else if(infoDTO as IUserDefinitionTextInfoDTO != null)
                {
                    info = UserDefinedTextInfo.FromDTO(infoDTO as IUserDefinitionTextInfoDTO);
                }
                else if(infoDTO as IUserDefinedSelectionInfoDTO != null)
                {
                    info = UserDefinedSelectionInfo.FromDTO(infoDTO as IUserDefinedSelectionInfoDTO);
                }
                else
                {
                    throw new InvalidReadDataApplicationException($"アプリケーションのデータ読み込みに失敗(unknown type DTO. ",
                    "");
                }

                // A repeated GUID in the data makes Dictionary.Add throw, unlike Add above, which
                // ignores duplicates.
                values.Add(info.Item.GUID, info);
            }
            return new UserDefinedInformations(values);
        }
        #endregion dto
        public bool IsSame(UserDefinedInformations other)
        {
            // When the counts match and every key of this collection is found in other, both hold
            // the same key set. Only the items then need comparing, through their own IsSame.
            if (Values.Count != other.Values.Count)
            {
                return false;
            }
            foreach (var guid in Values.Keys)
            {
                if (!other.Values.ContainsKey(guid))
                {
                    return false;
                }
                if (!Values[guid].IsSame(other.Values[guid]))
                {
                    return false;
                }
            }
            return true;
        }

        #region event
        public event EventHandler UserDefinedInformationChanged;
        #endregion
    }
}
