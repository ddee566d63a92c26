/*
 * Converts skin-average evaluation results between two forms: in memory they are keyed by list
 * items, and on the wire they are version-1 DTOs. Each constructor flattens its dictionary into
 * two parallel lists, one of keys and one of doubles, and stores any non-numerical result as NaN.
 * ToDTO sends those lists. FromDTO checks the version and rebuilds a dictionary by pairing the
 * i-th item with the i-th value, turning NaN back into a "---" string result, then runs the same
 * constructor. A numerical result therefore survives a round trip as a number, while any other
 * result comes back as the "---" placeholder.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.DTO;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class SkinAverageBankResult
    {
        /// <summary>
        /// Parallel lists filled in the constructor: _value[i] belongs to _keys[i], both in the
        /// order the dictionary enumerates.
        /// </summary>
        List<IListItem> _keys = new List<IListItem>();
        List<double> _value = new List<double>();
        /// <summary>
        /// Only the first dictionary of the array is flattened, and an empty array throws
        /// IndexOutOfRangeException; later entries stay in BankResult but are never serialized.
        /// </summary>
        public SkinAverageBankResult(Dictionary<IListItem, IEvaluationResult>[] bankResult)
        {
            this.BankResult = bankResult;
            foreach (var result in bankResult[0])
            {
                _keys.Add(result.Key);
                // Results that are not a NumericalEvaluationResult, including null, become NaN so
                // both lists keep the same length.
                var r = result.Value as NumericalEvaluationResult;
                if (r != null)
                {
                    this._value.Add(r.Value);
                }
                else
                {
                    this._value.Add(double.NaN);
                }
            }
        }

        public Dictionary<IListItem, IEvaluationResult>[] BankResult { get; }

        public ISkinAverageBankResultDTO ToDTO()
        {
            return new SkinAverageBankResultDTO_V1(_keys.Select(x => x.ToIListItemDTO()).ToList(), this._value);
        }

        public static SkinAverageBankResult FromDTO(ISkinAverageBankResultDTO dto)
        {
            // Only version 1 is known; any other version, or a version-1 DTO of another class,
            // throws NotSupportedException.
            if (dto.Version == 1)
                return FromDTO_V1(dto);
            throw new System.NotSupportedException();
        }

        private static SkinAverageBankResult FromDTO_V1(ISkinAverageBankResultDTO dto)
        {
            SkinAverageBankResultDTO_V1 dto_v1 = dto as SkinAverageBankResultDTO_V1;
            if (dto_v1 != null)
            {
                // The rebuilt bank has exactly one dictionary, matching the single entry that
                // ToDTO writes.
                Dictionary< IListItem, IEvaluationResult>[] results = new Dictionary<IListItem, IEvaluationResult>[1];
                results[0] = new Dictionary<IListItem, IEvaluationResult>();
                for (int i = 0; i < dto_v1.SkinAverageBankListItems.Count; i++)
                {
                    // Items and values are matched by index, so SkinBankResults needs at least as
                    // many entries as there are items or the indexer throws; keys that compare
                    // equal make Add throw.
                    results[0].Add(IListItemModelerFromDTO.FromDTO(dto_v1.SkinAverageBankListItems[i], null),
                        GetIEvaluationResult(dto_v1.SkinBankResults)[i]);
                }
                return new SkinAverageBankResult(results);
            }
            else
                throw new System.NotSupportedException();
        }

        /// <summary>
        /// Example: [2.5, NaN] becomes a NumericalEvaluationResult of 2.5 with 4 as its second
        /// argument, followed by a StringEvaluationResult of "---".
        /// </summary>
        private static List<IEvaluationResult> GetIEvaluationResult(List<double> results)
        {
            var list = new List<IEvaluationResult>();
            foreach (var r in results)
            {
                if (!double.IsNaN(r))
                    list.Add(new NumericalEvaluationResult(r, 4));
                else
                    list.Add(new StringEvaluationResult("---"));
            }
            return list;
        }
    }
    public class SkinAverageTotalResult
    {
        List<IListItem> _keys = new List<IListItem>();
        List<double> _value = new List<double>();
        /// <summary>
        /// Same flattening as the bank result but over a single dictionary, so an empty dictionary
        /// yields empty lists instead of an exception.
        /// </summary>
        public SkinAverageTotalResult(Dictionary<IListItem, IEvaluationResult> totalResult)
        {
            this.TotalResult = totalResult;
            foreach (var result in totalResult)
            {
                _keys.Add(result.Key);
                var r = result.Value as NumericalEvaluationResult;
                if (r != null)
                {
                    this._value.Add(r.Value);
                }
                else
                {
                    this._value.Add(double.NaN);
                }
            }
        }

        public Dictionary<IListItem, IEvaluationResult> TotalResult { get; }

        public ISkinAverageTotalResultDTO ToDTO()
        {
            var list = new List<IListItemDTO>();
            foreach (var l in _keys)
            {
                list.Add(l.ToIListItemDTO());
            }
            return new SkinAverageTotalResultDTO_V1(list, this._value);
        }

        public static SkinAverageTotalResult FromDTO(ISkinAverageTotalResultDTO dto)
        {
            if (dto.Version == 1)
                return FromDTO_V1(dto);
            throw new System.NotSupportedException();
        }

        private static SkinAverageTotalResult FromDTO_V1(ISkinAverageTotalResultDTO dto)
        {
            SkinAverageTotalResultDTO_V1 dto_v1 = dto as SkinAverageTotalResultDTO_V1;
            if (dto_v1 != null)
            {
                Dictionary<IListItem, IEvaluationResult> results = new Dictionary<IListItem, IEvaluationResult>();
                // Entry i pairs item i with value i of Results; if Results is shorter than the
                // item list, the indexer throws ArgumentOutOfRangeException.
                for (int i = 0; i < dto_v1.SkinAverageTotalListItems.Count; i++)
                {
                    var evaluationResults = GetIEvaluationResult(dto_v1.Results);
                    results.Add(IListItemModelerFromDTO.FromDTO(dto_v1.SkinAverageTotalListItems[i], null), 
                        evaluationResults[i]);
                }
                return new SkinAverageTotalResult(results);
            }
            else
                throw new System.NotSupportedException();
        }

        private static List<IEvaluationResult> GetIEvaluationResult(List<double> results)
        {
            var list = new List<IEvaluationResult>();
            foreach (var r in results)
            {
                if (!double.IsNaN(r))
                    list.Add(new NumericalEvaluationResult(r, 4));
                else
                    list.Add(new StringEvaluationResult("---"));
            }
            return list;
        }
    }
}
