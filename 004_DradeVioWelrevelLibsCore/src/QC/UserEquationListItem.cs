/*
 * Wraps one user equation as a result list item that can be compared, cloned, serialized and
 * evaluated. The Dispatch methods evaluate every operand of the equation through the Evaluator,
 * collect numeric results under the operand keys in CalcResultList, and then hand the item to the
 * Evaluator together with a calculator built from the equation text. The row-based overload can
 * redirect the source row to the index of a matching group trait of the sample. Display methods
 * fall back to localized placeholder text when no equation is attached. FromDTO and ToDTO carry
 * every field through the version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public partial class UserEquationListItem : IListItem, System.IComparable<IListItem>, System.IEquatable<IListItem>, IDeepCloneable<IListItem>, IListItemDigit
    {
        /// <summary>
        /// Localized fallback texts used by the display methods when EquationData is null; the
        /// instrument-display text is a format string with one placeholder.
        /// </summary>
        readonly string _noEquationString = IDString.CreateIDString("97E387E1-4AEF-4637-9512-29D41F0E8F10", "(No user equation)");
        readonly string _noEquationString_serialprint = IDString.CreateIDString("093A3486-1F71-4037-A64E-76881BB2A8DB", "Not Specified");
        readonly string _noEquationString_instrumentdisp = IDString.CreateIDString("60E327DD-DFD1-4eff-B701-7CD00C67866C", "Item{0}");

        /// <summary>
        /// Item code that CompareTo and GetHashCode are based on; fixed after construction.
        /// </summary>
        private readonly int _id = default!;
        public int Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Replaced through UpdateUserEquationData; the display methods treat null as "no
        /// equation".
        /// </summary>
        UserEquation _equationData = default! ;
        public UserEquation EquationData
        {
            get { return _equationData; }
            private set { _equationData = value; }
        }

        ListItemScope _scope = default!;
        public ListItemScope Scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// Number of decimal places shown for this item; settable after construction, and copied by
        /// DeepClone.
        /// </summary>
        private int _decimalDigit = default!;
        // ユーザ数式リストの定義＿小数点以下の表示桁数
        public int DecimalDigit
        {
            get { return _decimalDigit;  }
            set { _decimalDigit = value; }
        }

        private bool _isJudgeable = default!;
        public bool IsJudgeable
        {
            get { return _isJudgeable; }
        }

        /// <summary>
        /// Filled by the Dispatch methods from operand key to numeric value and cleared at the
        /// start of each dispatch, so it holds only the latest evaluation.
        /// </summary>
        Dictionary<string, double> _calcResultList = default!;
        public Dictionary<string, double> CalcResultList
        {
            get { return _calcResultList; }
            private set { _calcResultList = value; }
        }

        /// <summary>
        /// A user-equation item for one equation: id UserEquation1, each bank, judgeable, no
        /// results yet and the default digits of that code.
        /// </summary>
        internal UserEquationListItem(UserEquation equation)
            : this((int)ListItemCode.UserEquation1, ListItemScope.EachBank, true, equation,
                   new Dictionary<string, double>(), DecimalDigitFactory.CreateDefaultDecimalDigit(ListItemCode.UserEquation1))
        {
        }

        /// <summary>
        /// Takes the result dictionary as given without copying it, so the item and the caller
        /// share it.
        /// </summary>
        internal UserEquationListItem(int id, ListItemScope scope, bool isJudgeable, UserEquation equation,
            Dictionary<string, double> calcResultList, int decimalDigit)
        {
            _id = id;
            _scope = scope;
            _isJudgeable = isJudgeable;
            EquationData = equation;
            CalcResultList = calcResultList;
            _decimalDigit = decimalDigit;
        }

        /// <summary>
        /// A null DTO is treated as invalid read data; only version 1 is accepted.
        /// </summary>
        public static UserEquationListItem FromDTO(IUserEquationListItemDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException("Invalid DTO.");

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Besides the version number, the DTO must also be the V1 type, or it is rejected.
        /// </summary>
        private static UserEquationListItem FromDTO_V1(IUserEquationListItemDTO dto)
        {
            var dto1 = dto as UserEquationListItemDTO_V1;

            if (dto1 == null)
                throw new InvalidReadDataApplicationException("Invalid DTO.");

            // Restores every field, including any stored calculation results and the digit count.
            return new UserEquationListItem(dto1.Id, dto1.Scope, dto1.IsJudgeable, UserEquation.FromDTO(dto1.EquationData), dto1.CalcResultList, dto1.DecimalDigit);
        }

        /// <summary>
        /// Swaps the equation while keeping id, scope, digits and the current results.
        /// </summary>
        public void UpdateUserEquationData(UserEquation equation)
        {
            EquationData = equation;
        }

        /// <summary>
        /// Orders primarily by Id; for example Ids 5 and 3 give 2, so this item sorts after the
        /// other.
        /// </summary>
        public int CompareTo(IListItem other)
        {
            // Orders by the difference of the two Ids.
            int value = Id - other.Id;
            if (value == 0)
            {
                // When the Ids are equal, equation items order by the equation's ID; any other
                // type orders by its type name.
                var o2 = other as UserEquationListItem;
                if (o2 == null)
                {
                    return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
                }
                return EquationData.ID.CompareTo(o2.EquationData.ID);
            }
            return value;
        }

        /// <summary>
        /// The clone is built through the one-argument constructor, so it starts with that
        /// constructor's id, scope, judgeable flag and empty results; only the deep-cloned equation
        /// and the decimal digit come from this item.
        /// </summary>
        public IListItem DeepClone()
        {
            var clone = new UserEquationListItem(EquationData.DeepClone());
            clone.DecimalDigit = this._decimalDigit;
            return clone;
        }

        /// <summary>
        /// Based on Id alone, so items sharing an Id land in the same hash bucket whatever equation
        /// they hold.
        /// </summary>
        public override int GetHashCode()
        {
            return Id;
        }

        /// <summary>
        /// Single-measurement evaluation: every operand must be free of group traits, otherwise the
        /// whole item evaluates to an error.
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e)
        {
            // Clearing first keeps results from a previous dispatch from leaking into this one.
            CalcResultList.Clear();
            foreach (var contentItem in EquationData.ColorValueList)
            {
                
                // no trait 
                if (contentItem.Value.GroupTrait.IsNoTrait)
                {
                    // Operands whose evaluation is not numeric get no entry in CalcResultList.
                    SetSingleCaluculateResult(e, contentItem);
                }else
                {
                    // Returning here skips the remaining operands, leaving CalcResultList partly
                    // filled.
                    return ErrorEvaluationResult.TheInstance;
                }
                
            }
            // The equation text is evaluated by the Evaluator, which receives this item and
            // therefore its CalcResultList.
            var calculator = new NcalcUserEquationCalculator();
            calculator.SetEquation(EquationData.Equation);
            return e.Evaluate(this, calculator);
        }

        

        /// <summary>
        /// Row-based evaluation: sRow and tRow select the rows to compare; operands bound to a
        /// group trait use the row index of that trait in the sample instead of sRow.
        /// </summary>
        public IEvaluationResult Dispatch(Evaluator e, int sRow, int tRow)
        {
            CalcResultList.Clear();
            foreach (var contentItem in EquationData.ColorValueList)
            {
                // Guards the Add in SetCalculateResult against a key that is already filled.
                if (!CalcResultList.ContainsKey(contentItem.Key))
                {
                   // no trait 
                    if (contentItem.Value.GroupTrait.IsNoTrait)
                    {
                        SetCalculateResult(e, sRow, tRow, contentItem);
                    }
                    else
                    {
                        // Row index of the group trait within the sample's trait list; only
                        // meaningful when the lookup succeeds.
                        int index;
                        // If the sample lacks a matching trait, the whole equation is reported as
                        // not available.
                        if (GetGroupTraintIndexIfContain(e, contentItem.Value.GroupTrait, out index))
                        {
                            SetCalculateResult(e, index, tRow, contentItem);
                        }else
                        {   
                            return NotAvailableEvaluationResult.TheInstance;
                        }
                    }
                    
                }
            }
            var calculator = new NcalcUserEquationCalculator();
            calculator.SetEquation(EquationData.Equation);
            return e.Evaluate(this, calculator, sRow, tRow);
        }

        /// <summary>
        /// Chooses the evaluation by operand type: colorimetric, multi-condition, then physical;
        /// any other kind is treated as not available.
        /// </summary>
        private void SetCalculateResult(Evaluator e, int sRow, int tRow, KeyValuePair<string, ListItemContent> contentItem)
        {
            IEvaluationResult result;
            // The order of the type checks decides which Evaluate overload an item implementing
            // several of these interfaces receives.
            var cal = contentItem.Value.Item as ICalcColorListItem;
            if (cal != null)
            {
                result = e.Evaluate(cal, sRow, tRow);
            }
            else
            {
                var cond = contentItem.Value.Item as IMultiConditionColorListItem;
                if (cond != null)
                {
                    result = e.Evaluate(cond, sRow, tRow);
                }
                else
                {
                    var phys = contentItem.Value.Item as PhysicalListItem;
                    // Physical items are evaluated without rows and only for the codes accepted by
                    // CanCalculatePhysicalItem.
                    if(phys != null && CanCalculatePhysicalItem(phys))
                    {
                        result = e.Evaluate(phys);
                    }else
                    {
                        result = NotAvailableEvaluationResult.TheInstance;
                    }
                }
            }

            // Only numeric results are stored; not-available or error results leave the key absent
            // from CalcResultList.
            NumericalEvaluationResult nres = result as NumericalEvaluationResult;
            if (nres != null)
            {
                CalcResultList.Add(contentItem.Key, nres.Value);
            }
        }

        /// <summary>
        /// Same type dispatch as SetCalculateResult, but calls the Evaluate overloads that take no
        /// rows.
        /// </summary>
        private void SetSingleCaluculateResult(Evaluator e, KeyValuePair<string, ListItemContent> contentItem)
        {
            IEvaluationResult result;
            var cal = contentItem.Value.Item as ICalcColorListItem;
            if (cal != null)
            {
                result = e.Evaluate(cal);
            }
            else
            {
                var cond = contentItem.Value.Item as IMultiConditionColorListItem;
                if (cond != null)
                {
                    result = e.Evaluate(cond);
                }
                else
                {
                    var phys = contentItem.Value.Item as PhysicalListItem;
                    if (phys != null && CanCalculatePhysicalItem(phys))
                    {
                        result = e.Evaluate(phys);
                    }
                    else
                    {
                        result = NotAvailableEvaluationResult.TheInstance;
                    }
                }
            }

            NumericalEvaluationResult nres = result as NumericalEvaluationResult;
            if (nres != null)
            {
                CalcResultList.Add(contentItem.Key, nres.Value);
            }
        }

        /// <summary>
        /// Shows the equation name, or the localized no-equation text when none is attached.
        /// </summary>
        public string DispString()
        {
            if(EquationData == null)
            {
                return TheGlobalization.Default.T(_noEquationString);
            }

            return EquationData.Name;
        }

        public string DispString_Selected()
        {
            if (EquationData == null)
            {
                return TheGlobalization.Default.T(_noEquationString);
            }

            return EquationData.Name;
        }

        public string DispString_SerialPrint()
        {
            if (EquationData == null)
            {
                return TheGlobalization.Default.T(_noEquationString_serialprint);
            }

            return EquationData.Name;
        }

        /// <summary>
        /// Fills the localized format's placeholder with the equation text, or with 1 when no
        /// equation is attached.
        /// </summary>
        public string DispString_InstrumentDisplay()
        {
            if (EquationData == null)
            {
                return String.Format(TheGlobalization.Default.T(_noEquationString_instrumentdisp), 1);
            }

            // The equation text, not its name, fills the placeholder.
            return String.Format(TheGlobalization.Default.T(_noEquationString_instrumentdisp), EquationData.Equation);
        }

        /// <summary>
        /// Two equation items are equal when their equations match in ID, name and formula,
        /// regardless of Id, scope or digits; any other item type is equal only when CompareTo
        /// returns 0.
        /// </summary>
        public bool Equals(IListItem other)
        {
            var listItem = other as UserEquationListItem;
            if(listItem != null)
            {
                return IsSameEquationListItem(listItem);
            }
            // For a non-equation item this reduces to same Id and same type name.
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Produces the same DTO as ToIListItemDTO, typed for callers that need the equation-item
        /// DTO.
        /// </summary>
        public IUserEquationListItemDTO ToDTO()
        {
            return new UserEquationListItemDTO_V1(this.Id, this.Scope, this.IsJudgeable, this.EquationData.ToDTO(), this.CalcResultList, this.DecimalDigit);
        }

        public IListItemDTO ToIListItemDTO()
        {
            return new UserEquationListItemDTO_V1(this.Id, this.Scope, this.IsJudgeable, this.EquationData.ToDTO(), this.CalcResultList, this.DecimalDigit);
        }

        /// <summary>
        /// Only the GU60 and Diff_DGU60 physical codes can be used as operands; other physical
        /// items become not available.
        /// </summary>
        private bool CanCalculatePhysicalItem(PhysicalListItem item)
        {
            var id = (ListItemCode)item.Id;
            if(id == ListItemCode.GU60 || id == ListItemCode.Diff_DGU60)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the row index of a group trait in the sample; returns false with index -1 when
        /// it is absent.
        /// </summary>
        private bool GetGroupTraintIndexIfContain(Evaluator e, GroupTrait trait, out int index)
        {
            // A sample without group traits can never satisfy a traited operand.
            if(e.Sample.Data.Traits.Type == GroupTraitType.None)
            {
                index = -1;
                return false;
            }
            // UV-condition traits match by group via UvCondition.IsSameGroup, taking the first
            // match in list order.
            if (trait.Property is UvCondition)
            {
                var t = e.Sample.Data.Traits.GroupTraits.FirstOrDefault(i => UvCondition.IsSameGroup(i.Property, trait.Property));
                if (t != null)
                {
                    index = e.Sample.Data.Traits.GroupTraits.IndexOf(t);
                    return true;
                }
                else
                {
                    index = -1;
                    return false;
                }
            }
            else
            {
                // Other traits must be contained in the sample's trait set, and their index is
                // looked up in GroupTraits.
                if(e.Sample.Data.Traits.Contains(trait))
                {
                    index = e.Sample.Data.Traits.GroupTraits.IndexOf(trait);
                    return true;
                }
                else
                {
                    index = -1;
                    return false;
                }
            }
        }

        /// <summary>
        /// Compares the equation's ID, name and formula text in that order, stopping at the first
        /// difference.
        /// </summary>
        private bool IsSameEquationListItem(UserEquationListItem other)
        {
            if(EquationData.ID != other.EquationData.ID)
            {
                return false;
            }
            if (EquationData.Name != other.EquationData.Name)
            {
                return false;
            }
            if (EquationData.Equation != other.EquationData.Equation)
            {
                return false;
            }
            return true;
        }
        public void SetDispstrSerialPrint(string dispstr)
        {            
        }
    }
}
