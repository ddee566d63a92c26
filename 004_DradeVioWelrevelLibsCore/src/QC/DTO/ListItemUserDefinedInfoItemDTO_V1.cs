/*
 * Holds one entry of a user-defined information list, built only through its constructor. The
 * entry has a name, the list of selectable entities, the entities currently selected and an
 * associated user-defined information record, each exposed as a get/set property that
 * Newtonsoft.Json serializes under the given key. Version is fixed at 1 and left out of the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザー定義情報検索リストの項目の1つを表すDTOクラスを表します。
    /// </summary>
    [JsonObject("ListItemUserDefinedInfoItem")]
    public class ListItemUserDefinedInfoItemDTO_V1 : IListItemUserDefinedInfoItemDTO
    {
        private string _Name;
        private List<ISelectListEntityDTO> _ItemList;
        private List<ISelectListEntityDTO> _SelectedItems;
        private IUserDefinedInformationRecordDTO _Record;

        /// <summary>
        /// 各プロパティを指定の値で初期化し、新しいインスタンスを生成します。
        /// </summary>
        public ListItemUserDefinedInfoItemDTO_V1(string name, List<ISelectListEntityDTO> itemlist, List<ISelectListEntityDTO> seletedItems, IUserDefinedInformationRecordDTO record)
        {
            // The two lists are stored by reference, not copied, so changes made through the
            // caller's list objects show up here too; null arguments are kept as they are, without
            // checks.
            this.Name = name;
            this.ItemList = itemlist;
            this.SelectedItems = seletedItems;
            this.Record = record;
            // Version is a get-only auto-property, so this constructor is the only place it can be
            // assigned; JsonIgnore keeps it out of serialized output.
            this.Version = 1;

        }

        #region IListItemUserDefinedInfoItemDTO プロパティ実装部 
        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        [JsonProperty("Name")]
        public string Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        /// <summary>
        /// アイテムリストを取得または設定します。
        /// </summary>
        [JsonProperty("ItemList")]
        public List<ISelectListEntityDTO> ItemList
        {
            get { return this._ItemList; }
            set { this._ItemList = value; }
        }
        /// <summary>
        /// 選択済みアイテムリストを取得または設定します。
        /// </summary>
        [JsonProperty("SelectedItems")]
        public List<ISelectListEntityDTO> SelectedItems
        {
            get { return this._SelectedItems; }
            set { this._SelectedItems = value; }
        }
        /// <summary>
        /// レコードを取得または設定します。
        /// </summary>
        [JsonProperty("Record")]
        public IUserDefinedInformationRecordDTO Record
        {
            get { return this._Record; }
            set { this._Record = value; }
        }
        #endregion IListItemUserDefinedInfoItemDTO プロパティ実装部

        #region それ以外のプロパティ実装部

        /// <summary>
        /// クラスのバージョンを取得します。
        /// </summary>
        [JsonIgnore]
        public int Version { get; }

        #endregion それ以外のプロパティ実装部

    }
}
