/*
 * Describes one signal-colour index item in the quality-control evaluation list. It holds the
 * item's code, scope, judge flag, observation condition and parameter collection, plus the display
 * strings that SetDisp picks from the code. Evaluation goes through Dispatch to the matching
 * Evaluator overload. The item is saved with ToDTO or ToIListItemDTO, which both write the
 * version-2 DTO, and is rebuilt by FromDTO, which also reads version 1. Equality compares id,
 * selected text, observation condition and parameters, while the hash uses the id alone.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using DradeVio.Welrevel.Libs.Core.QC.DTO;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    //モジュール名	SignalColorListItem
    public class SignalColorListItem : IListItem
    {
        private ListItemScope _scope;
        private ListItemCode _code;
        private bool _isJudgeable;
        /// <summary>
        /// _dispstr and _dispstr_serialprint hold resource keys that are translated each time they
        /// are read. _dispstrSelected is either stored already translated by SetDisp or taken as
        /// given from the constructor argument.
        /// </summary>
        private string _dispstr;
        private string _dispstrSelected;
        private string _dispstr_serialprint;
        private ObservationConditionItem _observationConditionItem;
        //機器信号値(20250403 追加）
        private SignalColorParameterCollection _signalColorParameters;


        /// <summary>
        /// A new item for a signal-colour index code: each bank, not judged (a positive code), the
        /// default viewing condition and the code's default polygon points.
        /// </summary>
        public SignalColorListItem(ListItemCode listItemCode)
            : this((int)listItemCode, ListItemScope.EachBank, false, ObservationConditionItem.DefaultObservationConditionItem, new SignalColorParameterCollection(listItemCode), string.Empty)
        {
        }

        /// <summary>
        /// SetDisp runs first so that the default strings for the code are in place. A non-empty
        /// dispForSelected then replaces only the selected string, and an empty one keeps the
        /// default.
        /// </summary>
        public SignalColorListItem(int id, ListItemScope scope, bool isJudgeable, ObservationConditionItem observationConditionItem, SignalColorParameterCollection parameters, string dispForSelected)
        {
            this._code = (ListItemCode)id;
            this._scope = scope;
            this._isJudgeable = isJudgeable;
            SetDisp();

            if (dispForSelected != string.Empty)
            {
                this.DispStringSelectedForSet = dispForSelected;
            }
            //機器信号値(20250403 追加）
            this._signalColorParameters = parameters;
            this._observationConditionItem = observationConditionItem;
        }

        public static SignalColorListItem FromDTO(ISignalColorListItemDTO dto)
        {
            // A null DTO raises InvalidReadDataApplicationException and an unknown version raises
            // NotImplementedException, so every saved version needs its own case here.
            if (dto == null) { throw new InvalidReadDataApplicationException(nameof(dto), ""); }

            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                //機器信号値(20250403 追加）
                case 2: return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        ///<summary>
        ///  Id：リストの表示順になる値(3桁の数値)
        ///</summary>
        public int Id { get { return (int)_code; } }

        /// <summary>
        /// DispString passes whatever is stored here through TheGlobalization.Default.T.
        /// </summary>
        public string DispStringForSet
        {
            get { return _dispstr; }
            set { _dispstr = value; }
        }

        public string DispStringSelectedForSet
        {
            get { return _dispstrSelected; }
            set { _dispstrSelected = value; }
        }

        //機器信号値(20250403 追加）
        public ObservationConditionItem ObservationConditionItem
        {
            get { return _observationConditionItem; }
        }

        //機器信号値(20250403 追加）
        public SignalColorParameterCollection SignalColorParameters
        {
            get { return _signalColorParameters; }
            set { _signalColorParameters = value; }
        }

        public string DispString() { return TheGlobalization.Default.T(_dispstr); }

        /// <summary>
        /// The serial-print and instrument-display strings that follow both read
        /// _dispstr_serialprint, so they always return the same text.
        /// </summary>
        public string DispString_Selected() { return TheGlobalization.Default.T(_dispstrSelected); }
        //機器信号値(20250403 追加）
        public string DispString_SerialPrint() { return TheGlobalization.Default.T(_dispstr_serialprint); }
        //機器信号値(20250403 追加）
        public string DispString_InstrumentDisplay() { return TheGlobalization.Default.T(_dispstr_serialprint); }
        public ListItemScope Scope { get { return _scope; } }
        public bool IsJudgeable { get { return _isJudgeable; } set { _isJudgeable = value; } }

        /// <summary>
        /// Passing this with its static type SignalColorListItem lets the compiler choose the
        /// Evaluator overload for signal-colour items. The second form also forwards sRow and tRow
        /// unchanged.
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            return e.Evaluate(this);
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        //-1(this.Idのほうが大きい)、　0、1(otherのほうが大きい)
        public int CompareTo(IListItem other)
        {
            // Returns the raw difference of the ids, not just -1, 0 or 1: other 105 and this 102
            // give 3. A sort that uses this comparison orders items by descending Id.
            return other.Id - this.Id;
        }

        public bool Equals(IListItem other)
        {
            // Two signal-colour items must match on id, selected text, observation condition and
            // parameters. Any other item type counts as equal when its Id matches.
            if (other is SignalColorListItem obj)
            {
                return IsSameSignalColorListItem(obj);
            }
            else
            {
                return (this.CompareTo(other) == 0);
            }
        }

        private bool IsSameSignalColorListItem(SignalColorListItem other)
        {
            return (other.Id == Id) && (other.DispStringSelectedForSet == DispStringSelectedForSet) && other.ObservationConditionItem.Equals(this.ObservationConditionItem) && other.SignalColorParameters.IsSameParameter(this.SignalColorParameters);
        }

        //【機器信号値】キー値（HashMap）に使われる
        public override int GetHashCode()
        {
            // Returns Id alone, so items that are equal under Equals always share a hash. Items
            // with the same code but different parameters share a hash too and are told apart by
            // Equals.
            return Id;
        }

        /// <summary>
        /// Stores the caller's collection reference as given, replacing the current one.
        /// </summary>
        public void UpdateData(SignalColorParameterCollection collection)
        {
            this.SignalColorParameters = collection;
        }

        /// <summary>
        /// Version 1 carries no serial-print string, so the item keeps the key from SetDisp.
        /// </summary>
        static SignalColorListItem FromDTO_V1(ISignalColorListItemDTO dto)
        {
            if (!(dto is SignalColorListItemDTO_V1 dtoV1)) { throw new InvalidReadDataApplicationException(nameof(dtoV1), ""); }

            //機器信号値(20250403 追加）
            return new SignalColorListItem(dtoV1.Id, dtoV1.Scope, dtoV1.IsJudgeable, ObservationConditionItem.FromDTO(dtoV1.ObservationConditionItem), SignalColorParameterCollection.FromDTO(dtoV1.SignalColorParameterCollection), dtoV1.DispstrSelected);
        }

        /// <summary>
        /// The serial-print string carried by the DTO replaces the key from SetDisp, as ToDTO
        /// wrote it.
        /// </summary>
        static SignalColorListItem FromDTO_V2(ISignalColorListItemDTO dto)
        {
            if (!(dto is SignalColorListItemDTO_V2 dtoV2)) { throw new InvalidReadDataApplicationException(nameof(dtoV2), ""); }

            //機器信号値(20250403 追加）
            var item = new SignalColorListItem(dtoV2.Id, dtoV2.Scope, dtoV2.IsJudgeable, ObservationConditionItem.FromDTO(dtoV2.ObservationConditionItem), SignalColorParameterCollection.FromDTO(dtoV2.SignalColorParameterCollection), dtoV2.DispstrSelected);
            item.SetDispstrSerialPrint(dtoV2.DispstrSerialPrint);
            return item;
        }

        private void SetDisp()
        {
            // Only the ten signal-colour codes are matched. Each branch stores the list and
            // serial-print keys untranslated and the selected string translated. For any other
            // code the three strings stay null.
            if (this._code == ListItemCode.SignalColorIndex1)
            {
                this._dispstr = Resources.K0802410;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802430);
                //機器信号値(20250403 追加）
                this._dispstr_serialprint = Resources.K0802450;
            }
            else if (this._code == ListItemCode.SignalColorIndex2)
            {
                this._dispstr = Resources.K0802460;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802480);
                this._dispstr_serialprint = Resources.K0802500;
            }
            else if (this._code == ListItemCode.SignalColorIndex3)
            {
                this._dispstr = Resources.K0802510;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802530);
                this._dispstr_serialprint = Resources.K0802550;
            }
            else if (this._code == ListItemCode.SignalColorIndex4)
            {
                this._dispstr = Resources.K0802560;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802580);
                this._dispstr_serialprint = Resources.K0802600;
            }
            else if (this._code == ListItemCode.SignalColorIndex5)
            {
                this._dispstr = Resources.K0802610;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802630);
                this._dispstr_serialprint = Resources.K0802650;
            }
            else if (this._code == ListItemCode.SignalColorIndex6)
            {
                this._dispstr = Resources.K0802660;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802680);
                this._dispstr_serialprint = Resources.K0802700;
            }
            else if (this._code == ListItemCode.SignalColorIndex7)
            {
                this._dispstr = Resources.K0802710;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802730);
                this._dispstr_serialprint = Resources.K0802750;
            }
            else if (this._code == ListItemCode.SignalColorIndex8)
            {
                this._dispstr = Resources.K0802760;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802780);
                this._dispstr_serialprint = Resources.K0802800;
            }
            else if (this._code == ListItemCode.SignalColorIndex9)
            {
                this._dispstr = Resources.K0802810;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802830);
                this._dispstr_serialprint = Resources.K0802850;
            }
            else if (this._code == ListItemCode.SignalColorIndex10)
            {
                this._dispstr = Resources.K0802860;
                this._dispstrSelected = TheGlobalization.Default.T(Resources.K0802880);
                this._dispstr_serialprint = Resources.K0802900;
            }
        }

        /// <summary>
        /// Writes the same version-2 DTO as ToDTO, typed as IListItemDTO, so either result reads
        /// back through FromDTO_V2 with the serial-print string kept.
        /// </summary>
        public IListItemDTO ToIListItemDTO()
        {
            //機器信号値(20250403 追加）
            return new SignalColorListItemDTO_V2(
                this.Id,
                this.Scope,
                this.IsJudgeable,
                this.ObservationConditionItem.ToDTO(),
                this.SignalColorParameters.ToDTO(),
                this.DispStringSelectedForSet,
                this._dispstr_serialprint
                );
        }

        public ISignalColorListItemDTO ToDTO()
        {
            //機器信号値(20250403 追加）
            return new SignalColorListItemDTO_V2(
                Id,
                this.Scope,
                this.IsJudgeable,
                this.ObservationConditionItem.ToDTO(),
                SignalColorParameters.ToDTO(),
                this.DispStringSelectedForSet,
                this._dispstr_serialprint
                );
        }

        public IListItem DeepClone()
        {
            // MemberwiseClone copies the code, scope, flag and strings. The observation condition
            // and the parameters are then deep-copied, so the clone does not share those two
            // objects with this item.
            var clone = (SignalColorListItem)MemberwiseClone();
            clone._observationConditionItem = this._observationConditionItem.DeepClone();
            clone._signalColorParameters = this._signalColorParameters.DeepCopy();
            return clone;
        }

        /// <summary>
        /// 機器信号値：印刷用のディスプレイ文字列の設定
        /// </summary>
        public void SetDispstrSerialPrint(string dispstr)
        {
            // Replaces the key chosen by SetDisp. FromDTO_V2 calls this after construction.
            this._dispstr_serialprint = dispstr;
        }
    }
}
