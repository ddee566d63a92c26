/*
 * Evaluates a measured sample against a target and derives per-item results and pass/fail
 * judgements. Initialize sets the sample, target, row-pairing strategy and optional judgement
 * rules. Evaluate then runs the judge items of the target's tolerances once per paired bank row
 * and once over all rows, folds the item judgements into one judgement per group trait plus a
 * row-free judgement, and combines them with the sample's visual judgement and, when a
 * signal-colour rule asks for it, a second pass over signal-colour items. EvaluateListItems
 * rebuilds a shared trait list and its (sRow, tRow) index, which the per-row judgement and trait
 * overloads read afterwards. Most calculation exceptions are caught and turned into error or
 * not-available results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selretec.ColorCore;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{

	/// <summary>
	/// サンプルと基準値を評価し、判定結果を取得します。
	/// </summary>
	public class Evaluator : IEvaluator
	{
		private Sample sample;
		private Target target;
		/// <summary>
		/// Decides which sample row pairs with each target row (GetCanEvaluateSampleRow) and
		/// whether a given row pair may be differenced (CanDiffEvaluate); it is null until
		/// Initialize runs.
		/// </summary>
		private IEvaluationStrategy _strategy;
		/// <summary>
		/// Stays null unless Initialize receives settings or SetSignalColorJudgementRule is called;
		/// when it reports signal colours to judge, Evaluate and the Judgement item run an extra
		/// pass over the rule's items.
		/// </summary>
		private SignalColorIndexRule _signalColorIndexRule;
		/// <summary>
		/// Filled by AddBankJudge by position: bank result i is keyed by _evaluationGroupTraits[i],
		/// so the two collections must come from the same pass and share one order.
		/// </summary>
		private Dictionary<GroupTrait, Judgement> _bankJudge;
		private Judgement _totalJudge;
		private Judgement _totalRowJudge;
		private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;
		/// <summary>
		/// One trait per evaluated row pairing, in the order the pairings were recorded (or
		/// re-sorted by sample row); replaced by a new instance on every EvaluateListItems call.
		/// </summary>
		private List<GroupTrait> _evaluationGroupTraits;
		/// <summary>
		/// Maps (sample row, target row) to a position in _evaluationGroupTraits. A -1 in the first
		/// slot marks a target row with no paired sample row, and -1 in the second slot marks a
		/// sample row with no target row.
		/// </summary>
		private Dictionary<(int, int), int> _evaluationGroupTraitsIndex;

		#region IEvaluator メンバ
		public Sample Sample { get => sample; private set => sample = value; }

		public Target Target { get => target; private set => target = value; }

		/// <summary>
		/// Colorを比較して取得した判定結果です。
		/// </summary>
		public Dictionary<GroupTrait, Judgement> BankJudge { get => _bankJudge; protected set => _bankJudge = value; }

		/// <summary>
		/// サンプルのVisual判定を含めた総合判定結果です。
		/// </summary>
		public Judgement TotalJudge { get => _totalJudge; protected set => _totalJudge = value; }

		/// <summary>
		/// サンプルのRowを含まない値を比較して取得した判定結果です。
		/// </summary>
		public Judgement TotalRowJudge { get => _totalRowJudge; protected set => _totalRowJudge = value; }

		/// <summary>
		/// トータル判定モードです。
		/// </summary>
		public TotalJudgementJudge.TotalJudgementRule TotalJudgementRule { get => _totalJudgementRule; protected set => _totalJudgementRule = value; }

		public List<GroupTrait> EvaluationGroupTraits { get => _evaluationGroupTraits; protected set => _evaluationGroupTraits = value; }
		public Dictionary<(int, int), int> EvaluationGroupTraitsIndex { get => _evaluationGroupTraitsIndex; protected set => _evaluationGroupTraitsIndex = value; }
		public IEvaluationStrategy Strategy => _strategy;

		/// <summary>
		/// The trait list and index stay null here; they are first created by ClearCash in
		/// Initialize or EvaluateListItems, so row lookups before either call fail.
		/// </summary>
		public Evaluator()
		{
			_bankJudge = new Dictionary<GroupTrait, Judgement>();
			_totalJudge = Judgement.NotApplicable;
			_totalRowJudge = Judgement.NotApplicable;
			_totalJudgementRule = TotalJudgementJudge.TotalJudgementRule.PrioritizeVisualJudgement;
		}

		/// <summary>
		/// Previous rules survive when judgementSettings is null, including a signal-colour rule
		/// set earlier. The judgement dictionary is replaced rather than cleared, so dictionaries
		/// already handed out keep their contents.
		/// </summary>
		public void Initialize(IEvaluationStrategy strategy, Sample sample, Target target, JudgementSettings judgementSettings = null)
		{
			this.sample = null;
			this.target = null;
			_strategy = null;
			// ClearCash assigns fresh list and dictionary instances, so a clone made by DeepClone
			// keeps the traits of the earlier run.
			ClearCash();

			this.sample = sample;
			this.target = target;
			_strategy = strategy;

			if (judgementSettings != null)
			{
				_signalColorIndexRule = judgementSettings.SignalColorIndexRule;
				_totalJudgementRule = judgementSettings.TotalJudgementRule;
			}
			_bankJudge = new Dictionary<GroupTrait, Judgement>();
			_totalJudge = Judgement.NotApplicable;
			_totalRowJudge = Judgement.NotApplicable;
		}

		public virtual Evaluation Evaluate()
		{
			// With no target there are no judge items, so the per-bank and total dictionaries come
			// back empty and every judgement derived from them is NotApplicable.
			ListItemCollection listItems = new ListItemCollection();
			if (this.Target != null)
			{
				listItems = this.Target.Tolerances.JudgeItems;
			}
			EvaluateListItems(listItems, out Dictionary<IListItem, IEvaluationResult> totalResult, out Dictionary<IListItem, IEvaluationResult>[] bankResults);

			// Must run after EvaluateListItems and before the signal-colour pass below, because it
			// pairs bankResults with the trait list that pass has just built.
			AddBankJudge(bankResults);

			// Worst case of the row-free item judgements: for example OK, Warning and
			// NotApplicable give Warning.
			_totalRowJudge = JudgeBank(GetItemsJudgeList(totalResult));

			if (this.Sample != null)
			{
				// With no sample, _totalJudge keeps the NotApplicable set by Initialize.
				if (_signalColorIndexRule != null && _signalColorIndexRule.IsExistSignalColorToJudge())
				{
					ListItemCollection signalColorItems = _signalColorIndexRule.GetSignalColorListItemCollectionByRule();
					List<Judgement> _signalColorJudge = new List<Judgement>();
					// This second call rebuilds the trait list and index from the signal-colour
					// items' rows; _bankJudge already holds the first pass's judgements, and the
					// snapshot below receives the rebuilt lists.
					EvaluateListItems(signalColorItems, out Dictionary<IListItem, IEvaluationResult> totalSignalColorResult, out Dictionary<IListItem, IEvaluationResult>[] bankSignalColorResults);

					for (int i = 0; i < bankSignalColorResults.GetLength(0); i++)
					{
						// One judgement per bank for the signal-colour items, passed to JudgeTotal
						// separately from the main judgement list.
						_signalColorJudge.Add(JudgeBank(GetItemsJudgeList(bankSignalColorResults[i])));
					}

					List<Judgement> allJudgeResult = _bankJudge.Values.ToList();
					allJudgeResult.Add(_totalRowJudge);
					// Adds the worst signal-colour judgement over all rows to the bank judgements
					// and the row-free judgement before the total is combined.
					allJudgeResult.Add(JudgeBank(GetItemsJudgeList(totalSignalColorResult)));
					_totalJudge = JudgeTotal(_totalJudgementRule, allJudgeResult, this.Sample.VisualJudgement, _signalColorJudge);
				}
				else
				{
					List<Judgement> allJudgeResult = _bankJudge.Values.ToList();
					allJudgeResult.Add(JudgeBank(GetItemsJudgeList(totalResult)));
					_totalJudge = JudgeTotal(_totalJudgementRule, allJudgeResult, this.Sample.VisualJudgement);
				}
			}

			// The evaluation stores a snapshot evaluator. That snapshot still shares the trait
			// lists with this instance.
			var evaluate = new Evaluation(this.Sample, this.Target, DeepClone(), totalResult, bankResults);
			return evaluate;
		}

		public virtual void EvaluateListItems(ListItemCollection items, out Dictionary<IListItem, IEvaluationResult> totalResults, out Dictionary<IListItem, IEvaluationResult>[] bankResults)
		{
			// Starts a new trait list and index; positions recorded by a previous pass are no
			// longer valid afterwards.
			ClearCash();

			int tRows = (this.Target != null) ? this.Target.Data.Traits.Count : 0;
			int sRows = (this.Sample != null) ? this.Sample.Data.Traits.Count : 0;

			// A target with one row (or none) takes the single-bank path, where every sample row
			// is compared with target row 0; two or more target rows let the strategy choose
			// pairs.
			if (tRows > 1)
			{
				bankResults = EvaluateMultiBankTarget(items, sRows, tRows);
			}
			else
			{
				bankResults = EvaluateSingleBankTarget(items, sRows);
			}
			// Row-free results are computed after the per-bank ones and do not depend on the trait
			// list.
			totalResults = EvaluateTotalResults(items);
		}

		/// <summary>
		/// Row-free entry for colour and K/S items. Only the multi-bank codes produce a value here;
		/// spectral items give an error result, and any other item type throws ArgumentException.
		/// </summary>
		public virtual IEvaluationResult Evaluate(ICalcColorListItem item)
		{
			if ((item is ColorListItem) || (item is KsListItem))
			{
				return EvaluateCalcColorListItem(item);
			}
			else if (item is SpectralListItem listItem)
			{
				return EvaluateSpectralListItem(listItem);
			}
			throw new ArgumentException();
		}
		/// <summary>
		/// Rebuilds _bankJudge from the supplied per-bank results and recombines them with the
		/// stored row-free judgement, without any signal-colour judgements. It relies on the trait
		/// list still having the order of the pass that produced bankResults, and it needs a
		/// non-null Sample.
		/// </summary>
		public void RefreshBankJudgement(Dictionary<IListItem, IEvaluationResult>[] bankResults)
		{
			AddBankJudge(bankResults);
			List<Judgement> allJudgeResult = _bankJudge.Values.ToList();
			allJudgeResult.Add(_totalRowJudge);
			_totalJudge = JudgeTotal(_totalJudgementRule, allJudgeResult, this.Sample.VisualJudgement);
		}

		/// <summary>
		/// Per-row entry; the actual routing by item code happens in the private
		/// EvaluateCalcColorListItem and EvaluateSpectralListItem overloads.
		/// </summary>
		public virtual IEvaluationResult Evaluate(ICalcColorListItem item, int sRow, int tRow)
		{
			if ((item is ColorListItem) || (item is KsListItem))
			{
				return EvaluateCalcColorListItem(item, sRow, tRow);
			}
			else if (item is SpectralListItem listItem)
			{
				return EvaluateSpectralListItem(listItem, sRow, tRow);
			}
			throw new ArgumentException();
		}

		/// <summary>
		/// A multi-condition item has no row-free value: the private handler returns an error
		/// result for it.
		/// </summary>
		public virtual IEvaluationResult Evaluate(IMultiConditionColorListItem item)
		{
			if (item is MultiConditionColorListItem)
			{
				return EvaluateMultiConditionCalcColorListItem(item);
			}
			throw new ArgumentException();
		}

		public virtual IEvaluationResult Evaluate(IMultiConditionColorListItem item, int sRow, int tRow)
		{
			if (item is MultiConditionColorListItem)
			{
				return EvaluateMultiConditionCalcColorListItem(item, sRow, tRow);
			}
			throw new ArgumentException();
		}

		/// <summary>
		/// Copies each named parameter value from the item's stored calculation results into the
		/// calculator before evaluating the equation. This overload catches only the two
		/// calculation exceptions, so a missing name in CalcResultList propagates.
		/// </summary>
		public virtual IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression)
		{
			try
			{
				foreach (KeyValuePair<string, ListItemContent> element in item.EquationData.ColorValueList)
				{
					expression.SetParamterValue(element.Key, item.CalcResultList[element.Key]);
				}
				return new NumericalEvaluationResult(expression.Evaluate(), item.DecimalDigit);
			}
			catch (CalcColorException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (WelrevelInvalidUserEquationException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
		}

		/// <summary>
		/// Same as the row-free version, but also attaches the target row's tolerance. A missing
		/// name in CalcResultList, or a target trait absent from the judgeable or tolerance tables,
		/// ends as a not-available result.
		/// </summary>
		public virtual IEvaluationResult Evaluate(UserEquationListItem item, IUserEquationCalculator expression, int sRow, int tRow)
		{
			try
			{
				foreach (KeyValuePair<string, ListItemContent> element in item.EquationData.ColorValueList)
				{
					expression.SetParamterValue(element.Key, item.CalcResultList[element.Key]);
				}
				NumericalEvaluationResult result = new NumericalEvaluationResult(expression.Evaluate(), item.DecimalDigit);
				// IsJudgeable(int) returns false for tRow -1, the marker for a sample row without
				// a target row.
				if (this.Target != null && IsJudgeable(tRow))
				{
					return AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(item));
				}
				return result;
			}
			catch (CalcColorException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (WelrevelInvalidUserEquationException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (KeyNotFoundException)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
		}

		/// <summary>
		/// Signal-colour items are judged by whether the sample lies inside the polygon built from
		/// the item's parameters under its observation condition.
		/// </summary>
		public virtual IEvaluationResult Evaluate(SignalColorListItem item)
		{
			JudgementOfPolygon judgementOfPolygon = new JudgementOfPolygon(item.SignalColorParameters, item.ObservationConditionItem);
			return judgementOfPolygon.JudgeSampleInsidePolygonFlow(this.Target, this.Sample);
		}

		public virtual IEvaluationResult Evaluate(SignalColorListItem item, int sRow, int tRow)
		{
			JudgementOfPolygon judgementOfPolygon = new JudgementOfPolygon(item.SignalColorParameters, item.ObservationConditionItem);
			return judgementOfPolygon.JudgeSampleInsidePolygonFlow(this.Target, this.Sample, sRow, tRow);
		}
		private IEvaluationResult EvaluateMultiConditionCalcColorListItem(IMultiConditionColorListItem item)
		{
			// A multi-condition comparison needs a row pair, so the row-free form has nothing to
			// compute.
			return ErrorEvaluationResult.TheInstance;
		}

		private IEvaluationResult EvaluateMultiConditionCalcColorListItem(IMultiConditionColorListItem calcColorListItem, int sRow, int tRow)
		{
			try
			{
				// The target is read at target row tRow and the sample at sample row sRow, each
				// under its own observation condition.
				if (CanDiffEvaluate(sRow, tRow))
				{
					return CalcColor.Calculate(this.Target.Data.GetCalculableData(tRow, calcColorListItem.PrimaryObservationConditionItem),
											this.Sample.Data.GetCalculableData(sRow, calcColorListItem.SecondaryObservationConditionItem),
											calcColorListItem.Id, calcColorListItem.PrimaryObservationConditionItem,
											calcColorListItem.SecondaryObservationConditionItem);
				}
				// Reached when the strategy or the data kinds do not allow comparing these two
				// rows.
				return NotAvailableEvaluationResult.TheInstance;
			}
			catch (CalcColorException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (CalculationNotAvailableApplicationException)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			catch (CalculationFailedApplicationException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
		}

		/// <summary>
		/// Takes effect at the next Evaluate or Judgement-item evaluation, which pass it to
		/// JudgeTotal.
		/// </summary>
		public void SetTotalJudgementRule(TotalJudgementJudge.TotalJudgementRule rule)
		{
			_totalJudgementRule = rule;
		}
		public void SetSignalColorJudgementRule(SignalColorIndexRule rule)
		{
			_signalColorIndexRule = rule;
		}
		/// <summary>
		/// The copy is initialised without judgement settings and then receives the current rules.
		/// The judgement dictionary is copied. The lists are assigned, not copied, so both
		/// evaluators reference the same list instances.
		/// </summary>
		public virtual IEvaluator DeepClone()
		{
			Evaluator copyEvaluation = new Evaluator();
			// Initialize resets the judgements and replaces the trait lists, so the fields set
			// below must be assigned after it.
			copyEvaluation.Initialize(_strategy, this.Sample, this.Target);
			copyEvaluation.BankJudge = new Dictionary<GroupTrait, Judgement>(this._bankJudge);
			copyEvaluation.TotalJudge = this._totalJudge;
			copyEvaluation.TotalRowJudge = this._totalRowJudge;
			copyEvaluation.TotalJudgementRule = this._totalJudgementRule;
			copyEvaluation.EvaluationGroupTraits = this.EvaluationGroupTraits;
			copyEvaluation.EvaluationGroupTraitsIndex = this.EvaluationGroupTraitsIndex;
			copyEvaluation._signalColorIndexRule = this._signalColorIndexRule;
			return copyEvaluation;
		}

		#endregion

		#region メンバ
		private void AddBankJudge(Dictionary<IListItem, IEvaluationResult>[] bankResults)
		{
			// The dictionary is cleared in place rather than replaced. Clones made through
			// DeepClone hold their own copy and are not affected.
			_bankJudge.Clear();
			for (int i = 0; i < bankResults.GetLength(0); i++)
			{
				// Dictionary.Add throws if two positions of the trait list hold equal traits, and
				// an index past the end of the trait list throws as well.
				_bankJudge.Add(_evaluationGroupTraits[i], JudgeBank(GetItemsJudgeList(bankResults[i])));
			}
		}

		/// <summary>
		/// Row-free colour values exist only for the multi-bank codes (gloss, opacity and haze
		/// families); every other code returns an error result. Calculation failures map to error
		/// and 'not available' exceptions map to a not-available result.
		/// </summary>
		private IEvaluationResult EvaluateCalcColorListItem(ICalcColorListItem item)
		{
			try
			{
				if (NeedMultiBankData(item.Id))
				{
					return EvaluateCalcColorListItemWithMultiBank(item);
				}

				return ErrorEvaluationResult.TheInstance;
			}
			catch (CalcColorException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (CalculationNotAvailableApplicationException)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			catch (CalculationFailedApplicationException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
		}

		/// <summary>
		/// The checks run in a fixed order and the first match wins. A negative IsGanzItem or
		/// blackness code is also a difference code (negative id), but it reaches its own handler
		/// before the generic ColorDiffEvaluate; anything unmatched is computed as an absolute
		/// value of the sample row.
		/// </summary>
		private IEvaluationResult EvaluateCalcColorListItem(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			try
			{
				if (NeedMultiAngleData(calcColorListItem.Id))
				{
					return EvaluateCalcColorListItemWithMultiAngle(calcColorListItem, sRow, tRow);
				}

				if (NeedMultiBankData(calcColorListItem.Id))
				{
					return EvaluateCalcColorListItemWithMultiBank(calcColorListItem, sRow, tRow);
				}

				if (IsColorimetric(calcColorListItem.Id))
				{
					return EvaluateColorimetricItem(calcColorListItem, sRow, tRow);
				}

				if (IsGanzItem(calcColorListItem))
				{
					return EvaluateGanzItem(calcColorListItem, sRow, tRow);
				}

				if (IsBlacknessItem(calcColorListItem))
				{
					return EvaluateBlacknessItem(calcColorListItem, sRow, tRow);
				}

				if (IsDiffEvaluateItem(calcColorListItem))
				{
					return ColorDiffEvaluate(calcColorListItem, sRow, tRow);
				}
				if (IsITAItem(calcColorListItem))
				{
					return EvaluateITAItem(calcColorListItem, sRow);
				}

				// Absolute value of the sample row alone; the target is passed only so the item
				// can build its calculation parameters.
				return CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
											calcColorListItem.Id, 
											calcColorListItem.ObservationConditionItem,
											calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
			}
			catch (CalcColorException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			catch (CalculationNotAvailableApplicationException)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			catch (CalculationFailedApplicationException)
			{
				return ErrorEvaluationResult.TheInstance;
			}
		}

		private bool NeedMultiBankData(int id)
		{
			// Each family is listed with both signs, so the absolute value and the difference item
			// of a code are routed the same way.
			if (id == (int)ListItemCode.Gloss_8deg ||
				id == -(int)ListItemCode.Gloss_8deg ||
				id == -(int)ListItemCode.OpacityDifference ||
				id == -(int)ListItemCode.OpacityDifference2 ||
				id == (int)ListItemCode.OpacityDifference ||
				id == (int)ListItemCode.OpacityDifference2 ||
				id == -(int)ListItemCode.Hazeдpercent ||
				id == -(int)ListItemCode.Hazeд ||
				id == (int)ListItemCode.Hazeдpercent ||
				id == (int)ListItemCode.Hazeд)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Multi-bank codes combine several banks of one measurement, so the calculations below use
		/// the whole bank list (GetCalculableDataList) rather than row sRow; the rows only decide
		/// whether differencing is allowed and which tolerance applies.
		/// </summary>
		private IEvaluationResult EvaluateCalcColorListItemWithMultiBank(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			// あり、なし判定
			if (!HasValidGroupTrait(this.Sample.Data, calcColorListItem.Id))
			{
				// This and the other CalculationNotAvailableApplicationException throws here are
				// caught by EvaluateCalcColorListItem and returned as a not-available result.
				throw new CalculationNotAvailableApplicationException("MSG2011", "");
			}
			// サンプルのデータ有無判定
			if ((calcColorListItem.Id == ListItemCode.Gloss_8deg.ToValue()) && !this.Sample.Data.HasSpectrumData())
			{
				// Only the positive gloss code needs spectral data on the sample at this point;
				// the difference code is checked against both sides further down.
				return NotAvailableEvaluationResult.TheInstance;
			}
			if (IsDiffEvaluateItem(calcColorListItem))
			{
				if (!CanDiffEvaluate(sRow, tRow))
				{
					throw new CalculationNotAvailableApplicationException("MSG2012", "");
				}
				else
				{
					// あり、なし判定
					if (!HasValidGroupTrait(this.Target.Data, calcColorListItem.Id))
					{
						throw new CalculationNotAvailableApplicationException("MSG2011", "");
					}
					// 基準値のデータ有無判定
					if ((calcColorListItem.Id == ListItemCode.Gloss_8deg.ToValue()) && !this.Target.Data.HasSpectrumData())
					{
						return NotAvailableEvaluationResult.TheInstance;
					}

					IEvaluationResult result;
					if (IsHaze(calcColorListItem.Id))
					{
						// Haze uses its own data list builder for both sides, taken with the
						// item's observation condition.
						result =  CalcColor.Calculate(this.Target.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem),
													this.Sample.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem),
													calcColorListItem.Id, 
													calcColorListItem.ObservationConditionItem,
													calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
					}
					else if (calcColorListItem.Id == -ListItemCode.Gloss_8deg.ToValue())
					{
						//光沢はbankのT値A値をコピーして差分を取る
						var glossG = calcColorListItem as ColorListItem;
						// The gloss difference computes the positive gloss code for each side and
						// subtracts: a sample value of 52.3 and a target of 50.0 give 2.3. Either
						// side not being numerical gives a not-available result.
						var glossS = CalcColor.Calculate(this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
												(int)ListItemCode.Gloss_8deg,
												glossG.ObservationConditionItem,
												glossG.GetCalcParam(this.Target, this.Sample)) as NumericalEvaluationResult;
						var glossT = CalcColor.Calculate(this.Target.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
												 (int)ListItemCode.Gloss_8deg,
												 glossG.ObservationConditionItem,
												 glossG.GetCalcParam(this.Target, this.Sample)) as NumericalEvaluationResult;
						if (glossT != null && glossS != null)
						{
							// This branch returns at once, so the tolerance step below is not
							// applied to the gloss difference in the per-row form.
							return new NumericalEvaluationResult(glossS.Value - glossT.Value, calcColorListItem.DecimalDigit);
						}
						return new NotAvailableEvaluationResult();
					}
					else
					{
						result = CalcColor.Calculate(this.Target.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
													this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
													calcColorListItem.Id, 
													calcColorListItem.ObservationConditionItem,
													calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
					}

					// Tolerance comes from the tolerances of target row tRow's trait, and only
					// when that trait and the item are judgeable.
					if (this.IsJudgeable(calcColorListItem, tRow))
					{
						result = AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(calcColorListItem));
					}

					return result;
				}
			}
			else
			{
				if (IsHaze(calcColorListItem.Id))
				{
					return CalcColor.Calculate(this.Sample.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem), calcColorListItem.Id, calcColorListItem.ObservationConditionItem, calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
				}
				return CalcColor.Calculate(this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
										calcColorListItem.Id, 
										calcColorListItem.ObservationConditionItem,
										calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
			}
		}

		/// <summary>
		/// Row-free counterpart of the method above. It checks differencing only by data kind,
		/// without the strategy, and judges against the target's total tolerance set instead of a
		/// per-trait one; calculation parameters are built without a row.
		/// </summary>
		private IEvaluationResult EvaluateCalcColorListItemWithMultiBank(ICalcColorListItem calcColorListItem)
		{
			// The gloss, haze and generic branches call methods on this cast result, so the
			// row-free path expects a ColorListItem.
			var item = calcColorListItem as ColorListItem;
			// あり、なし判定
			if (!HasValidGroupTrait(this.Sample.Data, calcColorListItem.Id))
			{
				throw new CalculationNotAvailableApplicationException("MSG2011", "");
			}
			// サンプルのデータ有無判定
			if ((calcColorListItem.Id == ListItemCode.Gloss_8deg.ToValue()) && !this.Sample.Data.HasSpectrumData())
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			if (IsDiffEvaluateItem(calcColorListItem))
			{
				if (!CanDiffEvaluate())
				{
					throw new CalculationNotAvailableApplicationException("MSG2012", "");
				}
				else
				{
					// あり、なし判定
					if (!HasValidGroupTrait(this.Target.Data, calcColorListItem.Id))
					{
						throw new CalculationNotAvailableApplicationException("MSG2011", "");
					}
					// 基準値のデータ有無判定
					if ((calcColorListItem.Id == ListItemCode.Gloss_8deg.ToValue()) && !this.Target.Data.HasSpectrumData())
					{
						return NotAvailableEvaluationResult.TheInstance;
					}

					IEvaluationResult result;
					if (calcColorListItem.Id == -ListItemCode.Gloss_8deg.ToValue())
					{
						//光沢はbankのT値A値をコピーして差分を取る
						var glossS = CalcColor.Calculate(this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
												(int)ListItemCode.Gloss_8deg,
												calcColorListItem.ObservationConditionItem,
												item.GetCalcParam(this.Target, this.Sample)) as NumericalEvaluationResult;
						var glossT = CalcColor.Calculate(this.Target.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
												(int)ListItemCode.Gloss_8deg,
												calcColorListItem.ObservationConditionItem,
												item.GetCalcParam(this.Target, this.Sample)) as NumericalEvaluationResult;
						if (glossT != null && glossS != null)
						{
							// Unlike the per-row form, the gloss difference here continues to the
							// total-tolerance judgement below.
							result = new NumericalEvaluationResult(glossS.Value - glossT.Value, calcColorListItem.DecimalDigit);
						}
						else
						{
							return new NotAvailableEvaluationResult();
						}
					}
					else if (IsHaze(calcColorListItem.Id))
					{
						result = CalcColor.Calculate(this.Target.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem),
													this.Sample.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem),
													calcColorListItem.Id,
													calcColorListItem.ObservationConditionItem,
													item.GetCalcParam(this.Target, this.Sample));
					}
					else
					{
						result = CalcColor.Calculate(this.Target.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
													this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
													calcColorListItem.Id, 
													calcColorListItem.ObservationConditionItem,
													item.GetCalcParam(this.Target, this.Sample));
					}

					if (this.IsJudgeable(calcColorListItem))
					{
						result = AddJudgetoItemResult(result, this.Target.Tolerances.TotalTolerance.TryGetTolerance(calcColorListItem));
					}

					return result;
				}
			}
			else
			{
				if (IsHaze(calcColorListItem.Id))
				{
					return CalcColor.Calculate(this.Sample.Data.GetHazeCalculableDataList(calcColorListItem.ObservationConditionItem), calcColorListItem.Id, calcColorListItem.ObservationConditionItem, item.GetCalcParam(this.Target, this.Sample));
				}
				return CalcColor.Calculate(this.Sample.Data.GetCalculableDataList(calcColorListItem.ObservationConditionItem),
										calcColorListItem.Id, 
										calcColorListItem.ObservationConditionItem,
										item.GetCalcParam(this.Target, this.Sample));
			}
		}

		/// <summary>
		/// Checks that the measurement has the banks a multi-bank code needs: gloss needs an Sce
		/// bank in both the given data and the sample's data, while opacity and haze each need a
		/// white-backing and a black-backing bank. Codes outside these families throw, and the
		/// caller turns that into a not-available result.
		/// </summary>
		private bool HasValidGroupTrait(MeasuredData measuredData, int id)
		{
			if (id == (int)ListItemCode.Gloss_8deg ||
				id == -(int)ListItemCode.Gloss_8deg)
			{
				return measuredData.Traits.Contains(GroupTrait.Sce) && this.Sample.Data.Traits.Contains(GroupTrait.Sce);
			}
			// isOpacityDifference
			if (id == (int)ListItemCode.OpacityDifference ||
				id == (int)ListItemCode.OpacityDifference2 ||
				id == -(int)ListItemCode.OpacityDifference ||
				id == -(int)ListItemCode.OpacityDifference2)
			{
				return measuredData.Traits.Contains(new GroupTrait(OpacityBacking.WhiteBack)) && measuredData.Traits.Contains(new GroupTrait(OpacityBacking.BlackBack));
			}
			if (id == (int)ListItemCode.Hazeдpercent ||
				id == (int)ListItemCode.Hazeд ||
				id == -(int)ListItemCode.Hazeдpercent ||
				id == -(int)ListItemCode.Hazeд)
			{
				return measuredData.Traits.Contains(new GroupTrait(HazeBacking.WhiteBack)) && measuredData.Traits.Contains(new GroupTrait(HazeBacking.BlackBack));
			}
			//Bank間判定で使う項目以外が来たのだとしたら、どこのバグだ
			throw new CalculationNotAvailableApplicationException("MSG1529", "");
		}

		/// <summary>
		/// Matches both signs of both haze codes, the same set as in NeedMultiBankData and
		/// HasValidGroupTrait.
		/// </summary>
		private bool IsHaze(int id)
		{
			if (id == (int)ListItemCode.Hazeдpercent ||
				id == (int)ListItemCode.Hazeд ||
				id == -(int)ListItemCode.Hazeдpercent ||
				id == -(int)ListItemCode.Hazeд)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Multi-angle codes take several geometry rows from each measurement via ExtractData. A
		/// difference uses target row tRow both for the target data and for the angle parameter,
		/// while an absolute value uses sample row sRow.
		/// </summary>
		private IEvaluationResult EvaluateCalcColorListItemWithMultiAngle(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			IReadOnlyList<ICalculableData> sampleData = ExtractData(calcColorListItem, this.Sample.Data, sRow);

			if (IsDiffEvaluateItem(calcColorListItem))
			{
				if (!CanDiffEvaluate(sRow, tRow))
				{
					throw new CalculationNotAvailableApplicationException("MSG2012", "");
				}

				// CreateCalcParam turns the row into a measurement angle, for example row 3 into
				// 45.
				IEvaluationResult result = CalcColor.Calculate(ExtractData(calcColorListItem, this.Target.Data, tRow),
															sampleData,
															calcColorListItem.Id,
															calcColorListItem.ObservationConditionItem,
															CreateCalcParam(calcColorListItem.Id, tRow));

				if (this.IsJudgeable(calcColorListItem, tRow))
				{
					result = AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(calcColorListItem));
				}

				return result;
			}
			else
			{
				return CalcColor.Calculate(sampleData,
											calcColorListItem.Id,
											calcColorListItem.ObservationConditionItem,
											CreateCalcParam(calcColorListItem.Id, sRow));
			}
		}

		/// <summary>
		/// The difference is not calculated as one code; each side's positive value is computed
		/// with its own GG coefficients from its own row, and the sample value minus the target
		/// value is returned. For example 4.2 for the sample and 3.5 for the target give 0.7.
		/// </summary>
		private IEvaluationResult EvaluateGanzItem(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			// 色差
			if (IsDiffEvaluateItem(calcColorListItem))
			{
				if (!CanDiffEvaluate(sRow, tRow))
				{
					throw new CalculationNotAvailableApplicationException("MSG2012", "");
				}


				// The difference is refused when either side's row was not measured under a UV
				// cut or adjust condition. Both sides must carry Ganz-Griesser coefficients.
				if (!IsGroupTraitUvAdjust(this.Target.Data, tRow) || !IsGroupTraitUvAdjust(this.Sample.Data, sRow))
				{
					return new NotAvailableEvaluationResult();
				}
				if (!HasGGCoef(this.Target.Data, tRow) || !HasGGCoef(this.Sample.Data, sRow))
				{
					return new NotAvailableEvaluationResult();
				}
				IEvaluationResult resultTarget;
				IEvaluationResult resultSample;
				// The inner else covers only the other negative IsGanzItem code, since positive
				// codes take the outer else branch.
				if (calcColorListItem.Id == -(int)ListItemCode.HunterYIRen)
				{
					resultTarget = CalcColor.Calculate(this.Target.Data.GetCalculableData(tRow, calcColorListItem.ObservationConditionItem), 
													(int)ListItemCode.HunterYIRen,
													calcColorListItem.ObservationConditionItem, 
													CreateCalcParam((int)ListItemCode.HunterYIRen, tRow, this.Target.Data));
					resultSample = CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
													(int)ListItemCode.HunterYIRen,
													calcColorListItem.ObservationConditionItem, 
													CreateCalcParam((int)ListItemCode.HunterYIRen, sRow, this.Sample.Data));
				}
				else //YI(I)ren
				{
					resultTarget = CalcColor.Calculate(this.Target.Data.GetCalculableData(tRow, calcColorListItem.ObservationConditionItem),
													(int)ListItemCode.HunterYIREN,
													calcColorListItem.ObservationConditionItem,
													CreateCalcParam((int)ListItemCode.HunterYIREN, tRow, this.Target.Data));
					resultSample = CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
													(int)ListItemCode.HunterYIREN,
													calcColorListItem.ObservationConditionItem,
													CreateCalcParam((int)ListItemCode.HunterYIREN, sRow, this.Sample.Data));
				}

				// A non-numerical result on either side, such as not available or error, gives a
				// not-available difference.
				if (resultTarget is NumericalEvaluationResult target && resultSample is NumericalEvaluationResult sample)
				{
					IEvaluationResult result = new NumericalEvaluationResult(sample.Value - target.Value, calcColorListItem.DecimalDigit);
					if (this.IsJudgeable(calcColorListItem, tRow))
					{
						result = AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]]
							.TryGetTolerance(calcColorListItem));
					}
					return result;
				}
				return new NotAvailableEvaluationResult();
			}
			else
			{
				// An absolute value needs the same UV and GG conditions on the sample row alone.
				if (!IsGroupTraitUvAdjust(this.Sample.Data, sRow))
				{
					return new NotAvailableEvaluationResult();
				}
				if (!HasGGCoef(this.Sample.Data, sRow))
				{
					return new NotAvailableEvaluationResult();
				}
					return CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
											calcColorListItem.Id, 
											calcColorListItem.ObservationConditionItem, 
											CreateCalcParam(calcColorListItem.Id, sRow, this.Sample.Data));
			}
		}

		/// <summary>
		/// Blackness is computed only when the sample row's spectrum records a geometry of 45/0 or
		/// de:8; any other geometry gives not available, and a null geometry property gives an
		/// error. Only the sample's geometry is checked, also for the difference code.
		/// </summary>
		private IEvaluationResult EvaluateBlacknessItem(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			// Rows come from Spectrums, so a measurement with no spectra cannot supply one.
			if (!this.Sample.Data.Spectrums.Any())
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			if (!this.Sample.Data.Spectrums[sRow].Properties.ContainsKey(PropertyCode.Geometry))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			IProperty geometry = this.Sample.Data.Spectrums[sRow].Properties[PropertyCode.Geometry];
			if (geometry == null)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			switch (((Geometry)geometry).Value)
			{
				case GeometryEnum.Geo_45_0:
				case GeometryEnum.Geo_de8:
					if (IsDiffEvaluateItem(calcColorListItem))
					{
						return ColorDiffEvaluate(calcColorListItem, sRow, tRow);
					}

					return CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
											calcColorListItem.Id,
											calcColorListItem.ObservationConditionItem,
											calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));
			}
			return NotAvailableEvaluationResult.TheInstance;
		}

		/// <summary>
		/// A row counts as UV-adjusted when its bank's UV condition, or its trait, is one of
		/// Cut400N, Cut400L, Cut420N, Cut420L or Adjust. Rows past the end of Banks give false.
		/// </summary>
		private bool IsGroupTraitUvAdjust(MeasuredData data, int row)
		{
			// 自動感色オフセットの算出に使用するRowかどうかを判定する
			if (data.Banks.Count - 1 < row)
			{
				return false;
			}
			if (data.Traits[row].IsNoTrait)
			{
				// A row without a trait is read from the sole bank; Single throws if Banks holds
				// more than one element.
				if (data.Banks.Single() is Spectrum noTrait)
				{
					if (!noTrait.Properties.TryGetValue(PropertyCode.UVCondition, out IProperty noTraitProperty))
					{
						return false;
					}
					if (noTraitProperty is UvCondition noTraitCondition)
					{
						return noTraitCondition.Value == UvConditionEnum.Cut400N || noTraitCondition.Value == UvConditionEnum.Cut400L ||
							   noTraitCondition.Value == UvConditionEnum.Cut420N || noTraitCondition.Value == UvConditionEnum.Cut420L ||
							   noTraitCondition.Value == UvConditionEnum.Adjust;
					}
				}
				return false;
			}
			// For Sci and Sce traits the UV condition is stored as a property of the bank's
			// spectrum, not in the trait.
			if (data.Traits[row].Equals(GroupTrait.Sci) || data.Traits[row].Equals(GroupTrait.Sce))
			{
				if (data.Banks[row] is Spectrum trait)
				{
					if (!trait.Properties.TryGetValue(PropertyCode.UVCondition, out IProperty traitProperty))
					{
						return false;
					}
					if (traitProperty is UvCondition condition)
					{
						return condition.Value == UvConditionEnum.Cut400N || condition.Value == UvConditionEnum.Cut400L ||
							   condition.Value == UvConditionEnum.Cut420N || condition.Value == UvConditionEnum.Cut420L ||
							   condition.Value == UvConditionEnum.Adjust;
					}
				}
				return false;
			}
			// Other traits carry the UV condition themselves, so the trait is compared with the
			// five accepted UV traits.
			return data.Traits[row].Equals(new GroupTrait(UvCondition.Cut400N)) ||
				   data.Traits[row].Equals(new GroupTrait(UvCondition.Cut420N)) ||
				   data.Traits[row].Equals(new GroupTrait(UvCondition.Cut400L)) ||
				   data.Traits[row].Equals(new GroupTrait(UvCondition.Cut420L)) ||
				   data.Traits[row].Equals(new GroupTrait(UvCondition.Adjust));
		}

		/// <summary>
		/// True only when row's bank is a Spectrum whose GanzAndGriesser property holds a
		/// GGOutputParameter; ConvertGGparam reads the same property.
		/// </summary>
		private bool HasGGCoef(MeasuredData data, int row)
		{
			// GGCoefがあるかどうかを判定する
			if (data.Banks.Count - 1 < row)
			{
				return false;
			}
			if (data.Banks[row] is Spectrum spectrum)
			{
				// ColorBankは絶対になし
				if (spectrum.Properties.TryGetValue(PropertyCode.GanzAndGriesser, out IProperty ggCoef))
				{
					if ((ggCoef as GanzGriesserCoefficient).Value is UV.GGOutputParameter)
					{
						return true;
					}
				}
			}
			return false;
		}

		private IReadOnlyList<ICalculableData> ExtractData(ICalcColorListItem calcColorListItem, MeasuredData measuredData, int row)
		{
			// Covers the same code set as NeedMultiAngleData, so every code routed here matches
			// one branch; the empty list at the end serves other codes.
			if (calcColorListItem.Id == (int)ListItemCode.FF || calcColorListItem.Id == -(int)ListItemCode.FF)
			{
				return ExtractDataForFF(measuredData, row, calcColorListItem.ObservationConditionItem);
			}
			if (calcColorListItem.Id == -(int)ListItemCode.DIN6175_2_CH || calcColorListItem.Id == -(int)ListItemCode.DIN6175_2_H)
			{
				return ExtractDataForDIN6175(measuredData, row, calcColorListItem.ObservationConditionItem);
			}
			if (calcColorListItem.Id == -(int)ListItemCode.Audi2000_ΔE || calcColorListItem.Id == -(int)ListItemCode.Audi2000_ΔEc
				|| calcColorListItem.Id == -(int)ListItemCode.Audi2000_ΔL || calcColorListItem.Id == -(int)ListItemCode.Audi2000_ΔLc
				|| calcColorListItem.Id == -(int)ListItemCode.Audi2000_Category || calcColorListItem.Id == -(int)ListItemCode.Audi2000_Categoryc)
			{
				return ExtractDataForAudi2000(measuredData, row, calcColorListItem.ObservationConditionItem);
			}
			return new List<ICalculableData>();
		}

		/// <summary>
		/// Picks the 15°, 45° and 110° geometries for the measurement's layout. In the left-right
		/// layout rows 0 to 5 read the left side and later rows the right, so row 7 reads the
		/// right-hand geometries. Any missing geometry, or another layout, throws a not-available
		/// exception.
		/// </summary>
		private IReadOnlyList<ICalculableData> ExtractDataForFF(MeasuredData measuredData, int row, ObservationConditionItem observationCondition)
		{
			List<ICalculableData> calculableDataList = new List<ICalculableData>();
			List<GroupTrait> targetGeometryList = new List<GroupTrait>();
			if (measuredData.Traits.Type == GroupTraitType.Multi6AngleDP)
			{
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_DP));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_DP));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_DP));
			}
			else if (measuredData.Traits.Type == GroupTraitType.Multi6AngleL)
			{
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_Left));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_Left));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_Left));
			}
			else if (measuredData.Traits.Type == GroupTraitType.Multi6AngleLR)
			{
				if (row < 6)
				{
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_Left));
				}
				else
				{
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_Right));
				}
			}
			else if (measuredData.Traits.Type == GroupTraitType.Multi3Angle)
			{
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_ma25));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_ma45));
				targetGeometryList.Add(new GroupTrait(Geometry.Geo_ma75));
			}
			else
			{
				throw new CalculationNotAvailableApplicationException("MSG2023", "");
			}

			// Order of the returned list follows targetGeometryList, not the order of rows in the
			// measurement.
			foreach (GroupTrait trait in targetGeometryList)
			{
				if (measuredData.TryGetIndexFromTraits(trait, out int extractedIndex))
				{
					calculableDataList.Add(measuredData.GetCalculableData(extractedIndex, observationCondition));
				}
				else
				{
					throw new CalculationNotAvailableApplicationException("MSG2011", "");
				}
			}

			return calculableDataList;
		}

		/// <summary>
		/// Left-only and DP layouts hand over all rows. The left-right layout picks six geometries
		/// of one side, chosen by the row as in ExtractDataForFF; any other layout throws.
		/// </summary>
		private IReadOnlyList<ICalculableData> ExtractDataForAudi2000(MeasuredData measuredData, int row, ObservationConditionItem observationCondition)
		{
			List<ICalculableData> calculableDataList = new List<ICalculableData>();
			List<GroupTrait> targetGeometryList = new List<GroupTrait>();

			if (measuredData.Traits.Type == GroupTraitType.Multi6AngleDP || measuredData.Traits.Type == GroupTraitType.Multi6AngleL)
			{
				return measuredData.GetCalculableDataList(observationCondition);
			}
			if (measuredData.Traits.Type == GroupTraitType.Multi6AngleLR)
			{
				if (row < 6)
				{
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_m15as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_25as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_75as_Left));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_Left));
				}
				else
				{
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_m15as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_15as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_25as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_45as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_75as_Right));
					targetGeometryList.Add(new GroupTrait(Geometry.Geo_45_110as_Right));
				}
			}
			else
			{
				throw new CalculationNotAvailableApplicationException("MSG2023", "");
			}

			foreach (GroupTrait trait in targetGeometryList)
			{
				if (measuredData.TryGetIndexFromTraits(trait, out int extractedIndex))
				{
					calculableDataList.Add(measuredData.GetCalculableData(extractedIndex, observationCondition));
				}
				else
				{
					throw new CalculationNotAvailableApplicationException("MSG2011", "");
				}
			}
			return calculableDataList;
		}

		private IReadOnlyList<ICalculableData> ExtractDataForDIN6175(MeasuredData measuredData, int row, ObservationConditionItem observationCondition)
		{
			List<ICalculableData> calculableDataList = new List<ICalculableData>();

			if (measuredData.Traits.Type == GroupTraitType.Multi3Angle || measuredData.Traits.Type == GroupTraitType.Multi6AngleL 
				|| measuredData.Traits.Type == GroupTraitType.Multi6AngleLR || measuredData.Traits.Type == GroupTraitType.Multi6AngleDP)
			{
				// Only the given row is used; the list form matches the other extractors'
				// signature.
				calculableDataList.Add(measuredData.GetCalculableData(row, observationCondition));
			}
			else
			{
				throw new CalculationNotAvailableApplicationException("MSG2024", "");
			}
			return calculableDataList;
		}

		/// <summary>
		/// The FF code is listed with both signs; the other codes here only as differences.
		/// </summary>
		private bool NeedMultiAngleData(int id)
		{
			if (id == -(int)ListItemCode.DIN6175_2_CH || id == -(int)ListItemCode.DIN6175_2_H ||
				id == (int)ListItemCode.FF || id == -(int)ListItemCode.FF ||
				id == -(int)ListItemCode.Audi2000_ΔE || id == -(int)ListItemCode.Audi2000_ΔL || id == -(int)ListItemCode.Audi2000_ΔEc || id == -(int)ListItemCode.Audi2000_ΔLc  ||
				id == -(int)ListItemCode.Audi2000_Categoryc  || id == -(int)ListItemCode.Audi2000_Category)
			{
				return true;
			}
			return false;
		}

		private IEvaluationResult EvaluateSpectralListItem(SpectralListItem item)
		{
			// Spectral values need a row, so the row-free form returns an error result.
			return ErrorEvaluationResult.TheInstance;
		}

		private IEvaluationResult EvaluateSpectralListItem(SpectralListItem item, int sRow, int tRow)
		{
			switch (item.Type)
			{
				case SpectralListItem.Type_t.Spectral:
					return EvaluateSpectral(item, sRow, tRow);
				case SpectralListItem.Type_t.KbyS:
					return EvaluateKs(item, sRow, tRow);
				case SpectralListItem.Type_t.Absorbance:
					return EvaluateAbsorbance(item, sRow, tRow);
				default:
					// Reached only for a Type_t value outside the three handled; the assertion
					// reports it and an error result is returned.
					WelrevelAssert.Assert2(false, "Invalid display type", "SpectralType", "", 1109);
					return new ErrorEvaluationResult();
			}
		}

		public virtual IEvaluationResult Evaluate(PropertyListItem item)
		{
			// The comment is read from the sample's additional info, not from a property, and only
			// in this row-free form.
			if (item.Id == (int)ListItemCode.DataComment)
			{
				return new StringEvaluationResult(sample.AdditionalInfomation.Comment);
			}

			if (item.Id == (int)ListItemCode.Attribute)
			{
				return new StringEvaluationResult(this.Sample.Data.DataAttribute.DispString());
			}

			// Any other code is treated as a PropertyCode and looked up on the sample; a missing
			// property gives not available.
			if (!this.Sample.TryGetPropertyOrDefault((PropertyCode)item.Id, out var property))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			return new StringEvaluationResult(property.DispString);
		}

		/// <summary>
		/// Per-row property lookup; there is no comment branch here, so the comment code goes
		/// through the property lookup.
		/// </summary>
		public virtual IEvaluationResult Evaluate(PropertyListItem item, int sRow, int tRow)
		{
			if (item.Id == (int)ListItemCode.Attribute)
			{
				return new StringEvaluationResult(this.Sample.Data.DataAttribute.DispString());
			}

			if (this.Sample.TryGetPropertyOrDefault((PropertyCode)item.Id, sRow, out var property))
			{
				return new StringEvaluationResult(property.DispString);
			}

			return NotAvailableEvaluationResult.TheInstance;
		}

		public virtual IEvaluationResult Evaluate(JudgeListItem item)
		{
			if (item.Id == (int)ListItemCode.Judgement)
			{
				// The simple recombination is used when no signal colours are judged or when no
				// total judgement exists yet (for example no sample at the last Evaluate); it
				// leaves out signal-colour judgements.
				if (_signalColorIndexRule == null || !_signalColorIndexRule.IsExistSignalColorToJudge() || this.TotalJudge == Judgement.NotApplicable)
				{
					List<Judgement> allJudgeResult = _bankJudge.Values.ToList();
					allJudgeResult.Add(_totalRowJudge);
					_totalJudge = JudgeTotal(_totalJudgementRule, allJudgeResult, this.Sample.VisualJudgement);
				}
				else
				{
					ListItemCollection signalColorItems = _signalColorIndexRule.GetSignalColorListItemCollectionByRule();
					if (signalColorItems != null)
					{
						List<Judgement> _signalColorJudge = new List<Judgement>();
						// Re-running the signal-colour pass replaces the shared trait list and
						// index, so later per-row lookups see that pass's rows.
						EvaluateListItems(signalColorItems, out Dictionary<IListItem, IEvaluationResult> totalSignalColorResult, out Dictionary<IListItem, IEvaluationResult>[] bankSignalColorResults);

						for (int i = 0; i < bankSignalColorResults.GetLength(0); i++)
						{
							_signalColorJudge.Add(JudgeBank(GetItemsJudgeList(bankSignalColorResults[i])));
						}
						List<Judgement> allJudgeResult = _bankJudge.Values.ToList();
						allJudgeResult.Add(_totalRowJudge);
						allJudgeResult.Add(JudgeBank(GetItemsJudgeList(totalSignalColorResult)));

						// A null signalColorItems or a null Sample keeps the earlier _totalJudge.
						if (this.Sample != null)
						{
							_totalJudge = JudgeTotal(_totalJudgementRule, allJudgeResult, this.Sample.VisualJudgement, _signalColorJudge);
						}
					}

				}
				return new JudgeEvaluationResult(_totalJudge);
			}
			else
			{
				// Any other judge code reports the sample's visual judgement as entered.
				return new JudgeEvaluationResult(this.Sample.VisualJudgement.Value);
			}
		}

		public virtual IEvaluationResult Evaluate(JudgeListItem item, int sRow, int tRow)
		{
			// Throws KeyNotFoundException when the pair was not recorded by the last pass, for
			// example (2, 0) after a pass that only paired rows 0 and 1.
			GroupTrait targetTrait = _evaluationGroupTraits[ _evaluationGroupTraitsIndex[(sRow, tRow)]];
			if (!_bankJudge.ContainsKey(targetTrait))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			return new JudgeEvaluationResult(_bankJudge[targetTrait]);
		}

		public virtual IEvaluationResult Evaluate(GroupTraitListItem item)
		{
			return NotAvailableEvaluationResult.TheInstance;
		}

		public virtual IEvaluationResult Evaluate(GroupTraitListItem item, int sRow, int tRow)
		{
			// Reads the trait recorded for this row pair in the last pass; an unrecorded pair
			// throws rather than returning an error result.
			GroupTrait trait = _evaluationGroupTraits[ _evaluationGroupTraitsIndex[(sRow, tRow)]];
			if (trait == null)
			{
				return ErrorEvaluationResult.TheInstance;
			}
			return new StringEvaluationResult(trait.DispString());
		}

		/// <summary>
		/// Builds L*, a* and b* difference items for the row pair, then checks the three
		/// differences against the ellipsoid tolerance of target row tRow. If any difference is not
		/// numerical, or the tolerance is not an EllipseTolerance, the result is not available.
		/// </summary>
		public virtual IEvaluationResult Evaluate(AutoAdjustListItem autoAdjustListItem, int sRow, int tRow)
		{
			ColorListItem lItem = new ColorListItem(-(int)ListItemCode.Lab_L, autoAdjustListItem.ObservationConditionItem, ListItemScope.EachBank, autoAdjustListItem.DispString(), autoAdjustListItem.DispString(), 2, null, "");
			ColorListItem aItem = new ColorListItem(-(int)ListItemCode.Lab_a, autoAdjustListItem.ObservationConditionItem, ListItemScope.EachBank, autoAdjustListItem.DispString(), autoAdjustListItem.DispString(), 2, null, "");
			ColorListItem bItem = new ColorListItem(-(int)ListItemCode.Lab_b, autoAdjustListItem.ObservationConditionItem, ListItemScope.EachBank, autoAdjustListItem.DispString(), autoAdjustListItem.DispString(), 2, null, "");

			// These go through the full per-row dispatcher, so its exception handling applies.
			NumericalEvaluationResult targetL = (EvaluateCalcColorListItem(lItem, sRow, tRow) as NumericalEvaluationResult);
			NumericalEvaluationResult targetA = (EvaluateCalcColorListItem(aItem, sRow, tRow) as NumericalEvaluationResult);
			NumericalEvaluationResult targetB = (EvaluateCalcColorListItem(bItem, sRow, tRow) as NumericalEvaluationResult);

			if (targetL != null && targetA != null && targetB != null)
			{
				FreeEllipsoidParameter value = new FreeEllipsoidParameter(targetL.Value, targetA.Value, targetB.Value);
				if (this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(autoAdjustListItem) is EllipseTolerance tolerance)
				{
					return new EllipseEvaluationResult(value, tolerance);
				}
				return NotAvailableEvaluationResult.TheInstance;
			}
			return NotAvailableEvaluationResult.TheInstance;
		}

		public virtual IEvaluationResult Evaluate(ISpecialListItem item)
		{
			return item.Evaluate(this.Target, this.Sample);
		}

		public virtual IEvaluationResult Evaluate(ISpecialListItem item, int sRow, int tRow)
		{
			return item.Evaluate(this.Target, this.Sample, sRow, tRow);
		}

		private Dictionary<IListItem, IEvaluationResult>[] EvaluateMultiBankTarget(ListItemCollection items, int sRows, int tRows)
		{
			// The array is as long as the larger row count; it is indexed by target row when the
			// target has at least as many rows, and by sample row otherwise.
			Dictionary<IListItem, IEvaluationResult>[] bankResults = new Dictionary<IListItem, IEvaluationResult>[sRows >= tRows ? sRows : tRows];
			// Sample rows not yet claimed by any target row; each is evaluated afterwards with
			// target row -1.
			List<int> sRemainder = new List<int>();
			for (int i = 0; i < sRows; i++)
			{
				sRemainder.Add(i);
			}

			for (int i = 0; i < tRows; i++)
			{
				int row = _strategy.GetCanEvaluateSampleRow(this.Sample, this.Target, i);
				Dictionary<IListItem, IEvaluationResult> bankResult = new Dictionary<IListItem, IEvaluationResult>();
				// No sample row for this target row: every item is marked not available, and the
				// target's trait is recorded under (-1, i).
				if (row == -1)
				{
					SetEvaluationGroupTrait(row, i, this.Target.Data.Traits[i]);
					foreach (IListItem item in items.Items)
					{
						bankResult.Add(item, NotAvailableEvaluationResult.TheInstance);
					}
					bankResults[i] = bankResult;
				}
				else
				{
					SetEvaluationGroupTrait(row, i, this.Target.Data.Traits[i]);
					sRemainder.Remove(row);
					foreach (IListItem item in items.Items)
					{
						bankResult.Add(item, item.GetBankValueWith(this, row, i));
					}
					// Example with 2 target rows and 3 sample rows where t0 pairs with s1 and t1
					// with s0: results go to index 1 and 0, s2 goes to index 2, and sorting the
					// traits by sample row gives (0,1), (1,0), (2,-1), the same order as the
					// array.
					bankResults[(tRows >= sRows) ? i : row] = bankResult;
				}
			}
			if (sRemainder.Count != 0)
			{
				for (int i = 0; i < sRemainder.Count; i++)
				{
					int sRow = sRemainder[i];
					SetEvaluationGroupTrait(sRow, -1, this.Sample.Data.Traits[sRow]);
					Dictionary<IListItem, IEvaluationResult> bankResult = new Dictionary<IListItem, IEvaluationResult>();
					foreach (IListItem item in items.Items)
					{
						// Left-over sample rows are evaluated on their own with target row -1 and
						// take the sample's trait.
						bankResult.Add(item, item.GetBankValueWith(this, sRemainder[i], -1));
					}
					bankResults[sRow] = bankResult;
				}
				// Puts the trait list in sample-row order so positions match the array when it is
				// indexed by sample row.
				SortEvaluationGroupTraitsBySampleRow();
			}
			return bankResults;
		}

		/// <summary>
		/// Every sample row is compared with target row 0, and the trait recorded is the sample
		/// row's trait.
		/// </summary>
		private Dictionary<IListItem, IEvaluationResult>[] EvaluateSingleBankTarget(ListItemCollection items, int sRows)
		{
			Dictionary<IListItem, IEvaluationResult>[] bankResults = new Dictionary<IListItem, IEvaluationResult>[sRows];
			for (int i = 0; i < sRows; i++)
			{
				SetEvaluationGroupTrait(i, 0, this.Sample.Data.Traits[i]);
				Dictionary<IListItem, IEvaluationResult> bankResult = new Dictionary<IListItem, IEvaluationResult>();
				foreach (IListItem item in items.Items)
				{
					bankResult.Add(item, item.GetBankValueWith(this, i, 0));
				}
				bankResults[i] = bankResult;
			}
			return bankResults;
		}

		private Dictionary<IListItem, IEvaluationResult> EvaluateTotalResults(ListItemCollection items)
		{
			Dictionary<IListItem, IEvaluationResult> bankResult = new Dictionary<IListItem, IEvaluationResult>();
			foreach (IListItem item in items.Items)
			{
				// Row-free value of each item, used for the total-row judgement and the
				// Evaluation's total result.
				bankResult.Add(item, item.GetComprehensiveValueWith(this));
			}

			return bankResult;
		}

		/// <summary>
		/// Same as ColorDiffEvaluate but without the IsLimitedDataIncluded check before attaching a
		/// tolerance.
		/// </summary>
		private IEvaluationResult ColorDiffEvaluateForMultiAngleData(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			if (CanDiffEvaluate(sRow, tRow))
			{
				IEvaluationResult result = CalcColor.Calculate(
					this.Target.Data.GetCalculableData(tRow, calcColorListItem.ObservationConditionItem),
					this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
					calcColorListItem.Id, calcColorListItem.ObservationConditionItem,
					calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));

				if (this.IsJudgeable(calcColorListItem, tRow))
				{
					result = AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(calcColorListItem));
				}
				return result;
			}
			return NotAvailableEvaluationResult.TheInstance;
		}

		private IEvaluationResult ColorDiffEvaluate(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			if (CanDiffEvaluate(sRow, tRow))
			{
				IEvaluationResult result = CalcColor.Calculate(
					this.Target.Data.GetCalculableData(tRow, calcColorListItem.ObservationConditionItem),
					this.Sample.Data.GetCalculableData(sRow, calcColorListItem.ObservationConditionItem),
					calcColorListItem.Id, calcColorListItem.ObservationConditionItem,
					calcColorListItem.GetCalcParam(this.Target, this.Sample, sRow));

				// A derived class can suppress the tolerance by reporting limited data for the
				// target row through IsLimitedDataIncluded; the value itself is still returned.
				if (IsJudgeable(calcColorListItem, tRow) && !IsLimitedDataIncluded(this.Target.Data, tRow))
				{
					result = AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(calcColorListItem));
				}
				return result;
			}
			return NotAvailableEvaluationResult.TheInstance;
		}

		/// <summary>
		/// ITA is computed from the sample row's L* and b* under a fixed 2°/D65 condition, whatever
		/// the item's own observation condition. The plain code returns the number with default
		/// digits; the category code returns the localized category text.
		/// </summary>
		private IEvaluationResult EvaluateITAItem(ICalcColorListItem calcColorListItem, int sRow)
		{
			ObservationConditionItem tmpObs = new ObservationConditionItem()
			{
				Observer = ObserverEnum.Deg2,
				Illuminant = IlluminantEnum.D65
			};
			ColorListItem lItem = new ColorListItem((int)ListItemCode.Lab_L, tmpObs, ListItemScope.EachBank, TheGlobalization.Default.T("MSG0375"), TheGlobalization.Default.T("MSG0375"), TheGlobalization.Default.T("MSG0375"), 2, null);
			ColorListItem bItem = new ColorListItem((int)ListItemCode.Lab_b, tmpObs, ListItemScope.EachBank, TheGlobalization.Default.T("MSG0378"), TheGlobalization.Default.T("MSG0378"), TheGlobalization.Default.T("MSG0378"), 2, null);
			NumericalEvaluationResult targetL = (CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, lItem.ObservationConditionItem), lItem.Id, lItem.ObservationConditionItem, lItem.GetCalcParam(this.Target, this.Sample, sRow)) as NumericalEvaluationResult);
			NumericalEvaluationResult targetB = (CalcColor.Calculate(this.Sample.Data.GetCalculableData(sRow, bItem.ObservationConditionItem), bItem.Id, bItem.ObservationConditionItem, bItem.GetCalcParam(this.Target, this.Sample, sRow)) as NumericalEvaluationResult);

			switch ((ListItemCode)calcColorListItem.Id)
			{
				case ListItemCode.ITA:
					return new NumericalEvaluationResult(CalcColor.CalculateITA(targetL.Value, targetB.Value), DecimalDigitFactory.CreateDefaultDecimalDigit(calcColorListItem));
				case ListItemCode.ITA_Category:
					var ita = CalcColor.CalculateITA(targetL.Value, targetB.Value);
					return new StringEvaluationResult(TheGlobalization.Default.T(ITAConverter.ConvertToCategory(ita)));
				default:
					throw new ArgumentException();
			}
		}

		/// <summary>
		/// A NullTolerance, or a result that is not numerical (error, not available), is returned
		/// unchanged; numerical results are rebuilt with the same value and digits plus the
		/// tolerance.
		/// </summary>
		private IEvaluationResult AddJudgetoItemResult(IEvaluationResult result, ITolerance tolerance)
		{
			if (tolerance != NullTolerance.TheInstance)
			{
				if (result is NumericalEvaluationResult numericalEvaluationResult)
				{
					return new NumericalEvaluationResult(numericalEvaluationResult.Value, numericalEvaluationResult.DecimalDigit, tolerance);
				}
			}
			return result;
		}

		private IEvaluationResult EvaluateSpectral(SpectralListItem item, int sRow, int tRow)
		{
			try
			{
				if (!this.Sample.Data.Spectrums.Any())
				{
					return NotAvailableEvaluationResult.TheInstance;
				}

				// With no target the difference path still runs and returns not available from
				// EvaluateSpectralDiff.
				if (IsDiffEvaluateItem(item))
				{
					if (this.Target != null && !this.Target.Data.Spectrums.Any())
					{
						return NotAvailableEvaluationResult.TheInstance;
					}
					return EvaluateSpectralDiff(item, sRow, tRow);
				}

				return EvaluateSpectralAbs(item, sRow, tRow);
			}
			catch (WelrevelRuntimeException)
			{
				// Runtime exceptions from the spectral helpers become an error result instead of
				// propagating.
				return ErrorEvaluationResult.TheInstance;
			}
		}

		private IEvaluationResult EvaluateKs(SpectralListItem item, int sRow, int tRow)
		{
			if (!this.Sample.Data.Spectrums.Any())
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			// Ks値は透過率と液体以外だめ
			if (!this.Sample.Data.Spectrums[sRow].Properties.ContainsKey(PropertyCode.MeasurementType))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			// K/S values are not offered for transmittance or liquid measurements, nor when the
			// measurement type is not recorded.
			if (this.Sample.Data.Spectrums[sRow].Properties[PropertyCode.MeasurementType] == MeasuredType.Transmittance ||
				this.Sample.Data.Spectrums[sRow].Properties[PropertyCode.MeasurementType] == MeasuredType.Liquid)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}

			if (IsDiffEvaluateItem(item))
			{
				if (this.Target != null && !this.Target.Data.Spectrums.Any())
				{
					return NotAvailableEvaluationResult.TheInstance;
				}
				return EvaluateKsAbsorbanceDiff(item, sRow, tRow);
			}
			return CalcColor.CalculateSpectral(this.Sample.Data.Spectrums[sRow], item.Id, item.ObservationConditionItem, item.GetCalcParam(this.Target, this.Sample, sRow));
		}

		private IEvaluationResult EvaluateAbsorbance(SpectralListItem item, int sRow, int tRow)
		{
			// Unlike EvaluateKs, no measurement-type check is made here.
			if (!this.Sample.Data.Spectrums.Any())
			{
				return NotAvailableEvaluationResult.TheInstance;
			}
			if (IsDiffEvaluateItem(item))
			{
				if (this.Target != null && !this.Target.Data.Spectrums.Any())
				{
					return NotAvailableEvaluationResult.TheInstance;
				}
				return EvaluateKsAbsorbanceDiff(item, sRow, tRow);
			}

			return CalcColor.CalculateSpectral(this.Sample.Data.Spectrums[sRow], item.Id, item.ObservationConditionItem, item.GetCalcParam(this.Target, this.Sample, sRow));
		}

		/// <summary>
		/// Reads the sample's value at the item's wavelength; a wavelength not in the spectrum
		/// gives not available. When the row pair can be differenced, the target row's tolerance is
		/// attached even though the value is absolute.
		/// </summary>
		private IEvaluationResult EvaluateSpectralAbs(SpectralListItem item, int sRow, int tRow)
		{
			if (!this.Sample.Data.Spectrums[sRow].Contains(item.Wavelength))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}

			double val = this.Sample.Data.Spectrums[sRow].Value(item.Wavelength);
			ITolerance tolerance = null;

			if (CanDiffEvaluate(sRow, tRow))
			{
				var traits = this.Target?.Data.Traits[tRow];
				if (traits != null)
				{
					// TryGetValue lets a trait without tolerances fall back to an unjudged result.
					if (this.Target?.Tolerances.TryGetValue(traits, out var bankTolerance) ?? false)
					{
						tolerance = bankTolerance.TryGetTolerance(item);
					}
				}
			}
			if (tolerance == null)
			{
				return new NumericalEvaluationResult(val, item.DecimalDigit);
			}

			return new NumericalEvaluationResult(val, item.DecimalDigit, tolerance);
		}

		private IEvaluationResult EvaluateSpectralDiff(SpectralListItem item, int sRow, int tRow)
		{
			if (!CanDiffEvaluate(sRow, tRow) ||
				!this.Target.Data.Spectrums[tRow].Contains(item.Wavelength) ||
				!this.Sample.Data.Spectrums[sRow].Contains(item.Wavelength))
			{
				return NotAvailableEvaluationResult.TheInstance;
			}

			// Sample minus target at one wavelength: 45.2 and 43.0 give 2.2.
			double val = this.Sample.Data.Spectrums[sRow].Value(item.Wavelength) - this.Target.Data.Spectrums[tRow].Value(item.Wavelength);

			if (IsJudgeable(item, tRow) && !IsLimitedDataIncluded(this.Target.Data, tRow))
			{
				var traits = this.Target.Data.Traits[tRow];
				if (traits != null)
				{
					if (this.Target.Tolerances.TryGetValue(traits, out var bankTolerance))
					{
						return new NumericalEvaluationResult(val, item.DecimalDigit, bankTolerance.TryGetTolerance(item));
					}
				}
			}
			return new NumericalEvaluationResult(val, item.DecimalDigit);
		}

		private IEvaluationResult EvaluateKsAbsorbanceDiff(SpectralListItem item, int sRow, int tRow)
		{
			if (CanDiffEvaluate(sRow, tRow))
			{
				IEvaluationResult result = CalcColor.CalculateSpectral(this.Target.Data.Spectrums[tRow],
																this.Sample.Data.Spectrums[sRow],
																item.Id,
																item.ObservationConditionItem,
																item.GetCalcParam(this.Target, this.Sample, sRow));

				if (IsJudgeable(item, tRow))
				{
					return AddJudgetoItemResult(result, this.Target.Tolerances[this.Target.Data.Traits[tRow]].TryGetTolerance(item));
				}
				return result;
			}
			return NotAvailableEvaluationResult.TheInstance;
		}

		/// <summary>
		/// Precedence is NG, then Warning, then OK; an empty list, or one with only other values,
		/// gives NotApplicable.
		/// </summary>
		internal static Judgement JudgeBank(List<Judgement> itemsJudgeList)
		{
			if (itemsJudgeList.Contains(Judgement.NG))
			{
				return Judgement.NG;
			}
			else if (itemsJudgeList.Contains(Judgement.Warning))
			{
				return Judgement.Warning;
			}
			else if (itemsJudgeList.Contains(Judgement.OK))
			{
				return Judgement.OK;
			}
			else
			{
				return Judgement.NotApplicable;
			}
		}

		internal static Judgement JudgeTotal(TotalJudgementJudge.TotalJudgementRule rule, List<Judgement> judgementResults, VisualJudgement visualJudgement, List<Judgement> signalColorResults = null)
		{
			return TotalJudgementJudge.JudgeTotalJudgement(rule, judgementResults, visualJudgement, signalColorResults);
		}

		private List<Judgement> GetItemsJudgeList(Dictionary<IListItem, IEvaluationResult> result)
		{
			List<Judgement> judge = new List<Judgement>();
			foreach (var bankItem in result.Values)
			{
				// One judgement per item, in the dictionary's value order; that order does not
				// affect JudgeBank's result.
				judge.Add(bankItem.Judgement);
			}
			return judge;
		}

		/// <summary>
		/// New instances rather than Clear, so lists already shared with a clone are left
		/// untouched.
		/// </summary>
		private void ClearCash()
		{
			_evaluationGroupTraits = new List<GroupTrait>();
			_evaluationGroupTraitsIndex = new Dictionary<(int, int), int>();
		}

		private void SetEvaluationGroupTrait(int sRow, int tRow, GroupTrait groupTrait)
		{
			_evaluationGroupTraits.Add(groupTrait);
			// Dictionary.Add throws if the same (sRow, tRow) pair is recorded twice within one
			// pass.
			_evaluationGroupTraitsIndex.Add((sRow, tRow), _evaluationGroupTraits.Count - 1);
		}

		private void SortEvaluationGroupTraitsBySampleRow()
		{
			List<GroupTrait> tmpList = new List<GroupTrait>(_evaluationGroupTraits);
			Dictionary<(int, int), int> tmpDic = new Dictionary<(int, int), int>(_evaluationGroupTraitsIndex);
			// Clears the shared instances in place and re-adds entries from the copies, so each
			// index is re-pointed to its new position.
			_evaluationGroupTraits.Clear();
			_evaluationGroupTraitsIndex.Clear();

			//SRowが-1のやつ
			foreach (var index in tmpDic)
			{
				// Target rows with no sample row (sRow -1) go first, in the index's enumeration
				// order; sample rows then follow in ascending order.
				if (index.Key.Item1 == -1)
				{
					SetEvaluationGroupTrait(index.Key.Item1, index.Key.Item2, tmpList[index.Value]);
				}
			}
			for (int i = 0; i < tmpDic.Count; i++)
			{
				foreach (var index in tmpDic)
				{
					if (i == index.Key.Item1)
					{
						SetEvaluationGroupTrait(index.Key.Item1, index.Key.Item2, tmpList[index.Value]);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Both sample and target must exist, and their data must be spectral or colour-bank on
		/// each side in any combination; the strategy then decides for the row pair. Neither data
		/// kind on one side gives false.
		/// </summary>
		private bool CanDiffEvaluate(int sRow, int tRow)
		{
			if (this.Sample == null || this.Target == null)
			{
				return false;
			}

			//測定値は分光、基準値は分光
			if ((this.Sample.Data.HasSpectrumData() && this.Target.Data.HasSpectrumData()) ||
				(this.Sample.Data.HasColorBankData() && this.Target.Data.HasColorBankData()))
			{
				if (_strategy.CanDiffEvaluate(this.Sample, this.Target, sRow, tRow))
				{
					return true;
				}
			}
			else if ((this.Sample.Data.HasSpectrumData() && this.Target.Data.HasColorBankData()) ||
					 (this.Sample.Data.HasColorBankData() && this.Target.Data.HasSpectrumData()))
			{
				if (_strategy.CanDiffEvaluate(this.Sample, this.Target, sRow, tRow))
				{
					return true;
				}
			}
				return false;

		}

		/// <summary>
		/// Same data-kind test as above, without consulting the strategy, for the row-free
		/// multi-bank path.
		/// </summary>
		private bool CanDiffEvaluate()
		{
			if (this.Sample == null || this.Target == null)
			{
				return false;
			}

			if ((this.Sample.Data.HasSpectrumData() && this.Target.Data.HasSpectrumData()) ||
				(this.Sample.Data.HasColorBankData() && this.Target.Data.HasColorBankData()))
			{
				return true;
			}
			else if ((this.Sample.Data.HasSpectrumData() && this.Target.Data.HasColorBankData()) ||
					 (this.Sample.Data.HasColorBankData() && this.Target.Data.HasSpectrumData()))
			{
				return true;
			}
			return false;
		}

		private bool IsDiffEvaluateItem(IListItem item)
		{
			// Negative codes denote difference items, and the matching positive code is the
			// absolute value, as the code lists above show.
			return item.Id < 0;
		}

		private bool IsITAItem(IListItem item)
		{
			return (item.Id == (int)ListItemCode.ITA) || (item.Id == (int)ListItemCode.ITA_Category);
		}

		private bool IsGanzItem(IListItem item)
		{
			return (item.Id == -(int)ListItemCode.HunterYIREN)
				|| (item.Id == -(int)ListItemCode.HunterYIRen)
				|| (item.Id == (int)ListItemCode.HunterYIREN)
				|| (item.Id == (int)ListItemCode.HunterYIRen);
		}

		private bool IsBlacknessItem(IListItem item)
		{
			return (item.Id == (int)ListItemCode.BlacknessFromDarkSurface)
				|| (item.Id == (int)ListItemCode.BlacknessFromDarkSurface2)
				|| (item.Id == (int)ListItemCode.BlacknessFromLightSurface)
				|| (item.Id == -(int)ListItemCode.BlacknessFromDarkSurface)
				|| (item.Id == -(int)ListItemCode.BlacknessFromDarkSurface2)
				|| (item.Id == -(int)ListItemCode.BlacknessFromLightSurface);
		}

		/// <summary>
		/// FF測定のRow数から角度に変換してパラメータ化する。
		/// </summary>
		/// <param name="row">行数</param>
		/// <returns></returns>
		private double ConvertAngle(int row)
		{
			// The row modulo 6 picks the angle, so row 8 gives 25. A negative row gives a negative
			// remainder in C#, for example -1, and falls to the default of 110.
			switch (row % 6)
			{
				case 0:
					return -15;
				case 1:
					return 15;
				case 2:
					return 25;
				case 3:
					return 45;
				case 4:
					return 75;
				case 5:
					return 110;
				default:
					return 110;
			}

		}

		/// <summary>
		/// Returns the seven GG coefficients in the order D, P, Q, C, m, n, k. A row past the end
		/// of Banks, or a bank that is not a Spectrum, gives seven zeros.
		/// </summary>
		private double[] ConvertGGparam(int row, MeasuredData measuredData)
		{
			double[] ggValues = new double[7];
			if (measuredData.Banks.Count - 1 < row)
			{
				return ggValues;
			}
			if (measuredData.Banks[row] is Spectrum spectrum)
			{
				spectrum.Properties.TryGetValue(PropertyCode.GanzAndGriesser, out var ggCoef);
				if ((ggCoef as GanzGriesserCoefficient).Value is Core.UV.GGOutputParameter ganzAndGriesser)
				{
					ggValues[0] = ganzAndGriesser.D;
					ggValues[1] = ganzAndGriesser.P;
					ggValues[2] = ganzAndGriesser.Q;
					ggValues[3] = ganzAndGriesser.C;
					ggValues[4] = ganzAndGriesser.m;
					ggValues[5] = ganzAndGriesser.n;
					ggValues[6] = ganzAndGriesser.k;

				}
				return ggValues;
			}
			return ggValues;
		}

		/// <summary>
		/// The DIN codes and the first two six-geometry codes get a parameter carrying the row's
		/// angle under their parent code; every other code, including the remaining six-geometry
		/// ones, gets an empty parameter.
		/// </summary>
		private CalcParam CreateCalcParam(int id, int row)
		{
			if (id == -(int)ListItemCode.DIN6175_2_CH || id == -(int)ListItemCode.DIN6175_2_H)
			{
				return new CalcParam(-(int)ListItemCode.DIN6175, new double[] { ConvertAngle(row) });
			}
			else if (id == -(int)ListItemCode.Audi2000_ΔE || id == -(int)ListItemCode.Audi2000_ΔEc)
			{
				return new CalcParam(-(int)ListItemCode.Audi2000, new double[] { ConvertAngle(row) });
			}

			return CalcParamFactory.CreateEmptyCalcParam(id);
		}
		/// <summary>
		/// The parameter carries the row's GG coefficients under the given code.
		/// </summary>
		private CalcParam CreateCalcParam(int id, int sRow, MeasuredData measuredData)
		{
			return new CalcParam(id, ConvertGGparam(sRow, measuredData));
		}

		/// <summary>
		/// A difference is judged per row only when target row tRow's trait is present in
		/// IsGroupJudgeable and set to true, and the item itself is judgeable.
		/// </summary>
		private bool IsJudgeable(ICalcColorListItem calcColorListItem, int tRow)
		{
			GroupTrait targetTrait = this.Target.Data.Traits[tRow];

			if (!this.Target.Tolerances.IsGroupJudgeable.ContainsKey(targetTrait))
			{
				return false;
			}

			if (!this.Target.Tolerances.IsGroupJudgeable[targetTrait])
			{
				return false;
			}

			if (!calcColorListItem.IsJudgeable)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// The row-free counterpart uses the target's single total-judgeable flag in place of a
		/// per-trait one.
		/// </summary>
		private bool IsJudgeable(ICalcColorListItem calcColorListItem)
		{
			if (!this.Target.Tolerances.IsTotalJudgeable)
			{
				return false;
			}
			if (!calcColorListItem.IsJudgeable)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Ignores the item's own flag. tRow -1 gives false, and a trait missing from
		/// IsGroupJudgeable throws KeyNotFoundException, which the user-equation caller turns into
		/// a not-available result.
		/// </summary>
		private bool IsJudgeable(int tRow)
		{
			if (tRow == -1)
			{
				return false;
			}
			GroupTrait targetTrait = this.Target.Data.Traits[tRow];
			if (!this.Target.Tolerances.IsGroupJudgeable[targetTrait])
			{
				return false;
			}

			return true;
		}

		public virtual bool IsFeatureAvailable(int featureCode)
		{
			// The base evaluator reports every feature code as available; derived evaluators can
			// override it.
			return true;
		}
		private bool IsColorimetric(int id)
		{
			// Only positive codes are listed, so these values have no difference form and are
			// routed elsewhere when negative.
			if (id == (int)ListItemCode.Gardner ||
				id == (int)ListItemCode.Hazen_APHA ||
				id == (int)ListItemCode.Iodine_Color_Number ||
				id == (int)ListItemCode.Ph_EU_AUTO ||
				id == (int)ListItemCode.Ph_EU_B ||
				id == (int)ListItemCode.Ph_EU_BY ||
				id == (int)ListItemCode.Ph_EU_Y ||
				id == (int)ListItemCode.Ph_EU_GY ||
				id == (int)ListItemCode.Ph_EU_R ||
				id == (int)ListItemCode.US_Pharmacopeia)
			{
				return true;
			}
			return false;
		}

		private IEvaluationResult EvaluateColorimetricItem(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			// With no colorimetric records there is no row to read.
			if (this.Sample.Data.Colorimetrics.Count == 0)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}

			string result = GetColorimetricValue(calcColorListItem, sRow);
			if (result == null)
			{
				return NotAvailableEvaluationResult.TheInstance;
			}

			return new ColorimetricEvaluationResult(result, calcColorListItem.DecimalDigit);
		}

		/// <summary>
		/// A code outside the switch leaves the result null, which EvaluateColorimetricItem reports
		/// as not available.
		/// </summary>
		private string GetColorimetricValue(ICalcColorListItem calcColorListItem, int sRow)
		{
			Colorimetric sampleValue = this.Sample.Data.Colorimetrics[sRow];
			string result = null;
			switch ((ListItemCode)calcColorListItem.Id)
			{
				case ListItemCode.Gardner:
					result = sampleValue.Gardner;
					break;
				case ListItemCode.Hazen_APHA:
					result = sampleValue.HazenApha;
					break;
				case ListItemCode.Iodine_Color_Number:
					result = sampleValue.IodineColorNumber;
					break;
				case ListItemCode.Ph_EU_AUTO:
					result = sampleValue.PhEuAuto;
					break;
				case ListItemCode.Ph_EU_B:
					result = sampleValue.PhEuB;
					break;
				case ListItemCode.Ph_EU_BY:
					result = sampleValue.PhEuBY;
					break;
				case ListItemCode.Ph_EU_Y:
					result = sampleValue.PhEuY;
					break;
				case ListItemCode.Ph_EU_GY:
					result = sampleValue.PhEuGY;
					break;
				case ListItemCode.Ph_EU_R:
					result = sampleValue.PhEuR;
					break;
				case ListItemCode.US_Pharmacopeia:
					result = sampleValue.UsPharmacopeia;
					break;
			}
			return result;
		}

		/// <summary>
		/// 収得限界データを含むかどうか
		/// </summary>
		/// <returns></returns>
		protected virtual bool IsLimitedDataIncluded(MeasuredData data, int tRow)
		{
			// The base evaluator never reports limited data; a derived class can override this to
			// stop tolerances being attached in ColorDiffEvaluate and EvaluateSpectralDiff.
			return false;
		}
		#endregion

		#region UnitTest

		/// <summary>
		/// Public wrappers that let tests reach private members directly.
		/// </summary>
		public bool UnitTest_IsBlacknessItem(IListItem item)
		{
			return IsBlacknessItem(item);
		}

		public IEvaluationResult UnitTest_EvaluateBlacknessItem(ICalcColorListItem calcColorListItem, int sRow, int tRow)
		{
			return EvaluateBlacknessItem(calcColorListItem, sRow, tRow);
		}

		#endregion

	}

}
