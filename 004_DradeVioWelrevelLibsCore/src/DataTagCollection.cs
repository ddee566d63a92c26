/*
 * Keeps a list of tags that are unique by Name and raises TagCollectionChanged after each add,
 * delete, clear or copy. Readers use DataTags, a read-only view over the same list, so every
 * change shows there at once. Membership and equality compare names only. The collection
 * round-trips through a version 1 DTO.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core
{
    public class DataTagCollection
    {
        public event EventHandler TagCollectionChanged;
        private List<DataTag> _dataTags;
        /// <summary>
        /// The list is wrapped once rather than copied, so the view always reflects later changes
        /// to _dataTags.
        /// </summary>
        private readonly ReadOnlyCollection<DataTag> _dataTagCollections;
        public DataTagCollection()
        {
            _dataTags = new List<DataTag>();
            _dataTagCollections = new ReadOnlyCollection<DataTag>(_dataTags);
        }
        /// <summary>
        /// 所持しているデータのリストをコンストラクトする
        /// </summary>
        /// <param name="value"></param>
        public DataTagCollection(IEnumerable<DataTag> value)
        {
            // The sequence is copied as is, so duplicate names in value are kept. FromDTO_V1
            // differs because it adds through AddDataTag.
            _dataTags = new List<DataTag>(value);
            _dataTagCollections = new ReadOnlyCollection<DataTag>(_dataTags);
        }
        public static DataTagCollection FromDTO(IDataTagCollectionDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.DtoIsNull, "");
            }
            if (dto.Version == 1)
            { 
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void AddDataTag(DataTag dataTag)
        {
            // A tag whose name is already present is skipped silently, and no event is raised.
            if (Contains(dataTag)) return;
            _dataTags.Add(dataTag);
            TagCollectionChanged?.Invoke(this, new EventArgs());
        }

        public void DeleteDataTag(DataTag dataTag)
        {
            // Only the first tag with a matching name is removed. If none matches, Find returns
            // null and nothing is removed, yet the event is still raised.
            _dataTags.Remove(_dataTags.Find(x => x.Name == dataTag.Name));
            TagCollectionChanged?.Invoke(this, new EventArgs());
        }

        public void DeleteAllDataTag()
        {
            // The event is raised even when the list was already empty.
            _dataTags.Clear();
            TagCollectionChanged?.Invoke(this, new EventArgs());
        }

        public void CopyDataTag(DataTagCollection other)
        {
            // IsSame ignores order, so a collection with the same names skips the copy and raises
            // no event. The copy shares the same DataTag objects as other.
            if (IsSame(other)) return;
            _dataTags.Clear();
            _dataTags.AddRange(other._dataTags);
            TagCollectionChanged?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// A new list of names is built on each call, typed as object.
        /// </summary>
        public List<object> TagNameList()
        {
            var tagname = new List<object>();
            foreach (var tag in DataTags)
            {
                tagname.Add(tag.Name);
            }
            return tagname;
        }

        public ReadOnlyCollection<DataTag> DataTags { get { return _dataTagCollections; } }

        public bool Contains(DataTag dataTag)
        {
            // The comparison is by Name only, and it rebuilds the name list on every call, so each
            // check costs time in proportion to the number of tags.
            return TagNameList().Contains(dataTag.Name);
        }

        public IDataTagCollectionDTO ToDTO()
        {
            var dtos = new List<IDataTagDTO>();
            foreach (var tag in DataTags)
            {
                dtos.Add(tag.ToDTO());
            }

            return new DataTagCollectionDTO_V1(dtos);
        }

        public bool IsSame(DataTagCollection other)
        {
            // The counts must match, then each name must appear in other. For example, {a,b} and
            // {b,a} are the same. A null other throws.
            if (DataTags.Count != other.DataTags.Count) return false;
            foreach (var d in DataTags)
            {
                if (!other.Contains(d)) return false;
            }
            return true;
        }

        private static DataTagCollection FromDTO_V1(IDataTagCollectionDTO dto)
        {
            var dtoV1 = dto as DataTagCollectionDTO_V1;
            if (!(dto is DataTagCollectionDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.DTOPrecedentError, "");
            }

            // Tags go through AddDataTag, so duplicate names in the DTO keep only the first. No
            // handler is attached yet, so the events reach nobody.
            DataTagCollection tags = new DataTagCollection();
            foreach(var dataDto in dtoV1.DataTags)
            {
                tags.AddDataTag(DataTag.FromDTO(dataDto));
            }
            return tags;
        }
    }
}
