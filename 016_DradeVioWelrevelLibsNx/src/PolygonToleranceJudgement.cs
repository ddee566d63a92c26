/*
 * Decides whether a chain of points can be joined into an outline that does not cross itself. It
 * tests a line from the first point, and the last edge, against each edge that shares no point
 * with them. Entries with a nonzero Wavelength are first read in pairs, and each pair is replaced
 * by the curve points DomiWaveData returns for the observer given at construction. The IsPossible
 * methods return false at the first crossing, either for the whole list or for each prefix from a
 * start length up. GetAvailablePointsId returns the length of the first prefix that crosses.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class PolygonToleranceJudgement
    {
        #region Members..
        /// <summary>
        /// Picks which observer's bound data DomiWaveData returns when a wavelength pair is
        /// expanded into curve points.
        /// </summary>
        private ObserverEnum _observer;
        /// <summary>
        /// Supplies the slope and intercept lines, the line intersections and the between test that
        /// every crossing check relies on.
        /// </summary>
        private CalcForPolygon _calculator;
        #endregion

        #region Constructor..
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="observerEnum">Observer selected.</param>
        public PolygonToleranceJudgement(ObserverEnum observerEnum)
        {
            _observer = observerEnum;
            _calculator = new CalcForPolygon();
        }
        #endregion

        #region Public methods..
        /// <summary>
        /// It judge whether it draws a line when add point.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <returns>Bool value.</returns>
        public bool IsPossibleToDrawLineAddPoint(SignalColorParameterCollection signalColorParameterCollection)
        {
            //judge whether the WLC is included.
            foreach (SignalColorParameter signalColor in signalColorParameterCollection.Parameters)
            {
                // A nonzero Wavelength marks an entry as a wavelength endpoint. One such entry is
                // enough to expand the whole collection, and break makes the conversion run once.
                if (signalColor.Wavelength != 0)
                {
                    // The conversion works on a copy, so the caller's collection keeps its own
                    // points.
                    signalColorParameterCollection = ConvertWavelengthToPoints(signalColorParameterCollection);
                    break;
                }
            }
            
            // The count is taken after expansion, so every index below refers to the expanded
            // points. With fewer than four points both intersection lists stay empty and the
            // method returns true. An empty collection makes First throw.
            int parametersCount = signalColorParameterCollection.Parameters.Count;
            //line AZ
            Tuple<double, double> parametersAZ = _calculator.CalSlopeAndIntercept(signalColorParameterCollection.Parameters.First(), signalColorParameterCollection.Parameters[parametersCount - 1]);
            //other line
            List<Tuple<double, double>> parametersOthers = new List<Tuple<double, double>>();
            // parametersOthers[k] is the line through points k and k+1, so n points give n-1 edge
            // lines, and parametersOthers.Last() is the edge that ends at the last point.
            for (int i = 0; i < signalColorParameterCollection.Parameters.Count; i++)
            {
                if (i != 0)
                {
                    parametersOthers.Add(_calculator.CalSlopeAndIntercept(signalColorParameterCollection.Parameters[i - 1], signalColorParameterCollection.Parameters[i]));
                }
            }
            //The intersection of A point's line and other lines.
            List<Tuple<double, double>> intersectionA = new List<Tuple<double, double>>();
            // Edge 0 and the last edge are skipped because each shares an endpoint with the line
            // from the first to the last point, so edges 1 to n-3 are tested. With 4 points, only
            // edge 1 (P1 to P2) is intersected with P0 to P3.
            for (int i = 1; i < parametersOthers.Count - 1; i++)
            {
                intersectionA.Add(_calculator.CalIntersection(parametersAZ, parametersOthers[i]));
            }
            // j starts at 1 and advances with each entry, so it equals the edge index i that
            // produced the intersection, and (j, j+1) are that edge's endpoints.
            int j = 1;
            foreach (var intersection in intersectionA)
            {
                // The intersection is of infinite lines, so it counts as a crossing only when it
                // falls inside the coordinate ranges of both segments: the closing segment (0,
                // n-1) and edge j.
                if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, 0, parametersCount - 1) &&
                    JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                {
                    // Stops at the first crossing found; the later intersections are not examined.
                    return false;
                }
                j++;
            }
            //The intersection of Z point's line and other lines.
            List<Tuple<double, double>> intersectionZ = new List<Tuple<double, double>>();
            // Edge n-3, which touches the last edge, and the last edge itself are left out, so
            // edges 0 to n-4 are tested. With 4 points, only edge 0 (P0 to P1) is tested against
            // P2 to P3.
            for (int i = 0; i < parametersOthers.Count - 2; i++)
            {
                intersectionZ.Add(_calculator.CalIntersection(parametersOthers.Last(), parametersOthers[i]));
            }
            // j restarts at 0 because intersectionZ begins with edge 0.
            j = 0;
            foreach (var intersection in intersectionZ)
            {
                // (parametersCount - 2, parametersCount - 1) are the endpoints of the last edge,
                // the line that intersectionZ was built from.
                if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, parametersCount - 2, parametersCount - 1) &&
                    JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                {
                    return false;
                }
                j++;
            }

            // Neither the closing line nor the last edge crosses a non-adjacent edge.
            return true;
        }

        /// <summary>
        /// It judge whether it draws a line when add wavelength.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <returns>Bool value.</returns>
        public bool IsPossibleToDrawLineWhenAddWavelength(SignalColorParameterCollection signalColorParameterCollection)
        {
            //if WLC is added when adding wavelength.
            int signalColorParameterCount = signalColorParameterCollection.Parameters.Count - 1;
            // Unlike the add-point check, this always converts, and the starting count above was
            // taken from the list before conversion.
            signalColorParameterCollection = ConvertWavelengthToPoints(signalColorParameterCollection);

            int parametersCount = signalColorParameterCollection.Parameters.Count;
            // Checks every prefix, starting from the count before the new entry. prefixLength reaches
            // parametersCount, one past the last valid prefix length, and GetRange throws there.
            for (int prefixLength = signalColorParameterCount; prefixLength <= parametersCount; prefixLength++)
            {
                // Each prefix is tested as if its own last point closed the outline, so a crossing
                // in any intermediate shape also gives false.
                SignalColorParameterCollection points = new SignalColorParameterCollection(signalColorParameterCollection.Parameters.GetRange(0, prefixLength));

                //line AZ
                Tuple<double, double> parametersAZ = _calculator.CalSlopeAndIntercept(points.Parameters.First(), points.Parameters[prefixLength - 1]);
                //other line
                List<Tuple<double, double>> parametersOthers = new List<Tuple<double, double>>();
                // Builds the edge lines of the prefix only, so parametersOthers.Last() is the edge
                // into the prefix's last point.
                for (int i = 0; i < points.Parameters.Count; i++)
                {
                    if (i != 0)
                    {
                        parametersOthers.Add(_calculator.CalSlopeAndIntercept(points.Parameters[i - 1], points.Parameters[i]));
                    }
                }
                //The intersection of A point's line and other lines.
                List<Tuple<double, double>> intersectionA = new List<Tuple<double, double>>();
                // The same adjacency rule as the whole-list check, applied to the prefix: edges 1
                // to prefixLength-3 are intersected with the line from point 0 to point
                // prefixLength-1.
                for (int i = 1; i < parametersOthers.Count - 1; i++)
                {
                    intersectionA.Add(_calculator.CalIntersection(parametersAZ, parametersOthers[i]));
                }
                int j = 1;
                foreach (var intersection in intersectionA)
                {
                    // The bounds are taken from the full expanded list; for the first prefixLength points,
                    // index prefixLength - 1 is the prefix's last point.
                    if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, 0, prefixLength - 1) &&
                        JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                    {
                        return false;
                    }
                    j++;
                }
                //The intersection of Z point's line and other lines.
                List<Tuple<double, double>> intersectionZ = new List<Tuple<double, double>>();
                // Edges 0 to prefixLength-4 are tested against the prefix's last edge.
                for (int i = 0; i < parametersOthers.Count - 2; i++)
                {
                    intersectionZ.Add(_calculator.CalIntersection(parametersOthers.Last(), parametersOthers[i]));
                }
                j = 0;
                foreach (var intersection in intersectionZ)
                {
                    // (prefixLength - 2, prefixLength - 1) is the prefix's last edge, matching
                    // parametersOthers.Last() of this prefix.
                    if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, prefixLength - 2, prefixLength - 1) &&
                        JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                    {
                        return false;
                    }
                    j++;
                }
            }
            // Reached only when every prefix passed both tests.
            return true;
        }

        /// <summary>
        /// It judge whether it draws a line when delete or modify point.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <returns>Bool value.</returns>
        public bool IsPossibleToDrawLineDeleteOrModifyPoint(SignalColorParameterCollection signalColorParameterCollection,int selectedID)
        {
            // Converts unconditionally. With no wavelength entries, the result is a copy holding
            // the same points in the same order.
            signalColorParameterCollection = ConvertWavelengthToPoints(signalColorParameterCollection);
            int parametersCount = signalColorParameterCollection.Parameters.Count;

            // Prefixes shorter than selectedID - 1 are not tested. For example, selectedID 5
            // starts the checks at a prefix of 4 points.
            for (int prefixLength = selectedID - 1; prefixLength <= parametersCount; prefixLength++)
            {
                // Prefixes of three points or fewer are skipped. For them both intersection lists
                // would be empty, so they could not give false anyway.
                if (prefixLength > 3)
                {
                    SignalColorParameterCollection points = new SignalColorParameterCollection(signalColorParameterCollection.Parameters.GetRange(0, prefixLength));

                    //line AZ
                    Tuple<double, double> parametersAZ = _calculator.CalSlopeAndIntercept(points.Parameters.First(), points.Parameters[prefixLength - 1]);
                    //other line
                    List<Tuple<double, double>> parametersOthers = new List<Tuple<double, double>>();
                    for (int i = 0; i < points.Parameters.Count; i++)
                    {
                        if (i != 0)
                        {
                            parametersOthers.Add(_calculator.CalSlopeAndIntercept(points.Parameters[i - 1], points.Parameters[i]));
                        }
                    }
                    //The intersection of A point's line and other lines.
                    List<Tuple<double, double>> intersectionA = new List<Tuple<double, double>>();
                    for (int i = 1; i < parametersOthers.Count - 1; i++)
                    {
                        intersectionA.Add(_calculator.CalIntersection(parametersAZ, parametersOthers[i]));
                    }
                    int j = 1;
                    foreach (var intersection in intersectionA)
                    {
                        // (0, prefixLength - 1) is the closing segment of this prefix, the segment
                        // whose line parametersAZ holds.
                        if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, 0, prefixLength - 1) &&
                            JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                        {
                            return false;
                        }
                        j++;
                    }
                    //The intersection of Z point's line and other lines.
                    List<Tuple<double, double>> intersectionZ = new List<Tuple<double, double>>();
                    for (int i = 0; i < parametersOthers.Count - 2; i++)
                    {
                        intersectionZ.Add(_calculator.CalIntersection(parametersOthers.Last(), parametersOthers[i]));
                    }
                    j = 0;
                    foreach (var intersection in intersectionZ)
                    {
                        // The prefix's last edge bounds the Z-side intersections, as in the other
                        // checks.
                        if (JudgeInterceptionOnLine(signalColorParameterCollection, intersection, prefixLength - 2, prefixLength - 1) &&
                            JudgeInterceptionOnLine(signalColorParameterCollection, intersection, j, j + 1))
                        {
                            return false;
                        }
                        j++;
                    }
                }
            }

            // No tested prefix crossed itself.
            return true;
        }

        /// <summary>
        /// Get ID when it is not possible to draw lines.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <param name="observerEnum">Observer selected.</param>
        /// <returns>ID Int value.</returns>
        public int GetAvailablePointsId(SignalColorParameterCollection signalColorParameterCollection, ObserverEnum observerEnum)
        {
            // prefixLength ranges over the original, unexpanded point count, because the caller reads the
            // result as an index into its own points.
            int parametersCount = signalColorParameterCollection.Parameters.Count;

            // Tests prefixes of 3 up to parametersCount - 1 original points; the full collection
            // itself is never tested here.
            for (int prefixLength = 0; prefixLength < parametersCount; prefixLength++)
            {
                if (prefixLength >= 3)
                {
                    int WLCcount = 0;
                    // Counts wavelength entries across the whole collection, not the prefix, so
                    // the count and the parity test below are the same on every iteration.
                    foreach (SignalColorParameter signalColor in signalColorParameterCollection.Parameters)
                    {
                        if (signalColor.Wavelength != 0)
                        {
                            WLCcount++;
                        }
                    }

                    // An odd count leaves an endpoint without a partner. Then no prefix is
                    // checked, and the method falls through to return parametersCount.
                    if (WLCcount % 2 == 0)
                    {
                        // The prefix is cut from the original points and then converted, so
                        // each whole wavelength pair in it becomes its curve points.
                        SignalColorParameterCollection points = ConvertWavelengthToPoints(new SignalColorParameterCollection(signalColorParameterCollection.Parameters.GetRange(0, prefixLength)));

                        // Counts the prefix after expansion. A wavelength pair that the prefix
                        // cuts in half is not expanded, and its remaining endpoint stays as an
                        // ordinary point.
                        int parametersCountECo = points.Parameters.Count();
                        // count moves the far end of the A line, which runs from the first point
                        // to point count - 1. With count 1, both ends are the first point.
                        for (int count = 1; count < parametersCountECo; count++)
                        {
                            //line AZ
                            Tuple<double, double> parametersAZ = _calculator.CalSlopeAndIntercept(points.Parameters.First(), points.Parameters[count - 1]);
                            //other line
                            List<Tuple<double, double>> parametersOthers = new List<Tuple<double, double>>();
                            // The edge lines always span the whole expanded prefix, whatever the
                            // current count.
                            for (int i = 0; i < parametersCountECo; i++)
                            {
                                if (i != 0)
                                {
                                    parametersOthers.Add(_calculator.CalSlopeAndIntercept(points.Parameters[i - 1], points.Parameters[i]));
                                }
                            }
                            //The intersection of A point's line and other lines.
                            List<Tuple<double, double>> intersectionA = new List<Tuple<double, double>>();
                            for (int i = 1; i < parametersOthers.Count - 1; i++)
                            {
                                intersectionA.Add(_calculator.CalIntersection(parametersAZ, parametersOthers[i]));
                            }
                            int j = 1;
                            foreach (var intersection in intersectionA)
                            {
                                // The bounds (0, count - 1) match the A line built for this count.
                                if (JudgeInterceptionOnLine(points, intersection, 0, count - 1) &&
                                    JudgeInterceptionOnLine(points, intersection, j, j + 1))
                                {
                                    // Returns the original-point index prefixLength whose prefix first
                                    // shows a crossing.
                                    return prefixLength;
                                }
                                j++;
                            }
                            //The intersection of Z point's line and other lines.
                            List<Tuple<double, double>> intersectionZ = new List<Tuple<double, double>>();
                            for (int i = 0; i < parametersOthers.Count - 2; i++)
                            {
                                intersectionZ.Add(_calculator.CalIntersection(parametersOthers.Last(), parametersOthers[i]));
                            }
                            j = 0;
                            foreach (var intersection in intersectionZ)
                            {
                                // The Z side always uses the prefix's true last edge, independent
                                // of count.
                                if (JudgeInterceptionOnLine(points, intersection, parametersCountECo - 2, parametersCountECo - 1) &&
                                    JudgeInterceptionOnLine(points, intersection, j, j + 1))
                                {
                                    return prefixLength;
                                }
                                j++;
                            }
                        }
                    }
                }
            }

            // Returned when no tested prefix crossed, or when the wavelength count is odd.
            return parametersCount;
        }
        #endregion
        #region Private methods..
        /// <summary>
        /// It judge whether the intersection point is on the line.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <param name="intersection">The intersection point.</param>
        /// <param name="startNum">start.</param>
        /// <param name="endNum">end.</param>
        /// <returns>Bool value.</returns>
        private bool JudgeInterceptionOnLine(SignalColorParameterCollection signalColorParameterCollection, Tuple<double, double> intersection, int startNum, int endNum)
        {
            // Rounds the intersection to five decimals, half away from zero; for example,
            // 0.1234567 becomes 0.12346.
            double tempx = Math.Round(intersection.Item1, 5, MidpointRounding.AwayFromZero);
            double tempy = Math.Round(intersection.Item2, 5, MidpointRounding.AwayFromZero);

            // Each axis is checked only when the segment's endpoints differ on it, and the smaller
            // value is passed first. A vertical segment skips the X test and a horizontal one
            // skips the Y test, so a zero-length segment always passes.
            if (signalColorParameterCollection.Parameters[startNum].X < signalColorParameterCollection.Parameters[endNum].X)
            {
                if (!(_calculator.IsBetweenTwoPoitns(signalColorParameterCollection.Parameters[startNum].X, signalColorParameterCollection.Parameters[endNum].X, tempx)))
                {
                    return false;
                }
            }
            // Handles the same X test with the endpoints in reverse order.
            if (signalColorParameterCollection.Parameters[startNum].X > signalColorParameterCollection.Parameters[endNum].X)
            {
                if (!(_calculator.IsBetweenTwoPoitns(signalColorParameterCollection.Parameters[endNum].X, signalColorParameterCollection.Parameters[startNum].X, tempx)))
                {
                    return false;
                }
            }
            // Y is checked the same way, independently of X.
            if (signalColorParameterCollection.Parameters[startNum].Y < signalColorParameterCollection.Parameters[endNum].Y)
            {
                if (!(_calculator.IsBetweenTwoPoitns(signalColorParameterCollection.Parameters[startNum].Y, signalColorParameterCollection.Parameters[endNum].Y, tempy)))
                {
                    return false;
                }
            }
            // Handles the same Y test with the endpoints in reverse order.
            if (signalColorParameterCollection.Parameters[startNum].Y > signalColorParameterCollection.Parameters[endNum].Y)
            {
                if (!(_calculator.IsBetweenTwoPoitns(signalColorParameterCollection.Parameters[endNum].Y, signalColorParameterCollection.Parameters[startNum].Y, tempy)))
                {
                    return false;
                }
            }

            // The point lies within the segment's range on every axis where the segment has
            // extent.
            return true;
        }

        /// <summary>
        /// Convert wavelength to points.
        /// </summary>
        /// <param name="signalColorParameterCollection">The point group.</param>
        /// <returns>New point group data.</returns>
        private SignalColorParameterCollection ConvertWavelengthToPoints(SignalColorParameterCollection signalColorParameterCollection)
        {
            // first toggles on each nonzero entry, so these entries are read as alternating
            // minimum and maximum of a pair. A final unpaired minimum creates no entry and stays
            // in the list unchanged.
            bool first = false;
            List<HtPoint> htPointList = new List<HtPoint>();
            SignalColorParameterCollection signalColorParameterAfterConvert = new SignalColorParameterCollection(1);
            List<Tuple<int, SignalColorParameterCollection>> wavelengthMaxAndMin = new List<Tuple<int, SignalColorParameterCollection>>();
            double minWavelength = 0;
            double maxWavelength = 0;
            int signalColorParameterCount = 0;
            foreach (var signalColorParameter in signalColorParameterCollection.Parameters)
            {
                if (signalColorParameter.Wavelength != 0)
                {
                    if (first == false)
                    {
                        minWavelength = signalColorParameter.Wavelength;
                        first = true;
                    }
                    else if (first == true)
                    {
                        maxWavelength = signalColorParameter.Wavelength;
                        first = false;
                        // Keeps only the Point of each bound-data item that DomiWaveData gives for
                        // the range between the pair's two wavelengths.
                        htPointList = DomiWaveData.GetBoundDataArrayByRange(_observer, minWavelength, maxWavelength).Select(boundData => boundData.Point).ToList();

                        signalColorParameterAfterConvert = ConvertHtPointToSignalColorCollection(htPointList);

                        // Item1 is the index, in the input, of the pair's second entry.
                        wavelengthMaxAndMin.Add(Tuple.Create(signalColorParameterCount, signalColorParameterAfterConvert));
                    }
                }
                // Counts every entry, including zero-wavelength ones, so stored indices match
                // input positions.
                signalColorParameterCount++;
            }
            
            //The WLC to TC.
            signalColorParameterCollection = new SignalColorParameterCollection(signalColorParameterCollection.Parameters.ToList());
            // Pairs are replaced in ascending order, and test holds the net growth from earlier
            // replacements. Example: input [P0, W1, W2, P3] with a 5-point curve gives [P0,
            // c0..c4, P3], and test becomes 3, so a pair recorded at index 5 is then found at 8.
            int test = 0;
            for (int i = 0; i < wavelengthMaxAndMin.Count(); i++)
            {
                // Removes the pair's second entry first, then the entry just before it, so
                // removing the higher index does not shift the lower one.
                signalColorParameterCollection.Parameters.RemoveAt(wavelengthMaxAndMin[i].Item1 + test);
                signalColorParameterCollection.Parameters.RemoveAt(wavelengthMaxAndMin[i].Item1 + test - 1);
                // The curve goes where the removed entry before the second one had been, keeping
                // the points after it in order.
                signalColorParameterCollection.Parameters.InsertRange(wavelengthMaxAndMin[i].Item1 - 1 + test, wavelengthMaxAndMin[i].Item2.Parameters);
                // Adds the inserted curve length and subtracts the two removed entries.
                test += wavelengthMaxAndMin[i].Item2.Parameters.Count() - 2;
            }

            return signalColorParameterCollection;
        }

        /// <summary>
        /// Convert HtPoints to signalColorParameter.
        /// </summary>
        /// <param name="htPoints">HtPoints.</param>
        /// <returns>SignalColorParameterCollection.</returns>
        private SignalColorParameterCollection ConvertHtPointToSignalColorCollection(List<HtPoint> htPoints)
        {
            List<SignalColorParameter> signalColorParameter = new List<SignalColorParameter>();

            foreach (var data in htPoints)
            {
                // Keeps each HtPoint's X and Y in list order, with 0 as the third constructor
                // argument.
                signalColorParameter.Add(new SignalColorParameter(data.X,data.Y,0));
            }
            SignalColorParameterCollection signalColorParameters = new SignalColorParameterCollection(signalColorParameter);

            return signalColorParameters;
        }
        #endregion
    }
}
