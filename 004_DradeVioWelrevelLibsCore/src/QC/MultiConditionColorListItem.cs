/*
 * Represents one list entry for a colour value taken under two observation conditions, a primary
 * and a secondary one, with its display strings, scope, judgeable flag and decimal digits. The
 * colour code doubles as the item's Id. Ordering, equality and hashing all start from the Id and
 * then use the two conditions. Display text is made by translating a stored format string and
 * filling it with the two conditions' own display strings. Items are read from version 1 or 2 DTOs
 * and always written as version 2.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class MultiConditionColorListItem : IMultiConditionColorListItem, IListItem, IComparable<IListItem>, IEquatable<IListItem>, IDeepCloneable<IListItem>, IListItemDigit
    {
        /// <summary>
        /// Also copied into _id by the constructor, so the colour code and Id always match.
        /// </summary>
        int _color;
        ObservationConditionItem _primaryObservationConditionItem;
        ObservationConditionItem _secondaryObservationConditionItem;
        ListItemScope _scope;
        bool _isJudgeable;
        string _dispstr;
        string _dispstr_selected;
        string _dispstr_serialprint;
        int _id;
        int _decimalDigit;

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException, not ArgumentNullException.
        /// Version 1 or 2 goes to its reader, and any other version throws NotImplementedException.
        /// </summary>
        public static MultiConditionColorListItem FromDTO(IMultiConditionColorListItemDTO dto)
        {

            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(dto), "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A V1 DTO has no serial-print format, so that string becomes empty. A DTO whose concrete
        /// type does not match its version throws InvalidReadDataApplicationException.
        /// </summary>
        private static MultiConditionColorListItem FromDTO_V1(IMultiConditionColorListItemDTO dto)
        {
            if (dto is MultiConditionColorListItemDTO_V1 dto2)
            {
                return new MultiConditionColorListItem(dto2.Color, ObservationConditionItem.FromDTO(dto2.PrimaryObservationConditionItem), ObservationConditionItem.FromDTO(dto2.SecondaryObservationConditionItem), dto2.IsJudgeable, dto2.Scope,
                    dto2.Dispstr, dto2.DispstrSelected, dto2.DecimalDigit, "");
            }
            else
            {
                throw new InvalidReadDataApplicationException(nameof(MultiConditionColorListItem), "");
            }
        }

        private static MultiConditionColorListItem FromDTO_V2(IMultiConditionColorListItemDTO dto)
        {
            if (dto is MultiConditionColorListItemDTO_V2 dto2)
            {
                return new MultiConditionColorListItem(dto2.Color, ObservationConditionItem.FromDTO(dto2.PrimaryObservationConditionItem), ObservationConditionItem.FromDTO(dto2.SecondaryObservationConditionItem), dto2.IsJudgeable, dto2.Scope,
                    dto2.Dispstr, dto2.DispstrSelected, dto2.DecimalDigit, dto2.DispstrSerialPrint);
            }
            else
            {
                throw new InvalidReadDataApplicationException(nameof(MultiConditionColorListItem), "");
            }
        }

        public int Id => _id;

        public ListItemScope Scope => _scope;

        public ObservationConditionItem PrimaryObservationConditionItem => _primaryObservationConditionItem;

        public ObservationConditionItem SecondaryObservationConditionItem => _secondaryObservationConditionItem;

        public bool IsJudgeable => _isJudgeable;

        public int DecimalDigit
        {
            get
            {
                return _decimalDigit;
            }

            set
            {
                _decimalDigit = value;
            }
        }

        /// <summary>
        /// The Id is taken from color, so two items with the same colour but different conditions
        /// share an Id and are told apart only by their conditions.
        /// </summary>
        public MultiConditionColorListItem(int color, ObservationConditionItem primaryObservationConditionItem, ObservationConditionItem secondaryObservationConditionItem, bool isJudgeable, ListItemScope scope,
         string dispstr, string dispstr_selected, int decimalDigit, string dispstr_serialprint = "")
        {
            _color = color;
            _primaryObservationConditionItem = primaryObservationConditionItem;
            _secondaryObservationConditionItem = secondaryObservationConditionItem;
            _scope = scope;
            _isJudgeable = isJudgeable;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint = dispstr_serialprint;
            _decimalDigit = decimalDigit;
            _id = color;
        }

        /// <summary>
        /// Orders by the Id difference first, so Ids 5 and 3 give 2. For equal Ids, an item of
        /// another type gives -1 and sorts after this one. Otherwise the primary conditions decide,
        /// and the secondary conditions are used only when the primary ones compare equal.
        /// </summary>
        public int CompareTo(IListItem other)
        {
            int result = this.Id - other.Id;
            if (result == 0)
            {
                MultiConditionColorListItem castItem = other as MultiConditionColorListItem;

                if (castItem == null)
                {
                    return -1;
                }

                int primaryCompareResult = new ObservationConditionComparer().Compare(this.PrimaryObservationConditionItem, castItem.PrimaryObservationConditionItem);
                int secondaryCompareResult = new ObservationConditionComparer().Compare(this.SecondaryObservationConditionItem, castItem.SecondaryObservationConditionItem);
                // Items of the same colour are ordered by the primary condition, then by the
                // secondary condition.
                if (primaryCompareResult != 0)
                {
                    return primaryCompareResult;
                }
                return secondaryCompareResult;
            }

            return result;
        }

        /// <summary>
        /// MemberwiseClone copies the value fields and the string references. The two condition
        /// items are deep-cloned so that changes to the clone's conditions do not reach this item.
        /// </summary>
        public IListItem DeepClone()
        {
            MultiConditionColorListItem clone = (MultiConditionColorListItem)this.MemberwiseClone();
            clone._primaryObservationConditionItem = this._primaryObservationConditionItem.DeepClone();
            clone._secondaryObservationConditionItem = this._secondaryObservationConditionItem.DeepClone();
            return clone;
        }

        public IEvaluationResult Dispatch(Evaluator e)
        {
            return e.Evaluate(this);
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        public string DispString()
        {
            return TheGlobalization.Default.T(this._dispstr);
        }

        /// <summary>
        /// The translated _dispstr_selected is used as a format string, with the primary
        /// condition's text as {0} and the secondary condition's text as {1}.
        /// </summary>
        public string DispString_Selected()
        {
            return String.Format(TheGlobalization.Default.T(this._dispstr_selected), _primaryObservationConditionItem.DispString(), _secondaryObservationConditionItem.DispString());
        }

        /// <summary>
        /// Uses the same format pattern as the selected string, with the translated serial-print
        /// string as the format.
        /// </summary>
        public string DispString_SerialPrint()
        {
            return String.Format(TheGlobalization.Default.T(this._dispstr_serialprint), _primaryObservationConditionItem.DispString(), _secondaryObservationConditionItem.DispString());
        }

        public string DispString_InstrumentDisplay()
        {
            return String.Format(TheGlobalization.Default.T(this._dispstr_serialprint), _primaryObservationConditionItem.DispString(), _secondaryObservationConditionItem.DispString());
        }

        public IMultiConditionColorListItemDTO ToDTO()
        {
            return new MultiConditionColorListItemDTO_V2(_primaryObservationConditionItem.ToDTO(), _secondaryObservationConditionItem.ToDTO(), _color, this.Id, this.Scope, this._isJudgeable, this._dispstr, this._dispstr_selected, this._decimalDigit, this._dispstr_serialprint);
        }

        /// <summary>
        /// Two items are equal exactly when CompareTo gives 0: same Id, same type, and both
        /// conditions comparing equal.
        /// </summary>
        public bool Equals(IListItem other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// Packs the Id and the two conditions' illuminant and observer codes into one integer. For
        /// example, Id 2, primary illuminant 1 and observer 0, and secondary illuminant 3 and
        /// observer 1 give 2,000,000 + 10,000 + 0 + 30 + 1 = 2,010,031.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.Id * 1000000 +
            ((int)(this.PrimaryObservationConditionItem.Illuminant) * 10000) +
            (int)(this.PrimaryObservationConditionItem.Observer) * 1000 +
            ((int)(this.SecondaryObservationConditionItem.Illuminant) * 10) +
            (int)(this.SecondaryObservationConditionItem.Observer));
        }

        /// <summary>
        /// Builds an empty calc param from the Id alone; the target, sample and index do not affect
        /// the result.
        /// </summary>
        public CalcParam GetCalcParam(Target target, Sample sample, int sampleIndex)
        {
            return CalcParamFactory.CreateEmptyCalcParam(this.Id);
        }

        /// <summary>
        /// Builds the same V2 DTO as ToDTO, typed as the general list-item DTO.
        /// </summary>
        public IListItemDTO ToIListItemDTO()
        {
            return new MultiConditionColorListItemDTO_V2(_primaryObservationConditionItem.ToDTO(), _secondaryObservationConditionItem.ToDTO(), _color, this.Id, this.Scope, this._isJudgeable, this._dispstr, this._dispstr_selected, this._decimalDigit, this._dispstr_serialprint);
        }
        /// <summary>
        /// Besides DecimalDigit, this is the only state that can change after construction. It
        /// changes the serial-print and instrument-display text and the serial-print string written
        /// by both DTO methods.
        /// </summary>
        public void SetDispstrSerialPrint(string dispstr)
        {
            _dispstr_serialprint = dispstr;
        }
    }
}
