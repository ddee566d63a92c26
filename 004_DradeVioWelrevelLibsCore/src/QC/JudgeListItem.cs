/*
 * Represents the judgement column as a list item. It holds a code, a scope and three localization
 * keys, and turns those keys into display text through TheGlobalization.Default.T. It passes
 * itself to an Evaluator so that the Evaluator's JudgeListItem overloads do the evaluation.
 * Identity is the integer code alone, so ordering, equality and hashing agree with each other. The
 * saved form is a versioned DTO: FromDTO reads version 1 or 2, and ToDTO always writes version 2,
 * so a saved item comes back through the version 2 reader.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class JudgeListItem : IListItem
    {
        /// <summary>
        /// Cast to int to form Id, which alone decides ordering, equality and hash code.
        /// </summary>
        private ListItemCode _code;
        private ListItemScope _scope;
        private string _dispstr;
        private string _dispstr_selected;
        private string _dispstr_serialprint;

        public JudgeListItem()
        {
            // A parameterless item is the judgement code in Data scope with fixed localization
            // keys.
            _code = ListItemCode.Judgement;
            _scope = ListItemScope.Data;
            _dispstr = "#HC*XXXXX_DATA_JUDG";
            _dispstr_selected = "#HC*XXXXX_DATA_JUDG";
            _dispstr_serialprint = "XXXXX_SERIAL_PRT_JDG";
        }

        public JudgeListItem(ListItemCode code, ListItemScope scope, string dispstr, string dispstr_selected,
            string dispstr_serialprint = "")
        {
            _code = code;
            _scope = scope;
            _dispstr = dispstr;
            _dispstr_selected = dispstr_selected;
            _dispstr_serialprint = dispstr_serialprint;
        }

        public int Id => (int) _code;
        public ListItemScope Scope => _scope;
        /// <summary>
        /// Always false, and written into every DTO that ToDTO and ToIListItemDTO produce.
        /// </summary>
        public bool IsJudgeable => false;


        public static JudgeListItem FromDTO(IJudgeListItemDTO dto)
        {
            if (dto == null) throw new ArgumentNullException(nameof(dto));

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

        private static JudgeListItem FromDTO_V1(IJudgeListItemDTO dto)
        {
            var d = dto as JudgeListItemDTO_V1;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            // The version 1 DTO's selected-display key is also passed as the serial-print key, so
            // both keys hold the same value after loading.
            return new JudgeListItem((ListItemCode) d.Id, d.Scope, d.Dispstr, d.DispstrSelected, d.DispstrSelected);
        }
        
        private static JudgeListItem FromDTO_V2(IJudgeListItemDTO dto)
        {
            var d = dto as JudgeListItemDTO_V2;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            return new JudgeListItem((ListItemCode) d.Id, d.Scope, d.Dispstr, d.DispstrSelected, d.DispstrSerialPrint);
        }

        public string DispString() => TheGlobalization.Default.T(_dispstr);
        public string DispString_Selected() => TheGlobalization.Default.T(_dispstr_selected);
        public string DispString_SerialPrint() => TheGlobalization.Default.T(_dispstr_serialprint);
        /// <summary>
        /// Instrument display reads the same serial-print key as DispString_SerialPrint, so both
        /// return identical text.
        /// </summary>
        public string DispString_InstrumentDisplay() => TheGlobalization.Default.T(_dispstr_serialprint);

        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Double dispatch: the Evaluator overload chosen for JudgeListItem does the work, and
            // the row-range overload below passes sRow and tRow through unchanged.
            return e.Evaluate(this);
        }

        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            return e.Evaluate(this, sRow, tRow);
        }

        public IJudgeListItemDTO ToDTO()
        {
            return new JudgeListItemDTO_V2((int) _code, _scope, IsJudgeable, _dispstr, _dispstr_selected, _dispstr_serialprint);
        }
        
        public IListItemDTO ToIListItemDTO()
        {
            return new JudgeListItemDTO_V2((int) _code, _scope, IsJudgeable, _dispstr, _dispstr_selected, _dispstr_serialprint);
        }

        public int CompareTo(IListItem other)
        {
            // Orders by code difference. For example, codes 5 and 3 give 2, which is positive, so
            // this item sorts after the other; equal codes give 0, which Equals treats as equal.
            return this.Id - other.Id;
        }

        public bool Equals(IListItem other)
        {
            return this.CompareTo(other) == 0;
        }

        public override int GetHashCode()
        {
            return Id;
        }

        public IListItem DeepClone()
        {
            // All five fields are enums or strings, and strings are immutable, so the memberwise
            // copy is independent: SetDispstrSerialPrint on the clone leaves the original's key
            // unchanged.
            return (JudgeListItem) this.MemberwiseClone();
        }

        public void SetDispstrSerialPrint(string dispstr)
        {
            _dispstr_serialprint = dispstr;
        }
    }
}
