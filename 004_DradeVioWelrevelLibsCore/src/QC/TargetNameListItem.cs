/*
 * Defines the list item that shows a target's name, together with the setting wrapper that stores
 * it. The item has no state: it compares by the fixed ListItemCode.TargetName ID, so any two
 * instances compare equal. Evaluators call Dispatch, which calls back into the Evaluator. The item
 * evaluates only in target mode, returning the target's display name or the not-available result.
 * It is serialized as a version-1 DTO and read back by FromDTO.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    #region 定義

    public class TargetNameListItem : ISpecialListItem
    {
        #region Constructor

        public TargetNameListItem()
        {
        }

        #endregion

        #region Static method

        /// <summary>
        /// Dispatches on the DTO version; only version 1 is read, and any other version throws
        /// NotSupportedException.
        /// </summary>
        public static TargetNameListItem FromDTO(ITargetNameListItemDTO dto)
        {
            if (dto == null)
                throw new ArgumentNullException("dto");

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotSupportedException();
            }
        }
        #endregion

        #region Member method

        #region IListItem members

        /// <summary>リストアイテムのID</summary>
        /// <remarks>このIDはリストアイテム設定データへの参照型ID</remarks>
        public int Id
        {
            get { return (int)ListItemCode.TargetName; }
        }

        /// <summary>リストアイテムが表す内容のスコープ</summary>
        public ListItemScope Scope 
        {
            get { return ListItemScope.Data; }
        }

        public bool IsJudgeable
        {
            get { return false; }
        }

        /// <summary>リストアイテム同士の比較(順序は軸上の並び順)</summary>
        public int CompareTo(IListItem other)
        {
            // Ordering is the difference of IDs, so two TargetNameListItems always compare as 0,
            // and other item kinds sort by their own codes.
            return this.Id - other.Id;
        }

        /// <summary>
        /// There is nothing to copy, so the clone is a new instance.
        /// </summary>
        public IListItem DeepClone() => new TargetNameListItem();

        /// <summary>目的MODEの評価の名前</summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Double dispatch: the Evaluator overload for this type decides how the item is
            // evaluated.
            return e.Evaluate(this);
        }

        /// <summary>行目的MODEの評価の名前</summary>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        /// <summary>リストアイテムを表現する文字列を返す</summary>
        public string DispString()
        {
            return "TargetName".T();
        }

        public string DispString_Selected()
        {
            return DispString();
        } 

        public string DispString_SerialPrint()
        {
            return "SerialPrint_TargetName".T();
        }

        public string DispString_InstrumentDisplay()
        {
            return "SerialPrint_TargetName".T();
        }

        /// <summary>2つのリストアイテムの同一性</summary>
        /// <remarks>種別と完全に同一の場合、表現する内容も同一とみなす</remarks>
        public bool Equals(IListItem other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>目的MODEの評価</summary>
        /// <remarks>行目的MODEによらず一意な結果となるときに使用する(複数行に亘る平均値等)</remarks>
        public IEvaluationResult Evaluate(Target t, Sample s)
        {
            // A null target gives the shared not-available result, and the sample is never used.
            if (t != null)
                return new StringEvaluationResult(t.Name.DispString);
            else
                return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>行目的MODEの評価(使わないのでNACで返す)</summary>
        public IEvaluationResult Evaluate(Target t, Sample s, int sRow, int tRow)
        {
            // Row mode is not supported, so every call returns the not-available result.
            return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>IListItem型のDTOを返却する。[XmlInclude]属性を付加し、type="IListItem"のオブジェクトとして転送可能とする</summary>
        /// <returns>DTO</returns>
        public IListItemDTO ToIListItemDTO()
        {
            // Only the ID is written, and FromDTO_V1 ignores it when it builds a new item.
            return new TargetNameListItemDTO_V1(this.Id);
        }

        #endregion

        #region private

        /// <summary>DevicelasDataからの復元(Version==1)</summary>
        /// <param name="dto">DTO</param>
        private static TargetNameListItem FromDTO_V1(ITargetNameListItemDTO dto)
        {
            // A DTO that reports version 1 but has another concrete type is rejected as unreadable
            // data.
            var tnlistItemDTO = dto as TargetNameListItemDTO_V1;
            if (tnlistItemDTO == null)
                throw new InvalidReadDataApplicationException("dtoError", "");

            return new TargetNameListItem();
        }

        #endregion

        #endregion
        public void SetDispstrSerialPrint(string dispstr)
        {

        }
    }

    /// <summary>リストアイテム設定ファイルに記録されるべき設定要素</summary>
    /// <remarks>
    /// 個別クラス(TargetNameListItem)がIListItemを実装しているため、本インターフェイスはXmlSerializableである必要がない
    /// </remarks>
    public class TargetNameListItemSetting : IListItemSetting
    {
        #region メンバ変数

        /// <summary>リストアイテム</summary>
        private IListItem _listItem;

        #endregion メンバ変数
        #region コンストラクタ

        /// <summary>デフォルトコンストラクタ(シリアライズのためだけに存在するので、プロパティは初期化しない)</summary>
        private TargetNameListItemSetting() { }

        /// <summary>コンストラクタ</summary>
        /// <param name="listItem">具象クラスのリストアイテム</param>
        public TargetNameListItemSetting(IListItem listItem)
        {
            _listItem = listItem;
        }

        #endregion コンストラクタ
        #region 公開プロパティ

        /// <summary>リストアイテム</summary>
        public IListItem ListItem
        {
            get { return _listItem; }
        }

        #endregion 公開プロパティ

        #region クローン
        public IListItemSetting DeepClone()
        {
            // MemberwiseClone copies the fields, then the item is replaced by its own DeepClone so
            // that the copy does not share it.
            TargetNameListItemSetting copy = (TargetNameListItemSetting)this.MemberwiseClone();
            copy._listItem = this.ListItem.DeepClone();
            return copy;
        }
        #endregion クローン
    }

    #endregion 定義
}
