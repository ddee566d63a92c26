/*
 * Models one user-defined field: its name, input kind, default value, comment, registration date
 * and, for selection fields, its list of choices. New records get a generated GUID, Id 0 and no
 * DBID. Stored records come back through FromDTO, which dispatches version 1 or 2 to the long
 * constructors; version 1 carries no default value. The long constructors parse the registration
 * text and keep it reformatted for display, or empty when that fails. Edits go through the Change
 * methods and AddNewSelectionListItem, ToDTO writes every record as a version 2 DTO, and the two
 * Create methods build the value object matching ItemType.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using DradeVio.Welrevel.Libs.Core.QC.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// ユーザー定義項目のレコードを集約規定するクラス
    /// </summary>
    public class UserDefinedInformationRecord
    {
        /// <summary>
        /// ユーザー定義情報レコードを列挙するための通し番号です。
        /// </summary>
        private readonly int _id;

        /// <summary>
        /// 集約オブジェクトとレコードを区別するためのGUIDです
        /// </summary>
        private readonly DataGUID _guid;

        /// <summary>
        /// データベース上でのレコードを区別するためのGUIDです
        /// </summary>
        private readonly DataGUID _dbid;

        /// <summary>
        /// ガイド画面入力において必要なユーザー定義情報の名称です
        /// </summary>
        private string _itemName;

        /// <summary>
        /// ガイド画面入力において必要なユーザー定義情報の入力タイプです
        /// </summary>
        private UserDefinedInformationFieldTypeEnum _itemType;

        /// <summary>
        /// ガイド画面入力において必要なユーザー定義情報の初期値です
        /// </summary>
        private string _itemDefaultValue;

        /// <summary>
        /// 登録されているユーザー定義情報の補足説明を登録するコメントです
        /// </summary>
        private string _comment;

        /// <summary>
        /// 登録されている年月日を表示するGUIが使用する文字列です
        /// </summary>
        private string _registeredDate;

        /// <summary>
        /// 登録日付
        /// </summary>
        private System.DateTime _dateTime;

        /// <summary>
        /// 選択リストの内容をGUIDで管理するリストです。
        /// </summary>
        private SelectListEntities _selectListEntities;

        /// <summary>
        /// UpdateListが呼ばれたときに更新可能かどうかを判断するフラグです
        /// </summary>
        private bool _isEditable;

        #region Public Properties

        /// <summary>
        /// ユーザー定義情報を通し番号として放り出すプロパティです
        /// </summary>
        public int Id
        {
            get
            {
                // Zero for records built by the two short constructors; only the DTO constructors
                // pass in other values, and IsMasterData reads this one.
                return _id;
            }
        }

        /// <summary>
        /// ユーザー定義情報をクラスで区別するためのGUIDを放り出すプロパティです
        /// </summary>
        public DataGUID GUID
        {
            get
            {
                return _guid;
            }
        }

        /// <summary>
        /// レコードをD/B上で区別するためのGUIDを放り出すプロパティです
        /// </summary>
        public DataGUID DBID
        {
            get
            {
                // Null for records built by the short constructors and for DTOs without a DBID;
                // ToDTO then writes a null DBID DTO.
                return _dbid;
            }
        }

        /// <summary>
        /// ユーザー定義情報で下入力して欲しい情報の名称を放り出すプロパティです
        /// </summary>
        public string ItemName
        {
            get
            {
                return _itemName;
            }

            // Private, so after construction the name changes only through ChangeItemName,
            // directly or via ChangeItemNameIfChanged.
            private set
            {
                _itemName = value;
            }
        }

        /// <summary>
        /// ユーザー定義情報での入力形態を表す列挙型を放り出すプロパティです
        /// </summary>
        public UserDefinedInformationFieldTypeEnum ItemType
        {
            get
            {
                return _itemType;
            }

            // The public setter changes the kind only; it neither creates nor drops
            // SelectListEntities, which the short constructors create just for Selection.
            set
            {
                _itemType = value;
            }
        }

        /// <summary>
        /// ユーザー定義情報で記録するItemValueの初期値を定義し
        /// 出力オブジェクト生成時にItemValueの値としてコピーする
        /// </summary>
        public string ItemDefaultValue
        {
            get
            {
                return _itemDefaultValue;
            }

            // Outside code changes the default through ChangeItemDefaultValue, which turns null
            // into empty, while the DTO constructor with a default stores whatever it is given,
            // null included.
            private set
            {
                _itemDefaultValue = value;
            }
        }

        /// <summary>
        /// 入力情報項目の補足情報を表すコメントを放り出すプロパティです
        /// </summary>
        public string Comment
        {
            get
            {
                return _comment;
            }

            private set
            {
                _comment = value;
            }
        }

        /// <summary>
        /// 登録年月日を表すプロパティ
        /// </summary>
        public string RegisteredDate
        {
            get
            {
                return _registeredDate;
            }

            // Holds text already formatted with Resources.DateFormat1, or the empty string when
            // the constructor could not parse or format the incoming date.
            private set
            {
                _registeredDate = value;
            }
        }

        /// <summary>
        /// 登録日付を提供するプロパティ
        /// </summary>
        public System.DateTime DateTime
        {
            get
            {
                return _dateTime;
            }

            // Set by the DTO constructors from the parsed registration text; it stays at
            // default(DateTime) when Parse fails and in the short constructors.
            set
            {
                _dateTime = value;
            }
        }

        /// <summary>
        /// ユーザー定義情報の表記を表示レベルの文字列に翻訳して表示するプロパティです
        /// </summary>
        public string FieldTypeName
        {
            get
            {
                // DispString returns the empty string for None and any unnamed kind, after its
                // assertion call.
                return this.ItemType.DispString();
            }
        }

        /// <summary>
        /// ユーザー定義情報の選択情報を指定するリストです。
        /// _itemTypeが選択情報以外のときにnullを返します
        /// </summary>
        public SelectListEntities SelectListEntities
        {
            get
            {
                return _selectListEntities;
            }

            set
            {
                _selectListEntities = value;
            }
        }

        /// <summary>
        /// ユーザー情報リストの選択情報を画面に表示するための文字列を生成するGetterです
        /// </summary>
        public string SelectListDispstring
        {
            get
            {
                // Numeric and Text show the default value as it is. Selection builds its text from
                // SelectListEntities, so a Selection record without a list throws
                // NullReferenceException here.
                switch (this.ItemType)
                {
                    case UserDefinedInformationFieldTypeEnum.Numeric:
                    case UserDefinedInformationFieldTypeEnum.Text:
                        return this.ItemDefaultValue;
                    case UserDefinedInformationFieldTypeEnum.Selection:
                        // Null and empty defaults both use the plain list text; any other default
                        // goes to DispStringWithDefault together with the list.
                        if (string.IsNullOrEmpty(this.ItemDefaultValue))
                        {
                            return this.SelectListEntities.DispString;
                        }

                        return this.SelectListEntities.DispStringWithDefault(this.ItemDefaultValue);
                    // None and unnamed integer kinds end up here and show as empty text.
                    default:
                        ////ここに来ることはない
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 登録されているレコードが変更や削除をユーザー操作によって可能かどうかのBoolプロパティです
        /// </summary>
        public bool IsEditable
        {
            get
            {
                return _isEditable;
            }

            private set
            {
                _isEditable = value;
            }
        }

        /// <summary>
        /// 登録されているレコードが登録済み(IDが0以外)かどうかのBoolプロパティです
        /// </summary>
        public bool IsMasterData
        {
            get
            {
                // Id 0 is what both short constructors assign, so new records read as non-master;
                // any nonzero Id from a DTO, negative ones included, reads as master.
                if (Id != 0)
                {
                    return true;
                }

                return false;
            }
        }
        #endregion Public Properties

        /// <summary>
        /// DTOからインスタンスを復元する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>ユーザー定義項目のレコードの集約オブジェクト</returns>
        public static UserDefinedInformationRecord FromDTO(IUserDefinedInformationRecordDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            // Version 1 and 2 record DTOs are read and any other number throws
            // NotImplementedException; a matching version on an object of the wrong concrete type
            // fails inside FromDTO_V1 or FromDTO_V2 as invalid data.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">ユーザー定義情報の名称</param>
        /// <param name="type">ユーザー入力の方式</param>
        public UserDefinedInformationRecord(string name, UserDefinedInformationFieldTypeEnum type, bool isEditable)
        {
            this.ItemName = name;
            this.ItemType = type;
            this.IsEditable = isEditable;

            // Only Selection gets an empty list here. Other kinds keep SelectListEntities null,
            // which ToDTO and DeepClone check for, while AddNewSelectionListItem and
            // ChangeTypeClone expect it to be set.
            if (this.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
            {
                this.SelectListEntities = new SelectListEntities();
            }

            // Each new record gets a fresh GUID, Id 0 and no DBID, so IsMasterData is false for
            // it.
            _guid = DataGUID.Generate();
            _id = 0;
            _dbid = null;

            // Values the caller does not supply start as empty strings rather than null.
            this.ItemDefaultValue = string.Empty;
            this.Comment = string.Empty;
            this.RegisteredDate = string.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="name">ユーザー定義情報の名称</param>
        /// <param name="type">ユーザー入力の方式</param>
        /// <param name="defaultValue">ユーザー入力の初期値</param>
        public UserDefinedInformationRecord(string name, UserDefinedInformationFieldTypeEnum type, string defaultValue, bool isEditable)
        {
            this.ItemName = name;
            this.ItemType = type;
            this.IsEditable = isEditable;

            if (this.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
            {
                this.SelectListEntities = new SelectListEntities();
            }

            _guid = DataGUID.Generate();
            _id = 0;
            _dbid = null;

            // defaultValue is stored unchanged, so a null argument stays null until
            // HasItemDefaultValue or ChangeItemDefaultValue replaces it with empty.
            this.ItemDefaultValue = defaultValue;
            this.Comment = string.Empty;
            this.RegisteredDate = string.Empty;
        }

        /// <summary>
        /// コンストラクタ
        /// DTO引き込みの初期化処理を行います
        /// </summary>
        public UserDefinedInformationRecord(
            DataGUID guid,
            int id,
            string name,
            UserDefinedInformationFieldTypeEnum type,
            SelectListEntities selectListEntities,
            bool isEditable,
            DataGUID dbid,
            string comment,
            string registeredDate)
        {
            _guid = guid;
            _id = id;
            this.ItemName = name;
            this.ItemType = type;
            // This form has no default value, so it starts empty; selectListEntities is stored as
            // given, null included.
            this.ItemDefaultValue = string.Empty;
            this.SelectListEntities = selectListEntities;
            this.IsEditable = isEditable;
            _dbid = dbid;
            this.Comment = comment;
            try
            {
                // DateTime.Parse uses the current culture; the parsed value is then wrapped in a
                // DateTimeOffset and formatted through TheGlobalization with Resources.DateFormat1
                // for display.
                this.DateTime = System.DateTime.Parse(registeredDate);
                System.DateTimeOffset ToDateTimeOffset = new System.DateTimeOffset(this.DateTime);
                string sTime = TheGlobalization.Default.Format(ToDateTimeOffset, Resources.DateFormat1);
                this.RegisteredDate = sTime;
            }
            catch
            {
                // The bare catch covers null or unparsable text and any failure while formatting.
                // RegisteredDate becomes empty, and DateTime keeps whatever was assigned before
                // the failure, which is default(DateTime) if Parse itself threw.
                this.RegisteredDate = string.Empty;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// DTO引き込みの初期化処理を行います
        /// </summary>
        public UserDefinedInformationRecord(
            DataGUID guid,
            int id,
            string name,
            UserDefinedInformationFieldTypeEnum type,
            string defaultValue,
            SelectListEntities selectListEntities,
            bool isEditable,
            DataGUID dbid,
            string comment,
            string registeredDate)
        {
            _guid = guid;
            _id = id;
            this.ItemName = name;
            this.ItemType = type;
            // Same as the constructor above, except that defaultValue is stored unchanged, null
            // included.
            this.ItemDefaultValue = defaultValue;
            this.SelectListEntities = selectListEntities;
            this.IsEditable = isEditable;
            _dbid = dbid;
            this.Comment = comment;

            try
            {
                this.DateTime = System.DateTime.Parse(registeredDate);
                System.DateTimeOffset ToDateTimeOffset = new System.DateTimeOffset(this.DateTime);
                string sTime = TheGlobalization.Default.Format(ToDateTimeOffset, Resources.DateFormat1);
                this.RegisteredDate = sTime;
            }
            catch
            {
                this.RegisteredDate = string.Empty;
            }
        }

        /// <summary>
        /// ユーザー定義情報のデフォルト値が存在するか確認する
        /// 値があればTrue/nullか空文字だったらFalseを返す
        /// </summary>
        /// <returns>値が登録されているかどうか</returns>
        public bool HasItemDefaultValue()
        {
            // Null and empty both count as no default, and a null is rewritten to empty as a side
            // effect, so this check also changes state.
            if (string.IsNullOrEmpty(this.ItemDefaultValue))
            {
                if (this.ItemDefaultValue == null)
                {
                    this.ItemDefaultValue = string.Empty;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// このユーザー情報を登記するのに必要なユーザー定義情報クラスのインスタンスを取得します
        /// </summary>
        /// <returns>ユーザー定義情報クラス</returns>
        public IUserDefinedInformation CreateUserDefinitionInfo()
        {
            // Picks the value class by ItemType and passes this record, so the value object refers
            // back to it; None and unnamed kinds throw InvalidOperationException.
            switch (this.ItemType)
            {
                case UserDefinedInformationFieldTypeEnum.Numeric:
                    return new UserDefinedNumericInfo(this);
                case UserDefinedInformationFieldTypeEnum.Text:
                    return new UserDefinedTextInfo(this);
                case UserDefinedInformationFieldTypeEnum.Selection:
                    return new UserDefinedSelectionInfo(this);
                default:
                    throw new System.InvalidOperationException("未対応のユーザー定義情報集約レコードの型です!?");
            }
        }

        /// <summary>
        /// 自身のディープコピーを生成する
        /// </summary>
        /// <returns>自身のディープコピー</returns>
        public UserDefinedInformationRecord DeepClone()
        {
            // The clone keeps this record's GUID, Id and DBID objects, so it identifies the same
            // record, and it gets a list of its own when one exists.
            UserDefinedInformationRecord clone = null;

            // 選択リストがない場合は、そのまま複製
            if (this.SelectListEntities == null)
            {
                // A null list is passed on as null. The RegisteredDate passed here is the already
                // formatted text, which the constructor parses again to set DateTime; if that text
                // does not parse back, the clone's RegisteredDate is empty.
                clone = new UserDefinedInformationRecord(
                    this.GUID,
                    this.Id,
                    this.ItemName,
                    this.ItemType,
                    this.ItemDefaultValue,

                    // 選択リスト
                    this.SelectListEntities,
                    this.IsEditable,
                    this.DBID,
                    this.Comment,
                    this.RegisteredDate);
            }
            else
            {
                // The list goes through SelectListEntities.DeepClone instead of being passed along
                // as the same object.
                clone = new UserDefinedInformationRecord(
                    this.GUID,
                    this.Id,
                    this.ItemName,
                    this.ItemType,
                    this.ItemDefaultValue,

                    // 選択リスト
                    this.SelectListEntities.DeepClone(),
                    this.IsEditable,
                    this.DBID,
                    this.Comment,
                    this.RegisteredDate);
            }

            return clone;
        }

        /// <summary>
        /// 選択情報リストに新しい項目を追加
        /// 同名の項目が既に登録されている場合は追加しない
        /// </summary>
        /// <param name="entity">新規選択リストの情報</param>
        public void AddNewSelectionListItem(SelectListEntity entity)
        {
            // Names are compared with string.Equals, which is ordinal and case-sensitive, so "Red"
            // and "red" are both kept, while a matching name skips the entry without any signal.
            // SelectListEntities must be non-null, and the short constructors create it only for
            // Selection.
            if (!this.IsSameNameSelectListItemRegistered(this, entity.ValueName))
            {
                // Entries are keyed by the entity's own GUID.
                this.SelectListEntities.SelectList.Add(entity.GUID, entity);
            }
        }

        /// <summary>
        /// 渡されたユーザー定義情報リストのデータで
        /// アイテム名の変更点を置き換える
        /// </summary>
        /// <param name="record">渡されたユーザー定義情報リスト</param>
        public void ChangeItemNameIfChanged(UserDefinedInformationRecord record)
        {
            // Only a record with the same GUID is applied; any other record is ignored without
            // error.
            if (record.GUID != this.GUID)
            {
                return;
            }

            if (record.ItemName == this.ItemName)
            {
                return;
            }

            this.ChangeItemName(record.ItemName);
        }

        /// <summary>
        /// 渡された値でSelectListEntitiesを更新する
        /// </summary>
        /// <param name="record">渡されたユーザー定義情報リストの中身</param>
        public void ChangeSelectListIfChanged(UserDefinedInformationRecord record)
        {
            if (record.GUID != this.GUID)
            {
                return;
            }

            // The check looks at this record's type, not at the type of record, whose
            // SelectListEntities must then be non-null.
            if (this.ItemType != UserDefinedInformationFieldTypeEnum.Selection)
            {
                return;
            }

            // Only the SelectList property of this record's container is reassigned; the
            // SelectListEntities object itself stays the same.
            this.SelectListEntities.SelectList = record.SelectListEntities.SelectList;
        }

        /// <summary>
        /// 渡された値でユーザー定義情報アイテム名を変更する
        /// </summary>
        /// <param name="newName">アイテム名に適用したい値</param>
        public void ChangeItemName(string newName)
        {
            this.ItemName = newName;
        }

        /// <summary>
        /// 渡された値でユーザー定義情報初期値を変更する
        /// </summary>
        /// <param name="newDefaultValue">アイテム初期値に適用したい値</param>
        public void ChangeItemDefaultValue(string newDefaultValue)
        {
            // Null and empty both end as the empty string, so after this call ItemDefaultValue is
            // never null.
            if (string.IsNullOrEmpty(newDefaultValue))
            {
                this.ItemDefaultValue = string.Empty;
                return;
            }

            this.ItemDefaultValue = newDefaultValue;
        }

        /// <summary>
        /// ユーザー定義項目のタイプ別に値クラスを返す
        /// </summary>
        /// <returns>ユーザー定義項目の値クラス</returns>
        public IUserDefinedInformation CreateUserDefinedInformation()
        {
            // Uses the same type-to-class mapping as CreateUserDefinitionInfo in a different
            // order, with its own exception message for None and unnamed kinds.
            switch (this.ItemType)
            {
                case UserDefinedInformationFieldTypeEnum.Numeric:
                    return new UserDefinedNumericInfo(this);
                case UserDefinedInformationFieldTypeEnum.Selection:
                    return new UserDefinedSelectionInfo(this);
                case UserDefinedInformationFieldTypeEnum.Text:
                    return new UserDefinedTextInfo(this);
                default:
                    throw new System.InvalidOperationException("いずれのユーザー定義項目の型でもありません。");
            }
        }

        /// <summary>
        /// このインスタンスをDTOに変換する
        /// </summary>
        /// <returns>変換された結果のDTO</returns>
        public IUserDefinedInformationRecordDTO ToDTO()
        {
            // A missing list, GUID or DBID is written as a null DTO rather than failing.
            ISelectListEntitiesDTO selectListEntitiesDTO = null;
            if (this.SelectListEntities != null)
            {
                selectListEntitiesDTO = this.SelectListEntities.ToDTO();
            }

            IDataGUIDDTO guidDTO = null;
            IDataGUIDDTO dbidDTO = null;
            if (this.GUID != null)
            {
                guidDTO = this.GUID.ToDTO();
            }

            if (this.DBID != null)
            {
                dbidDTO = this.DBID.ToDTO();
            }

            // Always writes a version 2 record DTO with ItemType as its int value, e.g. Selection
            // as 2, which FromDTO converts back through ConvertFromInteger.
            IUserDefinedInformationRecordDTO dtoInfo = new UserDefinedInformationRecordDTO_V2(
                 guidDTO,
                this.Id,
                this.ItemName,
                (int)this.ItemType,
                this.ItemDefaultValue,
                selectListEntitiesDTO,
                this.IsEditable,
                dbidDTO,
                this.Comment);

            return dtoInfo;
        }

        /// <summary>
        /// V2フォーマットのDTOからユーザー定義項目のレコードの集約オブジェクトを復元する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>ユーザー定義項目のレコードの集約オブジェクト</returns>
        private static UserDefinedInformationRecord FromDTO_V2(IUserDefinedInformationRecordDTO dto)
        {
            // The as cast yields null for any other concrete DTO type, which is then reported as
            // invalid data instead of a cast exception.
            UserDefinedInformationRecordDTO_V2 dto_v2 = dto as UserDefinedInformationRecordDTO_V2;

            if (dto_v2 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            SelectListEntities recordSelectList = null;
            // A list missing from the DTO stays null on the record.
            if (dto_v2.SelectListEntities != null)
            {
                recordSelectList = SelectListEntities.FromDTO(dto_v2.SelectListEntities);
            }

            UserDefinedInformationFieldTypeEnum recordItemType;
            try
            {
                // Wrapped so that any exception from the conversion is reported as a field-type
                // deserialization error.
                recordItemType = UserDefinedInformationFieldTypeEnumExtension.ConvertFromInteger(dto_v2.ItemType);
            }
            catch
            {
                throw new InvalidReadDataApplicationException(Resources.DeserializeFailedToUserDefinedInformationFieldTypeEnum, string.Empty);
            }

            DataGUID recordDbid = null;
            if (dto_v2.DBID != null)
            {
                // DataGUID.FromDTO is skipped for a null DBID, so the record keeps null, while the
                // GUID below is converted unconditionally.
                recordDbid = DataGUID.FromDTO(dto_v2.DBID);
            }

            // Goes through the constructor that takes defaultValue, which also parses and
            // reformats the registration date text.
            return new UserDefinedInformationRecord(
                DataGUID.FromDTO(dto_v2.GUID),
                dto_v2.Id,
                dto_v2.ItemName,
                recordItemType,
                dto_v2.ItemDefaultValue,
                recordSelectList,
                dto_v2.IsEditable,
                recordDbid,
                dto_v2.Comment,
                dto_v2.RegisteredDate);
        }

        /// <summary>
        /// V1フォーマットのDTOからユーザー定義項目のレコードの集約オブジェクトを復元する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>ユーザー定義項目のレコードの集約オブジェクト</returns>
        private static UserDefinedInformationRecord FromDTO_V1(IUserDefinedInformationRecordDTO dto)
        {
            UserDefinedInformationRecordDTO_V1 dto_v1 = dto as UserDefinedInformationRecordDTO_V1;

            if (dto_v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.TheDataIsInvalid, string.Empty);
            }

            SelectListEntities recordSelectList = null;
            if (dto_v1.SelectListEntities != null)
            {
                recordSelectList = SelectListEntities.FromDTO(dto_v1.SelectListEntities);
            }

            UserDefinedInformationFieldTypeEnum recordItemType;
            try
            {
                recordItemType = UserDefinedInformationFieldTypeEnumExtension.ConvertFromInteger(dto_v1.ItemType);
            }
            catch
            {
                throw new InvalidReadDataApplicationException(Resources.DeserializeFailedToUserDefinedInformationFieldTypeEnum, string.Empty);
            }

            DataGUID recordDbid = null;
            if (dto_v1.DBID != null)
            {
                recordDbid = DataGUID.FromDTO(dto_v1.DBID);
            }

            // Uses the constructor without a default value, so version 1 records start with an
            // empty ItemDefaultValue.
            return new UserDefinedInformationRecord(
                DataGUID.FromDTO(dto_v1.GUID),
                dto_v1.Id,
                dto_v1.ItemName,
                recordItemType,
                recordSelectList,
                dto_v1.IsEditable,
                recordDbid,
                dto_v1.Comment,
                dto_v1.RegisteredDate);
        }

        /// <summary>
        /// Copies this record under the same GUID, Id and DBID, with the kind forced to Selection
        /// and the default value kept. SelectListEntities.DeepClone is called unconditionally, so
        /// an existing list is needed, and a record built as Numeric or Text by a short constructor
        /// has none.
        /// </summary>
        public UserDefinedInformationRecord ChangeTypeClone()
        {
            var clone = new UserDefinedInformationRecord(
                this.GUID,
                this.Id,
                this.ItemName,

                // 切替先のタイプを選択系にする
                UserDefinedInformationFieldTypeEnum.Selection,
                this.ItemDefaultValue,

                // 選択リスト
                this.SelectListEntities.DeepClone(),
                this.IsEditable,
                this.DBID,
                this.Comment,
                this.RegisteredDate);

            return clone;
        }

        /// <summary>
        /// 同じ名前の選択リストがすでに登録されているかどうかを判定し返す
        /// </summary>
        /// <param name="udiRecord">渡されたユーザー定義情報リストの中身</param>
        /// <param name="listitemName">判定したいリストアイテム名</param>
        /// <returns>同名か否か</returns>
        private bool IsSameNameSelectListItemRegistered(UserDefinedInformationRecord udiRecord, string listitemName)
        {
            // Scans every entry in turn, and the first equal ValueName ends the scan; a null
            // listitemName throws NullReferenceException on Equals.
            foreach (var item in udiRecord.SelectListEntities.SelectList)
            {
                if (listitemName.Equals(item.Value.ValueName))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
