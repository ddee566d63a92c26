/*
 * Describes an auto-adjust list item: a viewing condition together with a scope, a judge flag, a
 * group trait and free-ellipsoid values. The constructors chain down to one full constructor,
 * which fills in NoTrait and an all-zero ellipsoid when these are not given. FromDTO restores
 * version 1 or 2 data through the same chain, while both DTO writers always produce version 2.
 * Ordering, equality and hashing all rest on Id and the viewing condition, and evaluation reaches
 * an Evaluator only through the row-based Dispatch.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// オートアジャスト情報リストに登録するデータ
    /// </summary>
    /// <remarks>
    /// フリー楕円体のパラメータ、軸単位判断のグループかを追加
    /// </remarks>
    public partial class AutoAdjustListItem : IListItem
    {
        private ObservationConditionItem _observationConditionItem;
        private ListItemScope _scope;
        private bool _isJudgeable;
        private FreeEllipsoidParameter _freeEllipsoidParameter;


        private int _id;
        private GroupTrait _evaluatedGroupTrait;

        /// <summary>内部ID</summary>
        public int Id
        {
            get { return _id; }
            private set { _id = value; }
        }

        /// <summary>
        /// 保有している観察条件情報
        /// </summary>
        public ObservationConditionItem ObservationConditionItem { get { return this._observationConditionItem; } }

        /// <summary>
        /// オートアジャスト表示ページでの表示範囲
        /// </summary>
        public ListItemScope Scope { get { return this._scope; } }

        /// <summary>
        /// オートアジャスト表示ページでの表示判定を行うかどうか
        /// </summary>
        public bool IsJudgeable { get { return this._isJudgeable; } }

        /// <summary>
        /// 自身の属性に該当する評価グループの特性
        /// </summary>
        public GroupTrait EvaluatedGroupTrait { get { return this._evaluatedGroupTrait; } }

        /// <summary>
        /// フリー楕円体情報。フリー楕円体使用時のみ設定できる。
        /// </summary>
        public FreeEllipsoidParameter EllipsoidParameter
        {
            get { return _freeEllipsoidParameter; }
            // The setter is public. The constructors replace a null argument with the no-data
            // parameter, but a null assigned later is stored as given.
            set { _freeEllipsoidParameter = value; }
        }

        /// <summary>
        /// A new auto-adjust item for the given viewing condition: judged for each bank, no
        /// group trait and no ellipsoid data yet.
        /// </summary>
        public AutoAdjustListItem(ObservationConditionItem observationConditionItem)
            : this((int)ListItemCode.Auto_Adjust, observationConditionItem, ListItemScope.EachBank, true, null)
        {
        }

        /// <summary>
        /// コンストラクタ (version 1 data carries no group trait)
        /// </summary>
        public AutoAdjustListItem(int id, ObservationConditionItem observationConditionItem, ListItemScope scope, bool isJudgeable, FreeEllipsoidParameter ellipsoidParameter)
            : this(id, observationConditionItem, scope, isJudgeable, GroupTrait.NoTrait, ellipsoidParameter)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">一意ID</param>
        /// <param name="observationConditionItem">観察条件の設定情報(必須)</param>
        /// <param name="scope">このリスト項目の属性</param>
        /// <param name="isJudgeable">このリスト項目を判定にするかどうか[ListItemAttribution]</param>
        /// <param name="evaluatedGroupTrait">自身の属性に該当する評価グループの特性</param>
        /// <param name="ellipsoidParameter">フリー楕円体情報。</param>
        public AutoAdjustListItem(int id, ObservationConditionItem observationConditionItem, ListItemScope scope, bool isJudgeable, GroupTrait evaluatedGroupTrait, FreeEllipsoidParameter ellipsoidParameter)
        {
            _id = id;
            this.Id = id;
            _observationConditionItem = observationConditionItem;
            _scope = scope;
            _isJudgeable = isJudgeable;
            _evaluatedGroupTrait = evaluatedGroupTrait;
            // A missing ellipsoid is replaced with the all-zero no-data parameter, so
            // IsNoValueData returns true for such an item.
            if (ellipsoidParameter == null)
            {
                ellipsoidParameter = CreateNoDataFreeEllipsoidParameter();
            }
            EllipsoidParameter = ellipsoidParameter;
        }

        /// <summary>
        /// DTO作成メソッド
        /// </summary>
        /// <param name="dto">復元元DTO</param>
        /// <returns>復元されたIListItem</returns>
        public static AutoAdjustListItem FromDTO(IAutoAdjustListItemDTO dto)
        {
            // Null and unknown versions throw, and versions 1 and 2 each need their own DTO class.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources._1_1686, "");
            }

            switch (dto.Version)
            {
            case 1:
            {
                return FromDTO_V1(dto);
            }
            case 2:
            {
                return FromDTO_V2(dto);
            }
            default:
                throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// バージョン1用のコンストラクタ
        /// </summary>
        /// <param name="dto">IListItemのDTO</param>
        private static AutoAdjustListItem FromDTO_V1(IAutoAdjustListItemDTO dto)
        {
            { 
            AutoAdjustListItemDTO_V1 castedDto = dto as AutoAdjustListItemDTO_V1;
            if (castedDto == null)
            {
                throw new InvalidReadDataApplicationException(Resources._2_0092, "");
            }

            // No trait argument is passed, so the constructor chain fills in GroupTrait.NoTrait.
            return new AutoAdjustListItem(castedDto.Id, ObservationConditionItem.FromDTO(castedDto.ObservationConditionItem), castedDto.Scope, castedDto.IsJudgeable, FreeEllipsoidParameter.FromDTO(castedDto.EllipsoidParameter));
            }
        }

        /// <summary>
        /// バージョン2用のコンストラクタ
        /// </summary>
        /// <param name="dto">IListItemのDTO</param>
        private static AutoAdjustListItem FromDTO_V2(IAutoAdjustListItemDTO dto)
        {
            { 
            AutoAdjustListItemDTO_V2 castedDto = dto as AutoAdjustListItemDTO_V2;
            if (castedDto == null)
            {
                throw new InvalidReadDataApplicationException(Resources._2_0092, "");
            }

            // Version 2 also restores the evaluated group trait from its DTO.
            return new AutoAdjustListItem(castedDto.Id, ObservationConditionItem.FromDTO(castedDto.ObservationConditionItem), castedDto.Scope, castedDto.IsJudgeable, GroupTrait.FromDTO(castedDto.EvaluatedGroupTrait), FreeEllipsoidParameter.FromDTO(castedDto.EllipsoidParameter));
            }
        }

        /// <summary>
        /// フリー楕円体情報で、未取得、もしくは再取得に失敗した場合に使用する、データなしフリー楕円体情報を作成する。
        /// </summary>
        /// <returns></returns>
        private static FreeEllipsoidParameter CreateNoDataFreeEllipsoidParameter()
        {
            // All nine values are zero, and IsNoValueData uses this to recognise items without
            // ellipsoid data.
            return new FreeEllipsoidParameter(0, 0, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// 値なしのフリー楕円体情報ならtrueを返す。
        /// </summary>
        /// <returns></returns>
        public bool IsNoValueData()
        {
            // Only six properties are tested, so an ellipsoid whose three centre coordinates and
            // three angles are all zero counts as no data whatever its other values.
            if (this.EllipsoidParameter.CenterPositionX == 0
             && this.EllipsoidParameter.CenterPositionY == 0
             && this.EllipsoidParameter.CenterPositionZ == 0
             && this.EllipsoidParameter.AngleOfABfromA == 0
             && this.EllipsoidParameter.AngleOfLaFromA == 0
             && this.EllipsoidParameter.AngleOfLbFromB == 0)
            {
                return true;
            }
            return false;
        }

        int CompareTo_OverrideWithObservationConditionItem(AutoAdjustListItem other)
        {
            // Items with different observation conditions are ordered by Id, then by the
            // condition. Equals therefore needs equal conditions and equal Id.
            if (this.ObservationConditionItem.Equals(other.ObservationConditionItem))
            {
                return this.Id - other.Id;
            }
            // For different conditions, Id decides first and the comparer only breaks a tie. For
            // example, Ids 3 and 5 give a negative result whatever the conditions.
            int idOrder = this.Id.CompareTo(other.Id);
            if (idOrder != 0)
            {
                return idOrder;
            }
            return new ObservationConditionComparer().Compare(this.ObservationConditionItem, other.ObservationConditionItem);
        }

        /// <summary>
        ///  IComparable<T>の実装
        ///  <remarks > 順序のみの比較（リストの順序を反映） </remarks>
        /// </summary>
        /// <param name="other">比較対象のListItem</param>
        /// <returns></returns>
        public int CompareTo(IListItem other)
        {
            // An item of another type is ordered by the Id difference alone. For another
            // AutoAdjustListItem this value is discarded in favour of the condition-aware
            // comparison.
            int compareVal = Id - other.Id;
            {
                AutoAdjustListItem casted = other as AutoAdjustListItem;
                if (casted != null)
                {
                    return CompareTo_OverrideWithObservationConditionItem(casted);
                }
            }
            return compareVal;
        }

        /// <summary>
        /// IDeepCloneableの実装
        /// </summary>
        /// <returns>深いクローン</returns>
        public IListItem DeepClone()
        {
            // MemberwiseClone copies every field, and then the viewing condition and the ellipsoid
            // are replaced with their own deep clones so that the clone can change them without
            // affecting the original.
            AutoAdjustListItem clone = (AutoAdjustListItem)this.MemberwiseClone();
            clone._observationConditionItem = _observationConditionItem.DeepClone(); // DeepClone
            clone._freeEllipsoidParameter = _freeEllipsoidParameter?.DeepClone();
            return clone;
        }

        /// <summary>
        /// 求める処理を、評価者に投げて、評価値を取得してもらう。
        /// </summary>
        /// <param name="e">評価者</param>
        /// <returns>評価値</returns>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Without row indices this item yields no result; it is evaluated only through the
            // row-based overload.
            return NotAvailableEvaluationResult.TheInstance;
        }

        /// <summary>
        /// 求める処理を、評価者に投げて、評価値を取得してもらう。
        /// </summary>
        /// <param name="e">評価者</param>
        /// <param name="sRow">サンプルのスペクトル行</param>
        /// <param name="tRow">ターゲットのスペクトル行</param>
        /// <returns>評価値</returns>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            // Calls the Evaluator overload that takes this item type and passes on the two row
            // indices.
            return e.Evaluate(this, sRow, tRow);
        }

        /// <summary>
        /// ハッシュ値を取得する
        /// </summary>
        /// <returns>ハッシュ値</returns>
        public override int GetHashCode()
        {
            // Equal items always share an Id, because Equals needs CompareTo to return zero, so
            // hashing by Id keeps equal items in the same bucket.
            return Id;
        }

        /// <summary>
        /// 概略の表示用文字列
        /// </summary>
        public string DispString()
        {
            return TheGlobalization.Default.T(Resources._1_1684);
        }

        /// <summary>
        /// 選択時の表示用文字列
        /// </summary>
        public string DispString_Selected()
        {
            // The selected-state text inserts the viewing condition's own DispString into a
            // localized format.
            return string.Format(TheGlobalization.Default.T(Resources._1_1673), _observationConditionItem.DispString());
        }

        /// <summary>
        /// シリアル印刷出力用文字列
        /// </summary>
        public string DispString_SerialPrint()
        {
            return TheGlobalization.Default.T(Resources._1_1671);
        }

        /// <summary>
        /// 判定機器表示用文字列
        /// </summary>
        public string DispString_InstrumentDisplay()
        {
            // Serial print and instrument display use the same localized text.
            return TheGlobalization.Default.T(Resources._1_1671);
        }

        /// <summary>
        /// IEquatable<IListItem>の実装
        /// </summary>
        /// <param name="other">比較対象</param>
        /// <returns>比較結果</returns>
        public bool Equals(IListItem other)
        {
            // For two auto-adjust items, equality needs the same Id and conditions that are equal
            // or that ObservationConditionComparer ranks equal. Against another item type, the Id
            // alone decides.
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// DTO作成メソッド
        /// </summary>
        /// <returns>自身のDTO</returns>
        public IListItemDTO ToIListItemDTO()
        {
            // Writes version 2, like ToDTO, so the group trait is kept.
            return new AutoAdjustListItemDTO_V2(Id, this.ObservationConditionItem.ToDTO(), this.Scope, this.IsJudgeable, this.EvaluatedGroupTrait.ToDTO(), this.EllipsoidParameter.ToDTO());
        }

        /// <summary>
        /// DTO作成メソッド
        /// </summary>
        /// <returns>自身のDTO</returns>
        public IAutoAdjustListItemDTO ToDTO()
        {
            return new AutoAdjustListItemDTO_V2(Id, this.ObservationConditionItem.ToDTO(), this.Scope, this.IsJudgeable, this.EvaluatedGroupTrait.ToDTO(), this.EllipsoidParameter.ToDTO());
        }

        /// <summary>
        /// IListItem の DispstrSerialPrintが設定時に、何か行う必要があるなら
        /// </summary>
        /// <param name="dispstr">DispShortの文字列</param>
        public void SetDispstrSerialPrint(string dispstr)
        {
            // DispstrSerialPrint文字列を何かに使わないのでなにも処理しない。
        }
    }
}
