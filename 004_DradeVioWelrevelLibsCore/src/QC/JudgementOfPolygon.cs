/*
 * Decides whether a sample's chromaticity point lies inside a polygon of signal colour vertices
 * and reports OK, NG or NotApplicable. The flow first evaluates the sample's x and y through an
 * Evaluator. It then replaces pairs of wavelength-tagged vertices with boundary points from
 * DomiWaveDataCore, builds one line per polygon edge, and intersects each edge line with the line
 * from the reference point through the sample. JudgeSampleInPolygon counts intersections that fall
 * within their edge's bounds on one side of the sample; an odd count means inside. The wavelength
 * conversion rewrites the stored vertex collection in place, so it changes what later calls see.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Infrastructure;
using Color = System.Windows.Media.Color;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class JudgementOfPolygon
    {
        /// <summary>
        /// Strategy given to every Evaluator that the Evaluate helpers create.
        /// </summary>
        private IEvaluationStrategy _strategy;
        /// <summary>
        /// Ray origin for every judgement at X = 1, Y = 1 with zero wavelength; only X and Y take
        /// part, through CalSlopeAndIntercept with the sample point.
        /// </summary>
        private SignalColorParameter _referanceParam;
        /// <summary>
        /// Polygon vertices in order. This stays null when the constructor receives a collection
        /// whose Parameters is null, and both flows then return NotApplicable.
        /// </summary>
        private SignalColorParameterCollection _signalColorParameter;
        private CalcForPolygon _calculator;
        
        /// <summary>
        /// Observation Condition for polygon
        /// </summary>
        private ObservationConditionItem _observationConditionItem;

        /// <summary>
        /// Constructor of JudgementOfPolygon class.
        /// </summary>
        /// <param name="signalColorParameterCollection">The signal color parameter</param>
        /// <param name="observationConditionItem">The Observation condition.</param>
        public JudgementOfPolygon(SignalColorParameterCollection signalColorParameterCollection, ObservationConditionItem observationConditionItem)
        {
            _referanceParam = new SignalColorParameter(1, 1, 0.0);

            // Deep clone
            var a = new List<SignalColorParameter>();
            // The items go into a new list before the collection is built, but the
            // SignalColorParameter objects are the same instances the caller holds.
            if (signalColorParameterCollection.Parameters != null)
            {
                foreach (var item in signalColorParameterCollection.Parameters)
                {
                    a.Add(item);
                }
                _signalColorParameter = new SignalColorParameterCollection(a);
            }
            
            _strategy = new RDEvaluationStrategy();
            ObservationConditionItem = observationConditionItem;
            _calculator = new CalcForPolygon();
        }
        
        public SignalColorParameterCollection SignalColorParameter
        {
            get => _signalColorParameter;
            set => _signalColorParameter = value;
        }
        /// <summary>
        /// Gets or sets the value of observation condition.
        /// </summary>
        public ObservationConditionItem ObservationConditionItem
        {
            get => _observationConditionItem;
            set => _observationConditionItem = value;
        }
        /// <summary>
        /// Judge whether sample is in polygon or not.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="sample">The sample.</param>
        /// <returns>The JudgeEvaluation result of judgement.</returns>
        public IEvaluationResult JudgeSampleInsidePolygonFlow(Target target, Sample sample)
        {
            if (SignalColorParameter == null)
            {
                return new JudgeEvaluationResult(Judgement.NotApplicable);
            }
            // Two temporary list items select the x and y codes under the current
            // ObservationConditionItem, in EachBank scope with two digits.
            var calorMeasLXListItem = new ColorListItem((int)ListItemCode.xy_x, ObservationConditionItem, ListItemScope.EachBank, "CMLXX_XXXXX_XXX_NAME", "CMLXX_XXXXX_XXX_NAME", "XXXXX_UNDEFINED", digit: 2);
            var calorMeasLYlistItem = new ColorListItem((int)ListItemCode.xy_y, ObservationConditionItem, ListItemScope.EachBank, "CMLYY_XXXXX_XXX_NAME", "CMLYY_XXXXX_XXX_NAME", "XXXXX_UNDEFINED", digit: 2);

            var valueX = Evaluate(sample, target, calorMeasLXListItem);
            var valueY = Evaluate(sample, target, calorMeasLYlistItem);
            // If either result is not a NumericalEvaluationResult, the judgement is NotApplicable.
            if (valueX is NumericalEvaluationResult resX &&
                valueY is NumericalEvaluationResult resY)
            {
                // Sample Signal Color Parameter.
                var sampleParmater = new SignalColorParameter(resX.Value, resY.Value, 0.0);

                // Change wavelength to points.
                var parameters = SignalColorParameter.Parameters;

                // The conversion writes back to the property, and converted points carry
                // wavelength zero, so once every tagged vertex has been replaced, later calls skip
                // this step.
                if (JudgeWavelengthIncluded(parameters))
                {
                    SignalColorParameter = ConvertWavelengthToPoints(SignalColorParameter);
                }

                // Calculate slope and intercept of two sample points.
                var slopeAndInterceptOfSamplePoints = new List<Tuple<double, double>>();
                // Builds one line per edge, including the closing edge from the last vertex back
                // to the first. For 4 vertices this gives 4 lines.
                for (int i = 0; i < SignalColorParameter.Parameters.Count; i++)
                {
                    // Edge i runs from vertex i to vertex i+1 and wraps with the modulo. This
                    // order must match the vertex pairs that JudgeSampleInPolygon walks with j,
                    // because intersection i is checked against edge i's bounds.
                    slopeAndInterceptOfSamplePoints.Add(_calculator.CalSlopeAndIntercept(SignalColorParameter.Parameters[i], SignalColorParameter.Parameters[(i + 1) % SignalColorParameter.Parameters.Count]));
                }
                // Calculate slope and intercept of reference point.
                var slopeAndInterceptOfReferancePoint = _calculator.CalSlopeAndIntercept(_referanceParam, sampleParmater);

                // One intersection per edge, in edge order. CalIntersection works only from slope
                // and intercept pairs, so each point lies on the edge's extended line and the
                // segment bounds are checked later.
                var intersepctionItems = new List<Tuple<double, double>>();
                for (int i = 0; i < slopeAndInterceptOfSamplePoints.Count; i++)
                {
                    intersepctionItems.Add(_calculator.CalIntersection(slopeAndInterceptOfReferancePoint,
                        slopeAndInterceptOfSamplePoints[i]));
                }

                // A true result from the counting test maps to OK, false to NG.
                return JudgeSampleInPolygon(sampleParmater, SignalColorParameter, intersepctionItems)
                    ? new JudgeEvaluationResult(Judgement.OK)
                    : new JudgeEvaluationResult(Judgement.NG);
            }
            else
            {
                return new JudgeEvaluationResult(Judgement.NotApplicable);
            }
        }
        
        /// <summary>
        /// Judge whether sample is in polygon or not.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="sample">The sample.</param>
        /// <param name="sRow">S Line number.</param>
        /// <param name="tRow">T Line number.</param>
        public IEvaluationResult JudgeSampleInsidePolygonFlow(Target target, Sample sample, int sRow, int tRow)
        {
            if (SignalColorParameter == null)
            {
                return new JudgeEvaluationResult(Judgement.NotApplicable);
            }
            var calorMeasLXListItem = new ColorListItem((int)ListItemCode.xy_x, ObservationConditionItem, ListItemScope.EachBank, "CMLXX_XXXXX_XXX_NAME", "CMLXX_XXXXX_XXX_NAME", "XXXXX_UNDEFINED", digit: 2);
            var calorMeasLYlistItem = new ColorListItem((int)ListItemCode.xy_y, ObservationConditionItem, ListItemScope.EachBank, "CMLYY_XXXXX_XXX_NAME", "CMLYY_XXXXX_XXX_NAME", "XXXXX_UNDEFINED", digit: 2);

            // Row-range variant: the same algorithm, except that sRow and tRow are passed to the
            // evaluator for x and y.
            var valueX = Evaluate(sample, target, calorMeasLXListItem, sRow, tRow);
            var valueY = Evaluate(sample, target, calorMeasLYlistItem, sRow, tRow);
            if (valueX is NumericalEvaluationResult resX &&
                valueY is NumericalEvaluationResult resY)
            {
                // Sample Signal Color Parameter.
                var sampleParmater = new SignalColorParameter(resX.Value, resY.Value, 0.0);

                // Change wavelength to points.
                var parameters = SignalColorParameter.Parameters;

                if (JudgeWavelengthIncluded(parameters))
                {
                    SignalColorParameter = ConvertWavelengthToPoints(SignalColorParameter);
                }

                // Calculate slope and intercept of two sample points.
                var slopeAndInterceptOfSamplePoints = new List<Tuple<double, double>>();
                for (int i = 0; i < SignalColorParameter.Parameters.Count; i++)
                {
                    // Endpoints are passed as vertex i+1 then i, and the last edge closes back to
                    // the first vertex. Each edge i still joins vertices i and i+1, so the indices
                    // line up with JudgeSampleInPolygon as in the other overload.
                    if (i != SignalColorParameter.Parameters.Count - 1)
                    {
                        slopeAndInterceptOfSamplePoints.Add(_calculator.CalSlopeAndIntercept(SignalColorParameter.Parameters[i+1], SignalColorParameter.Parameters[i]));
                    }
                    else
                    {
                        slopeAndInterceptOfSamplePoints.Add(_calculator.CalSlopeAndIntercept(SignalColorParameter.Parameters[i], SignalColorParameter.Parameters.First()));
                    }
                }
                // Calculate slope and intercept of reference point.
                var slopeAndInterceptOfReferancePoint = _calculator.CalSlopeAndIntercept(_referanceParam, sampleParmater);

                var intersepctionItems = new List<Tuple<double, double>>();
                for (int i = 0; i < slopeAndInterceptOfSamplePoints.Count; i++)
                {
                    intersepctionItems.Add(_calculator.CalIntersection(slopeAndInterceptOfReferancePoint,
                        slopeAndInterceptOfSamplePoints[i]));
                }

                return JudgeSampleInPolygon(sampleParmater, SignalColorParameter, intersepctionItems)
                    ? new JudgeEvaluationResult(Judgement.OK)
                    : new JudgeEvaluationResult(Judgement.NG);
            }
            else
            {
                return new JudgeEvaluationResult(Judgement.NotApplicable);
            }
        }

        /// <summary>
        /// Builds a fresh Evaluator, runs a full evaluation, then asks the evaluation output for
        /// this item's result through GetOrCalculateResult.
        /// </summary>
        private IEvaluationResult Evaluate(Sample sample, Target target, ColorListItem listItem)
        {
            var e = new Evaluator();
            e.Initialize(_strategy, sample, target, null);
            return e.Evaluate().GetOrCalculateResult(listItem);
        }
        /// <summary>
        /// Skips the full evaluation and evaluates only the given item for the sRow and tRow range;
        /// the cast selects the ICalcColorListItem overload of Evaluate.
        /// </summary>
        private IEvaluationResult Evaluate(Sample sample, Target target, ColorListItem listItem, int sRow, int tRow)
        {
            var e = new Evaluator();
            e.Initialize(_strategy, sample, target, null);
            return e.Evaluate((ICalcColorListItem)listItem, sRow, tRow);
        }

        /// <summary>
        /// Returns true as soon as any vertex has a non-zero wavelength; an empty list gives false.
        /// </summary>
        private bool JudgeWavelengthIncluded(List<SignalColorParameter> parameters)
        {
            foreach (var item in parameters)
            {
                if (item.Wavelength != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Judge whether the sample is in polygon area.
        /// </summary>
        /// <param name="samplePoint">The cross point of sample.</param>
        /// <param name="signalColorParameter">The polygon points point parameter.</param>
        /// <param name="intersepctionItems">The intersepction point items.</param>
        /// <returns>The Judgement result.</returns>
        private bool JudgeSampleInPolygon(SignalColorParameter samplePoint, SignalColorParameterCollection signalColorParameter, List<Tuple<double, double>> intersepctionItems)
        {
            // Calculate how many times the draw cross line with the edge of the graph.
            var i = 0;
            // j is the edge index of the current intersection and advances on every path,
            // including each continue; i counts the crossings that qualify.
            var j = 0;
            foreach (var parm in intersepctionItems)
            {
                // Edges 0 to Count-2 join vertex j and j+1, and the else branch handles the
                // closing edge from the last vertex back to vertex 0. The count comes from the
                // property, which the callers also pass in as signalColorParameter, so both name
                // the same collection.
                if (j != SignalColorParameter.Parameters.Count - 1)
                {
                    // The smaller coordinate is always passed first. An intersection outside the
                    // edge's X span lies on the extended line, not on the edge, and is skipped.
                    if (signalColorParameter.Parameters[j].X < signalColorParameter.Parameters[j + 1].X)                
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j].X, signalColorParameter.Parameters[j + 1].X, parm.Item1))
                        {
                            j ++;
                            continue;
                        }
                    }
                    else
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j + 1].X, signalColorParameter.Parameters[j].X, parm.Item1))
                        {
                            j ++;
                            continue;
                        }
                    }

                    // The same bounds test on Y. Both tests must pass for the intersection to fall
                    // inside the edge's bounding box.
                    if (signalColorParameter.Parameters[j].Y < signalColorParameter.Parameters[j + 1].Y)                
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j].Y, signalColorParameter.Parameters[j + 1].Y, parm.Item2))
                        {
                            j ++;
                            continue;
                        }
                    }
                    else
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j + 1].Y, signalColorParameter.Parameters[j].Y, parm.Item2))
                        {
                            j ++;
                            continue;
                        }
                    }

                    // Only crossings whose X and Y are both at least the sample's are counted, so
                    // just one side of the sample along the line is tested.
                    if (samplePoint.X <= parm.Item1 && samplePoint.Y <= parm.Item2)
                    {
                        i++;
                    }
                }
                else
                {
                    // Closing edge: the same checks as above, made against vertex 0 in place of
                    // vertex j+1.
                    if (signalColorParameter.Parameters[j].X < signalColorParameter.Parameters[0].X)                
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j].X, signalColorParameter.Parameters[0].X, parm.Item1))
                        {
                            j ++;
                            continue;
                        }
                    }
                    else
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[0].X, signalColorParameter.Parameters[j].X, parm.Item1))
                        {
                            j ++;
                            continue;
                        }
                    }

                    if (signalColorParameter.Parameters[j].Y < signalColorParameter.Parameters[0].Y)                
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[j].Y, signalColorParameter.Parameters[0].Y, parm.Item2))
                        {
                            j ++;
                            continue;
                        }
                    }
                    else
                    {
                        if (!_calculator.IsBetweenTwoPoitns(signalColorParameter.Parameters[0].Y, signalColorParameter.Parameters[j].Y, parm.Item2))
                        {
                            j ++;
                            continue;
                        }
                    }

                    if (samplePoint.X <= parm.Item1 && samplePoint.Y <= parm.Item2)
                    {
                        i++;
                    }
                }

                j ++;
            }

            // Odd-even rule: one counted crossing gives i = 1, inside, OK; two give i = 2,
            // outside, NG; zero crossings are also NG.
            if (i % 2 == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Pairs wavelength-tagged vertices in the order they appear, the first as start and the
        /// second as end. For each pair it fetches the observer's boundary points between the two
        /// wavelengths and splices them in place of the pair. It changes and returns the same
        /// collection it was given.
        /// </summary>
        private SignalColorParameterCollection ConvertWavelengthToPoints(SignalColorParameterCollection signalColorParameterCollection)
        {
            // Toggles between waiting for a start and waiting for an end wavelength; a final start
            // with no matching end is left unconverted.
            var isStartPoint = false;
            double startPoint = 0;
            double endPoint = 0;
            var insertRange = new SignalColorParameterCollection(1);
            var parmIndexList = 0;
            var iPListPoint = 0;
            // Each entry holds the index of a pair's end vertex in the unmodified list, together
            // with the boundary points that replace the pair.
            var pointsList = new List<Tuple<int, SignalColorParameterCollection>>();
            foreach (var signalColorParameter in signalColorParameterCollection.Parameters)
            {
                if (signalColorParameter.Wavelength != 0f)
                {
                    if (!isStartPoint)
                    {
                        startPoint = signalColorParameter.Wavelength;
                        isStartPoint = true;
                    }
                    else if (isStartPoint)
                    {
                        endPoint = signalColorParameter.Wavelength;
                        isStartPoint = false;
                        
                        // Boundary data between the start and end wavelengths for the current
                        // observer; its PointX and PointY values become the replacement vertices,
                        // in the order returned.
                        var convertData = DomiWaveDataCore.GetBoundDataArrayByRange(_observationConditionItem.Observer, startPoint, endPoint);
                        var xPointList = convertData.Select(b => b.PointX).ToList();
                        var yPointList = convertData.Select(b => b.PointY).ToList();
                        insertRange = ConvertListToSignalColorCollection(xPointList, yPointList);
                        pointsList.Add(Tuple.Create(parmIndexList, insertRange));
                    }
                }
                // Counts every vertex, tagged or not, so the recorded indices refer to positions
                // in the unmodified list.
                parmIndexList++;
            }

            // iPListPoint shifts the recorded indices by the net growth from earlier splices.
            // Example: [A, W1, W2, B] with five boundary points records index 2. W2 at 2 and then
            // W1 at 1 are removed, and the five points are inserted at 1, giving [A, P0..P4, B].
            // The shift becomes 5 - 2 = 3 for any later pair.
            iPListPoint = 0;
            for (int i = 0; i < pointsList.Count(); i++)
            { 
                // The end vertex is removed first, so the second removal's index has not moved.
                // The second removal always takes the vertex directly before the end, which is the
                // pair's start only when the two are adjacent.
                signalColorParameterCollection.Parameters.RemoveAt(pointsList[i].Item1 + iPListPoint);
                signalColorParameterCollection.Parameters.RemoveAt(pointsList[i].Item1 + iPListPoint - 1);
                signalColorParameterCollection.Parameters.InsertRange(pointsList[i].Item1 - 1 + iPListPoint,  pointsList[i].Item2.Parameters);
                iPListPoint += pointsList[i].Item2.Parameters.Count() - 2;
            }

            return signalColorParameterCollection;
        }

        private SignalColorParameterCollection ConvertListToSignalColorCollection(List<double> pointsX, List<double> pointsY)
        {
            var signalColorParamList = new List<SignalColorParameter>();
            for (int i = 0; i < pointsX.Count(); i++)
            {
                // Coordinates are paired by index with wavelength zero; both lists come from the
                // same boundary data, so their lengths agree.
                signalColorParamList.Add(new SignalColorParameter(pointsX[i], pointsY[i], 0.0));
            }

            return new SignalColorParameterCollection(signalColorParamList);
        }
    }
}
