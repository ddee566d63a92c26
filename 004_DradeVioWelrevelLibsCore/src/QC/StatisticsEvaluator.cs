/*
 * Computes summary statistics (average, max, min, range, standard deviation, pass and fail counts
 * and rates) over a set of evaluations, once per row and once over each evaluation as a whole.
 * Evaluate builds a new list-item collection and runs EvaluateListItems. That method clears the
 * group-trait cache, fills the per-row results through StatisticsBankResults, then fills the
 * whole-evaluation results through StatisticsTotalResults. Both helpers keep nine dictionaries
 * keyed by list item, one per statistic, and return them as a map from StatisticsItem. The row
 * count and the recorded group traits come from the first evaluation.
 */
using DradeVio.Welrevel.Libs.Core.Calculation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.QC
{
	public class StatisticsEvaluator
	{
		/// <summary>
		/// Enumerated again on each use (Count, Any, First, foreach), so a lazily built sequence is
		/// re-run every time.
		/// </summary>
		private IEnumerable<Evaluation> _evaluations;

		/// <summary>
		/// Filled by each EvaluateListItems run with one trait per row, taken from the first
		/// evaluation, in row order.
		/// </summary>
		public List<GroupTrait> EvaluationGroupTraits { get; private set; }
		/// <summary>
		/// Maps (source row, target row) to a position in EvaluationGroupTraits; the bank pass
		/// always uses target row 0, so row 2 maps from key (2, 0) to index 2.
		/// </summary>
		public Dictionary<(int sRow, int tRow), int> EvaluationGroupTraitsIndex { get; private set; }

		public StatisticsEvaluator(IEnumerable<Evaluation> evaluations)
		{
			_evaluations = evaluations;
		}

		/// <summary>
		/// Needs at least two evaluations, every one with the same row count as the first and, row
		/// by row, a group trait equal to the first's. For example, evaluations with 3 and 4 rows
		/// give false, and a single evaluation gives false although the instance CanEvaluate
		/// accepts it.
		/// </summary>
		public static bool CanEvaluate(IReadOnlyCollection<Evaluation> evaluations)
		{
			if (2 <= evaluations.Count())
			{
				foreach (var eva in evaluations)
				{
					// The first element is also compared with itself, which always passes.
					if (eva.Rows != evaluations.ElementAt(0).Rows)
					{
						return false;
					}
					for (int rw = 0; rw < eva.Rows; ++rw)
					{
						if (!eva.GetGroupTrait(rw).Equals(evaluations.ElementAt(0).GetGroupTrait(rw)))
						{
							return false;
						}
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only checks for a non-empty sequence; row counts and group traits are not compared here.
		/// </summary>
		public bool CanEvaluate()
		{
			if (_evaluations.Count() == 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The items evaluated come from a ListItemCollection created with no arguments on each
		/// call.
		/// </summary>
		public StatisticsEvaluation Evaluate()
		{
			Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> totalResults;
			Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> bankResults;
			var listItems = new ListItemCollection();
			EvaluateListItems(listItems, out totalResults, out bankResults);

			return new StatisticsEvaluation(_evaluations, this, totalResults, bankResults);
		}

		public void EvaluateListItems(ListItemCollection items, out Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> totalResults, out Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> bankResults)
		{
			// The cache must be reset first: SetEvaluationGroupTrait uses Dictionary.Add, which
			// would throw on a repeated (row, 0) key if an earlier run's entries were kept.
			ClearCash();
			// With no evaluations the row count is 0, so the bank pass runs no rows and never
			// reaches the First() call inside its loop.
			int rows = _evaluations.Any() ? _evaluations.First().Rows : 0;
			bankResults = EvaluateSingleBank(items, rows);
			totalResults = EvaluateTotalResults(items);
		}

		private void ClearCash()
		{
			EvaluationGroupTraits = new List<GroupTrait>();
			EvaluationGroupTraitsIndex = new Dictionary<(int, int), int>();
		}

		/// <summary>
		/// For each row up to the first evaluation's row count, and for each list item, gathers the
		/// numerical results of every evaluation at that row and reduces them with
		/// CalcStatistics.Exec into the nine per-row statistics.
		/// </summary>
		private Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> EvaluateSingleBank(ListItemCollection items, int rows)
		{
			var bankResults = new StatisticsBankResults(rows);
			// Declared outside both loops, so it holds the decimal digit of the most recently seen
			// numerical result, which may come from an earlier item or row.
			var decimalDigit = 0;

			for (int rw = 0; rw < rows; ++rw)
			{
				// Row rw always lands at list position rw, because the cache was just cleared and
				// rows are visited in order.
				SetEvaluationGroupTrait(rw, 0, _evaluations.First().GetGroupTrait(rw));

				// Must come before every Add call for the row; the working dictionaries are null
				// until the first call and are replaced with new ones on each call.
				bankResults.BeginEachRowCalculation();

				foreach (var item in items.Items)
				{
					var infos = new List<(double value, Judgement judgement)>();
					foreach (var eva in _evaluations)
					{
						// An evaluation with fewer rows than the current index marks the item not
						// available. For example, with row counts 3, 3 and 2, at row 2 the third
						// evaluation writes this, and statistics from the other two overwrite it
						// later if their results are numerical.
						if (eva.Rows - 1 < rw)
						{
							bankResults.AddEvaluationResult(item, NotAvailableEvaluationResult.TheInstance);
							continue;
						}

						var result = eva.GetOrCalculateResult(rw, item);
						var res = result as NumericalEvaluationResult;
						if (res is not null)
						{
							infos.Add((res.Value, res.Judgement));
							decimalDigit = res.DecimalDigit;
						}
						else if (item is GroupTraitListItem)
						{
							// For a group-trait item, the first non-numerical result is copied
							// into all nine statistics and the remaining evaluations are skipped.
							bankResults.AddEvaluationResult(item, result);
							break;
						}
						else
						{
							// Other non-numerical results mark the item not available; a later
							// evaluation's numerical result still goes into infos.
							bankResults.AddEvaluationResult(item, NotAvailableEvaluationResult.TheInstance);
						}
					}
					// Property and group-trait items get no statistics and keep only what the loop
					// above wrote, which for a property whose results were all numerical is
					// nothing.
					if (item is PropertyListItem || item is GroupTraitListItem)
					{
						continue;
					}
					// No numerical value from any evaluation: every statistic for the item is not
					// available.
					if (infos.Count == 0)
					{
						bankResults.AddNotAvailable(item);
						continue;
					}
					var stData = CalcStatistics.Exec(infos);
					bankResults.AddStatisticsData(stData, item, decimalDigit);
				}

				// Stores this row's dictionaries at index rw; the next BeginEachRowCalculation
				// creates new ones, so rows never share entries.
				bankResults.EndEachRowCalculation(rw);
			}

			return bankResults.CreateStatisticsBankResults();
		}

		/// <summary>
		/// Performs the same reduction over whole-evaluation results (GetOrCalculateResult without
		/// a row). Non-numerical results are ignored, and property or group-trait items are not
		/// skipped here.
		/// </summary>
		private Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> EvaluateTotalResults(ListItemCollection items)
		{
			var totalResults = new StatisticsTotalResults();
			// As in the bank pass, this carries the last seen decimal digit across items.
			var decimalDigit = 0;

			foreach (var item in items.Items)
			{
				var infos = new List<(double value, Judgement judgement)>();
				foreach (var eva in _evaluations)
				{
					var result = eva.GetOrCalculateResult(item);
					var res = result as NumericalEvaluationResult;
					if (res is not null)
					{
						infos.Add((res.Value, res.Judgement));
						decimalDigit = res.DecimalDigit;
					}
				}
				if (infos.Count == 0)
				{
					totalResults.AddNotAvailable(item);
					continue;
				}
				var stData = CalcStatistics.Exec(infos);
				totalResults.AddStatisticsData(stData, item, decimalDigit);
			}
			var results = totalResults.CreateStatisticsTotalResults();

			return results;
		}

		/// <summary>
		/// Appends the trait and records its list index under (sRow, tRow); Dictionary.Add throws
		/// ArgumentException if that key is already present.
		/// </summary>
		private void SetEvaluationGroupTrait(int sRow, int tRow, GroupTrait groupTrait)
		{
			EvaluationGroupTraits.Add(groupTrait);
			EvaluationGroupTraitsIndex.Add((sRow, tRow), EvaluationGroupTraits.Count() - 1);
		}

		/// <summary>
		/// Per-row accumulator with nine working dictionaries for the current row and nine arrays
		/// holding one dictionary per row. For each row, call BeginEachRowCalculation, then the Add
		/// methods, then EndEachRowCalculation(row); call CreateStatisticsBankResults last.
		/// </summary>
		private class StatisticsBankResults
		{
			private Dictionary<IListItem, IEvaluationResult> _averageResults;
			private Dictionary<IListItem, IEvaluationResult> _maxResults;
			private Dictionary<IListItem, IEvaluationResult> _minResults;
			private Dictionary<IListItem, IEvaluationResult> _rangeResults;
			private Dictionary<IListItem, IEvaluationResult> _standardDeviationResults;
			private Dictionary<IListItem, IEvaluationResult> _passRateResults;
			private Dictionary<IListItem, IEvaluationResult> _passNumberResults;
			private Dictionary<IListItem, IEvaluationResult> _failRateResults;
			private Dictionary<IListItem, IEvaluationResult> _failNumberResults;

			private Dictionary<IListItem, IEvaluationResult>[] _averageBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _maxBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _minBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _rangeBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _standardDeviationBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _passRateBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _passNumberBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _failRateBankResults;
			private Dictionary<IListItem, IEvaluationResult>[] _failNumberBankResults;

			/// <summary>
			/// Arrays are sized to the row count; an entry stays null until EndEachRowCalculation
			/// stores that row.
			/// </summary>
			public StatisticsBankResults(int rows)
			{
				_averageBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_maxBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_minBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_rangeBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_standardDeviationBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_passNumberBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_passRateBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_failRateBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
				_failNumberBankResults = new Dictionary<IListItem, IEvaluationResult>[rows];
			}

			public void AddNotAvailable(IListItem item)
			{
				_averageResults[item] = new NotAvailableEvaluationResult();
				_maxResults[item] = new NotAvailableEvaluationResult();
				_minResults[item] = new NotAvailableEvaluationResult();
				_rangeResults[item] = new NotAvailableEvaluationResult();
				_standardDeviationResults[item] = new NotAvailableEvaluationResult();
				_passRateResults[item] = new NotAvailableEvaluationResult();
				_passNumberResults[item] = new NotAvailableEvaluationResult();
				_failNumberResults[item] = new NotAvailableEvaluationResult();
				_failRateResults[item] = new NotAvailableEvaluationResult();
			}

			/// <summary>
			/// The same result instance is stored under all nine statistics for the item.
			/// </summary>
			public void AddEvaluationResult(IListItem item, IEvaluationResult evaluationResult)
			{
				_averageResults[item] = evaluationResult;
				_maxResults[item] = evaluationResult;
				_minResults[item] = evaluationResult;
				_rangeResults[item] = evaluationResult;
				_standardDeviationResults[item] = evaluationResult;
				_passNumberResults[item] = evaluationResult;
				_passRateResults[item] = evaluationResult;
				_failRateResults[item] = evaluationResult;
				_failNumberResults[item] = evaluationResult;
			}

			public void BeginEachRowCalculation()
			{
				_averageResults = new Dictionary<IListItem, IEvaluationResult>();
				_maxResults = new Dictionary<IListItem, IEvaluationResult>();
				_minResults = new Dictionary<IListItem, IEvaluationResult>();
				_rangeResults = new Dictionary<IListItem, IEvaluationResult>();
				_standardDeviationResults = new Dictionary<IListItem, IEvaluationResult>();
				_passRateResults = new Dictionary<IListItem, IEvaluationResult>();
				_passNumberResults = new Dictionary<IListItem, IEvaluationResult>();
				_failNumberResults = new Dictionary<IListItem, IEvaluationResult>();
				_failRateResults = new Dictionary<IListItem, IEvaluationResult>();
			}

			/// <summary>
			/// Range is Max minus Min; for example, Max 5.2 and Min 4.8 give about 0.4 in double
			/// arithmetic. A NaN standard deviation, and any negative pass or fail count or rate,
			/// becomes not available. Counts are formatted with 0 decimal digits; rates use the
			/// given digit.
			/// </summary>
			public void AddStatisticsData(StatisticalData data, IListItem item, int decimalDigit)
			{
				_averageResults[item] = new NumericalEvaluationResult(data.Average, decimalDigit);
				_maxResults[item] = new NumericalEvaluationResult(data.Max, decimalDigit);
				_minResults[item] = new NumericalEvaluationResult(data.Min, decimalDigit);
				_rangeResults[item] = new NumericalEvaluationResult(data.Max - data.Min, decimalDigit);
				if (double.IsNaN(data.StandardDeviation))
				{
					_standardDeviationResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_standardDeviationResults[item] = new NumericalEvaluationResult(data.StandardDeviation, decimalDigit);
				}
				if (data.PassNumber < 0)
				{
					_passNumberResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_passNumberResults[item] = new NumericalEvaluationResult(data.PassNumber, 0);
				}
				if (data.PassRate < 0)
				{
					_passRateResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_passRateResults[item] = new NumericalEvaluationResult(data.PassRate, decimalDigit);
				}
				if (data.FailNumber < 0)
				{
					_failNumberResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_failNumberResults[item] = new NumericalEvaluationResult(data.FailNumber, 0);
				}
				if (data.FailRate < 0)
				{
					_failRateResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_failRateResults[item] = new NumericalEvaluationResult(data.FailRate, decimalDigit);
				}
			}

			public void EndEachRowCalculation(int row)
			{
				_averageBankResults[row] = _averageResults;
				_maxBankResults[row] = _maxResults;
				_minBankResults[row] = _minResults;
				_rangeBankResults[row] = _rangeResults;
				_standardDeviationBankResults[row] = _standardDeviationResults;
				_passRateBankResults[row] = _passRateResults;
				_passNumberBankResults[row] = _passNumberResults;
				_failNumberBankResults[row] = _failNumberResults;
				_failRateBankResults[row] = _failRateResults;
			}

			/// <summary>
			/// Returns the stored arrays themselves, keyed by statistic.
			/// </summary>
			public Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]> CreateStatisticsBankResults()
			{
				return new Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>[]>
				{
					{ StatisticsItem.Average, _averageBankResults },
					{ StatisticsItem.Max, _maxBankResults },
					{ StatisticsItem.Min, _minBankResults },
					{ StatisticsItem.Range, _rangeBankResults },
					{ StatisticsItem.StandardDeviation, _standardDeviationBankResults },
					{ StatisticsItem.PassRate, _passRateBankResults},
					{ StatisticsItem.PassNumber, _passNumberBankResults},
					{ StatisticsItem.FailRate, _failRateBankResults},
					{ StatisticsItem.FailNumber, _failNumberBankResults}
				};
			}
		}

		/// <summary>
		/// Whole-evaluation accumulator whose nine dictionaries are created once in the
		/// constructor, so no per-row calls are needed.
		/// </summary>
		private class StatisticsTotalResults
		{
			private Dictionary<IListItem, IEvaluationResult> _averageResults;
			private Dictionary<IListItem, IEvaluationResult> _maxResults;
			private Dictionary<IListItem, IEvaluationResult> _minResults;
			private Dictionary<IListItem, IEvaluationResult> _rangeResults;
			private Dictionary<IListItem, IEvaluationResult> _standardDeviationResults;
			private Dictionary<IListItem, IEvaluationResult> _passRateResults;
			private Dictionary<IListItem, IEvaluationResult> _passNumberResults;
			private Dictionary<IListItem, IEvaluationResult> _failRateResults;
			private Dictionary<IListItem, IEvaluationResult> _failNumberResults;

			public StatisticsTotalResults()
			{
				_averageResults = new Dictionary<IListItem, IEvaluationResult>();
				_maxResults = new Dictionary<IListItem, IEvaluationResult>();
				_minResults = new Dictionary<IListItem, IEvaluationResult>();
				_rangeResults = new Dictionary<IListItem, IEvaluationResult>();
				_standardDeviationResults = new Dictionary<IListItem, IEvaluationResult>();
				_passRateResults = new Dictionary<IListItem, IEvaluationResult>();
				_passNumberResults = new Dictionary<IListItem, IEvaluationResult>();
				_failRateResults = new Dictionary<IListItem, IEvaluationResult>();
				_failNumberResults = new Dictionary<IListItem, IEvaluationResult>();
			}

			public void AddNotAvailable(IListItem item)
			{
				_averageResults[item] = new NotAvailableEvaluationResult();
				_maxResults[item] = new NotAvailableEvaluationResult();
				_minResults[item] = new NotAvailableEvaluationResult();
				_rangeResults[item] = new NotAvailableEvaluationResult();
				_standardDeviationResults[item] = new NotAvailableEvaluationResult();
				_passRateResults[item] = new NotAvailableEvaluationResult();
				_passNumberResults[item] = new NotAvailableEvaluationResult();
				_failRateResults[item] = new NotAvailableEvaluationResult();
				_failNumberResults[item] = new NotAvailableEvaluationResult();
			}

			public void AddStatisticsData(StatisticalData data, IListItem item, int decimalDigit)
			{
				_averageResults[item] = new NumericalEvaluationResult(data.Average, decimalDigit);
				_maxResults[item] = new NumericalEvaluationResult(data.Max, decimalDigit);
				_minResults[item] = new NumericalEvaluationResult(data.Min, decimalDigit);
				_rangeResults[item] = new NumericalEvaluationResult(data.Max - data.Min, decimalDigit);
				// Unlike the bank version, a NaN standard deviation is stored here as a numerical
				// result, not as not available.
				_standardDeviationResults[item] = new NumericalEvaluationResult(data.StandardDeviation, decimalDigit);

				// As in the bank version, negative counts or rates become not available, and
				// counts use 0 decimal digits.
				if (data.PassNumber < 0)
				{
					_passNumberResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_passNumberResults[item] = new NumericalEvaluationResult(data.PassNumber, 0);
				}
				if (data.PassRate < 0)
				{
					_passRateResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_passRateResults[item] = new NumericalEvaluationResult(data.PassRate, decimalDigit);
				}
				if (data.FailNumber < 0)
				{
					_failNumberResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_failNumberResults[item] = new NumericalEvaluationResult(data.FailNumber, 0);
				}
				if (data.FailRate < 0)
				{
					_failRateResults[item] = new NotAvailableEvaluationResult();
				}
				else
				{
					_failRateResults[item] = new NumericalEvaluationResult(data.FailRate, decimalDigit);
				}
			}

			/// <summary>
			/// Returns the nine dictionaries themselves, keyed by statistic.
			/// </summary>
			public Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>> CreateStatisticsTotalResults()
			{
				return new Dictionary<StatisticsItem, Dictionary<IListItem, IEvaluationResult>>
				{
					{ StatisticsItem.Average, _averageResults },
					{ StatisticsItem.Max, _maxResults },
					{ StatisticsItem.Min, _minResults },
					{ StatisticsItem.Range, _rangeResults },
					{ StatisticsItem.StandardDeviation, _standardDeviationResults },
					{ StatisticsItem.PassRate, _passRateResults},
					{ StatisticsItem.PassNumber, _passNumberResults},
					{ StatisticsItem.FailRate, _failRateResults},
					{ StatisticsItem.FailNumber, _failNumberResults}
				};
			}
		}
	}
}
