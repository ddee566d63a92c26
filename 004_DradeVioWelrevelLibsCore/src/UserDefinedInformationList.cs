/*
 * Holds the user-defined field records of one owner in a dictionary keyed by each record's GUID,
 * so a GUID maps to at most one record. Records enter through Add, Rebuild or
 * AddOrMergeFromTemplate, or by replacing the whole dictionary through Records. FromDTO uses
 * Records after building a new dictionary from a version 1 list DTO. Before template or import
 * data is applied, the capacity checks compare counts against a fixed limit of 400, and
 * CanAddFromTemplate looks for name clashes between differing GUIDs. ToDTO turns every record into
 * its own DTO and wraps them in a version 1 list DTO.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using System.Collections.Generic;
    using System.Linq;
    using DradeVio.Welrevel.Libs.Core.QC.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// ユーザー定義項目を表現するリストです
    /// </summary>
    public class UserDefinedInformationList
    {
        /// <summary>
        /// 登録可能なユーザー定義情報の最大件数です
        /// </summary>
        public static readonly int USER_DEFINED_INFORMATION_LIST_MAX_COUNT = 50 * 8;

        /// <summary>
        /// ユーザー定義情報レコードを通常の入力順にして保持するとともに
        /// ガイド画面のコンボボックスの選択ボックスも同じ順序で並ぶようにするリストです
        /// </summary>
        private Dictionary<DataGUID, UserDefinedInformationRecord> _records;

        #region Public Properties

        /// <summary>
        /// 測定レコードのリストを提供し外部からも変更できるようにするプロパティです
        /// </summary>
        public Dictionary<DataGUID, UserDefinedInformationRecord> Records
        {
            get
            {
                return _records;
            }

            // Replaces the whole dictionary without copying it, so this list and the caller then
            // work on the same instance.
            set
            {
                _records = value;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserDefinedInformationList()
        {
            _records = new Dictionary<DataGUID, UserDefinedInformationRecord>();
        }

        /// <summary>
        /// DTOから測定情報レコードの集約型を実体化する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>測定情報レコードの集約型</returns>
        public static UserDefinedInformationList FromDTO(IUserDefinedInformationListDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            // Only list version 1 is read; any other version throws NotImplementedException, and a
            // null DTO is already reported as invalid data above.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new System.NotImplementedException();
        }

        /// <summary>
        /// レコードを追加する
        /// </summary>
        /// <param name="record">レコード</param>
        /// <exception cref="System.InvalidOperationException">
        /// * <paramref name="record"/> によって指定された GUID のレコードが既に存在し、本メソッドの追加処理に失敗した場合
        /// </exception>
        public void Add(UserDefinedInformationRecord record)
        {
            // Checked first so that a duplicate GUID raises InvalidOperationException with a
            // message, instead of the ArgumentException Dictionary.Add would throw.
            if (this.Records.ContainsKey(record.GUID))
            {
                throw new System.InvalidOperationException("登録済みのGUIDです。");
            }

            this.Records.Add(record.GUID, record);
        }

        /// <summary>
        /// GUIDによって指定されたレコードを削除する
        /// </summary>
        /// <param name="guid">削除を行うレコードのGUID</param>
        /// <exception cref="System.InvalidOperationException">
        /// * <paramref name="guid"/> によって指定されたGUIDの削除に失敗した場合
        /// </exception>
        public void Remove(DataGUID guid)
        {
            // Dictionary.ContainsKey throws ArgumentNullException on a null key, so a null GUID is
            // treated as nothing to remove and returns quietly, while an unknown non-null GUID
            // throws.
            if (guid == null)
            {
                return;
            }

            if (!this.Records.ContainsKey(guid))
            {
                throw new System.InvalidOperationException("存在しないレコードです。");
            }

            this.Records.Remove(guid);
        }

        public void Rebuild(List<UserDefinedInformationRecord> list)
        {
            // Clears the existing dictionary in place instead of allocating a new one, so anything
            // holding the Records instance sees the new content; a GUID repeated in list makes
            // Dictionary.Add throw ArgumentException after the earlier records were already added.
            this._records.Clear();

            foreach (var record in list)
            {
                _records.Add(record.GUID, record);
            }
        }

        /// <summary>
        /// ユーザー定義情報なしで測定ガイド新規作成時に、追加作成前のチェック容量を判定する。
        /// </summary>
        /// <param name="fromtemplate">テンプレートからの追加抽出</param>
        /// <returns>true : 追加可能/false : 追加不可</returns>
        public bool CheckCapacityBeforeAdd(UserDefinedInformationList fromtemplate)
        {
            // The limit is 50 * 8 = 400, and a total equal to it passes. Every template record is
            // counted, including ones whose GUID already exists and would be merged rather than
            // added. With 390 records here, a 10-record template gives 400 and passes, while 11
            // gives 401 and fails.
            if ((this.Records.Count + fromtemplate.Records.Count) <= USER_DEFINED_INFORMATION_LIST_MAX_COUNT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 重複のないユーザー定義情報で追加が可能かを判定する
        /// </summary>
        /// <param name="fromtemplate">テンプレートで設定されていたユーザー定義情報</param>
        /// <returns>追加が可能か?(true:可能,false:不可)</returns>
        public bool CanAddFromTemplate(UserDefinedInformationList fromtemplate)
        {
            // False when a record here and a template record have different GUIDs but the same
            // ItemName, e.g. GUID A named "Lot" against GUID B named "Lot". The same GUID with the
            // same name is not a clash, and an empty list on either side gives true.
            var result = !Records.Any(i => fromtemplate.Records.Any(j => !i.Key.Equals(j.Key) && i.Value.ItemName == j.Value.ItemName));
            return result;
        }

        /// <summary>
        /// ユーザー定義情報が存在しない状態で測定ガイドを追加する場合に
        /// テンプレートからそのユーザー定義情報情報を追加する
        /// </summary>
        /// <param name="fromtemplate">テンプレートに設定されていたユーザー定義情報情報</param>
        public void AddOrMergeFromTemplate(UserDefinedInformationList fromtemplate)
        {
            foreach (var template in fromtemplate.Records)
            {
                // A template record whose GUID already exists is merged into the existing record;
                // otherwise the template's record object itself is stored by the Add below, not a
                // copy.
                if (Records.TryGetValue(template.Key, out var record))
                {
                    // リストの種類が選択リストの場合
                    if (record.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
                    {
                        // テンプレートの選択リストを追加する
                        foreach (var selectlist in template.Value.SelectListEntities.SelectList)
                        {
                            // Goes through AddNewSelectionListItem, so entries whose ValueName is
                            // already present are skipped and only new names are appended; the
                            // existing record's type decides this branch, not the template's.
                            record.AddNewSelectionListItem(selectlist.Value);
                        }

                        // ChangeItemDefaultValue turns a null or empty template default into the
                        // empty string, so the existing default is overwritten even in that case.
                        record.ChangeItemDefaultValue(template.Value.ItemDefaultValue);
                    }
                    else
                    {
                        record.ChangeItemDefaultValue(template.Value.ItemDefaultValue);
                    }

                    // Skips the Add below, which is reached only for GUIDs not found by
                    // TryGetValue, so Add's duplicate check cannot fire for them.
                    continue;
                }

                // ユーザー定義情報リストへの追加
                this.Add(template.Value);
            }
        }

        /// <summary>
        /// データのインポートを適用可能か判定する
        /// </summary>
        /// <param name="addCount">インポートした時点での追加回数</param>
        /// <returns>適用可能ならTrue</returns>
        public bool CanApplyFromDataImport(int addCount)
        {
            // addCount is added to the current count under the same 400 limit, e.g. 395 + 5 passes
            // and 395 + 6 fails.
            if ((this.Records.Count + addCount) <= USER_DEFINED_INFORMATION_LIST_MAX_COUNT)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// このインスタンスをDTOに変換する
        /// </summary>
        /// <returns>変換された結果のDTO</returns>
        public IUserDefinedInformationListDTO ToDTO()
        {
            List<IUserDefinedInformationRecordDTO> listDTO = new List<IUserDefinedInformationRecordDTO>();
            // Each record is written by UserDefinedInformationRecord.ToDTO, which produces a
            // version 2 record DTO, while the list wrapper stays version 1; the order follows
            // dictionary enumeration.
            foreach (UserDefinedInformationRecord record in Records.Values)
            {
                listDTO.Add(record.ToDTO());
            }

            IUserDefinedInformationListDTO dto = new UserDefinedInformationListDTO_V1(listDTO);
            return dto;
        }

        /// <summary>
        /// V1フォーマットのDTOから測定情報レコードの集約型を実体化する
        /// </summary>
        /// <param name="dto">V1フォーマットのDTO</param>
        /// <returns>測定情報レコードの集約型</returns>
        private static UserDefinedInformationList FromDTO_V1(IUserDefinedInformationListDTO dto)
        {
            UserDefinedInformationListDTO_V1 dto_v1 = dto as UserDefinedInformationListDTO_V1;
            // The as cast gives null for any other concrete type, so this type test rejects such
            // input before dto_v1 is used.
            if (!(dto is UserDefinedInformationListDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            Dictionary<DataGUID, UserDefinedInformationRecord> records = new Dictionary<DataGUID, UserDefinedInformationRecord>();
            foreach (IUserDefinedInformationRecordDTO uiDTO in dto_v1.Records)
            {
                UserDefinedInformationRecord uiRecord = UserDefinedInformationRecord.FromDTO(uiDTO);
                // A GUID repeated in the DTO makes Dictionary.Add throw ArgumentException, which
                // abandons the whole read.
                records.Add(uiRecord.GUID, uiRecord);
            }

            // The freshly filled dictionary replaces the empty one made by the constructor,
            // through the Records setter.
            return new UserDefinedInformationList() { Records = records };
        }
    }
}
