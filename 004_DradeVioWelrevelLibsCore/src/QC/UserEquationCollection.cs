/*
 * Keeps the user equations in a dictionary keyed by equation ID, holding at most MAX_EQUATION_NUM
 * entries, and tells bound views about changes through RaisePropertyChanged on UserEquationList.
 * The constructor and UpdateAllData both rebuild the contents through CreateUserEquationList. Add
 * and UpdateData change single entries. The Can/Check methods let callers validate a template or
 * import before applying it. FromDTO and ToDTO convert to and from the version-1 DTO, so a
 * collection read back through FromDTO is rebuilt by the same path as the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ユーザー数式コレクションクラス
    /// シリアライズ不要なクラスであるが、ianを作るためにDTOが必要
    /// </summary>
    public class UserEquationCollection : BindableBase
    {
        /// <summary>
        /// ユーザー数式の登録可能最大数
        /// </summary>
        public static readonly int MAX_EQUATION_NUM = 8;

        /// <summary>
        /// Callback slot that outside code can set and read; nothing in this class invokes it.
        /// </summary>
        System.Action _updateListAction = default!;
        /// <summary>
        /// UpdateListroutineのコールバック関数
        /// </summary>
        public System.Action UpdateListAction
        {
            get { return _updateListAction; }
            set { _updateListAction = value; }
        }

        private ListItemHistory _listItemCollectionHistory = default!;
        public ListItemHistory ListItemCollectionHistory
        {
            get { return _listItemCollectionHistory; }
            set { _listItemCollectionHistory = value; }
        }

        /// <summary>
        /// Keyed by UserEquation.ID, so each equation ID appears once; the private setter is used
        /// only by CreateUserEquationList to create the dictionary the first time.
        /// </summary>
        private Dictionary<System.Guid, UserEquation> _UserEquationList = default! ;
        public Dictionary<System.Guid, UserEquation> UserEquationList
        {
            get { return _UserEquationList; }
            private set { _UserEquationList = value; }
        }

        /// <summary>
        /// Counts the dictionary entries, which equals the number of registered equations.
        /// </summary>
        public int Count
            => UserEquationList.Count();
        
        //--------------------------------------------
        // コンストラクタ
        //--------------------------------------------

        public UserEquationCollection(IEnumerable<UserEquation> list) // XML設定読み出し後
        {
            // Filling the list before raising the notification means any listener sees the
            // complete set.
            CreateUserEquationList(list);

            RaisePropertyChanged(nameof(UserEquationList));
        }

        /// <summary>
        /// Replaces every equation with the given sequence, reusing the same dictionary instance,
        /// then notifies once.
        /// </summary>
        public void UpdateAllData(IEnumerable<UserEquation> equations) // XML設定読み出し後
        {
            CreateUserEquationList(equations);

            RaisePropertyChanged(nameof(UserEquationList));
        }

        /// <summary>
        /// Only replaces an entry whose ID is already registered; an unknown ID is ignored and no
        /// change notification is raised.
        /// </summary>
        public void UpdateData(UserEquation equation)
        {
            if ( UserEquationList.ContainsKey(equation.ID) )
            {
                UserEquationList[equation.ID] = equation;
            }
            else
            {
                return;
            }

            RaisePropertyChanged(nameof(UserEquationList));
        }

        /// <summary>
        /// Flags the stored equation, not the passed instance, and raises no notification; unknown
        /// IDs are ignored.
        /// </summary>
        public void SetUseInDocument(UserEquation eq)
        {
            if ( UserEquationList.ContainsKey(eq.ID) )
            {
                UserEquationList[eq.ID].IsUsedInDocument = true;
            }
        }

        //--------------------------------------------
        // ユーザー数式内で使用している表色系ユーザー白色点の更新を行う
        //--------------------------------------------
        public void UpdateUserIlluminant(UserIlluminantCollection collection)
        {
            // Each equation decides for itself whether it uses a user illuminant that needs
            // refreshing from the collection.
            foreach ( UserEquation us in UserEquationList.Values )
            {
                us.UpdateUserIlluminantIfNeed(collection);
            }
        }

        /// <summary>
        /// Stops at the first equation whose color values reference the illuminant ID, so the
        /// result is true if any equation uses it.
        /// </summary>
        public bool IsUsedUserIlluminant(string illuminantID)
        {
            foreach ( UserEquation us in UserEquationList.Values )
            {
                if ( us.ColorValueList.Values.Any(i => i.HasUserIlluminant(illuminantID)) )
                {
                    return true;
                }
            }
            return false;
        }
        //--------------------------------------------
        // ダウンロードするテンプレートのキャパシティチェック
        //--------------------------------------------
        public bool CheckCapacityFromTemplate(UserEquationCollection fromtemplate)
        {
            // Looks only at the template's own count, not at the equations already registered
            // here.
            return fromtemplate.UserEquationList.Count() <= MAX_EQUATION_NUM;
        }

        //--------------------------------------------
        // テンプレート数式群は現在のユーザー数式群と重複がない必要があるというValidation
        //--------------------------------------------
        public bool CanApplyFromTemplate(UserEquationCollection col)
        {
            // Returns false when any current equation shares a name with a template equation that
            // has a different ID; a same-named equation with the same ID does not block.
            return !UserEquationList.Any(i => col.UserEquationList.Any(j => ( j.Key != i.Key && j.Value.Name == i.Value.Name )));
        }

        //--------------------------------------------
        // インポートする数式群は現在のユーザー数式群で最大登録数に収まるというValidation
        //--------------------------------------------
        public bool CanApplyFromDataImport(int addCount)
        {
            // Example: with 6 equations registered, addCount 2 gives 8 and passes, addCount 3
            // gives 9 and fails.
            return UserEquationList.Count() + addCount <= MAX_EQUATION_NUM;
        }

        //--------------------------------------------
        // 数式群すべてを未使用扱いにする
        //--------------------------------------------
        public void UnUsedAll()
        {
            // Only the in-document flag is reset; the equations stay registered and no
            // notification is raised.
            foreach ( UserEquation us in UserEquationList.Values )
            {
                us.IsUsedInDocument = false;
            }
        }

        //--------------------------------------------
        // デバッグ用
        // ユーザー数式リストのクリア
        //--------------------------------------------
        public void ClearUserEquationList()
        {
            // Empties the dictionary in place without raising a change notification.
            if (UserEquationList != null && UserEquationList.Count > 0)
            {
                UserEquationList.Clear();
            }
        }

        //--------------------------------------------
        // ユーザー数式の登録
        //--------------------------------------------
        public void Add(UserEquation userEquation)
        {
            // Checked before the duplicate test, so a full collection reports over-capacity even
            // for an already registered ID.
            if ( UserEquationList.Count() == MAX_EQUATION_NUM )
            {
                throw new WelrevelOverCapacityDataException("Number of user equations has already reached the max value.");
            }

            // Rejecting the duplicate here avoids the ArgumentException that Dictionary.Add would
            // throw.
            if ( UserEquationList.ContainsKey(userEquation.ID) )
            {
                throw new System.InvalidOperationException("Such ID has been already registered.");
            }

            // The notification follows only a successful add; either exception leaves the
            // dictionary unchanged.
            UserEquationList.Add(userEquation.ID, userEquation);
            RaisePropertyChanged(nameof(UserEquationList));
        }

        //--------------------------------------------
        // テンプレートフォルダからリスト作成
        //--------------------------------------------
        private void CreateUserEquationList(IEnumerable<UserEquation> list)
        {
            // 登録数は最大値以内
            WelrevelAssert.Assert
                (list.Count() <= MAX_EQUATION_NUM,
                "CreateUserEquationList",
                "Here, up to max equ. number have been registered",
                129);

            // The dictionary is created on first use from the constructor and reused afterwards.
            if (UserEquationList == null)
            {
                UserEquationList = new Dictionary<System.Guid, UserEquation>();
            }

            // Clearing first makes this a full replacement; a sequence with two equations of the
            // same ID makes Dictionary.Add throw after the earlier ones were added.
            UserEquationList.Clear();
            foreach ( UserEquation us in list )
            {
                UserEquationList.Add(us.ID, us);
            }
        }

        /// <summary>
        /// Matches by ID only, ignoring name and formula.
        /// </summary>
        public bool ContainsItem(UserEquation equation)
        {
            return UserEquationList.ContainsKey(equation.ID);
        }

        /// <summary>
        /// Matches by name only, so it also finds the equation itself if it is registered.
        /// </summary>
        public bool ContainsSameNameItem(UserEquation equation)
        {
            return UserEquationList.Any(i => i.Value.Name == equation.Name);
        }

        // for xml and json setting send
        public static UserEquationCollection FromDTO(IUserEquationCollectionDTO dto)
        {
            // A null DTO is reported as invalid read data rather than as a null argument.
            if (dto == null)
                throw new InvalidReadDataApplicationException("Invalid DTO.");

            // Only version 1 is understood; any other version raises NotSupportedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// The version number alone is not trusted: the DTO must also be the V1 type, or it is
        /// rejected as invalid.
        /// </summary>
        private static UserEquationCollection FromDTO_V1(IUserEquationCollectionDTO dto)
        {
            UserEquationCollectionDTO_V1 dto1;

            dto1 = dto as UserEquationCollectionDTO_V1;
            if (dto1 == null)
                throw new InvalidReadDataApplicationException("Invalid DTO.");

            List<UserEquation> list = new List<UserEquation>();
            // Each equation DTO is converted on its own, and the resulting list goes through the
            // constructor's capacity assertion.
            foreach (var equationDto in dto1.UserEquationList)
            {
                list.Add(DradeVio.Welrevel.Libs.Core.UserEquation.FromDTO(equationDto));
            }

            UserEquationCollection col;
            col = new UserEquationCollection(list);

            return col;
        }

        /// <summary>
        /// Serializes in dictionary enumeration order and always produces a version-1 DTO, matching
        /// what FromDTO reads.
        /// </summary>
        public IUserEquationCollectionDTO ToDTO()
        {
            List<IUserEquationDTO> list = new List<IUserEquationDTO>();
            foreach (var equation in UserEquationList)
            {
                list.Add(equation.Value.ToDTO());
            }

            return new UserEquationCollectionDTO_V1(list);
        }
    }
}
