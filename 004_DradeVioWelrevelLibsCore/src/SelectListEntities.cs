/*
 * Holds the choices of a selection list keyed by DataGUID, with per-choice reference counts that
 * decide whether a choice may be removed, and converts the list and each choice to and from
 * versioned DTOs. SelectListEntities owns a dictionary of SelectListEntity objects: Add and Remove
 * guard it, the lookups read it, and DispString and DispStringWithDefault join the choice names
 * for display. Each SelectListEntity has a GUID fixed at construction, a display name, a database
 * registration flag and id, and a RefCount that callers raise and lower through CountUp and
 * CountDown. Loading runs FromDTO, then the version-1 reader, then SelectListEntity.FromDTO for
 * each entry, and saving runs back through ToDTO.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core
{
    public class SelectListEntities
    {
        #region property
        /// <summary>
        /// 選択肢リスト
        /// </summary>
        public Dictionary<DataGUID, SelectListEntity> SelectList { get; set; }
        #endregion property

        #region ctor
        /// <summary>
        /// Starts with an empty dictionary so that Add, the lookups and the display members work on
        /// a new instance without a null check.
        /// </summary>
        public SelectListEntities()
        {
            //
            // コンストラクタ
            //
            SelectList = new Dictionary<DataGUID, SelectListEntity>();
        }
        #endregion ctor

        #region static method
        /// <summary>
        /// Dispatches on dto.Version. A null DTO raises InvalidReadDataApplicationException,
        /// version 1 goes to FromDTO_V1, and any other version raises NotImplementedException.
        /// </summary>
        public static SelectListEntities FromDTO(ISelectListEntitiesDTO dto)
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
        #endregion

        #region method
        /// <summary>
        /// 選択肢を追加する
        /// </summary>
        /// <param name="entity"></param>
        public void Add(SelectListEntity entity)
        {
            // Duplicates are decided by GUID only, so two choices with the same ValueName but
            // different GUIDs are both accepted. A repeated GUID throws instead of overwriting the
            // stored entry.
            if (SelectList.ContainsKey(entity.GUID))
            {
                throw new InvalidOperationException($"選択肢名の登録は重複して登録することは出来ません。");
            }

            SelectList.Add(entity.GUID, entity);
        }
        /// <summary>
        /// The returned instance has its own dictionary, so adding or removing there leaves this
        /// list untouched. Both dictionaries still hold the same SelectListEntity objects, so a
        /// change to RefCount or ValueName shows through either one.
        /// </summary>
        public SelectListEntities DeepClone()
        {
            SelectListEntities entity = new SelectListEntities();
            foreach (var selectListEntity in this.SelectList)
            {
                entity.SelectList.Add(selectListEntity.Key, selectListEntity.Value);
            }

            return entity;
        }
        /// <summary>
        /// 選択肢を削除する
        /// </summary>
        /// <param name="guid"></param>
        public void Remove(DataGUID guid)
        {
            // Existence is checked first and removability second. A choice whose RefCount is not 0
            // stays in the list and the call throws.
            if (!SelectList.ContainsKey(guid))
            {
                throw new InvalidOperationException($"対象の htID は見つかりません。");
            }
            if (SelectList[guid].IsRemovable == false)
            {
                throw new InvalidOperationException($"この HT は削除が出来ません");
            }
            SelectList.Remove(guid);
        }
        /// <summary>
        /// Equality ignores names, flags and counts and compares only which GUIDs are present. An
        /// argument that is not a SelectListEntities falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SelectListEntities;
            if(other != null)
            {
                // This compares the two key collections by their contents.
                return new HashSet<DataGUID>(SelectList.Keys).SetEquals(other.SelectList.Keys);
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            // Lists with the same keys have the same count, so equal lists share a hash.
            return SelectList.Count;
        }
        #endregion method
        #region public property
        /// <summary>
        /// 選択肢をリスト表示するためのメソッド
        /// </summary>
        public string DispStringWithDefault(string defaultValue)
        {
            // Starts as null, so an empty list yields null rather than an empty string. Items
            // appear in the dictionary's enumeration order, because nothing sorts the copied list.
            string dispString = null;
            List<SelectListEntity> sortedList = new List<SelectListEntity>(SelectList.Values);

            if (sortedList.Count != 0)
            {
                var lastItem = sortedList[sortedList.Count - 1];
                foreach (var item in sortedList)
                {
                    // Only an item whose name equals defaultValue exactly is wrapped in double
                    // quotes, using an ordinal, case-sensitive comparison. For names A, B, C and
                    // defaultValue B the result is A, "B", C.
                    if (string.Equals(item.ValueName, defaultValue))
                    {
                        dispString += "\"" + item.ValueName + "\"";
                    }
                    else
                    {
                        dispString += item.ValueName;
                    }

                    // The separator is skipped only for the last item, which is found by
                    // reference, so no trailing comma appears. A single item gives just its name.
                    if (item != lastItem)
                    {
                        dispString += ", ";
                    }
                }
            }
            return dispString;
        }
        /// <summary>
        /// 選択肢をリスト表示するためのプロパティ
        /// </summary>
        public string DispString
        {
            get
            {
                // Performs the same join as DispStringWithDefault without any quoting. It returns
                // null for no items, and otherwise the names separated by a comma and a space, for
                // example A, B, C.
                string dispString = null;
                List<SelectListEntity> sortedList = new List<SelectListEntity>(SelectList.Values);

                if (sortedList.Count != 0)
                {
                    var lastItem = sortedList[sortedList.Count - 1];
                    foreach (var item in sortedList)
                    {
                        dispString += item.ValueName;

                        if (item != lastItem)
                        {
                            dispString += ", ";
                        }
                    }
                }
                return dispString;
            }
        }
        #endregion public property
        #region public method
        public bool HasEntitie(DataGUID id)
        {
            return SelectList.ContainsKey(id);
        }
        /// <summary>
        /// Unlike the lookup by name, an unknown id throws InvalidOperationException instead of
        /// returning null.
        /// </summary>
        public SelectListEntity GetSelectListEntityByGUID(DataGUID id)
        {
            if(HasEntitie(id))
            {
                return SelectList[id];
            }

            throw new InvalidOperationException($"知らない選択肢id が要求された");
        }
        /// <summary>
        /// Scans linearly and returns the GUID of the first choice whose ValueName matches exactly,
        /// or null when none matches. Add allows repeated names, so which duplicate is returned
        /// depends on dictionary order.
        /// </summary>
        public DataGUID GetSelectListEntityGuidByName(string name)
        {
            foreach (var item in SelectList)
            {
                if (name.Equals(item.Value.ValueName))
                {
                    return item.Value.GUID;
                }
            }
            return null;
        }
        #endregion public method
        #region dto
        /// <summary>
        /// Each choice is converted with its own ToDTO, and the list is wrapped in
        /// SelectListEntitiesDTO_V1, the concrete type that FromDTO_V1 accepts on load.
        /// </summary>
        public QC.DTO.ISelectListEntitiesDTO ToDTO()
        {
            List<ISelectListEntityDTO> lists = new List<ISelectListEntityDTO>();
            foreach(var pairInfo in SelectList)
            {
                lists.Add(pairInfo.Value.ToDTO());
            }

            return new SelectListEntitiesDTO_V1(lists);
        }
        private static SelectListEntities FromDTO_V1(QC.DTO.ISelectListEntitiesDTO dto)
        {
            // Passing the version check is not enough. The DTO must also be the concrete
            // SelectListEntitiesDTO_V1, otherwise loading fails with
            // InvalidReadDataApplicationException.
            var dto_v1 = dto as QC.DTO.SelectListEntitiesDTO_V1;
            if (dto_v1 == null)
            {
                throw new InvalidReadDataApplicationException($"アプリケーションのデータ読み込みに失敗(failed cast specDTO. ",
                    "");
            }

            Dictionary<DataGUID, SelectListEntity> lists = new Dictionary<DataGUID, SelectListEntity>();
            foreach(var info in dto_v1.SelectList)
            {
                var entity = SelectListEntity.FromDTO(info);
                // Entries go straight into Dictionary.Add rather than through Add. A repeated GUID
                // in the data therefore throws ArgumentException from the dictionary, not the
                // InvalidOperationException that Add raises.
                lists.Add(entity.GUID, entity);
            }

            return new SelectListEntities
            {
                SelectList = lists
            };
        }
        #endregion dto
    }
    public class SelectListEntity
    {
        #region property
        /// <summary>
        /// 選択肢GUID
        /// </summary>
        public DataGUID GUID
        {
            get
            {
                return guid;
            }
        }
        /// <summary>
        /// 選択肢名
        /// </summary>
        public string ValueName { get; set; }
        /// <summary>
        /// RUEで選択されている回数
        /// </summary>
        public int RefCount { get;private set; }
        /// <summary>
        /// Raised when something starts referring to this choice. While RefCount is above 0,
        /// IsRemovable is false and SelectListEntities.Remove refuses the choice.
        /// </summary>
        public void CountUp()
        {
            RefCount++;
        }
        public void CountDown()
        {
            // The count is not clamped. Calling this at 0 logs an error and still leaves RefCount
            // at -1, and IsRemovable stays false until CountUp brings the count back to 0.
            if (RefCount <= 0)
            {
                TheLogger.Error("refcontがおかしいです" + RefCount.ToString(), "ent", "ent", 787);
            }
            RefCount--;
        }
        /// <summary>
        /// その選択肢が削除できるか。
        /// 削除できる場合はtrue.
        /// </summary>
        public bool IsRemovable
        {
            get { return RefCount == 0; }
        }
        public bool IsRegisteredDB
        {
            get
            {
                return isRegisteredDB;
            }
            set
            {
                isRegisteredDB = value;
            }

        }
        public DataGUID DBID
        {
            get
            {
                return dBID;
            }
            set
            {
                dBID = value;
            }
        }

        /// <summary>
        /// Set once in a constructor and never reassigned, so the dictionary key under which a
        /// choice is stored keeps matching its GUID.
        /// </summary>
        private readonly DataGUID guid;
        private bool isRegisteredDB;
        private DataGUID dBID;
        #endregion property


        #region static method
        /// <summary>
        /// Uses the same version dispatch as SelectListEntities.FromDTO. A null DTO throws
        /// InvalidReadDataApplicationException, version 1 is read by FromDTO_V1, and other versions
        /// throw NotImplementedException.
        /// </summary>
        public static SelectListEntity FromDTO(ISelectListEntityDTO dto)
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
        #endregion
        #region ctor
        /// <summary>
        /// Creates a new choice with a freshly generated GUID. The other constructor keeps a GUID
        /// supplied by the caller, as when restoring from a DTO.
        /// </summary>
        public SelectListEntity(string name, bool isResistered,
            DataGUID dbid,
            int refCount)
        {
            //
            // コンストラクタ
            //
            guid = DataGUID.Generate();
            ValueName = name;
            IsRegisteredDB = isResistered;
            DBID = dbid;
            RefCount = refCount;
        }
        public SelectListEntity(DataGUID dataGUID, string name, bool isResistered,
            DataGUID dbid,
            int refCount)
        {
            //
            // コンストラクタ
            //
            guid = dataGUID;
            ValueName = name;
            IsRegisteredDB = isResistered;
            DBID = dbid;
            RefCount = refCount;
        }
        #endregion ctor

        #region dto

        /// <summary>
        /// GUID and DBID can be null, for example after loading a DTO that lacked them. Each is
        /// converted only when present, and a null stays null in the DTO.
        /// </summary>
        public ISelectListEntityDTO ToDTO()
        {
            IDataGUIDDTO guidDTO = null;
            IDataGUIDDTO dbidDTO = null;
            if(GUID != null)
            {
                guidDTO = GUID.ToDTO();
            }

            if (DBID != null)
            {
                dbidDTO = DBID.ToDTO();
            }

            return new SelectListEntityDTO_V1(guidDTO, ValueName, IsRegisteredDB, dbidDTO, RefCount);
        }
        private static SelectListEntity FromDTO_V1(QC.DTO.ISelectListEntityDTO dto)
        {
            var dto_v1 = dto as QC.DTO.SelectListEntityDTO_V1;
            if (dto_v1 == null)
            {
                throw new InvalidReadDataApplicationException($"アプリケーションのデータ読み込みに失敗(failed cast specDTO. ",
                    "");
            }

            // A GUID or DBID missing from the DTO stays null rather than being generated. A round
            // trip through ToDTO and FromDTO therefore keeps the same identity values.
            DataGUID guid = null;
            DataGUID dbid = null;

            if (dto_v1.GUID != null)
            {
                guid = DataGUID.FromDTO(dto_v1.GUID);
            }

            if (dto_v1.DBID != null)
            {
                dbid = DataGUID.FromDTO(dto_v1.DBID);
            }
            return new SelectListEntity(guid, dto_v1.ValueName,
                dto_v1.IsResisteredDB,
                dbid,
                dto_v1.RefCount);
        }
        #endregion dto

        #region override method
        /// <summary>
        /// Two choices are equal when their GUIDs are equal, whatever their names or counts.
        /// GetHashCode returns the same value for every instance, which agrees with this.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as SelectListEntity;
            if (other != null)
            {
                return GUID.Equals(other.GUID);
            }
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return 0;
        }
        #endregion override method
    }
}
