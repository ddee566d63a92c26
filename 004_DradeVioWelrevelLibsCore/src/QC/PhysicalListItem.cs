/*
 * Represents a measured list item that may be judgeable, identified by its ListItemCode, converts
 * it to and from versioned DTOs, and evaluates gloss values for it. Equality, ordering and hashing
 * all rest on Id alone, so two items with the same code match whatever their display keys or
 * digits. Evaluator calls come back through Dispatch, which hands the item over typed as
 * ISpecialListItem. Gloss and gloss-difference results are read from the first ColorGloss entry
 * with the requested geometry. PhysicalListItemSetting pairs an item with a default digit count
 * and clones the item along with itself.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Infrastructure;
// ReSharper disable InconsistentNaming

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 評価可能な測定値のアイテム
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名スタイル", Justification = "<保留中>")]
    public class PhysicalListItem : ISpecialListItem, IListItemDigit
    {
        #region メンバと構築

        /// <summary>
        /// Identity of the item; Id, CompareTo, Equals and GetHashCode all derive from this code
        /// cast to int.
        /// </summary>
        private ListItemCode _code;
        private ListItemScope _scope;
        private bool _isJudgeable;
        /// <summary>
        /// The three display strings are lookup keys, not finished text; each DispString method
        /// passes its key through TheGlobalization.Default.T on every call instead of storing the
        /// translated result.
        /// </summary>
        private string _dispstr;
        private string _dispstr_selected;
        private string _dispstr_serialprint;
        /// <summary>
        /// The only field with a public setter, through DecimalDigit; the serial-print key changes
        /// only through SetDispstrSerialPrint, and the rest are fixed at construction.
        /// </summary>
        private int _decimalDigit;

        public PhysicalListItem(
            ListItemCode code,
            bool isJudgeable,
            string dispstr,
            string dispstr_selected,
            int decimalDigit,
            string dispstr_serialprint="")
        {
            _code = code;
            // Scope is fixed to Data for every physical item and is not a constructor argument;
            // the DTOs carry it, but FromDTO never reads it back.
            _scope = ListItemScope.Data;
            _isJudgeable = isJudgeable;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint= dispstr_serialprint;
            _decimalDigit = decimalDigit;
        }
        #endregion

        #region IListItem

        /// <summary>
        /// CodeScope とは内部形が異なる。
        /// 計算上の都合である。
        /// </summary>
        public int Id
        {
            get { return (int)_code; }
        }

        /// <summary>
        /// CodeScope とは内部形が異なる。
        /// 計算上の都合である。
        /// </summary>
        public ListItemScope Scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// 判定対象かどうか?
        /// 測定データの場合は true
        /// 色差の場合は false ( dE76 dE2000 などは判定対象外)
        /// </summary>
        public bool IsJudgeable { get { return _isJudgeable; } }

        /// <summary>
        /// 小数点以下回数の取得/設定
        /// </summary>
        public int DecimalDigit
        {
            get { return _decimalDigit; }
            set { _decimalDigit = value; }
        }
        public string DispString()
        {
            return TheGlobalization.Default.T((IDString)_dispstr);
        }
        public string DispString_Selected()
        {
            return TheGlobalization.Default.T((IDString)_dispstr_selected);
        }
        public string DispString_SerialPrint()
        {
            return TheGlobalization.Default.T((IDString)_dispstr_serialprint);
        }
        public string DispString_InstrumentDisplay()
        {
            // Returns the same translated serial-print key as DispString_SerialPrint, because no
            // separate instrument-display key is stored.
            return TheGlobalization.Default.T((IDString)_dispstr_serialprint);
        }
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // The cast makes the call bind to the Evaluator overload taking ISpecialListItem, so
            // the Evaluator decides how this item kind is computed.
            return e.Evaluate((ISpecialListItem)this);
        }
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate((ISpecialListItem)this, sRow, tRow);
        }
        #endregion

        #region Comparable

        public int CompareTo(IListItem other)
        {
            // Orders by the sign of the Id difference: for codes 5 and 12 the result is -7, so the
            // item with code 5 sorts first.
            return Id - other.Id;
        }

        #endregion

        #region Equatable

        public bool Equals(IListItem other)
        {
            // Two items are equal whenever their Ids match, which keeps this consistent with
            // GetHashCode returning Id.
            return this.CompareTo(other) == 0;
        }

        #endregion

        #region オブジェクトごとのハッシュコードの生成

        public override int GetHashCode()
        {
            return Id;
        }
        #endregion

        public static PhysicalListItem FromDTO(IPhysicalListItemDTO dto)
        {
            // Null input, or a DTO whose runtime type does not match its Version, raises
            // InvalidReadDataApplicationException; any Version other than 1 or 2 raises
            // NotImplementedException instead.
            if (dto == null) throw new InvalidReadDataApplicationException(Resources.Default);
            switch (dto.Version)
            {
                case 1:return FromDTO_V1(dto);
                case 2:return FromDTO_V2(dto);
                default: throw new NotImplementedException();
            }
        }
        private static PhysicalListItem FromDTO_V2(IPhysicalListItemDTO dto)
        {
            var dto2 = dto as PhysicalListItemDTO_V2;
            if (dto2 == null) throw new InvalidReadDataApplicationException(Resources.Default);
            return new PhysicalListItem(
                (ListItemCode)dto2.Id, dto2.IsJudgeable, dto2.Dispstr, dto2.DispstrSelected, dto2.DecimalDigit, dto2.DispstrSerialPrint);
        }
        private static PhysicalListItem FromDTO_V1(IPhysicalListItemDTO dto)
        {
            var dto2 = dto as PhysicalListItemDTO_V1;
            if (dto2 == null) throw new InvalidReadDataApplicationException(Resources.Default);
            // Version 1 carries no serial-print key, so the constructor's default value is used
            // for it.
            return new PhysicalListItem(
                (ListItemCode)dto2.Id, dto2.IsJudgeable, dto2.Dispstr, dto2.DispstrSelected, dto2.DecimalDigit);
        }
        public IListItemDTO ToIListItemDTO()
        {
            // Both serializers always write version 2, so a version 1 DTO that is read and saved
            // again comes back as version 2, now carrying the serial-print key and Scope.
            return new PhysicalListItemDTO_V2(
                (int)this._code,
                Scope,
                IsJudgeable,
                _dispstr,
                _dispstr_selected,
                _decimalDigit,
                _dispstr_serialprint);
        }
        public IPhysicalListItemDTO ToDTO()
        {
            return new PhysicalListItemDTO_V2(
                (int)this._code,
                Scope,
                IsJudgeable,
                _dispstr,
                _dispstr_selected,
                _decimalDigit,
                _dispstr_serialprint);
        }
        #region Cloneable<T>

        public IListItem DeepClone()
        {
            // A field-wise copy is a full copy here, because every field is an enum, bool, int or
            // immutable string.
            return (PhysicalListItem)MemberwiseClone();
        }

        #endregion

        #region その他
        public void SetDispstrSerialPrint(string dispstr)
        {
            _dispstr_serialprint = dispstr;
        }
        #endregion
        #region オリジナルの評価値
        
        /// <summary>
        /// 計算式で求められる評価結果を求める
        /// </summary>
        /// <param name="t"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public IEvaluationResult Evaluate(Target t, Sample s)
        {
            System.Diagnostics.Debug.Assert(CanEvaluate());
            // Only the two Ids tested here produce a result. Debug.Assert runs only in debug
            // builds, so in a release build any other Id goes straight to the
            // InvalidOperationException.
            if (Id == 2360) return EvaluateGloss(s, ColorGloss.GeometryEnum.Deg60_60);
            if (Id == -2360) return (EvaluateDeltaGloss(t, s, ColorGloss.GeometryEnum.Deg60_60));
            throw new InvalidOperationException();
        }

        public IEvaluationResult Evaluate(Target t, Sample s, int sRow, int tRow)
        {
            // GU項目は、Row指定の可能性がないので測定結果一覧画面では使用されない。しがたって実装は不要
            return NotAvailableEvaluationResult.TheInstance;
        }
        public bool CanEvaluate()
        {
            return _code == ListItemCode.GU60 ||
                _code == ListItemCode.Diff_DGU60;
        }

        private IEvaluationResult EvaluateGloss(Sample s, ColorGloss.GeometryEnum geo)
        {
            // Of the sample's ColorGloss entries, only the first one with the requested geometry
            // is used; if none has that geometry, the result is NotAvailableEvaluationResult.
            var color_glosses = s.Data.PhysicalProperties.TryGet<ColorGloss>().Where(item => item.Geometry == geo);
            if (color_glosses.Any())
            {
                return CalcColor.CalculateGloss(color_glosses.First());
            }
            return NotAvailableEvaluationResult.TheInstance;
        }
        private IEvaluationResult EvaluateDeltaGloss(Target t, Sample s, ColorGloss.GeometryEnum geo)
        {
            // A missing target or sample, or a missing gloss of the requested geometry on either
            // side, yields NotAvailableEvaluationResult rather than an exception.
            if (t == null || s == null) return NotAvailableEvaluationResult.TheInstance;
            var t_color_glosses = t.Data.PhysicalProperties.TryGet<ColorGloss>().Where(item => item.Geometry == geo);
            var s_color_glosses = s.Data.PhysicalProperties.TryGet<ColorGloss>().Where(item => item.Geometry == geo);
            if (t_color_glosses.Any() && s_color_glosses.Any())
            {
                var result = CalcColor.CalculateGlossDiff(t_color_glosses.First(), s_color_glosses.First());
                // For judgeable items, a numerical difference is rebuilt with the same value and
                // digits plus the target's tolerance for this item. Non-judgeable items, and
                // results that are not NumericalEvaluationResult, are returned unchanged.
                if (_isJudgeable)
                {
                    var nevalresult = result as NumericalEvaluationResult;
                    if (nevalresult != null)
                    {
                        var tolerance = t.Tolerances.TotalTolerance.TryGetTolerance(this);
                        return new NumericalEvaluationResult(nevalresult.Value, nevalresult.DecimalDigit, tolerance);
                    }
                }
                return result;
            }
            return NotAvailableEvaluationResult.TheInstance;
        }
        #endregion
    }

    /// <summary>
    /// Pairs a list item with the digit count it starts with; DefaultDigit stays read-only, while
    /// the item's own DecimalDigit can still change.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:命名スタイル", Justification = "<保留中>")]
    public class PhysicalListItemSetting : IListItemSetting, IListItemSettingDigit
    {
        private IListItem _listItem;
        private int _defaultDigit;

        private PhysicalListItemSetting()
        {
        }

        public PhysicalListItemSetting(IListItem listItem, int defaultDigit)
        {
            _listItem = listItem;
            _defaultDigit = defaultDigit;
        }

        public IListItem ListItem { get { return _listItem; } }

        public int DefaultDigit { get { return _defaultDigit; } }

        public IListItemSetting DeepClone()
        {
            var clonedObject = (PhysicalListItemSetting)MemberwiseClone();
            // MemberwiseClone alone would leave both settings sharing one list item, so it is
            // replaced with the item's own deep clone and each copy can then be changed
            // independently.
            clonedObject._listItem = this.ListItem.DeepClone();
            return clonedObject;
        }
    }
}
