/*
 * Holds an editable lower and upper bound for one numeric user-defined search item and tracks
 * whether they differ from the original item. The Lower setter refuses values above the current
 * upper bound, while a PropertyChanged handler on the instance flags UpperInvalid when the upper
 * bound is set below the lower one and clears both flags once the order is restored or either
 * bound is empty. Upper and Lower each re-judge UserDataModified against the original item, and
 * GetItem returns either a new item built from the current bounds or the original one.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 数値型ユーザ情報アイテムのViewModel基底クラス.
    /// </summary>
    public class NumericalUserDefinedInfoItemViewModel : BindableBase, ISearchUserDefinedInfoItemViewModel
    {
        /// <summary>
        /// 上限.
        /// </summary>
        private double? _upper;

        /// <summary>
        /// 下限.
        /// </summary>
        private double? _lower;

        /// <summary>
        /// ユーザデータが変更されているか
        /// </summary>
        private bool _modified;

        /// <summary>
        /// 上限
        /// </summary>
        private bool _upperInvalid;

        /// <summary>
        /// 下限
        /// </summary>
        private bool _lowerInvalid;

        /// <summary>
        /// UserDefinedInformationRecord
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
        /// <param name="record">UserDefinedInformationRecord</param>
        public NumericalUserDefinedInfoItemViewModel(Core.UserDefinedInformationRecord record)
        {
            this._record = record;
            this.name = record.ItemName;
            this.guid = record.GUID;
            // Built from a record there is no original item, so JudgeModification leaves this flag
            // alone and GetItem creates a new item.
            this.UserDataModified = true;
            // The handler sees every property change raised by this instance, including its own
            // changes to the invalid flags and the modified flag.
            this.PropertyChanged += this.NumericalUserDefinedInfoItemViewModel_PropertyChanged;

            // Both bounds are still null here, so the handler run by these assignments clears both
            // flags and the range starts out valid.
            this.UpperInvalid = false;
            this.LowerInvalid = false;
        }

        /// <summary>
        /// ユーザ情報アイテムコンストラクタ.
        /// </summary>
        /// <param name="item">数値型ユーザ情報アイテム</param>
        public NumericalUserDefinedInfoItemViewModel(Core.QC.NumericalUserDefinedInfoItem item)
        {
            this.name = item.Name;
            // Because Upper is assigned first, the Lower setter checks against it: an original
            // Lower above Upper is dropped and the lower bound stays null.
            this.Upper = item.Upper;
            this.Lower = item.Lower;
            this._record = item.Record;
            this.guid = item.Record.GUID;
            // originalItem is set only after both bounds, so JudgeModification skips its
            // comparison during those assignments; the flag is then fixed to false.
            this.originalItem = item;
            this.UserDataModified = false;
            // The handler is attached last, so the assignments above run no range check and both
            // invalid flags keep their default false.
            this.PropertyChanged += this.NumericalUserDefinedInfoItemViewModel_PropertyChanged;
        }

        /// <summary>
        /// 上限と下限の大小関係チェック.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        private void NumericalUserDefinedInfoItemViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Example: with Upper 5 and Lower 3, setting Upper to 2 raises a change named Upper
            // and 3 > 2, so UpperInvalid becomes true; setting Upper back to 5 clears both flags.
            if (this._upper != null && this._lower != null)
            {
                if (this._lower > this._upper)
                {
                    // Changes to any other property while the order is wrong leave both flags as
                    // they are.
                    if (e.PropertyName == "Lower")
                    {
                        this.LowerInvalid = true;
                    }
                    else if (e.PropertyName == "Upper")
                    {
                        this.UpperInvalid = true;
                    }
                }
                else
                {
                    this.LowerInvalid = false;
                    this.UpperInvalid = false;
                }
            }
            else
            {
                // A missing bound leaves no order to check, so both flags are cleared.
                this.LowerInvalid = false;
                this.UpperInvalid = false;
            }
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
        /// 上限プロパティ.
        /// </summary>
        public double? Upper
        {
            get
            {
                return this._upper;
            }

            set
            {
                this.SetProperty(ref this._upper, value);
                // Re-judged on every assignment, so restoring the original value clears the
                // modified flag again.
                this.JudgeModification();
            }
        }

        /// <summary>
        /// 下限プロパティ.
        /// </summary>
        public double? Lower
        {
            get
            {
                return this._lower;
            }

            set
            {
                // 上限値より下限値が大きい場合は値を代入しない。
                if (this._upper != null && value > this._upper)
                {
                    // A rejected value raises no change notification and leaves both the bound and
                    // the modified flag as they were; a null value, or a null upper bound, is
                    // always accepted.
                    return;
                }
                this.SetProperty(ref this._lower, value);
                this.JudgeModification();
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
        /// 下限の妥当性
        /// </summary>
        public bool LowerInvalid
        {
            get
            {
                return this._lowerInvalid;
            }

            set
            {
                this.SetProperty(ref this._lowerInvalid, value);
            }
        }

        /// <summary>
        /// 上限の妥当性
        /// </summary>
        public bool UpperInvalid
        {
            get
            {
                return this._upperInvalid;
            }

            set
            {
                this.SetProperty(ref this._upperInvalid, value);
            }
        }

        /// <summary>
        /// テキストボックスに数値を入力時のマスク
        /// </summary>
        public string Mask
        {
            get
            {
                // Accepts digits with an optional point and up to four fraction digits: 12.3456
                // matches, 12.34567 and -1 do not, and an empty string matches.
                return "^[0-9]*(?:\\.[0-9]{0,4})?$";
            }
        }

        /// <summary>
        /// スピンボタンのアップダウンの値
        /// </summary>
        public decimal Increment
        {
            get
            {
                // One step equals the smallest fraction the mask allows, four decimal places.
                return 0.0001m;
            }
        }

        /// <summary>
        /// ユーザー定義情報アイテムを取得.
        /// </summary>
        /// <returns>ユーザー定義情報アイテム</returns>
        public Core.QC.ISearchUserDefinedInfoItem GetItem()
        {
            if (this.UserDataModified == true)
            {
                // The constructor takes the lower bound before the upper one.
                return new Core.QC.NumericalUserDefinedInfoItem(this.Name, this.Lower, this.Upper, this._record);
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
                Core.QC.NumericalUserDefinedInfoItem item = this.OriginalItem as Core.QC.NumericalUserDefinedInfoItem;
                // Nullable comparison: null against null counts as equal, while null against a
                // number counts as a change.
                this.UserDataModified = ((this.Upper != item.Upper)
                    || (this.Lower != item.Lower)) ? true : false;
            }
        }
    }
}
