/*
 * Judges a sample position against an ellipsoid tolerance by testing two rotated ellipses, one in
 * the a–L plane and one in the a–b plane. The constructor only stores the tolerance, the sample
 * and the optional warning setting, and JudgeTolerance computes the result. The result is NG if
 * the sample is outside either ellipse. It is Warning if the sample is inside both but outside
 * either ellipse shrunk by the warning factor. Otherwise it is OK.
 */
using System;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Tolerance　Data for declaration Ellipse
    /// </summary>
    public class JudgeEllipseTolerance
    {
        private IToleranceEllipseItem _ellipseTolerance;

        private IToleranceWarningItem _toleranceWarningItem;

        private FreeEllipsoidParameter _samplePosition;

        /// <summary>
        /// Tolerance Judgement in Ellipse Error
        /// </summary>
        /// <param name="f"> Tolerance Setting Item </param>
        /// <param name="freeEllipsoidParameter"> Sample Delta E DataHolder</param>
        /// <param name="toleranceWarningItem"> Warning Setting</param>
        public JudgeEllipseTolerance(IToleranceEllipseItem f, FreeEllipsoidParameter freeEllipsoidParameter, IToleranceWarningItem toleranceWarningItem)
        {
            _ellipseTolerance = f;
            _toleranceWarningItem = toleranceWarningItem;
            _samplePosition = freeEllipsoidParameter;
        }

        /// <summary>
        ///  Perform Tolerance Judgement
        /// </summary>
        /// <returns> Ng, OK, Warning </returns>
        public Judgement JudgeTolerance()
        {
            // The angles go straight into Math.Cos and Math.Sin, so they are in radians.
            var angleOfAbFromA = _ellipseTolerance.AngleOfAbFromA;
            var angleOfLaFromA = _ellipseTolerance.AngleOfLaFromA;
            // The sample's X, Y and Z centers are compared with the tolerance's L, a and b centers
            // respectively.
            var deltaL = _samplePosition.CenterPositionX - _ellipseTolerance.CenterPositionL;
            var deltaA = _samplePosition.CenterPositionY - _ellipseTolerance.CenterPositionA;
            var deltaB = _samplePosition.CenterPositionZ - _ellipseTolerance.CenterPositionB;

            // Each line rotates the offset by the plane's angle and divides the squared component
            // by the squared semi-axis, so a pair summing to 1 or less is inside that ellipse.
            // Example with angle 0, AxisA 2, AxisL 1, deltaA 1 and deltaL 0.5: aSquareSum = 1/4 =
            // 0.25 and lSquareSum = 0.25/1 = 0.25, so lAdd = 0.5, which is inside.
            var aSquareSum = Math.Pow((deltaA * Math.Cos(angleOfLaFromA)) + (deltaL * Math.Sin(angleOfLaFromA)), 2) / Math.Pow(_ellipseTolerance.AxisA, 2);
            var lSquareSum = Math.Pow((-deltaA * Math.Sin(angleOfLaFromA)) + (deltaL * Math.Cos(angleOfLaFromA)), 2) / Math.Pow(_ellipseTolerance.AxisL, 2);
            var aSquareSum2 = Math.Pow((deltaA * Math.Cos(angleOfAbFromA)) + (deltaB * Math.Sin(angleOfAbFromA)), 2) / Math.Pow(_ellipseTolerance.AxisA, 2);
            var bSquareSum = Math.Pow((-deltaA * Math.Sin(angleOfAbFromA)) + (deltaB * Math.Cos(angleOfAbFromA)), 2) / Math.Pow(_ellipseTolerance.AxisB, 2);

            var lAdd = aSquareSum + lSquareSum;
            var bAdd = aSquareSum2 + bSquareSum;

            //Warning判定
            if (_toleranceWarningItem != null)
            {
                // This is the same test with every axis multiplied by the warning Value. With the
                // example above and Value 0.5, the axes become 1 and 0.5, giving 1/1 + 0.25/0.25 =
                // 2, so the sample is outside the shrunk ellipse.
                var aSquareSumWarning = Math.Pow((deltaA * Math.Cos(angleOfLaFromA)) + (deltaL * Math.Sin(angleOfLaFromA)), 2) / Math.Pow(_ellipseTolerance.AxisA * _toleranceWarningItem.Value, 2);
                var lSquareSumWarning = Math.Pow((-deltaA * Math.Sin(angleOfLaFromA)) + (deltaL * Math.Cos(angleOfLaFromA)), 2) / Math.Pow(_ellipseTolerance.AxisL * _toleranceWarningItem.Value, 2);
                var aSquareSum2Warning = Math.Pow((deltaA * Math.Cos(angleOfAbFromA)) + (deltaB * Math.Sin(angleOfAbFromA)), 2) / Math.Pow(_ellipseTolerance.AxisA * _toleranceWarningItem.Value, 2);
                var bSquareSumWarning = Math.Pow((-deltaA * Math.Sin(angleOfAbFromA)) + (deltaB * Math.Cos(angleOfAbFromA)), 2) / Math.Pow(_ellipseTolerance.AxisB * _toleranceWarningItem.Value, 2);

                if ((aSquareSumWarning + lSquareSumWarning > 1 ||
                    aSquareSum2Warning + bSquareSumWarning > 1))
                {
                    // Warning requires being outside the shrunk ellipse in either plane while
                    // strictly inside both full ellipses; in the example lAdd 0.5 < 1, so the
                    // result is Warning.
                    if (lAdd < 1 && bAdd < 1)
                    {
                        return Judgement.Warning;
                    }
                }
            }
            if (lAdd < 0 || bAdd < 0)
            {
                throw new ArgumentOutOfRangeException(@"Value cannot be negative");
            }
            // A sum of exactly 1 lies on the boundary and counts as OK, because only values
            // greater than 1 are NG.
            if (lAdd > 1 || bAdd > 1)
            {
                return Judgement.NG;
            }
            return Judgement.OK;
        }
    }
}
