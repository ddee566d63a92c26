/*
 * Represents one color list item: an Id taken from the color code, an observation condition, a
 * scope, a judgeable flag, a decimal digit count, optional color-calculation parameters and three
 * display-string templates. The display methods translate a template through TheGlobalization and
 * fill it with the display strings of the observation condition and the parameters. CompareTo
 * decides identity, Equals and GetHashCode build on it, and so the item can serve as a dictionary
 * key, as AverageEvaluator's result tables use it. ToDTO and ToIListItemDTO always write version
 * 2. FromDTO reads version 1 or 2. Dispatch hands the item to the matching Evaluator overload.
 */
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 色に関するリストアイテムです。
    /// </summary>
    public class ColorListItem : ICalcColorListItem, IListItemDigit
    {
        /// <summary>
        /// 対象色
        /// </summary>
        private int _color;

        /// <summary>
        /// 測色条件
        /// </summary>
        private ObservationConditionItem _observationConditionItem;

        /// <summary>
        /// 適用範囲
        /// </summary>
        private ListItemScope _scope;

        /// <summary>
        /// 課題としては 判定可能色のみに色付きファイルなど が判定を持てることも個々の判定閾値から色付きファイルもできることもあるが そういう場合は判定しているかどうか・適用判定情報(TargetValue・RowNo.)から判断する。
        /// </summary>
        private bool _isJudgeable;

        /// <summary>
        /// 表示文字列
        /// </summary>
        private string _dispstr;

        /// <summary>
        /// 選択時の表示文字列
        /// </summary>
        private string _dispstr_selected;

        /// <summary>
        /// Serial Print表示文字列
        /// </summary>
        private string _dispstr_serialprint;

        /// <summary>
        /// 色計算用パラメータ
        /// </summary>
        private CalcColorParameterCollection _calcColorParameters;

        /// <summary>
        /// IDプロパティ
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// IListItemのスコープ情報(GUI表示用)
        /// </summary>
        public ListItemScope Scope { get => _scope; }

        /// <summary>
        /// 観測条件(Exportを変えるとかしない限りほぼ変わらない = 非実行時変更)
        /// </summary>
        public ObservationConditionItem ObservationConditionItem { get => _observationConditionItem; }

        /// <summary>
        /// 計算色パラメータ
        /// </summary>
        public CalcColorParameterCollection CalcColorParameters { get => _calcColorParameters; set => _calcColorParameters = value; }

        /// <summary>
        /// 課題としては 判定可能色のみに色付きファイルなど が判定を持てることも個々の判定閾値から色付きファイルもできることもあるが そういう場合は判定しているかどうか・適用判定情報(TargetValue・RowNo.)から判断する。
        /// </summary>
        public bool IsJudgeable { get => _isJudgeable; }

        /// <summary>
        /// 少数以下の桁数
        /// </summary>
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        /// <summary>
        /// 少数以下の桁数
        /// </summary>
        private int _decimalDigit;

        /// <summary>
        /// ListItemのコンストラクタです。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="observationConditionItem">観測条件</param>
        /// <param name="scope">スコープ</param>
        /// <param name="dispstr">GUI表示用文字列</param>
        /// <param name="dispstr_selected">選択された時のGUI表示文字列</param>
        /// <param name="digit">少数以下の桁数</param>
        /// <param name="calcColorParameter">計算色パラメータ</param>
        public ColorListItem(int color, ObservationConditionItem observationConditionItem, ListItemScope scope, string dispstr, string dispstr_selected, int digit = 2, CalcColorParameterCollection calcColorParameter = null, string dispstr_serialprint = "")
            : this(color, observationConditionItem, false, scope, dispstr, dispstr_selected, digit, calcColorParameter, dispstr_serialprint)
        {

        }


        /// <summary>
        /// ListItemのコンストラクタです。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="observationConditionItem">測色条件</param>
        /// <param name="scope">スコープ</param>
        /// <param name="dispstr">GUI表示用文字列</param>
        /// <param name="dispstr_selected">選択された時のGUI表示文字列</param>
        /// <param name="dispstr_serialprint">オプションでSerialDataのみ表記変更する場合に利用する</param>
        /// <param name="digit">少数以下の桁数</param>
        /// <param name="calcColorParameter">計算色パラメータ</param>
        public ColorListItem(int color, ObservationConditionItem observationConditionItem, ListItemScope scope, string dispstr, string dispstr_selected, string dispstr_serialprint, int digit = 2, CalcColorParameterCollection calcColorParameter = null)
            : this(color, observationConditionItem, false, scope, dispstr, dispstr_selected, digit, calcColorParameter, dispstr_serialprint)
        {

        }

        /// <summary>
        /// ListItemのコンストラクタです。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="observationConditionItem">測色条件</param>
        /// <param name="scope">スコープ</param>
        /// <param name="dispstr">GUI表示用文字列</param>
        /// <param name="dispstr_selected">選択された時のGUI表示文字列</param>
        /// <param name="dispstr_serialprint">オプションでSerialDataのみ表記変更する場合に利用する</param>
        /// <param name="isJudgeable">判定があるalue</param>
        /// <param name="digit">少数以下の桁数</param>
        /// <param name="calcColorParameter">計算色パラメータ</param>
        public ColorListItem(int color,  ObservationConditionItem observationConditionItem, bool isJudgeable, ListItemScope scope, string dispstr, string dispstr_selected, string dispstr_serialprint, int digit = 2, CalcColorParameterCollection calcColorParameter = null)
            : this(color, observationConditionItem, isJudgeable, scope, dispstr, dispstr_selected, digit, calcColorParameter, dispstr_serialprint)
        {

        }

        /// <summary>
        /// ListItemのコンストラクタです。
        /// </summary>
        /// <param name="color">色</param>
        /// <param name="observationConditionItem">測色条件</param>
        /// <param name="scope">スコープ</param>
        /// <param name="dispstr">GUI表示用文字列</param>
        /// <param name="dispstr_selected">選択された時のGUI表示文字列</param>
        /// <param name="isJudgeable">判定があるalue</param>
        /// <param name="digit">少数以下の桁数</param>
        /// <param name="calcColorParameter">計算色パラメータ</param>
        /// <param name="dispstr_serialprint">オプションでSerialDataのみ表記変更する場合に利用する</param>
        public ColorListItem(int color, ObservationConditionItem observationConditionItem, bool isJudgeable, ListItemScope scope, string dispstr, string dispstr_selected, int digit = 2, CalcColorParameterCollection calcColorParameter = null, string dispstr_serialprint = "")
        {
            // Every public constructor chains into this one, so this is the only place the fields
            // are set; callers that omit the serial-print text get an empty string.
            _color = color;
            _observationConditionItem = observationConditionItem;
            _scope = scope;
            _isJudgeable = isJudgeable;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint = dispstr_serialprint;
            _decimalDigit = digit;
            _calcColorParameters = calcColorParameter;

            // Id is always the color code, so two items with the same color share an Id and are
            // told apart only by CompareTo's later checks.
            Id = color;
        }

        /// <summary>
        /// FromDTO
        /// </summary>
        /// <param name="dto">IColorListItemDTO</param>
        /// <returns>ColorListItem</returns>
        /// <exception cref="System.NotImplementedException"></exception>
        /// <exception cref="Infrastructure.InvalidReadDataApplicationException"></exception>
        public static ColorListItem FromDTO(IColorListItemDTO dto)
        {
            // A null DTO is reported as a read-data error rather than a NullReferenceException.
            if (dto == null) throw new Infrastructure.InvalidReadDataApplicationException("ColorListItem.FromDTO", "");

            // Only versions 1 and 2 are understood; any other version throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
                default: throw new System.NotImplementedException();
            }

        }

        /// <summary>
        /// 表示文字列と選択された時の表示文字列を取得します。
        /// </summary>
        /// <returns>DispString</returns>
        public string DispString()
        {
            // Only the plain template is translated and returned, with no condition or parameter
            // text inserted.
            return Infrastructure.TheGlobalization.Default.T(_dispstr);
        }

        /// <summary>
        /// 選択された時の表示文字列を取得します。
        /// </summary>
        /// <returns>DispString_Selected</returns>
        public string DispString_Selected()
        {
            // When calculation parameters exist, the selected template is filled with the
            // condition text as {0} and the parameter text as {1}; this branch also reads the
            // observation condition, so it expects one to be set.
            if (_calcColorParameters != null)
            {
                return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_selected), 
                    _observationConditionItem.DispString(), 
                    _calcColorParameters.DispStringForSelectedItem());
            }

            // Without parameters, only the condition text is supplied, as {0}.
            if (_observationConditionItem != null)
            {
                return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_selected),
                    _observationConditionItem.DispString());
            }

            // With neither parameters nor a condition, the plain template is formatted with no
            // arguments instead of the selected template.
            return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr));
        }

        /// <summary>
        /// Serial Printで利用される表示文字列
        /// </summary>
        /// <returns>DispString_Selected</returns>
        public string DispString_SerialPrint()
        {
            // Both branches read the observation condition's display string, so this method
            // expects a non-null condition; the serial-print template receives the same {0}/{1}
            // values as DispString_Selected.
            if (_calcColorParameters != null)
            {
                return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_serialprint),
                    _observationConditionItem.DispString(),
                    _calcColorParameters.DispStringForSelectedItem());
            }

            // Without parameters, only the condition text fills the serial-print template.
            return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_serialprint),
                _observationConditionItem.DispString());
        }

        /// <summary>
        /// Serial DisplayのSerial Dataで利用される表示文字列
        /// </summary>
        /// <returns>DispString_Selected</returns>
        public string DispString_InstrumentDisplay()
        {
            // The parameter branch is identical to DispString_SerialPrint and is checked first, so
            // the color-code special case below applies only to items without parameters.
            if (_calcColorParameters != null)
            {
                return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_serialprint),
                    _observationConditionItem.DispString(),
                    _calcColorParameters.DispStringForSelectedItem());
            }

            // For these two color codes, only the observer's display string is used, with every
            // non-digit character removed by the regex. For example, an observer string of "10x"
            // would become "10".
            if (_color == -6301 || _color == -6302)
            {
                return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_serialprint),
                    Regex.Replace(_observationConditionItem.Observer.DispString(), "[^0-9]", ""));
            }


            // All other items fill the serial-print template with the full condition text, as
            // DispString_SerialPrint does.
            return string.Format(Infrastructure.TheGlobalization.Default.T(_dispstr_serialprint),
                _observationConditionItem.DispString());
        }

        /// <summary>
        /// DTOバージョン２の作成
        /// </summary>
        /// <param name="dto">IColorListItemDTO</param>
        /// <returns>ColorListItem</returns>
        private static ColorListItem FromDTO_V2(IColorListItemDTO dto)
        {
            // The `as` cast gives null when the DTO's runtime type does not match the declared
            // version, and the next line turns that into a read-data error.
            ColorListItemDTO_V2 item = dto as ColorListItemDTO_V2;
            if(item == null) throw new Infrastructure.InvalidReadDataApplicationException("ColorListItem.FromDTO.DTOがColorListItemDTO_V2ではありません", "");

            // The nested condition and parameter DTOs are rebuilt through their own FromDTO
            // methods, and the stored serial-print text is restored.
            return new ColorListItem(item.Color,
                                     ObservationConditionItem.FromDTO(item.ObservationConditionItem),
                                     item.IsJudgeable,
                                     item.Scope,
                                     item.Dispstr,
                                     item.DispstrSelected,
                                     item.DecimalDigit,
                                     CalcColorParameterCollection.FromDTO(item.CalcColorParameterCollection),
                                     item.DispstrSerialPrint);
        }
    
        /// <summary>
        /// DTOバージョン１の作成
        /// </summary>
        /// <param name="dto">IColorListItemDTO</param>
        /// <returns>ColorListItem</returns>
        private static ColorListItem FromDTO_V1(IColorListItemDTO dto)
        {
            // Version 1 is checked in the same way, against its own DTO type.
            ColorListItemDTO_V1 item = dto as ColorListItemDTO_V1;
            if (item == null) throw new Infrastructure.InvalidReadDataApplicationException("ColorListItem.FromDTO.DTOがColorListItemDTO_V2ではありません", "");

            // A version 1 DTO supplies no serial-print text here, so the rebuilt item gets an
            // empty serial-print template.
            return new ColorListItem(item.Color,
                                     ObservationConditionItem.FromDTO(item.ObservationConditionItem),
                                     item.IsJudgeable,
                                     item.Scope,
                                     item.Dispstr,
                                     item.DispstrSelected,
                                     item.DecimalDigit,
                                     CalcColorParameterCollection.FromDTO(item.CalcColorParameterCollection),
                                     "");
        }

        #region IListItem

        /// <summary>
        /// Evaluatorインスタンスをもとに結果オブジェクトを返す
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Double dispatch: because `this` is statically a ColorListItem, overload resolution
            // picks the Evaluator overload for color items.
            return e.Evaluate(this);
        }

        /// <summary>
        /// Evaluatorインスタンスをもとに行単位の結果オブジェクトを返す
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            // This is the per-row variant of the same dispatch, passing the sample and target row
            // indices through unchanged.
            return e.Evaluate(this, sRow, tRow);
        }

        /// <summary>
        /// listItemを返却できるdtoを返却
        /// </summary>
        public IColorListItemDTO ToDTO()
        {
            // Always written as version 2, so a round trip through FromDTO takes the V2 branch. A
            // null parameter collection becomes a null DTO, and the observation condition must be
            // non-null.
            return new ColorListItemDTO_V2(_observationConditionItem.ToDTO(), _color, Id, this.Scope,
                                           _isJudgeable, _dispstr, _dispstr_selected, _decimalDigit,
                                           _calcColorParameters?.ToDTO(), _dispstr_serialprint);
        }

        /// <summary>
        /// ListItemを返却できるdtoを返却
        /// </summary>
        public IListItemDTO ToIListItemDTO()
        { 
            // Produces the same version 2 DTO as ToDTO, typed as IListItemDTO for generic
            // list-item serialization.
            return new ColorListItemDTO_V2(_observationConditionItem.ToDTO(), _color, Id, this.Scope,
                                           _isJudgeable, _dispstr, _dispstr_selected, _decimalDigit,
                                           _calcColorParameters != null ? _calcColorParameters.ToDTO() : null , _dispstr_serialprint);
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="other">IListItem</param>
        /// <returns>比較結果</returns>
        public int CompareTo(IListItem other)
        {
            // Items are ordered by Id difference first. For example, Id 10 against Id 7 gives 3,
            // so this item sorts after the other, and later checks run only on a tie.
            int result = Id - other.Id;

            //可観測条件の確認
            if (result == 0 && !HasObservationCondition(this.Id)) 
            {
                // For Ids in the no-condition list, equal Ids mean equal items, and condition and
                // parameters are ignored.
                return result;
            }

            //色差 or CIELabなど
            if (result == 0)
            {
                // On an Id tie, a comparison against an IListItem that is not a ColorListItem
                // always returns -1, so Equals treats the two as different.
                var comparer = other as ColorListItem;
                if (comparer == null) 
                {
                    return -1;
                }

                // Items with the same Id are ordered next by observation condition, using
                // ObservationConditionComparer.
                int observationComp = (new ObservationConditionComparer()).Compare(this.ObservationConditionItem, comparer.ObservationConditionItem);

                // The calculation parameters break a tie only when both sides have them. If either
                // side's parameters are null, equal conditions make the items equal.
                if (observationComp == 0 && CalcColorParameters != null && comparer.CalcColorParameters != null)
                {
                    return (new CalcColorParameterComparer()).Compare(CalcColorParameters, comparer.CalcColorParameters);
                }

                // The result is the condition comparison, or 0 when the conditions match and the
                // parameters could not be compared.
                return observationComp;
            }

            return result;
        }

        /// <summary>
        /// Lists the fixed Ids whose identity and hash ignore the observation condition; every
        /// other Id returns true. CompareTo and GetHashCode both use it, which keeps equal items
        /// hashing alike.
        /// </summary>
        private bool HasObservationCondition(int id)
        {
            // 可観測条件でない
            if (id == 3031 ||
                id == 3032 ||
                id == 3033 ||
                id == 3041 ||
                id == 3042 ||
                id == 3043 ||
                id == -3031 ||
                id == -3032 ||
                id == -3033 ||
                id == -3041 ||
                id == -3042 ||
                id == -3043 ||
                id == 2802 ||
                id == 2801 ||
                id == -2802 ||
                id == -2801)  
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// IListItemと等しいかどうかを判定する
        /// </summary>
        /// <param name="obj">IListItem</param>
        /// <returns>判定判定結果</returns>
        public override bool Equals(object obj)
        {
            // Any IListItem goes through the CompareTo-based Equals; other objects fall back to
            // reference equality.
            IListItem converted = obj as IListItem;

            if (converted != null)
            {
                return this.Equals(converted);
            }

            return base.Equals(obj);
        }

        /// <summary>
        /// IListItemと等しいかどうかを判定する
        /// </summary>
        /// <param name="other">IListItem</param>
        /// <returns>判定判定結果</returns>
        public bool Equals(IListItem other)
        {
            // Equality means CompareTo returns 0, so it covers the Id, the condition and, when
            // both sides have them, the parameters.
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// ハッシュコードの取得
        /// </summary>
        /// <returns>ハッシュコード</returns>
        public override int GetHashCode()
        {
            // Items in the no-condition Id list hash by Id alone, matching Equals; other items mix
            // Id with illuminant and observer, which requires a non-null observation condition.
            if (!HasObservationCondition(this.Id))
            {
                return Id * 1000;
            }
            // As an example, Id 5 with an illuminant cast to 2 and an observer cast to 1 gives
            // 5000 + 20 + 1 = 5021; the calculation parameters do not affect the hash.
            return Id * 1000 + (int)this.ObservationConditionItem.Illuminant * 10 + (int)this.ObservationConditionItem.Observer;
        }


        #endregion IListItem

        #region ICalcColorListItem

        /// <summary>
        /// 色計算に使用する引数を取得する
        /// </summary>
        /// <param name="target">ターゲット値</param>
        /// <param name="sample">サンプル値</param>
        /// <param name="sampleIndex">サンプルインデックス</param>
        /// <returns>計算色の入力情報</returns>
        public Color.CalcParam GetCalcParam(Target target, Sample sample, int sampleIndex)
        {
            // The target, sample and sampleIndex arguments are not read, so the result depends
            // only on the Id and the parameters; without parameters, an empty parameter set for
            // this Id is built.
            if (_calcColorParameters == null)
            {
                return CalcParamFactory.CreateEmptyCalcParam(Id);
            }

            return CalcParamFactory.CreateCalcParam(Id, CalcColorParameters);
        }

        /// <summary>
        /// 色計算に使用する引数を取得する
        /// </summary>
        /// <param name="target">ターゲット値</param>
        /// <param name="sample">サンプル値</param>
        /// <returns>計算色の入力情報</returns>
        public Color.CalcParam GetCalcParam(Target target, Sample sample)
        {
            // This is the same logic as the overload with an index, so both return the same
            // CalcParam for the same item.
            if (_calcColorParameters == null)
            {
                return CalcParamFactory.CreateEmptyCalcParam(Id);
            }

            return CalcParamFactory.CreateCalcParam(Id, CalcColorParameters);
        }


        #endregion ICalcColorListItem

        /// <summary>
        /// ディープコピーをする。
        /// </summary>
        /// <returns>コピー後</returns>
        public IListItem DeepClone()
        {
            // MemberwiseClone copies the value fields and string references; the two
            // reference-type members are then replaced below.
            var ret = (ColorListItem)MemberwiseClone();

            // The observation condition is always cloned, so DeepClone expects it to be non-null.
            ret._observationConditionItem = _observationConditionItem.DeepClone();
            // A null parameter collection is left null in the copy, while a present one is copied
            // so edits to the clone do not reach this item.
            if (_calcColorParameters != null)
            {
                ret._calcColorParameters = _calcColorParameters.DeepCopy();
            }

            return ret;
        }

        /// <summary>
        /// ディープコピーをする。
        /// </summary>
        /// <param name="observationConditionItem">観測条件</param>
        /// <returns>コピー後</returns>
        public IListItem DeepClone(ObservationConditionItem observationConditionItem)
        {
            // The fully cloned item is taken first, and then only its condition is swapped.
            var ret = (ColorListItem)DeepClone();
            // Passing null keeps the clone of this item's own condition. Otherwise a clone of the
            // given condition is stored, so the caller's object is not shared.
            if (observationConditionItem != null)
            {
                ret._observationConditionItem = observationConditionItem.DeepClone();
            }

            return ret;
        }

        /// <summary>
        /// serila print用文字列の上書き
        /// DispString_SerialPrint()を使いたい場面で利用しているため、
        /// DispString_InstrumentDisplay()の上書きにはならない。
        /// </summary>
        /// <param name="dispstr">上書きする文字列</param>
        public void SetDispstrSerialPrint(string dispstr)
        {
            // The field replaced here is also the template read by DispString_InstrumentDisplay,
            // and it is written out by ToDTO.
            this._dispstr_serialprint = dispstr;
        }
    }
}
