/*
 * Keeps the list of measurement groups for a view model: the full list, a name-filtered view of
 * it, the selected group and a count string such as "5/100". RelateGroupItemEvent wires each
 * group's add, delete, rename and export requests back into this class. The results are re-raised
 * as this class's own events, with a null sender. Adding, deleting and searching rebuild
 * FilteredGroupList from _allGroupList, and the selection follows those changes. Auto switching
 * moves the selection forward, or adds a group, once the current group is full. Exports get a path
 * through SaveFileRequest, write CSV or a zip of PNG images, and return the chosen folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.Helper;
using System.IO;
using System.IO.Compression;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Derives from Prism's BindableBase, so setters that go through SetProperty raise
    /// PropertyChanged only when the value actually changes. The group limit of 100 is enforced in
    /// two ways: AddGroup throws at the limit, and UpdateGroupActionAvailability clears
    /// CanAddGroup.
    /// </summary>
    public class GroupCollection : Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// 選択しているグループ
        /// </summary>
        private GroupItem _selectedGroupItem;

        /// <summary>
        /// グループの上限数
        /// </summary>
        private const int _maxGroupCount = 100;

        /// <summary>
        /// ヘッダーに表示するグループ数 (ex:"Group：0/0") の文字列
        /// </summary>
        private string _groupNumberFactionString;

        /// <summary>
        /// すべてのグループリスト
        /// </summary>
        private List<GroupItem> _allGroupList;

        /// <summary>
        /// 絞り込まれた後のグループリスト
        /// </summary>
        private IEnumerable<GroupItem> _filteredGroupList;

        /// <summary>
        /// グループに加算する回数 (ここは元入力と測定データ追加のイベントで利用するためのプロパティです)
        /// </summary>
        private int _groupCounter;

        /// <summary>
        /// 現在のグループ追加可否を取得・設定します
        /// </summary>
        private bool _canAddGroup;

        /// <summary>
        /// 現在のグループ削除可否を取得・設定します
        /// </summary>
        private bool _canDeleteGroup;

        /// <summary>
        /// ウェイター生成管理用オブジェクト
        /// </summary>
        private readonly IWaiterFactory _waiterFactory;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="groupList">既存グループのコレクション</param>
        public GroupCollection(IEnumerable<GroupItem> groupList, int addedCount ,AutoGroupChangingParameters parameters, ObservationConditionItem observationConditionItem, IWaiterFactory waiterFactory)
            :this(groupList,addedCount,parameters,observationConditionItem,1,waiterFactory)
        {
        }

        /// <summary>
        /// The steps run in a fixed order. LoadGroups must build _allGroupList before the
        /// selection, the count string and the DTO-related state can be set. No caller can
        /// subscribe before the constructor returns, so the SelectedGroupChanged events raised here
        /// reach no handler.
        /// </summary>
        public GroupCollection(IEnumerable<GroupItem> groupList, int addedCount, AutoGroupChangingParameters parameters,ObservationConditionItem observationConditionItem,int averagedCount, IWaiterFactory waiterFactory)
        {
            // ウェイターファクトリーを退避
            _waiterFactory = waiterFactory;

            // On a null list, LoadGroups builds a single group numbered 1. In both cases
            // _groupCounter ends as addedCount, because LoadGroups assigns it after the list is
            // built.
            LoadGroups(groupList,addedCount);

            // Right after LoadGroups, FilteredGroupList is _allGroupList itself, so this reselects
            // the same last group. For an empty list LastOrDefault gives null, and the setter
            // ignores null.
            SelectedGroupItem = FilteredGroupList.LastOrDefault();

            UpdateGroupNumberFactionString();

            ObservationConditionItem = observationConditionItem;

            // AveragedCount is stored on SkinDataHelper rather than on this instance, and ToDTO
            // reads it back from there. The five-argument constructor passes 1 here.
            SkinDataHelper.AveragedCount = averagedCount;
            // 自動グループ切替に必要なパラメタが未設定の場合は、初期化する
            if (parameters == null)
            {
                // SwitchSelectedGroupIfNeed and ToDTO use AutoGroupChangingParameters without a
                // null check, so this default keeps both working when a DTO or caller supplies
                // none.
                parameters = new AutoGroupChangingParameters();
            }

            AutoGroupChangingParameters = parameters;

            // These request objects are created once and exposed read-only, so a view can bind to
            // them and answer every later Raise call.
            SaveFileRequest = new WelrevelInteractionRequest<Requests.SaveFileRequest>();

            EditGroupNameRequest = new WelrevelInteractionRequest<Requests.EditGroupNameRequest>();

            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();


        }

        /// <summary>
        /// Must stay non-null after construction, since SwitchSelectedGroupIfNeed and ToDTO
        /// dereference it.
        /// </summary>
        public AutoGroupChangingParameters AutoGroupChangingParameters { get; set; }
        public ObservationConditionItem ObservationConditionItem { get; set; }

        /// <summary>
        /// Starts empty. string.Contains with an empty argument matches every name, so initially
        /// every group passes the filter.
        /// </summary>
        private string _searchString = string.Empty;

        /// <summary>
        /// 現在のグループ追加可否を取得・設定します
        /// </summary>
        public bool CanAddGroup
        {
            get => _canAddGroup;
            // The Apply step runs on every assignment, even when SetProperty sees no change. A
            // repeated UpdateGroupActionAvailability call therefore still pushes the flag onto
            // groups added since the last call.
            private set
            {
                SetProperty(ref _canAddGroup, value);
                ApplyCanAddFlagOnAllGroups();
            }
        }

        /// <summary>
        /// 現在のグループ削除可否を取得・設定します
        /// </summary>
        public bool CanDeleteGroup
        {
            get => _canDeleteGroup;
            // Same pattern as CanAddGroup. AddGroup and DeleteGroup do not refresh either flag, so
            // callers update them through UpdateGroupActionAvailability.
            private set
            {
                SetProperty(ref _canDeleteGroup, value);
                ApplyCanDeleteFlagOnAllGroups();
            }
        }


        /// <summary>
        /// Raised only after a rename dialog completes, carrying the renamed item.
        /// </summary>
        public event EventHandler<GroupCollectionEventArgs> GroupNameEdited;

        /// <summary>
        /// グループ追加時の発火イベント
        /// </summary>
        public event EventHandler<GroupCollectionEventArgs> GroupAdded;

        /// <summary>
        /// グループ削除時の発火イベント
        /// </summary>
        public event EventHandler<GroupCollectionEventArgs> GroupDeleted;

        /// <summary>
        /// 選択しているグループが変更された時の発火イベント
        /// </summary>
        public event EventHandler<GroupCollectionEventArgs> SelectedGroupChanged;
        /// <summary>
        /// Both export events carry the currently selected group, not the item whose request
        /// triggered them.
        /// </summary>
        public event EventHandler<GroupCollectionEventArgs> SelectedGroupExportAsCSV;
        public event EventHandler<GroupCollectionEventArgs> SelectedGroupExportAsMeasuredImages;


        /// <summary>
        /// Relays the inner event from any registered group. Unlike the other events here, it keeps
        /// the original sender.
        /// </summary>
        public event EventHandler<SkinDataCollectionEventArgs> SkinDataCollectionChanged;

        /// <summary>
        /// CSVファイルの出力要求を取得します
        /// </summary>
        public WelrevelInteractionRequest<Requests.SaveFileRequest> SaveFileRequest { get; }

        /// <summary>
        /// グループ名の要求を取得します
        /// </summary>
        public WelrevelInteractionRequest<Requests.EditGroupNameRequest> EditGroupNameRequest { get; }

        // ビューモデルに渡したい汎用メッセージなので、命名としてはこちらを踏襲します
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        /// <summary>
        /// 絞り込まれたグループのコレクションを取得・設定します
        /// </summary>
        public IEnumerable<GroupItem> FilteredGroupList
        {
            get => _filteredGroupList;
            // ExecuteFilterGroupList assigns a new deferred Where query each time, so SetProperty
            // always sees a new reference and raises PropertyChanged. Enumerating the query reads
            // _allGroupList as it is at that moment.
            set => SetProperty(ref _filteredGroupList, value);
        }

        /// <summary>
        /// ヘッダーに表示する (ex:"Group：0/0") の文字列を取得・設定します
        /// </summary>
        public string GroupNumberFactionString
        {
            get => _groupNumberFactionString;
            private set => SetProperty(ref _groupNumberFactionString, value);
        }

        /// <summary>
        /// 新しく作られたグループ、
        /// または選択状態にしたグループのオブジェクトのコレクションを取得・設定します
        /// </summary>
        public GroupItem SelectedGroupItem
        {
            get => _selectedGroupItem;
            set
            {
                // A null assignment is ignored, so once a group is selected the selection cannot
                // be cleared. SelectedGroupChanged fires on every non-null assignment, even when
                // the same group is assigned again and PropertyChanged stays silent.
                if (value != null)
                {
                    // プロパティの更新
                    SetProperty(ref _selectedGroupItem, value);

                    // イベントの発火
                    SelectedGroupChanged?.Invoke(null, new GroupCollectionEventArgs(value));
                }    
            }
        }

        /// <summary>
        /// Each assignment re-runs the name filter with the new text.
        /// </summary>
        public string SearchString
        {
            get => _searchString;
            set
            {

                SetProperty(ref _searchString, value);

                ExecuteFilterGroupList(_searchString);
            }
        }

        /// <summary>
        /// グループのコレクションを設定する
        /// </summary>
        /// <param name="groupList">グループのコレクション</param>
        public void LoadGroups(IEnumerable<GroupItem> groupList, int addedCount)
        {
            // コレクションが設定できない場合は、初期状態にする
            if (groupList == null)
            {
                // Without a list, the collection starts with one default group, so the selection
                // and the count string have something to work with.
                groupList = GetInitialGroupList();
            }

            // リストは外部から変更できないようにコピーしておく
            _allGroupList = groupList.ToList();

            // SelectedGroupChanged（選択しているグループが変更された時）イベントを拾う登録
            foreach (var group in _allGroupList)
            {
                // Every loaded group gets the same six handlers that AddGroup attaches to new
                // groups.
                RelateGroupItemEvent(group);
            }

            // The counter holds the number of the last created group. AddGroup increments it
            // before creating a group, so with a counter of 3 the next group is built with 4.
            _groupCounter = addedCount;

            // Set before FilteredGroupList changes. The filtered list becomes the whole list
            // regardless of the current SearchString.
            SelectedGroupItem = _allGroupList.LastOrDefault();

            FilteredGroupList = _allGroupList;
        }

        /// <summary>
        /// 新しいグループを追加する処理を行う
        /// </summary>
        public void AddGroup()
        {
            // 最大数制限-----------------------------------
            if (_allGroupList.Count >= _maxGroupCount)
            {
                // 最大数制限超えはここで禁止する
                throw new OverMaximumGroupCountException("IDS_CMSA_CORE_OVER_GROUP_COUNT_EXCEPTION_MSG");
            }

            // グループ名を連番にする
            _groupCounter++;

            // グループアイテムを生成する
            var newGroup = CreateDefaultNewGroup();

            // イベントに登録
            RelateGroupItemEvent(newGroup);

            // The count check above runs before _groupCounter is incremented. With 100 groups the
            // call throws and no number is used up. Handlers are attached before the item enters
            // the list.
            _allGroupList.Add(newGroup); // リストにグループアイテムを入れる

            // Rebuilds the filtered view, so the new group is listed only if its name contains the
            // current search text.
            ExecuteFilterGroupList(_searchString);

            // The new group is selected even when its name does not match the active filter and
            // it is therefore not in the filtered list.
            SelectedGroupItem = newGroup; // グループセレクタを自動的に新しく生成したグループを選択する

            // For example, 6 groups after the add gives "6/100".
            UpdateGroupNumberFactionString();

            // 表示用のリストに追加したのでイベントを発火する
            GroupAdded?.Invoke(null, new GroupCollectionEventArgs(newGroup));
        }

        /// <summary>
        /// 選択しているグループの名前を変更する処理を行う
        /// （GroupItem の処理だと、警告ダイアログの選択肢が保管されているのは今の状態だと
        /// 逆方向への参照を行う必要がグループアイテムとメインウィンドウビューで想定される。
        /// かつ、コマンドまで GroupItem が持つことになるので、それだとシームレスな MVVM でなくなる。
        /// それを避けるためメインウィンドウビューで処理を受ける形にした）
        /// </summary> 
        public void EditGroupNameImp()
        {
            // Renames whatever is selected. The selection is non-null once any group has been
            // selected, because the setter ignores null.
            EditGroupName(SelectedGroupItem);
        }

        /// <summary>
        /// 選択しているグループを削除する処理を行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">グループ関連のイベント・データ</param>
        private void GroupItem_DeleteGroupInvoked(object sender, GroupEventArgs e)
        {
            // The item that raised the request is only checked for null. DeleteGroup always
            // removes the selected group.
            if (e.GroupItem != null)
            {
                // The confirmation offers Yes and No, with No as the default button.
                var request = MessageWindowRequest.Confirmation(TheGlobalization.Default.T((IDString)"IDS_CMSA_CONFIRMATION_DELETE_GROUP_MESSAGE"), TheGlobalization.Default.T((IDString)"IDS_COMMON_CONFIRMATION"),
                    WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No);

                // DeleteGroup runs inside the callback only when the user answers Yes. Any other
                // result leaves the list unchanged.
                MyMessageWindowRequest.Raise(request, (content) =>
                {

                    if (WelrevelStandardButton.Yes == content.ButtonResult)
                    {
                        // YES：選択した場合
                        DeleteGroup();
                    }
                });


            }
        }

        /// <summary>
        /// グループを追加する処理を行う
        /// （コマンドが持っているので明確にイベント・もしくはプロパティなしでビューモデルに処理が移譲されているのが不明確）
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">グループ関連のイベント・データ</param>
        private void GroupItem_AddGroupInvoked(object sender, GroupEventArgs e)
        {
            // The new group is always appended at the end of the list, whichever item raised the
            // request.
            if (e.GroupItem != null)
            {
                AddGroup();
            }
        }

        /// <summary>
        /// 選択しているグループ名を変更する処理を行う
        /// </summary>
        /// <param name="sender">オブジェクト</param>
        /// <param name="e">グループ関連のイベント・データ</param>
        private void Group_EditGroupNameInvoked(object sender, GroupEventArgs e)
        {
            // Unlike the export handlers, this renames the group that raised the request, which
            // need not be the selected one.
            if (e.GroupItem != null)
            {
                EditGroupName(e.GroupItem);
            }
        }
        /// <summary>
        /// Forwards the request as SelectedGroupExportAsCSV, carrying the current selection rather
        /// than e.GroupItem.
        /// </summary>
        private void Group_ExportAsCSVInvoked(object sender, GroupEventArgs e)
        {
            if (e.GroupItem != null)
            {
                // イベントの発火
                SelectedGroupExportAsCSV?.Invoke(null, new GroupCollectionEventArgs(_selectedGroupItem));
            }
        }


        /// <summary>
        /// Forwards the request as SelectedGroupExportAsMeasuredImages, carrying the current
        /// selection rather than e.GroupItem.
        /// </summary>
        private void GroupItem_ExportAsMeasuredImagesInvoked(object sender, GroupEventArgs e)
        {
            if (e.GroupItem != null)
            {
                // イベントの発火
                SelectedGroupExportAsMeasuredImages?.Invoke(null, new GroupCollectionEventArgs(_selectedGroupItem));
            }
        }
        /// <summary>
        /// グループ名を変更する処理を行う
        /// </summary>
        /// <param name="item">グループアイテム</param>
        public void EditGroupName(GroupItem item)
        {

            // The dialog is prefilled with the group's current name.
            var request = new Requests.EditGroupNameRequest(item.GroupName);     // リクエストの内容を設定

            // Raise is given no callback. The result is read right after it returns, so the name
            // changes only if the view has completed the request by then.
            EditGroupNameRequest.Raise(request);

            // A cancelled dialog leaves the name unchanged and raises no event.
            if (request.IsCompleted)
            {
                item.GroupName = request.GroupName;

                // Raised after the new name is stored, so handlers read the updated name from
                // ObjectItem.
                GroupNameEdited?.Invoke(null, new GroupCollectionEventArgs(item));
                    
            }
        }

        /// <summary>
        /// 選択しているグループを削除する処理を行う
        /// </summary>
        public void DeleteGroup()
        {
            // 削除アイテムを除く現在の選択しているインデックスをキャッシュする
            int splitIndex = _allGroupList.IndexOf(_selectedGroupItem);

            // The handlers are detached before removal, so the removed item's later requests no
            // longer reach this collection.
            UnRelateGroupItemEvent(_selectedGroupItem);
            // 選択しているアイテムを削除する
            var removedItem = _selectedGroupItem;
            // removedItem holds the reference so GroupDeleted can report the group after the field
            // is replaced by the new selection.
            _allGroupList.Remove(_selectedGroupItem);

            // Rebuilds the filtered view without the removed group.
            ExecuteFilterGroupList(_searchString);

            // インデックス調整
            if (splitIndex > _allGroupList.Count - 1)
            {
                // This keeps the old position when possible. With 3 groups, deleting index 2
                // leaves 2 groups, so the index is clamped to 1 and the new last group is
                // selected. Deleting index 0 instead selects the group that moved into index 0.
                splitIndex = _allGroupList.Count - 1;
            }

            // At least one group must remain here; CanDeleteGroup is true only while more than one
            // group exists.
            SelectedGroupItem = _allGroupList[splitIndex];

            // The count string is refreshed only after the selection has moved.
            UpdateGroupNumberFactionString();

            // 表示用のリストに追加したのでイベントを発火する
            GroupDeleted?.Invoke(null, new GroupCollectionEventArgs(removedItem));
        }

        /// <summary>
        /// グループオペレーションに作用する権限を一括で変更する
        /// </summary>
        public void UpdateGroupActionAvailability()
        {
            // For example, with 100 groups CanAddGroup becomes false. With 1 group, CanDeleteGroup
            // becomes false on the next line.
            CanAddGroup = _allGroupList.Count < _maxGroupCount;
            CanDeleteGroup = _allGroupList.Count > 1;
        }

        /// <summary>
        /// Called with auto switching active. Suppose ChangingGroupCount is 10 and the selected
        /// group at index 2 of 5 holds 10 items: the selection moves to index 3, and if that group
        /// is also full, the call repeats from there. At the last group a new group is added
        /// instead. The recursion ends after at most the remaining list length.
        /// </summary>
        public void SwitchSelectedGroupIfNeed()
        {
            // 操作グループの変更が非アクティブでしたらなにもしない
            if (!AutoGroupChangingParameters.IsActive)
            {
                // With auto switching off, the selection never changes here.
                return;
            }

            // 現在のグループに空きがありますか？
            if (CanAddDataToCurrentGroup())
            {
                // A group below ChangingGroupCount still has room, so the selection stays.
                return;
            }

            // 現在選択しているグループが最大グループ+1ならSwitchしない
            if (_allGroupList.IndexOf(_selectedGroupItem) + 1 >= _maxGroupCount)
            {
                // The selection at index 99 is the hundredth slot, so no later group may exist or
                // be added, and the full group stays selected.
                return;
            }

            // 最後のグループですか
            if (!IsExistNextGroup())
            {
                // 更新後現在のグループに測定はいれる
                AddGroup();
                // AddGroup has already selected the new group, so the loop ends without checking
                // its data count.
                return;
            }

            // 次のグループに切り替える
            SetNextGroup();

            // 切り替えたのはいいが次のグループも空きがないのでさらに次のグループ
            if (!CanAddDataToCurrentGroup())
            {
                // Repeats every check from the newly selected group, which can end in another move
                // or in adding a group at the end.
                SwitchSelectedGroupIfNeed();
            }
        }

        /// <summary>
        /// グループオペレーションに作用する追加権限を一括で変更する
        /// </summary>
        private void ApplyCanAddFlagOnAllGroups()
        {
            // Copies the collection-level flag onto each group in the full list, including groups
            // hidden by the filter.
            foreach (var item in _allGroupList)
            {
                item.CanAddGroup = CanAddGroup;
            }
        }

        /// <summary>
        /// グループオペレーションに作用する削除権限を一括で変更する
        /// </summary>
        private void ApplyCanDeleteFlagOnAllGroups()
        {
            // Copies the collection-level flag onto each group in the full list, including groups
            // hidden by the filter.
            foreach (var item in _allGroupList)
            {
                item.CanDeleteGroup = CanDeleteGroup;
            }
        }

        public void ExportSelectedGroupImagesAsZip(string folderPath, out string updatedFolderPath)
        {
            // Wraps the selected group in a one-item list, so the zip holds only that group's
            // images.
            ExportMeasuredImages(folderPath, new List<GroupItem> { _selectedGroupItem}, out updatedFolderPath);
        }

        public void ExportAllGroupImagesAsZip(string folderPath, out string updatedFolderPath)
        {
            // Passes the full list, ignoring the search filter.
            ExportMeasuredImages(folderPath, _allGroupList, out updatedFolderPath);
        }

        /// <summary>
        /// 渡されたグループの画像のエクスポート
        /// 1フォルダにエクスポートし、そのすべてをJipパック
        /// </summary>
        /// <param name="folderPath"></param>
        private void ExportMeasuredImages(string folderPath, List<GroupItem> groups, out string currentFolderPath)
        {
            // 画像出力時に見ていただくフォルダ
            currentFolderPath = string.Empty;

            // Only WelrevelRuntimeException is caught here. CreateZipFileName, DeleteZipIfExist
            // and SaveImagesAsZip convert their own failures into that type.
            try
            {
                // ファイルパス作成処理
                string zipFilePath = CreateZipFileName(folderPath);

                // ファイル名が取得できないとき処理無し
                if (string.IsNullOrEmpty(zipFilePath))
                {
                    // A cancelled dialog, or the NullFileNameException path, ends the export with
                    // currentFolderPath left empty.
                    return;
                }

                // The waiter from the factory is disposed when this block ends. It covers the
                // delete of an old file, the image collection and the zip writing.
                using (_waiterFactory.CreateInstance())
                {
                    // The folder of the chosen zip is reported back, so the caller can start its
                    // next dialog there.
                    currentFolderPath = Path.GetDirectoryName(zipFilePath);
                    // すでに同じファイルが存在する場合は削除する
                    DeleteZipIfExist(zipFilePath);

                    // グループ内の測定データの画像の保存
                    List<(string, List<MeasuredImageData>)> imageList = new List<(string, List<MeasuredImageData>)>();

                    foreach (var group in groups)
                    {
                        // Image lists are gathered for every group before the zip file is opened.
                        List<MeasuredImageData> images = group.GetGroupImageList();

                        // エクスポート先の生成
                        imageList.Add((group.GroupName, images));
                    }

                    if (zipFilePath != null)
                    {
                        // 生成したzipファイルに保存する
                        SaveImagesAsZip(imageList, zipFilePath);
                    }
                }
            }
            catch (WelrevelRuntimeException)
            {
                // Shows one generic error for any converted failure. currentFolderPath keeps
                // whatever value was set before the failure.
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error
                    (TheGlobalization.Default.T((IDString)"IDS_CMSA_CREATE_ZIP_EXCEPTION"), TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR")));
            }
        }

        /// <summary>
        /// 画像保存処理
        /// </summary>
        /// <param name="imageList">画像データ</param>
        /// <param name="zipFilePath">pass情報</param>
        private void SaveImagesAsZip(List<(string, List<MeasuredImageData>)> imageList, string zipFilePath)
        {
            // ZipFile.Open in Create mode refuses a file that already exists, which is why
            // DeleteZipIfExist runs before this method.
            try
            {
                // JIPパックにエクスポートする
                using (ZipArchive archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    // 保存処理の実施
                    foreach (var images in imageList)
                    {
                        // Each entry name is the group name, a dash and the data name. For
                        // example, group "G1" with data "a/b" gives "G1-a/b.png", which cleaning
                        // turns into "G1-ab.png". The image is written as a PNG into the CMSA
                        // document folder, copied into the archive, and then deleted from disk.
                        string groupName = images.Item1;
                        // 各データの処理
                        foreach (var img in images.Item2)
                        {
                            // グループ名が同じ場合判別できるよう、グループの文字列を追加する
                            string defaultFileName = groupName + "-" + img.DataName + ".png";

                            // InvalidFileName対策処理。zipエントリー用、実際の画像保存用の２種を作る。
                            string availableName = CheckAvailableNameForZip(defaultFileName);

                            // availableNameからフルパスを作成
                            string imagesPath = Path.Combine(CMSAFilePathConfig.GetCMSADocumentFolderPath(), availableName);
                            // 画像の保存
                            img.Images.Value.Save(imagesPath, System.Drawing.Imaging.ImageFormat.Png);

                            // zipに測定データを保存する
                            ZipFileExtensions.CreateEntryFromFile(archive, imagesPath, availableName);

                            // 測定データを削除する
                            File.Delete(imagesPath);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the stack trace is logged. The message travels on in the new exception.
                TheLogger.Error(e.StackTrace);
                // Every failure is rethrown as WelrevelRuntimeException so ExportMeasuredImages
                // shows one error message for all of them.
                throw new WelrevelRuntimeException(e.Message);
            }
        }

        /// <summary>
        /// Removes the nine listed characters rather than replacing them. For example, "x:y?.png"
        /// becomes "xy.png". All other characters are kept as they are.
        /// </summary>
        private string CheckAvailableNameForZip(string fileName)
        {
            char[] invalidChars = new char[] { ':', '/', '\\', '?', '*', '<', '>', '|', '"' };

            foreach (char replaceChar in invalidChars)
            {
                fileName = fileName.Replace(replaceChar.ToString(), "");
            }

            return fileName;
        }
        /// <summary>
        /// 現在のグループにデータを追加できるかどうかを判別する
        /// </summary>
        /// <returns>追加できる時：true・追加できない時：false</returns>
        private bool CanAddDataToCurrentGroup()
        {
            // 現在のグループのデータ数がグループの変更回数に達している場合は、追加できない
            if (_selectedGroupItem.DataCollection.DataCount >= AutoGroupChangingParameters.ChangingGroupCount)
            {
                // With ChangingGroupCount 10, a group holding 10 or more items is full. A
                // ChangingGroupCount of 0 or less makes every group full, so every auto switch
                // call moves on or adds a group.
                return false;
            }
            else
            {
                return true;
            }
        }


        /// <summary>
        /// Must be called only when IsExistNextGroup is true, otherwise index + 1 is past the end
        /// of the list.
        /// </summary>
        private void SetNextGroup()
        {
            var index = _allGroupList.IndexOf(SelectedGroupItem);
            // 現在のグループの次のグループを選択する
            SelectedGroupItem = _allGroupList[index + 1];
        }

        private bool IsExistNextGroup()
        {
            // With 5 groups, the selection at index 4 is the last one, so this returns false.
            if (_allGroupList.IndexOf(_selectedGroupItem) >= _allGroupList.Count - 1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// デフォルトのグループアイテムを生成します
        /// </summary>
        /// <returns>デフォルトのグループアイテム</returns>
        private GroupItem CreateDefaultNewGroup()
        {
            // グループ名はプロパティにて取得
            return new GroupItem(_groupCounter);
        }

        /// <summary>
        /// Always writes the version 2 format. The averaged count comes from SkinDataHelper rather
        /// than from this instance.
        /// </summary>
        public DTO.IGroupCollectionDTO ToDTO()
        {
            return new DTO.GroupCollectionDTO_V2(
                   _allGroupList.Select(x => x.ToDTO()).ToList(),
                   _groupCounter,
                   AutoGroupChangingParameters.ToDTO(),
                   SkinDataHelper.AveragedCount);
        }

        /// <summary>
        /// Dispatches on the stored version number. Any version other than 1 or 2 throws
        /// NotSupportedException.
        /// </summary>
        public static GroupCollection FromDTO(DTO.IGroupCollectionDTO groups, ObservationConditionItem obs, IWaiterFactory waiterFactory)
        {
            switch (groups.Version)
            {
                // groups.V1
                case 1:
                    return FromDTO_V1(groups, obs, waiterFactory);

                // groups.V2
                case 2:
                    return FromDTO_V2(groups, obs, waiterFactory);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// ModelのVersion１をViewModelに変換する
        /// </summary>
        /// <param name="groups"></param>
        /// <returns></returns>
        private static GroupCollection FromDTO_V1(DTO.IGroupCollectionDTO groups, ObservationConditionItem obsCon,IWaiterFactory waiterFactory)
        {
            // The version number must match the concrete DTO type. A version 1 number on another
            // type is rejected.
            if (groups is DTO.GroupCollectionDTO_V1 v1)
            {

                // Version 1 holds no averaged count, so the five-argument constructor restores it
                // as 1.
                return new GroupCollection(
                    v1.GroupListItems.Select(x => GroupItem.FromDTO(x)), v1.GroupCounter, AutoGroupChangingParameters.FromDTO(v1.AutoGroupChangingParameters), obsCon,waiterFactory);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
        private static GroupCollection FromDTO_V2(DTO.IGroupCollectionDTO groups, ObservationConditionItem obsCon, IWaiterFactory waiterFactory)
        {
            if (groups is DTO.GroupCollectionDTO_V2 v2)
            {

                // Version 2 restores the averaged count that ToDTO saved.
                return new GroupCollection(
                    v2.GroupListItems.Select(x => GroupItem.FromDTO(x)), v2.GroupCounter, AutoGroupChangingParameters.FromDTO(v2.AutoGroupChangingParameters), obsCon,v2.AveragedCount, waiterFactory);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The single-group export includes the linear statistics in the CSV.
        /// </summary>
        public void ExportSelectedGroupAsCSV(string folderPath, out string updatedFolderPath)
        {
            // 線形の統計値を含めた形でのエクスポート
            bool includeStatistics = true;
            ExportAsCSV(folderPath, new List<GroupItem>() { _selectedGroupItem }, includeStatistics, out updatedFolderPath );
        }

        /// <summary>
        /// The all-groups export passes the full list, ignoring the search filter, and leaves the
        /// statistics out.
        /// </summary>
        public void ExportAllGroupsAsCSV(string folderPath, out string updatedFolderPath)
        {
            // 全グループエクスポートは、統計値を含めない
            bool includeStatistics = false;
            ExportAsCSV(folderPath, _allGroupList, includeStatistics, out updatedFolderPath);
        }


        /// <summary>
        /// CSVエクスポートの呼び出しの基底処理
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="updatedFolderPath"></param>
        private void ExportAsCSV(string folderPath, List<GroupItem>groups, bool includeStatistics, out string updatedFolderPath)
        {
            // Stays empty when the dialog is cancelled or the export fails.
            updatedFolderPath = "";
            try
            {
                // 保存ファイル場所の取得
                List<string> csvFileDialogFilter = new List<string>()
                {
                    @"(" +CSVExporter.CSV_EXPORT_FILE_EXTENSION + ")|*" +CSVExporter.CSV_EXPORT_FILE_EXTENSION
                };
                // For an export extension E, the filter string is "(E)|*E".
                Requests.SaveFileRequest request = new Requests.SaveFileRequest(folderPath, csvFileDialogFilter);
                // The chosen file name is read right after Raise, so the view must fill it before
                // Raise returns.
                SaveFileRequest.Raise(request);

                // An empty name means the dialog was cancelled, and nothing is written.
                if (!string.IsNullOrEmpty(request.FileDialogFileName))
                {
                    // 取得データの出力
                    CSVExporter.ExportDataToCSV(groups, ObservationConditionItem, includeStatistics, request.FileDialogFileName);
                    // The folder of the written file is returned only after the export succeeds.
                    updatedFolderPath = Path.GetDirectoryName(request.FileDialogFileName);
                }
            }
            catch (WelrevelRuntimeException e)
            {
                // Only WelrevelRuntimeException is handled here. It is logged and reported as a
                // CSV export failure.
                TheLogger.Error(e.Message);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T((IDString)"IDS_CMSA_CORE_CSVEXPORTER_FAIL_CSVEXPORTER"), TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR")));
            }
        }

        /// <summary>
        /// zip保存の場所、名前を決定させる
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private string CreateZipFileName(string folderPath)
        {
            // Shares SaveFileRequest with the CSV export but offers only a .zip filter.
            try
            {
                // 保存ファイル場所の取得
                List<string> csvFileDialogFilter = new List<string>()
                {
                    @"(.zip)|*.zip"
                };
                Requests.SaveFileRequest request = new Requests.SaveFileRequest(folderPath, csvFileDialogFilter);
                SaveFileRequest.Raise(request);

                // A null or empty result is treated as a cancel by ExportMeasuredImages.
                return request.FileDialogFileName;

            }
            catch (NullFileNameException e)
            {
                // Logs the trace and shows a no-file-name message before returning.
                TheLogger.Error(e.StackTrace);

                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T((IDString)"IDS_CMSA_FILE_NOFILENAME_EXCEPTION"), TheGlobalization.Default.T((IDString)"IDS_COMMON_ERROR")));
                // Null tells ExportMeasuredImages to stop without creating a zip; other failures
                // are rethrown as WelrevelRuntimeException and reach its error message.
                return null;
            }
            catch (Exception e)
            {
                // Converts any other failure, so the caller's single WelrevelRuntimeException
                // handler reports it.
                TheLogger.Error(e.StackTrace);
                throw new WelrevelRuntimeException(e.Message);
            }
        }

        /// <summary>
        /// 同名のzipファイルが存在する場合は削除する
        /// </summary>
        /// <param name="fileName"></param>
        private void DeleteZipIfExist(string fileName)
        {
            try
            {
                // Removing an existing file first lets ZipFile.Open create the archive in Create
                // mode.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception e)
            {
                // A locked or undeletable file surfaces as WelrevelRuntimeException, which stops
                // the export before any image is written.
                TheLogger.Error(e.StackTrace);
                throw new WelrevelRuntimeException(e.Message);
            }
        }

        /// <summary>
        /// 初期のグループのコレクションを取得します
        /// </summary>
        /// <returns>初期のグループのコレクション</returns>
        private IEnumerable<GroupItem> GetInitialGroupList()
        {
            // グループ名はリセット
            _groupCounter = 1;
            // The default group is built with number 1. LoadGroups then overwrites _groupCounter
            // with its addedCount argument.
            return new List<GroupItem>() { new GroupItem(_groupCounter) };
        }

        /// <summary>
        /// 引数のグループ関連のイベントを登録する
        /// </summary>
        /// <param name="groupItem">登録イベントを設定するグループオブジェクト</param>
        private void RelateGroupItemEvent(GroupItem groupItem)
        {
            // Attaches six handlers. UnRelateGroupItemEvent detaches the same six, so the two
            // methods must be changed together.
            groupItem.AddGroupInvoked += GroupItem_AddGroupInvoked;
            groupItem.DeleteGroupInvoked += GroupItem_DeleteGroupInvoked;
            groupItem.ExportAsCSVInvoked += Group_ExportAsCSVInvoked;
            groupItem.EditGroupNameInvoked += Group_EditGroupNameInvoked;
            groupItem.ExportAsMeasuredImagesInvoked += GroupItem_ExportAsMeasuredImagesInvoked;
            groupItem.SkinDataCollectionChanged += GroupItem_SkinDataCollectionChanged;
        }

        /// <summary>
        /// Passes the original sender through, so listeners can tell which group's data changed.
        /// </summary>
        private void GroupItem_SkinDataCollectionChanged(object sender, SkinDataCollectionEventArgs e)
        {
            //GroupItemからのイベントをこのクラスの外部イベントに中継する
            SkinDataCollectionChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// 引数のグループ関連のイベントを解除する
        /// </summary>
        /// <param name="groupItem">登録イベントを解除するグループオブジェクト</param>
        private void UnRelateGroupItemEvent(GroupItem groupItem)
        {
            // Mirrors RelateGroupItemEvent handler for handler.
            groupItem.AddGroupInvoked -= GroupItem_AddGroupInvoked;
            groupItem.DeleteGroupInvoked -= GroupItem_DeleteGroupInvoked;
            groupItem.ExportAsCSVInvoked -= Group_ExportAsCSVInvoked;
            groupItem.EditGroupNameInvoked -= Group_EditGroupNameInvoked;
            groupItem.ExportAsMeasuredImagesInvoked -= GroupItem_ExportAsMeasuredImagesInvoked;
            groupItem.SkinDataCollectionChanged -= GroupItem_SkinDataCollectionChanged;
        }

        /// <summary>
        /// 現在のグループ情報を更新する
        /// </summary>
        private void UpdateGroupNumberFactionString()
        {
            // For example, 12 groups gives "12/100". Any label before the numbers is not part of
            // this string.
            GroupNumberFactionString = _allGroupList.Count + @"/" + _maxGroupCount;
        }

        /// <summary>
        /// クエリを実行する(検索する)
        /// </summary>
        private void ExecuteFilterGroupList(string queryString)
        {
            // 絞り込みを実施
            var filteredList = _allGroupList.Where(i => i.GroupName.Contains(queryString));

            // The match uses string.Contains, which is ordinal and case-sensitive. Query "A"
            // matches "A1" but not "a1". The query is deferred, so it is evaluated again each time
            // the view enumerates it.
            FilteredGroupList= filteredList;
        }
    }

    /// <summary>
    /// Event data for the collection's events, carrying the single group the event refers to.
    /// </summary>
    public class GroupCollectionEventArgs : EventArgs
    {
        public GroupItem ObjectItem { get; }

        public GroupCollectionEventArgs(GroupItem item)
        {
            ObjectItem = item;
        }
    }
}
