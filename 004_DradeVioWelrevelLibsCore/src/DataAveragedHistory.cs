/*
 * Holds one history entry that lists the GUIDs of the source data, together with the time and the
 * user that produced the entry. An instance is built directly or restored by FromDTO, which checks
 * the DTO version and then hands the work to FromDTO_V1. ToDTO does the reverse and always writes
 * a V1 DTO, and ToIDataHistoryDTO exposes that DTO through the general history DTO type. The Disp
 * properties supply display text: a fixed localized explanation, the source GUIDs joined into one
 * string, and an empty reason.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 修正データランク作成履歴をあらわすクラス
    /// </summary>
    public class DataAveragedHistory : IDataHistory
    {
        /// <summary>
        /// The constructor stores the collection as passed, without copying it. FromDTO_V1 passes a
        /// read-only wrapper around a new list.
        /// </summary>
        IReadOnlyCollection<DataGUID> _averageData;
        DateTimeOffset _updatedDate;
        string _updatedBy;

        /// <summary>
        /// 作成の作成元に利用された対応表右データのGUIDのリスト
        /// </summary>
        public IReadOnlyCollection<DataGUID> AverageData => _averageData;

        /// <summary>
        /// 作成日時
        /// </summary>
        public DateTimeOffset UpdatedDate => _updatedDate; 

        /// <summary>
        /// 作成ユーザー
        /// </summary>
        public string UpdatedBy => _updatedBy;

        /// <summary>
        /// 表示用説明文
        /// </summary>
        public string DispChanges { get { return TheGlobalization.Default.T(Resources.ClusteringDataAveragedExplain); } }
        /// <summary>
        /// 作成元データのGUID
        /// </summary>
        public string DispRelatedID { 
            get
            {
                // Each GUID is followed by one space, so two GUIDs A and B give "A B " with a
                // trailing space, and an empty collection gives the empty string. A null
                // collection makes the foreach throw.
                string ret = string.Empty;
                foreach (var d in _averageData) ret += d.AsString() + " ";
                return ret;
            }
        }

        /// <summary>
        /// 表示用　作成理由
        /// </summary>
        public string DispReason { get { return ""; } }

        /// <summary>
        /// 修正データランク作成履歴クラスのコンストラクタ
        /// </summary>
        /// <param name="averageData">作成の作成元に利用されたデータのGUIDのリスト</param>
        /// <param name="updatedDate">作成日時</param>
        /// <param name="updatedBy">作成ユーザー</param>
        public DataAveragedHistory(IReadOnlyCollection<DataGUID> averageData, DateTimeOffset updatedDate, string updatedBy)
        {
            _averageData = averageData;
            _updatedDate = updatedDate;
            _updatedBy = updatedBy;
        }

        /// <summary>
        /// 修正データランク作成履歴のDTOからインスタンスを復元する
        /// </summary>
        /// <param name="dto">修正データランク作成履歴クラスのDTOクラス</param>
        /// <returns>作成済みインスタンス</returns>
        public static DataAveragedHistory FromDTO(IDataAveragedHistoryDTO dto)
        {
            // A null DTO is reported as InvalidReadDataApplicationException rather than a
            // NullReferenceException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.DtoIsNull, "");
            }
            // Only version 1 can be read. Any other version throws NotImplementedException.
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
        /// 修正データランク作成履歴クラスのV1用のFromDTO
        /// </summary>
        /// <param name="dto">IDataAveragedHistoryDTOのDTO</param>
        /// <returns>インスタンス</returns>
        private static DataAveragedHistory FromDTO_V1(IDataAveragedHistoryDTO dto)
        {
            // Reporting version 1 is not enough: the object must also be the concrete V1 class,
            // and any other implementation is rejected here.
            var dtoV1 = dto as DataAveragedHistoryDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.DTOPrecedentError, "");
            }

            // Each GUID DTO is converted in order, so the restored list keeps the order that was
            // saved.
            var averageData = new List<DataGUID>();
            foreach (var avd in dtoV1.AverageData)
            {
                averageData.Add(DataGUID.FromDTO(avd));
            }
            var averageDataRO = new ReadOnlyCollection<DataGUID>(averageData);

            return new DataAveragedHistory(averageDataRO, dtoV1.UpdatedDate, dtoV1.UpdatedBy);
        }

        /// <summary>
        /// 修正データランク作成履歴クラスからDTOを作成する。
        /// </summary>
        /// <returns>作成された修正データランク作成履歴クラスのDTOクラス</returns>
        public IDataAveragedHistoryDTO ToDTO()
        {
            // Mirrors FromDTO_V1: each GUID becomes its DTO in the same order, and the result is
            // always a V1 DTO.
            var ret = new List<IDataGUIDDTO>();
            foreach (var dGUID in _averageData)
            {
                ret.Add(dGUID.ToDTO());
            }

            return new DataAveragedHistoryDTO_V1(ret, _updatedDate, _updatedBy);
        }

        /// <summary>
        /// 修正データランク作成履歴クラスのDTOの抽象クラスを返却する。
        /// </summary>
        /// <returns>作成された修正データランク作成履歴クラスのDTOの抽象クラス</returns>
        public IDataHistoryDTO ToIDataHistoryDTO()
        {
            // Because this uses an `as` cast, the result is null if the V1 DTO does not implement
            // IDataHistoryDTO.
            return ToDTO() as IDataHistoryDTO;
        }
    }
}
