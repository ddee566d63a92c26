/*
 * A view model for editing the tags of one DataTagCollection. It holds the collection, OwnedTags
 * (the list of tag names being edited) and TagCandidates (the candidate names). Update swaps in a
 * collection and resets OwnedTags from its names, keeping Updating true meanwhile.
 * FixEditingDataTags then adds each edited name that the collection lacks. AddDataTag and
 * DeleteDataTag change the collection by name and raise DataTagAdded or DataTagDeleted only when
 * the collection actually changed. DataTagEventArgs carries the tag name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Core
{
    public class DataTagEventArgs : EventArgs
    {
        string _tag;
        public string Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
    }

    public class DataTagControlViewModel : ViewModelBase
    {
        public event EventHandler<DataTagEventArgs> DataTagAdded;
        public event EventHandler<DataTagEventArgs> DataTagDeleted;

        /// <summary>
        /// 編集候補の一覧
        /// </summary>
        public ObservableCollection<string> TagCandidates { get; }

        /// <summary>
        /// タグ情報をクリアするAction
        /// </summary>
        public Action ClearDataTag { get; set; }
        /// <summary>
        /// The setter has no equality check, so assigning the same collection still raises the
        /// property change.
        /// </summary>
        DataTagCollection _dataTags;
        public DataTagCollection DataTags
        {
            get { return _dataTags; }
            set
            {
                _dataTags = value;

                RaisePropertyChanged(Resources.ViewModelDataTagsName);
            }
        }

        /// <summary>
        /// 自身が保持するDataTags
        /// </summary>
        private List<Object> _ownedTags = null;
        /// <summary>
        /// A change is raised only when either list is null or the contents differ by
        /// SequenceEqual. Assigning a new list equal to the old one, for example ["a"] replacing
        /// ["a"], only swaps the reference. Both this property and DataTags raise the same resource
        /// name.
        /// </summary>
        public List<Object> OwnedTags
        {
            get { return _ownedTags; }
            set
            {
                if (_ownedTags == null || value == null || !_ownedTags.SequenceEqual(value))
                {
                    SetProperty(ref _ownedTags, value, Resources.ViewModelDataTagsName);
                }
                else
                {
                    _ownedTags = value;
                }
            }
        }

        /// <summary>
        /// 編集中フラグ
        /// </summary>
        private bool _updating = false;
        public bool Updating { get => _updating; private set => _updating = value; }

        /// <summary>
        /// Constructor もとからあった情報をもとに作る
        /// </summary>
        /// <param name="tags"></param>
        /// <param name="ownedTags"></param>
        /// <param name="tagcandidates"></param>
        public DataTagControlViewModel(DataTagCollection tags, List<Object> ownedTags, ObservableCollection<string> tagcandidates)
        {
            // OwnedTags is overwritten right away by Update, which reads the names from tags.
            // ClearDataTag is still null here, so Update's clear step does nothing.
            OwnedTags = ownedTags;
            TagCandidates = tagcandidates;
            Update(tags);
        }

        public void FixEditingDataTags()
        {

            // A null list means there is nothing to commit. Each name missing from the collection
            // goes through AddDataTag, so DataTagAdded fires once per name added.
            if (_ownedTags == null) return;
            foreach(var tag in _ownedTags)
            {
                string atag = tag as string;
                if (!IsDefinedDataTag(atag))
                {
                    AddDataTag(atag);
                }
            }
        }

        /// <summary>
        /// 指定されたDataTagCollectionで表示内容を更新します。
        /// </summary>
        /// <param name="tags"></param>
        public void Update(DataTagCollection tags)
        {
            // Updating stays true while the clear action runs and both properties change. The
            // clear runs before the new collection is set. A null tags leaves OwnedTags null.
            Updating = true;
            ClearDataTag?.Invoke();
            DataTags = tags;
            OwnedTags = tags?.TagNameList();
            Updating = false;
        }

        /// <summary>
        /// DataTagCollectionのタグ数を返却します。
        /// </summary>
        /// <returns>DataTagCollectionのタグ数</returns>
        public int GetDataTagCount()
        {
            // This throws if DataTags is null.
            return DataTags.DataTags.Count;
        }

        /// <summary>
        /// 指定されたデータタグがDataTagCollectionに登録済みかの情報を返却します。
        /// </summary>
        /// <param name="tag">データタグ名</param>
        /// <returns>DataTagCollectionに登録済みの場合true、登録されていない場合false</returns>
        public bool IsDefinedDataTag(string tag)
        {
            // A temporary tag is built only so that the collection can compare it by name.
            DataTag dataTag = new DataTag(tag);

            return DataTags.Contains(dataTag);
        }

        /// <summary>
        /// データタグを追加します。
        /// DataTagCollectionにデータタグが登録されている場合、処理を行いません。
        /// </summary>
        /// <param name="tag">データタグ名</param>
        public void AddDataTag(string tag)
        {
            DataTag dataTag = new DataTag(tag);
            // A name that is already present returns here, before any change and without
            // DataTagAdded.
            if (_dataTags.Contains(dataTag))
            {
                return;
            }

            // This also raises the collection's TagCollectionChanged before DataTagAdded fires.
            _dataTags.AddDataTag(dataTag);

            var addEventArgs = new DataTagEventArgs();
            addEventArgs.Tag = tag;
            DataTagAdded?.Invoke(this, addEventArgs);
        }

        /// <summary>
        /// データタグを削除します。
        /// DataTagCollectionにデータタグが存在してない場合、処理を行いません。
        /// </summary>
        /// <param name="tag">データタグ名</param>
        public void DeleteDataTag(string tag)
        {
            DataTag dataTag = new DataTag(tag);
            // A name that is absent returns here, so DataTagDeleted fires only after a real
            // removal.
            if (!_dataTags.Contains(dataTag))
            {
                return;
            }

            // The collection raises TagCollectionChanged before DataTagDeleted is invoked.
            _dataTags.DeleteDataTag(dataTag);

            var addEventArgs = new DataTagEventArgs();
            addEventArgs.Tag = tag;
            DataTagDeleted?.Invoke(this, addEventArgs);
        }
    }
}
