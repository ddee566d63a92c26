/*
 * Keeps an ordered list of history entries and exposes it read-only through IReadOnlyList.
 * AppendHistory is the only way to change the list. The list converts to and from a versioned
 * collection DTO. ToDTO asks each entry for its own general history DTO. FromDTO checks the
 * version and the concrete V1 type, then rebuilds each entry through IDataHistoryModelerFromDTO,
 * so mixed entry types survive the round trip.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 履歴情報のログリストを持つクラス
    /// </summary>
    public class DataHistoryCollection : IReadOnlyList<IDataHistory>
    {
        /// <summary>
        /// This is a private list built by the constructor, so later changes to the source sequence
        /// do not reach it. AppendHistory adds to it in place.
        /// </summary>
        IList<IDataHistory> _history;

        /// <summary>
        /// A collection with no history yet.
        /// </summary>
        internal DataHistoryCollection() : this(Enumerable.Empty<IDataHistory>())
        {
        }

        /// <summary>
        /// The sequence is checked for null, then copied with ToList, which takes a snapshot of the
        /// entries at construction time.
        /// </summary>
        internal DataHistoryCollection(IEnumerable<IDataHistory> history)
        {
            WelrevelAssert.Assert(history != null, Resources.DataHistoryCollectionConstructorError, Resources.DataHistoryConstructorDescription);
            _history = history.ToList();
        }
        /// <summary>
        /// 個数
        /// </summary>
        public int Count
        {
            get
            {
                return _history.Count;
            }
        }

        /// <summary>
        /// 指定したindexの履歴を返す
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>履歴</returns>
        public IDataHistory this[int index]
        {
            get
            {
                // The backing list is a List built by ToList, so an index outside 0..Count-1
                // throws ArgumentOutOfRangeException.
                return _history[index];
            }
        }

        /// <summary>
        /// DTOから作成
        /// </summary>
        /// <param name="dto">DataHistoryCollectionのDTO</param>
        /// <returns>DataHistoryCollection</returns>
        public static DataHistoryCollection FromDTO(IDataHistoryCollectionDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.DtoIsNull, "");
            }
            // Only version 1 is readable, and any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// DTOを出力
        /// </summary>
        /// <returns>DTO</returns>
        public IDataHistoryCollectionDTO ToDTO()
        {
            // Entries are written in list order, and each entry picks its own DTO shape. For
            // example, a DataAveragedHistory contributes its V1 averaged-history DTO.
            var dto = new List<IDataHistoryDTO>();
            foreach (var history in _history)
            {
                dto.Add(history.ToIDataHistoryDTO());
            }

            return new DataHistoryCollectionDTO_V1(dto);
        }

        public IEnumerator<IDataHistory> GetEnumerator()
        {
            return _history.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _history.GetEnumerator();
        }
        
        /// <summary>
        /// 末尾に履歴を追加
        /// </summary>
        /// <param name="history">追加する履歴</param>
        public void AppendHistory(IDataHistory history)
        {
            // No null check is made here. Entries are read back in the order they were appended.
            _history.Add(history);
        }

        /// <summary>
        /// FromDTOのv1用Impl
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>DataHistoryCollection</returns>
        private static DataHistoryCollection FromDTO_V1(IDataHistoryCollectionDTO dto)
        {
            var dtoV1 = dto as DataHistoryCollectionDTO_V1;

            // The concrete type is checked before dtoV1 is used, so the null result of the `as`
            // cast is never dereferenced.
            if (!(dto is DataHistoryCollectionDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.DTOPrecedentError, "");
            }

            var history = new List<IDataHistory>();
            foreach (var h in dtoV1.History)
            {
                // Each entry DTO is turned back into its matching history type by
                // IDataHistoryModelerFromDTO. The order is kept.
                history.Add(IDataHistoryModelerFromDTO.FromDTO(h));
            }
            return new DataHistoryCollection(history);
        }
    }
}
