/*
 * A bindable group of measured skin data that owns a SkinDataCollection and relays that
 * collection's change events. Each of its five commands only raises an event carrying this group,
 * so subscribers do the adding, deleting, renaming and exporting. GroupName and the two Can flags
 * notify through SetProperty. ToDTO and FromDTO round-trip the group through a version 1 DTO.
 */
using DradeVio.NewCMSA.Core.DTO;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// グループごとの測定データ
    /// </summary>
    public class GroupItem : BindableBase
    {
        /// <summary>
        /// The two bool fields start false until a caller sets them.
        /// </summary>
        private string _groupName;
        private bool _canAddGroup;
        private bool _canDeleteGroup;

        /// <summary>
        /// 連番からグループ名を付けた空のグループを生成する
        /// </summary>
        /// <param name="groupCounter">グループの連番</param>
        public GroupItem(int groupCounter) : this("Group" + groupCounter, new SkinDataCollection()) { }

        /// <summary>
        /// The collection reference is stored as given, so changes made through the caller's
        /// reference appear in this group.
        /// </summary>
        public GroupItem(string groupName, SkinDataCollection dataCollection)
        {
            _groupName = groupName;
            DataCollection = dataCollection;
            // Passes the collection's own sender and args on unchanged, so the sender is not this
            // group. The lambda also keeps this group reachable from the collection.
            DataCollection.SkinDataCollectionChanged += (sender, e) => SkinDataCollectionChanged?.Invoke(sender, e);

            // These commands have no CanExecute predicate, so CanAddGroup and CanDeleteGroup don't
            // disable them. With no subscriber, the ?. makes a command do nothing.
            AddGroupCommand = new DelegateCommand(() => AddGroupInvoked?.Invoke(this, new GroupEventArgs(this)));
            DeleteGroupCommand = new DelegateCommand(() => DeleteGroupInvoked?.Invoke(this, new GroupEventArgs(this)));
            EditGroupNameCommand = new DelegateCommand(() => EditGroupNameInvoked?.Invoke(this, new GroupEventArgs(this)));
            ExportAsCSVCommand = new DelegateCommand(() => ExportAsCSVInvoked?.Invoke(this, new GroupEventArgs(this)));
            ExportAsMeasuredImagesCommand = new DelegateCommand(() => ExportAsMeasuredImagesInvoked?.Invoke(this, new GroupEventArgs(this)));
        }

        public event EventHandler<GroupEventArgs> AddGroupInvoked;
        public event EventHandler<GroupEventArgs> DeleteGroupInvoked;
        public event EventHandler<GroupEventArgs> EditGroupNameInvoked;
        public event EventHandler<GroupEventArgs> ExportAsCSVInvoked;
        public event EventHandler<GroupEventArgs> ExportAsMeasuredImagesInvoked;
        public event EventHandler<SkinDataCollectionEventArgs> SkinDataCollectionChanged;

        /// <summary>
        /// グループ名
        /// </summary>
        public string GroupName
        {
            get => _groupName;
            // SetProperty notifies only on a real change; for example, setting "Group1" over
            // "Group1" raises nothing.
            set => SetProperty(ref _groupName, value);
        }

        /// <summary>
        /// 測定データ
        /// </summary>
        public SkinDataCollection DataCollection { get; }

        /// <summary>
        /// グループ追加可否
        /// </summary>
        public bool CanAddGroup
        {
            get => _canAddGroup;
            set => SetProperty(ref _canAddGroup, value);
        }

        /// <summary>
        /// グループ削除可否
        /// </summary>
        public bool CanDeleteGroup
        {
            get => _canDeleteGroup;
            set => SetProperty(ref _canDeleteGroup, value);
        }

        public DelegateCommand AddGroupCommand { get; }
        public DelegateCommand DeleteGroupCommand { get; }
        public DelegateCommand EditGroupNameCommand { get; }
        public DelegateCommand ExportAsCSVCommand { get; }
        public DelegateCommand ExportAsMeasuredImagesCommand { get; }

        /// <summary>
        /// グループ内の測定データの画像を取得する
        /// </summary>
        public List<MeasuredImageData> GetGroupImageList()
        {
            return DataCollection.GetImageList();
        }

        public IGroupItemDTO ToDTO()
        {
            // Always writes version 1, with the collection serialized through its own ToDTO.
            return new GroupItemDTO_V1(GroupName, DataCollection.ToDTO());
        }

        public static GroupItem FromDTO(IGroupItemDTO dto)
        {
            // Both the version number and the concrete class must match; a version-1 DTO of
            // another class still throws. The restored group has no event subscribers, so its
            // commands do nothing until the caller attaches handlers.
            if (dto.Version == 1 && dto is GroupItemDTO_V1 dto_v1)
            {
                return new GroupItem(dto_v1.GroupName, SkinDataCollection.FromDTO(dto_v1.DataCollection));
            }
            throw new NotSupportedException();
        }
    }
}
