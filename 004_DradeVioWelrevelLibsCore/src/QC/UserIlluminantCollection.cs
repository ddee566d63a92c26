/*
 * Keeps the user-registered illuminants in one list, capped at MAX_ILLUMINANT_NUM entries and
 * keyed by GUID, and raises Prism change notification for the list. Callers use Contains,
 * FetchUserIlluminant and HasDifference to look entries up, Add and Remove to edit the list, and
 * CanApplyFromTemplate or CanApplyFromDataImport to check for room before bulk additions. FromDTO
 * and ToDTO convert to and from a versioned transfer object, and each entry goes through
 * UserIlluminantDocumentData's own DTO methods. Loading appends with AddDataTag, which skips the
 * capacity and duplicate checks that Add applies.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class UserIlluminantCollection : BindableBase
    {
        /// <summary>
        /// 最大登録数
        /// </summary>
        public static readonly int MAX_ILLUMINANT_NUM = 100;

        /// <summary>
        /// ユーザ登録したIlluminant保持リスト
        /// </summary>
        private List<UserIlluminantDocumentData> _userIlluminantList;
        /// <summary>
        /// ユーザ登録Illuminantリスト
        /// </summary>
        public List<UserIlluminantDocumentData> UserIlluminantList
        {
            get
            {
                return _userIlluminantList;
            }
            set
            {
                _userIlluminantList = value;
            }
        }

        /// <summary>
        /// Uses the given list itself as the backing list rather than a copy, so later changes made
        /// through either reference are visible to both.
        /// </summary>
        public UserIlluminantCollection(List<UserIlluminantDocumentData> userIlluminantList)
        {
            UserIlluminantList = userIlluminantList;
            RaisePropertyChanged("UserIlluminantList");
        }

        public UserIlluminantCollection()
        {
            UserIlluminantList = new List<UserIlluminantDocumentData>();
            RaisePropertyChanged("UserIlluminantList");
        }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException; version 1 is the only version
        /// read, and any other version throws NotImplementedException.
        /// </summary>
        public static UserIlluminantCollection FromDTO(IUserIlluminantCollectionDTO dto)
        {
            if (dto == null)
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);

            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// 保持している光源一覧の中に引数に設定したGUIDの光源が含まれているか判断
        /// </summary>
        /// <param name="guid">存在確認を行う光源のGUID</param>
        /// <returns>存在フラグ</returns>
        public bool Contains(String guid)
        {
            // Scans linearly and compares GUIDs with ordinal string equality; an empty list gives
            // false.
            foreach (var item in _userIlluminantList)
            {
                if (item.GUID == guid)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 同じGUIDの光源が保持リストに存在する場合にその値を比較
        /// 値が一致していない場合は差分が存在するとみなす
        /// </summary>
        /// <param name="data">比較を行う光源データ</param>
        /// <returns>差分が存在した場合true</returns>
        public bool HasDifference(UserIlluminantDocumentData data)
        {
            // Returns false when no entry has the same GUID, so an illuminant not yet held never
            // counts as a difference. Otherwise UserIlluminantDocumentData.Equals decides, and it
            // compares only the GUID and the points in order, so a changed name or time alone is
            // not reported.
            var target = _userIlluminantList.FirstOrDefault(i => i.GUID == data.GUID);
            if (target == null)
            {
                return false;
            }
            return !target.Equals(data);
        }

        /// <summary>
        /// 製造ライン変更時にユーザ登録光源データを初期化
        /// </summary>
        public void ClearUserIlluminantList()
        {
            // An already empty list is left as it is; no change notification is raised here.
            if (_userIlluminantList != null && _userIlluminantList.Count > 0)
            {
                _userIlluminantList.Clear();
            }
        }

        /// <summary>
        /// ユーザ光源の新規追加
        /// </summary>
        /// <param name="data">追加する光源のデータ</param>
        public void Add(UserIlluminantDocumentData data)
        {
            // Capacity is checked before duplicates, so with 100 entries held even a duplicate
            // GUID reports over-capacity. Unlike AddDataTag, no change notification is raised.
            if (_userIlluminantList.Count == MAX_ILLUMINANT_NUM)
            {
                throw new Libs.Infrastructure.WelrevelOverCapacityDataException(nameof(UserIlluminantList), "");
            }
            else if (Contains(data.GUID))
            {
                throw new InvalidOperationException("Illuinant already exists.");
            }
            _userIlluminantList.Add(data);
        }

        /// <summary>
        /// ユーザ光源の削除
        /// </summary>
        /// <param name="id">削除する光源のID </param>
        public void Remove(String id)
        {
            // An unknown id is ignored without error; only the first entry with that GUID is
            // removed.
            if (Contains(id))
            {
                //対象の光源を削除リストから抽出
                var target = _userIlluminantList.FirstOrDefault(i => i.GUID == id);

                //保持リストから削除
                _userIlluminantList.Remove(target);
            }
        }

        /// <summary>
        /// テンプレートからの適用を行う場合に光源が上限数以内に収まっているか
        /// </summary>
        /// <param name="fromtemplate">インポートする値</param>
        /// <returns></returns>
        public bool CanApplyFromTemplate(UserIlluminantCollection fromtemplate)
        {
            // Example: 60 held plus 40 in the template gives 100, which passes; 41 in the template
            // would give 101 and fail.
            return UserIlluminantList.Count() + fromtemplate.UserIlluminantList.Count() <= MAX_ILLUMINANT_NUM;
        }

        /// <summary>
        /// TXTデータインポートからの適用を行う場合に光源が上限数以内に収まっているか
        /// </summary>
        /// <param name="addCount"></param>
        /// <returns></returns>
        public bool CanApplyFromDataImport(int addCount)
        {
            // Example: 99 held and addCount 1 gives 100, which passes; addCount 2 gives 101 and
            // fails.
            return UserIlluminantList.Count() + addCount <= MAX_ILLUMINANT_NUM;
        }

        public IUserIlluminantCollectionDTO ToDTO()
        {
            List<IUserIlluminantDocumentDataDTO> list = new List<IUserIlluminantDocumentDataDTO>();
            foreach (UserIlluminantDocumentData data in this.UserIlluminantList)
            {
                list.Add(data.ToDTO());
            }

            // Always writes version 1 of the collection, whatever version was read; each entry is
            // written by its own ToDTO.
            return new UserIlluminantCollectionDTO_V1(list);
        }

        private static UserIlluminantCollection FromDTO_V1(IUserIlluminantCollectionDTO dto)
        {
            UserIlluminantCollectionDTO_V1 v1 = dto as UserIlluminantCollectionDTO_V1;
            // A DTO whose Version is 1 but whose type is not UserIlluminantCollectionDTO_V1 is
            // rejected here, before v1 is used.
            if (!(dto is UserIlluminantCollectionDTO_V1))
            {
                throw new Libs.Infrastructure.InvalidReadDataApplicationException(nameof(dto), "");
            }
            UserIlluminantCollection use = new UserIlluminantCollection();
            foreach (IUserIlluminantDocumentDataDTO userIlluminantDocumentDataDTO in v1.UserIlluminant)
            {
                // Entries keep the order they have in the DTO.
                use.AddDataTag(UserIlluminantDocumentData.FromDTO(userIlluminantDocumentDataDTO));
            }
            return use;
        }


        /// <summary>
        /// ユーザ登録 関係のモデルへのIDataTag追加
        /// </summary>
        /// <param name="data"></param>
        public void AddDataTag(UserIlluminantDocumentData data)
        {
            // Notifies bindings after each append, so loading n entries raises n notifications.
            _userIlluminantList.Add(data);
            RaisePropertyChanged("UserIlluminantList");
        }

        public UserIlluminantDocumentData FetchUserIlluminant(string userIlluminantGuid)
        {
            // Returns the first entry with a matching GUID, or null when none matches.
            foreach (var item in UserIlluminantList)
            {
                if (item.GUID == userIlluminantGuid)
                {
                    return item;
                }
            }
            return null;
        }

        public UserIlluminantCollection DeepClone()
        {
            // The new list holds the same entry objects, so adding or removing in the clone leaves
            // this list unchanged, while edits to a shared entry show in both.
            return new UserIlluminantCollection(new List<UserIlluminantDocumentData>(_userIlluminantList));
        }


        /// <summary>
        /// Json出力向け
        /// </summary>
        public interface IUserIlluminantCollection
        {
            UserIlluminantCollection.IUserIlluminantCollection ToIUserIlluminantDTO();
        }
    }
}
