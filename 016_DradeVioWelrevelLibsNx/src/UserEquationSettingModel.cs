/*
 * Holds the data behind the user equation setting screen, all fixed at construction: a
 * UserEquationCollection, the shared UserIlluminantCollection, list-item collections and histories
 * for input suggestions, and the initial load and save paths. Callers can list the registered
 * equations, replace them wholesale or clear them. They can also merge the user illuminants used
 * by an equation into the shared collection, either filling gaps only or also replacing existing
 * entries. ErrorMessage maps runtime exceptions to localized text, with separate fallbacks for
 * reading and saving.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.DTO;
using Request = DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary> ユーザ式設定画面用のDataModel
    /// 
    /// </summary>
    public class UserEquationSettingModel
    {
        /// <summary>
        /// Source of the registered equations; the suggestion history is also taken from it in the
        /// constructor.
        /// </summary>
        UserEquationCollection _collection;
        /// <summary>ファイル選択フィルタ</summary>
        public const string EXTFILTER = "(*.uedx2)|*.uedx2;";
        /// <summary>拡張子</summary>
        public const string EXT = ".uedx2";

        /// <summary>初期ローディングパス</summary>
        private readonly string _loadpath;
        /// <summary>初期保存場所</summary>
        private readonly string _savepath;
        /// <summary>ユーザ専色</summary>
        private readonly UserIlluminantCollection _userIlluminantCollection;
        /// <summary>データ一覧で入力サジェスチョン機能へ与えるリスト</summary>
        private readonly ListItemCollection _listItemCollectionInDataList;
        /// <summary>データ一覧で入力サジェスチョン機能へ与えるリスト</summary>
        private readonly ListItemHistory _listItemSuggestionHistory;
        /// <summary>
        /// Comes from the constructor's listItemHistory argument, unlike the suggestion history
        /// above, which is read from the equation collection.
        /// </summary>
        private readonly ListItemHistory _listItemHistoryForSetting;

        /// <summary> ユーザ式設定画面のDataModelクラス
        /// コンストラクタ
        /// </summary>
        /// <param name="loadpath"></param>
        /// <param name="savepath"></param>
        public UserEquationSettingModel(UserEquationCollection collection, UserIlluminantCollection userIlluminantCollection,
            ListItemCollection listItemIndocument, ListItemHistory listItemHistory, string loadpath, string savePath)
        {
            _collection = collection;
            _userIlluminantCollection = userIlluminantCollection;
            _listItemCollectionInDataList = listItemIndocument;
            _loadpath = loadpath;
            _savepath = savePath;

            // Read once from the collection here, so a null collection fails at construction.
            _listItemSuggestionHistory = _collection.ListItemCollectionHistory;
            _listItemHistoryForSetting = listItemHistory;
        }

        /// <summary> 初期ローディングパス
        /// 
        /// </summary>
        public string Loadpath
        {
            get
            {
                return _loadpath;
            }
        }

        /// <summary> 初期保存場所
        /// 
        /// </summary>
        public string Savepath
        {
            get
            {
                return _savepath;
            }
        }

        public UserIlluminantCollection UserIlluminantCollection
        {
            get => _userIlluminantCollection;
        }

        public ListItemCollection ListItemCollectionInDataList
        {
            get => _listItemCollectionInDataList;
        }

        public ListItemHistory ListItemSuggestionHistory
        {
            get => _listItemSuggestionHistory;
        }

        public ListItemHistory ListItemHistoryForSetting
        {
            get => _listItemHistoryForSetting;
        }

        /// <summary> 登録済みのユーザ式を取得
        /// 
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UserEquation> GetRegisteredUserEquation()
        {
            // The Select is deferred, so enumerating the result later reflects changes made to the
            // list after this call.
            return _collection.UserEquationList.Select(item => item.Value);
        }

        /// <summary> ユーザ式をユーザ式リストへ登録
        /// 
        /// </summary>
        /// <param name="userEquations"></param>
        public void RegisterUserEquation(IEnumerable<UserEquation> userEquations)
        {
            _collection.UpdateAllData(userEquations);
        }

        public void ClearUserEquation()
        {
            // Empties the equation list in place. Illuminant data registered for those equations
            // stays in the illuminant collection.
            _collection.UserEquationList.Clear();
        }

        /// <summary>
        /// Returns true when the equation uses at least one user illuminant that HasDifference
        /// reports as differing from the collection. The import in the select view model uses this
        /// to decide whether to ask about overwriting.
        /// </summary>
        public bool HasDuplicatedUserIlluminat(UserEquation eq)
        {
            if (!eq.HasUserIlluminant())
            {
                return false;
            }
            return eq.GetAllUsedUserIlluminant().Any(i => UserIlluminantCollection.HasDifference(i));
        }

        /// <summary>
        /// Each used illuminant is looked up by the string form of its value. Missing ones are
        /// always added from the equation's data. Existing ones are replaced only when overwrite is
        /// true, by removing the entry with the imported data's GUID and then adding the imported
        /// data. For example, with A registered and an equation using A and B, false adds only B,
        /// while true replaces A and adds B.
        /// </summary>
        public void RegisterUserIlluminantData(UserEquation eq, bool overwrite = false)
        {
            foreach (var item in eq.UsedUserIlluminantList)
            {
                bool found = UserIlluminantCollection.Contains(item.Value.ToString());
                if (found)
                {
                    if (overwrite)
                    {
                        UserIlluminantDocumentData data = eq.GetUserIlluminant(item.Value.ToString());
                        UserIlluminantCollection.Remove(data.GUID);
                        UserIlluminantCollection.Add(data);
                    }
                }
                else
                {
                    UserIlluminantDocumentData data = eq.GetUserIlluminant(item.Value.ToString());
                    UserIlluminantCollection.Add(data);
                }
            }
        }

        /// <summary>
        /// Behaves like RegisterUserIlluminantData with overwrite set to false: only illuminants
        /// not yet in the collection are added.
        /// </summary>
        public void RegisterUserIlluminantIfNeed(UserEquation eq)
        {
            foreach (var item in eq.UsedUserIlluminantList)
            {
                if (!UserIlluminantCollection.Contains(item.Value.ToString()))
                {
                    UserIlluminantDocumentData data = eq.GetUserIlluminant(item.Value.ToString());
                    UserIlluminantCollection.Add(data);
                }
            }
        }

        /// <summary> エラーのタイプに応じたメッセージを取得
        /// 
        /// </summary>
        /// <param name="e"></param>
        /// <param name="read"></param>
        /// <returns></returns>
        public string ErrorMessage(WelrevelRuntimeException e, bool read)
        {
            // Order matters: specific exception types are tested before
            // WelrevelApplicationException, so if any of them derives from it, it still gets its
            // localized message rather than the raw text.
            if (e is FileLockApplicationException) { return TheGlobalization.Default.T(Properties.Resources.FileLockApplicationException); }
            if (e is SaveDirectoryNotFoundApplicationException) { return TheGlobalization.Default.T(Properties.Resources.SaveDirectoryNotFoundApplicationException); }
            if (e is FileAlreadyOpenApplicationException) { return TheGlobalization.Default.T(Properties.Resources.FileAlreadyOpenApplicationException); }
            if (e is InvalidReadDataApplicationException) { return TheGlobalization.Default.T(Properties.Resources.InvalidReadDataApplicationException); }
            if (e is WelrevelApplicationException) { return ((Exception)e).Message; }
            // Any other runtime error gets a generic text chosen by direction. It is the
            // read-failure message when read is true, as the import path passes, and otherwise the
            // save-failure message.
            if (read) { return TheGlobalization.Default.T(Properties.Resources.InvalidReadDataApplicationException); }
            return TheGlobalization.Default.T(Properties.Resources.UserEquation_Fail_Save);
        }
    }
}
