/*
 * Holds the editable text and match condition for one string-type user-defined search item and
 * tracks whether they differ from the original item. Each constructor fills
 * StringSearchConditionList through LoadComboBoxItem before choosing a condition from it. Setting
 * Value or SelectedCondition re-judges UserDataModified against the original item, and GetItem
 * returns either a new item built from the current text and condition or the original item.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 文字列型ユーザ情報アイテムのViewModel基底クラス.
    /// </summary>
    public class StringUserDefinedInfoItemViewModel : BindableBase, ISearchUserDefinedInfoItemViewModel
    {
        /// <summary>
        /// 文字列.
        /// </summary>
        private string _value;

        /// <summary>
        /// ユーザデータが変更されているかどうか.
        /// </summary>
        private bool _modified;

        /// <summary>
        /// 選択された検索条件.
        /// </summary>
        private WelrevelComboBoxItem<DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition> _condition;

        /// <summary>
        /// UserDefinedInformationRecord.
        /// </summary>
        private Core.UserDefinedInformationRecord _record;

        /// <summary>
        /// アイテム名称.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// GUID.
        /// </summary>
        private readonly DataGUID guid;

        /// <summary>
        /// 元となるユーザ情報アイテム.
        /// </summary>
        private readonly Core.QC.ISearchUserDefinedInfoItem originalItem;

        /// <summary>
        /// ユーザ情報アイテムコンストラクタ.
        /// </summary>
        /// <param name="record">ユーザ情報アイテム</param>
        public StringUserDefinedInfoItemViewModel(Core.UserDefinedInformationRecord record)
        {
            this.name = record.ItemName;
            this.guid = record.GUID;
            // The Value setter calls JudgeModification, which does nothing here because no
            // original item exists.
            this.Value = string.Empty;
            this._record = record;
            // The list must exist before the next line takes its first entry as the default
            // condition.
            this.LoadComboBoxItem();

            this.SelectedCondition = this.StringSearchConditionList.First();
            // Without an original item the flag is never re-judged, so GetItem builds a new item
            // from this view model.
            this.UserDataModified = true;
        }

        /// <summary>
        /// ユーザ情報アイテムコンストラクタ.
        /// </summary>
        /// <param name="item">文字列型ユーザ情報アイテム</param>
        public StringUserDefinedInfoItemViewModel(Core.QC.StringUserDefinedInfoItem item)
        {
            this.name = item.Name;
            // originalItem is still null at this point, so the Value setter skips its comparison.
            this.Value = item.Value;
            this.originalItem = item;
            this._record = item.Record;
            this.guid = item.Record.GUID;
            this.LoadComboBoxItem();
            // FirstOrDefault picks the earliest list entry whose condition equals the stored one.
            // Because originalItem is already set, this assignment runs JudgeModification, whose
            // result the next line overrides with false.
            this.SelectedCondition = this.StringSearchConditionList.Where(i => i.Value == item.StringSearchCondition).FirstOrDefault();
            this.UserDataModified = false;
        }

        /// <summary>
        /// アイテム名称を取得.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// 値を取得.
        /// </summary>
        public DataGUID GUID
        {
            get
            {
                return this.guid;
            }
        }

        /// <summary>
        /// 元となるISearchUserDefinedInfoItemの参照を取得.
        /// </summary>
        public Core.QC.ISearchUserDefinedInfoItem OriginalItem
        {
            get
            {
                return this.originalItem;
            }
        }

        /// <summary>
        /// ユーザデータ変更プロパティ.
        /// </summary>
        public bool UserDataModified
        {
            get
            {
                return this._modified;
            }

            set
            {
                this.SetProperty(ref this._modified, value);
            }
        }

        /// <summary>
        /// 文字列プロパティ.
        /// </summary>
        public string Value
        {
            get
            {
                return this._value;
            }

            set
            {
                this.SetProperty(ref this._value, value);
                this.JudgeModification();
            }
        }

        /// <summary>
        /// 検索条件プロパティ.
        /// </summary>
        public WelrevelComboBoxItem<DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition> SelectedCondition
        {
            get
            {
                return this._condition;
            }

            set
            {
                this.SetProperty(ref this._condition, value);
                this.JudgeModification();
            }
        }

        /// <summary>
        /// 検索条件一覧
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition>> StringSearchConditionList { get; private set; }


        /// <summary>
        /// ユーザー定義情報アイテムを取得.
        /// </summary>
        /// <returns>ユーザー定義情報アイテム</returns>
        public Core.QC.ISearchUserDefinedInfoItem GetItem()
        {
            if (this.UserDataModified == true)
            {
                // The condition value inside the selected combo entry, not the entry itself, goes
                // into the new item.
                return new Core.QC.StringUserDefinedInfoItem(this.Name, this.Value, this.SelectedCondition.Value, this._record);
            }
            else
            {
                return this.OriginalItem;
            }
        }

        /// <summary>
        /// 変更可否を判定.
        /// </summary>
        private void JudgeModification()
        {
            if (this.OriginalItem != null)
            {
                Core.QC.StringUserDefinedInfoItem item = this.OriginalItem as Core.QC.StringUserDefinedInfoItem;

                // String != compares contents, so a null Value against an empty original counts as
                // a change, while the same text in a different string instance does not.
                this.UserDataModified = (this.SelectedCondition.Value != item.StringSearchCondition || this.Value != item.Value) ? true : false;
            }
        }

        /// <summary>
        /// 検索条件を設定.
        /// </summary>
        private void LoadComboBoxItem()
        {
            this.StringSearchConditionList = new ObservableCollection<WelrevelComboBoxItem<Core.QC.StringSearchCondition>>();
            // Each entry pairs a condition with a display text built from a resource string; the
            // list order fixes which entry the record constructor takes as its default.
            StringSearchConditionList.Add(new WelrevelComboBoxItem<Core.QC.StringSearchCondition>(DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition.Contain, TheGlobalization.Default.T(Properties.Resources.ULPassInputCheckCondition1)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<Core.QC.StringSearchCondition>(DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition.Contain, TheGlobalization.Default.T(Properties.Resources.ULPassInputCheckCondition2)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<Core.QC.StringSearchCondition>(DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition.StartWith, TheGlobalization.Default.T(Properties.Resources.ULPassInputCheckCondition3)));
            StringSearchConditionList.Add(new WelrevelComboBoxItem<Core.QC.StringSearchCondition>(DradeVio.Welrevel.Libs.Core.QC.StringSearchCondition.Match, TheGlobalization.Default.T(Properties.Resources.ULPassInputCheckCondition4)));
        }
    }
}
