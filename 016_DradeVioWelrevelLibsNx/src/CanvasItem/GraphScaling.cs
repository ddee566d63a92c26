/*
 * Computes axis ranges and major and minor grid spacings for graphs, then writes them into HtAxis,
 * HtScale and the center and width auto-or-manual settings. The CalculateAutoScaling* entry points
 * share a pattern. They first return early when an auto setting needs data but a bound is NaN.
 * Then they pick auto data or manual values for each setting, derive a major spacing from the span
 * or largest magnitude by decade rounding, and snap the bounds outward to that spacing. Finally
 * GetMinorCount derives the minor value and SetAxisData (plus SetCenterData for the two-axis
 * variants) stores the results. Manual settings are only read, except the sub-scale spacing, which
 * SetAxisData always replaces. The two-axis variants take one spacing and one width from the X
 * settings and apply them to both X and Y.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// 
    /// </summary>
    public class GraphScaling
    {
        /// <summary>
        /// 
        /// </summary>
        public static readonly double GraphScalingTolerance = 1e-12;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="double1"></param>
        /// <param name="double2"></param>
        /// <param name="tolerance"></param>
        /// <returns></returns>
        public static bool DoubleEquals(double double1, double double2, double tolerance)
        {
            // NaN on either side makes the difference NaN, so the comparison is false and the
            // values count as unequal; callers pass GraphScalingTolerance to treat near-zero spans
            // as zero.
            return Math.Abs(double1 - double2) <= tolerance;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="tmpMin"></param>
        /// <param name="min"></param>
        /// <returns></returns>
        public static double GetMinValue(double tmpMin, double min)
        {
            // Folds one sample into a running minimum. A NaN sample is skipped, and because
            // comparisons with NaN are false, a NaN running value gives way to the first real
            // sample. Example: (3, 1) gives 1, (3, NaN) gives 3 and (NaN, 5) gives 5.
            if (!Double.IsNaN(min) && !(min > tmpMin))
            {
                return min;
            }
            return tmpMin;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tmpMax"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public static double GetMaxValue(double tmpMax, double max)
        {
            // Mirror of GetMinValue for maxima: (3, 7) gives 7, (3, NaN) gives 3, and a NaN
            // running maximum is replaced by the first real sample.
            if (!Double.IsNaN(max) && !(max < tmpMax))
            {
                return max;
            }
            return tmpMax;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static double AddOffset(double value, double offset)
        {
            // A NaN value is returned as is, so missing samples stay missing after shifting.
            if (!Double.IsNaN(value))
            {
                return value + offset;
            }
            return value;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        public static void CalculateAutoScaling(double dataMin, double dataMax, HtAxis axis, HtScale scale)
        {
            // AutoValueプロパティ設定可否
            if (axis.Min.Auto || axis.Max.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMin) || Double.IsNaN(dataMax))
                {
                    // With both bounds manual the method does not stop here and goes on to scale
                    // from the manual values alone.
                    return;
                }
            }

            // ①ALLからシートを対象に下記ループ処理を行　　　 ⇒スキップ
            //0 0 0  シートに含まれるグラフ要素の結果のspcdata.NaNでない値の最大値・最小値を算出　　 ⇒予め最大値、最小値を取得する仕様
            double dDatMin = axis.Min.Auto ? dataMin : axis.Min.ManualValue;
            // Each bound independently takes the data value in auto mode or its manual value
            // otherwise, so a manual min can be combined with an auto max.
            double dDatMax = axis.Max.Auto ? dataMax : axis.Max.ManualValue;

            // ②算出した最大値・最小値の差(範囲)に応じた大目盛線間隔を算出
            double autoMainGridSpacing;
            // Worked example: data 3..47 gives a span of 44 and, through CalculateAutoGridSapcing,
            // a major spacing of 10.
            CalculateAutoGridSapcing(CalculateMaxMinRange(dDatMin, dDatMax), axis.DecimalPlace, out autoMainGridSpacing);
            // The auto spacing is computed even when the spacing is manual, because GetMinorCount
            // and SetAxisData receive the auto value and each chooses between auto and manual
            // itself; only the bound snapping uses the chosen spacing directly.
            double dMainGridSpacing = scale.MainScale.GridSpacing.Auto ? autoMainGridSpacing : scale.MainScale.GridSpacing.ManualValue;

            // ③、④算出した最大値・最小値を大目盛線間隔の間隔に調整
            double dAdjustedMax = 0;
            double dAdjustedMin = 0;
            // Continuing the example, AdjustMaxMin snaps 47 up to 50 and 3 down to -10, because a
            // min whose step count truncates to zero is pushed one spacing lower.
            AdjustMaxMin(dDatMin, dDatMax, dMainGridSpacing,
                        out dAdjustedMin, out dAdjustedMax);

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scale, autoMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(dAdjustedMin, dAdjustedMax, autoMainGridSpacing, autoSubGridSpacing, axis, scale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        public static void CalculateAutoScalingDiff(double dataMin, double dataMax, HtAxis axis, HtScale scale)
        {
            // AutoValueプロパティ設定可否
            if (axis.Min.Auto || axis.Max.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMin) || Double.IsNaN(dataMax))
                {
                    // As in CalculateAutoScaling, NaN data only stops the method when a bound is
                    // in auto mode.
                    return;
                }
            }

            // ①ALLからシートを対象に下記ループ処理を行　　　 ⇒スキップ
            //0 0 0  シートに含まれるグラフ要素の結果のspcdata.NaNでない値の最大値・最小値を算出　　 ⇒予め最大値、最小値を取得する仕様
            double dDatMin = GetAbs(axis.Min.Auto, dataMin, axis.Min.ManualValue);
            // Only magnitudes matter here: both bounds become absolute values so the axis can be
            // built symmetric around zero.
            double dDatMax = GetAbs(axis.Max.Auto, dataMax, axis.Max.ManualValue);

            // The larger magnitude sets the half-range; GetMax ignores a NaN on one side.
            double absDiffMax = GetMax(dDatMin, dDatMax);
            // Example: data -7..3 gives magnitudes 7 and 3, so the half-range is 7; an all-zero
            // half-range becomes 1 so the Log10 in the spacing step gets a positive argument.
            if (DoubleEquals(absDiffMax, 0, GraphScalingTolerance)) { absDiffMax = 1; }

            // ②算出した最大値・最小値の差(範囲)に応じた大目盛線間隔を算出
            double autoMainGridSpacing;
            // For a half-range of 7 the decade is 1 and 7/1 exceeds 2, so the spacing is 2.
            CalculateAutoGridSapcingDiff(absDiffMax, axis.DecimalPlace, out autoMainGridSpacing);
            double dMainGridSpacing = scale.MainScale.GridSpacing.Auto ? autoMainGridSpacing : scale.MainScale.GridSpacing.ManualValue;

            // ③、④算出した最大値・最小値を大目盛線間隔の間隔に調整
            double dAdjustedMax = 0;
            double dAdjustedMin = 0;
            // With half-range 7 and spacing 2 this yields the axis -8..8.
            AdjustDiffMaxMin(absDiffMax, dMainGridSpacing,
                        out dAdjustedMin, out dAdjustedMax);

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scale, autoMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(dAdjustedMin, dAdjustedMax, autoMainGridSpacing, autoSubGridSpacing, axis, scale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMinX"></param>
        /// <param name="dataMaxX"></param>
        /// <param name="dataMinY"></param>
        /// <param name="dataMaxY"></param>
        /// <param name="axisX"></param>
        /// <param name="scaleX"></param>
        /// <param name="axisY"></param>
        /// <param name="scaleY"></param>
        /// <param name="centerPointData"></param>
        /// <param name="widthData"></param>
        public static void CalculateAutoScalingDeltaLab(double dataMinX, double dataMaxX, double dataMinY, double dataMaxY,
            HtAxis axisX, HtScale scaleX, HtAxis axisY, HtScale scaleY, HtAutoOrManual<GraphCenterData> centerPointData, HtAutoOrManual<double> widthData)
        {
            // AutoValueプロパティ設定可否
            if (widthData.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMinX) || Double.IsNaN(dataMaxX) || Double.IsNaN(dataMinY) || Double.IsNaN(dataMaxY))
                {
                    // Only an auto width needs data; with a manual width nothing below reads the
                    // data, so the method continues even when it is NaN.
                    return;
                }
            }

            // 出力される軸の最小値 X, Y = width自体の最小値 - center
            // 出力される軸の最大値 X, Y = width自体の最大値 + center
            double centerX = 0;
            double centerY = 0;
            // An auto center is not derived from data here: it stays at 0, and SetCenterData
            // stores that 0 as the auto center.
            if (!centerPointData.Auto)
            {
                // マニュアルの場合、マニュアル値を設定
                centerX = centerPointData.ManualValue.CenterX;
                centerY = centerPointData.ManualValue.CenterY;
            }
            // ②算出した差分の絶対値の高い方を、差分の絶対値とする
            double refRange = 0;
            // The reference range is the largest absolute value on either axis, so the square
            // range reaches the point farthest from zero.
            if (widthData.Auto)
            {
                // オートの場合、測定値から算出する
                double dataAbsX = GetMaxAbs(dataMinX, dataMaxX);
                double dataAbsY = GetMaxAbs(dataMinY, dataMaxY);
                refRange = GetMax(dataAbsX, dataAbsY);
                // Example: X data -3..4 and Y data -5..2 give magnitudes 4 and 5, so refRange is
                // 5; an all-zero result becomes 1 to keep Log10 defined.
                if (DoubleEquals(refRange, 0, GraphScalingTolerance)) { refRange = 1; }
            }
            else
            {
                // マニュアルの場合、マニュアル値を設定する
                refRange = widthData.ManualValue;
            }

            // ③最大値・最小値を大目盛間隔の間隔に調整
            double dMainGridSpacing = 0;
            // Only the X scale decides between auto and manual spacing, and the chosen spacing is
            // used for the Y axis as well.
            if (scaleX.MainScale.GridSpacing.Auto)
            {
                // オートの場合、refRangeの値から大目盛間隔を算出する
                CalculateAutoGridSapcingDiff(refRange, axisX.DecimalPlace, out dMainGridSpacing);
            }
            else
            {
                dMainGridSpacing = scaleX.MainScale.GridSpacing.ManualValue;
            }
            double width = 0;
            if (widthData.Auto)
            {
                // Adding one step keeps the width strictly above refRange: refRange 5 with spacing
                // 2 gives 3 steps and width 6, and an exact multiple such as 4 still gains a full
                // step to 6.
                int iPoint = (int)(refRange / dMainGridSpacing) + 1;
                width = dMainGridSpacing * iPoint;
            }
            else
            {
                width = widthData.ManualValue;
            }

            // Both axes use the same width around their centers; with center 0 and width 6 the X
            // and Y ranges are both -6..6.
            double autoValueMaxX = width + centerX;
            double autoValueMaxY = width + centerY;
            double autoValueMinX = centerX - width;
            double autoValueMinY = centerY - width;

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scaleX, dMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(autoValueMinX, autoValueMaxX, dMainGridSpacing, autoSubGridSpacing, axisX, scaleX);
            // The minor value computed from scaleX is written into scaleY too, so both grids share
            // it.
            SetAxisData(autoValueMinY, autoValueMaxY, dMainGridSpacing, autoSubGridSpacing, axisY, scaleY);
            // Center and width are written back only for the settings in auto mode.
            SetCenterData(centerPointData, widthData, centerX, centerY, width);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMinX"></param>
        /// <param name="dataMaxX"></param>
        /// <param name="dataMinY"></param>
        /// <param name="dataMaxY"></param>
        /// <param name="axisX"></param>
        /// <param name="scaleX"></param>
        /// <param name="axisY"></param>
        /// <param name="scaleY"></param>
        /// <param name="centerPointData"></param>
        /// <param name="widthData"></param>
        public static void CalculateAutoScalingLab(double dataMinX, double dataMaxX, double dataMinY, double dataMaxY,
            HtAxis axisX, HtScale scaleX, HtAxis axisY, HtScale scaleY, HtAutoOrManual<GraphCenterData> centerPointData, HtAutoOrManual<double> widthData)
        {
            // AutoValueプロパティ設定可否
            if (scaleX.MainScale.GridSpacing.Auto || centerPointData.Auto || widthData.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMinX) || Double.IsNaN(dataMaxX) || Double.IsNaN(dataMinY) || Double.IsNaN(dataMaxY))
                {
                    // Any auto setting among spacing, center and width needs data, so a NaN in any
                    // of the four bounds stops the method; with all three manual, the data is not
                    // read below.
                    return;
                }
            }

            // ②算出した差分の絶対値の高い方を、差分の絶対値とする
            double dMainGridSpacing = 0;
            if (scaleX.MainScale.GridSpacing.Auto)
            {
                // Half of the wider span is the reference: X 2..8 and Y 1..5 give spans 6 and 4,
                // so refRange is 3.
                double diffX = dataMaxX - dataMinX;
                double diffY = dataMaxY - dataMinY;
                double refRange = diffX > diffY ? diffX / 2 : diffY / 2;

                if (DoubleEquals(refRange, 0, GraphScalingTolerance)) { refRange = 1; }   // 0割り避け
                // A manual width larger than half the span raises the reference, so the spacing
                // follows the manual width rather than the data spread.
                if (!widthData.Auto && (refRange < widthData.ManualValue))
                {
                    // widthがマニュアルの場合、マニュアル値より小さい場合はマニュアル値の値に補正する
                    refRange = widthData.ManualValue;
                }

                // ③最大値・最小値を大目盛間隔の間隔に調整
                CalculateAutoGridSapcingDiff(refRange, axisX.DecimalPlace, out dMainGridSpacing);
            }
            else
            {
                dMainGridSpacing = scaleX.MainScale.GridSpacing.ManualValue;
            }

            double centerX = 0;
            double centerY = 0;
            // An auto center is the data midpoint snapped to a multiple of the spacing. Adding 0.5
            // before the int cast rounds half up for positive quotients, while negative quotients
            // truncate toward zero, so -1.7 becomes -1.
            if (centerPointData.Auto)
            {
                // オートの場合、測定値から算出する
                int iPoint = (int)(((dataMaxX + dataMinX) / 2) / dMainGridSpacing + 0.5);
                // Example with spacing 2: midpoint 5 gives 2.5 + 0.5 = 3 steps, so centerX is 6;
                // midpoint 3 gives 2 steps, so centerY is 4.
                centerX = dMainGridSpacing * iPoint;
                iPoint = (int)(((dataMaxY + dataMinY) / 2) / dMainGridSpacing + 0.5);
                centerY = dMainGridSpacing * iPoint;
            }
            else
            {
                // マニュアルの場合、マニュアル値を設定
                centerX = centerPointData.ManualValue.CenterX;
                centerY = centerPointData.ManualValue.CenterY;
            }

            double width = 0;
            // An auto width is the largest distance from the snapped center to any of the four
            // data bounds, so the square covers every bound.
            if (widthData.Auto)
            {
                // オートの場合、測定値から算出する
                width = new[] { Math.Abs(dataMinX - centerX),
                              Math.Abs(dataMaxX - centerX),
                              Math.Abs(dataMinY - centerY),
                              Math.Abs(dataMaxY - centerY) }.Max();
                if (DoubleEquals(width, 0, GraphScalingTolerance)) { width = 1; }   // 0割り避け

                // 補正して測定値の周りに矩形を出力したい場合、補正を行うことでcenterXとwidthが変わってしまうので、調整コードを再度呼ぶ
                if (scaleX.MainScale.GridSpacing.Auto)
                {
                    // レンジから調整コードの呼び出し
                    CalculateAutoGridSapcingDiff(width, axisX.DecimalPlace, out dMainGridSpacing);
                }

                // The spacing may have just been recomputed from the width, while the center keeps
                // the earlier spacing. Example: distances 4, 2, 3 and 1 give width 4 and spacing
                // 2, then 2 * (2 + 1) = 6, so X spans 0..12 and Y spans -2..10.
                int iPoint = (int)(width / dMainGridSpacing) + 1;
                width = dMainGridSpacing * iPoint;
            }
            else
            {
                // マニュアルの場合、マニュアル値を設定する
                width = widthData.ManualValue;
            }
            
            double autoValueMaxX = width + centerX;
            double autoValueMaxY = width + centerY;
            double autoValueMinX = centerX - width;
            double autoValueMinY = centerY - width;

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scaleX, dMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(autoValueMinX, autoValueMaxX, dMainGridSpacing, autoSubGridSpacing, axisX, scaleX);
            SetAxisData(autoValueMinY, autoValueMaxY, dMainGridSpacing, autoSubGridSpacing, axisY, scaleY);
            SetCenterData(centerPointData, widthData, centerX, centerY, width);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        public static void CalculateAutoScalingMinFixedToZero(double dataMin, double dataMax, HtAxis axis, HtScale scale)
        {
            // AutoValueプロパティ設定可否
            if (axis.Min.Auto || axis.Max.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMin) || Double.IsNaN(dataMax))
                {
                    return;
                }
            }

            // ①ALLからシートを対象に下記ループ処理を行　　　 ⇒スキップ
            //0 0 0  シートに含まれるグラフ要素の結果のspcdata.NaNでない値の最大値・最小値を算出　　 ⇒予め最大値、最小値を取得する仕様
            double dDatMin = axis.Min.Auto ? 0 : Math.Abs(axis.Min.ManualValue);
            // An auto min contributes 0 and a manual min contributes its magnitude, so a manual
            // min farther from zero than the max can widen the range.
            double dDatMax = GetAbs(axis.Max.Auto, dataMax, axis.Max.ManualValue);

            double absDiffMax = GetMax(dDatMin, dDatMax);
            // Example: an auto min with data max 47 gives 47; a zero result becomes 1 before the
            // spacing's Log10.
            if (DoubleEquals(absDiffMax, 0, GraphScalingTolerance)) { absDiffMax = 1; }

            // ②算出した最大値・最小値の差(範囲)に応じた大目盛線間隔を算出
            double autoMainGridSpacing;
            // Unlike the Diff variant, the finer CalculateAutoGridSapcing rule is used: 47 gives
            // decade 10 and ratio 4.7, so the spacing is 10.
            CalculateAutoGridSapcing(absDiffMax, axis.DecimalPlace, out autoMainGridSpacing);
            double dMainGridSpacing = scale.MainScale.GridSpacing.Auto ? autoMainGridSpacing : scale.MainScale.GridSpacing.ManualValue;

            // ③、④算出した最大値・最小値を大目盛線間隔の間隔に調整
            double dAdjustedMax = 0;
            double dAdjustedMin = 0;
            // For 47 and spacing 10 this gives -50..50. Only the max reaches the axis, because an
            // auto min is written as 0 and SetAxisData leaves a manual min untouched.
            AdjustDiffMaxMin(absDiffMax, dMainGridSpacing,
                        out dAdjustedMin, out dAdjustedMax);

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scale, autoMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(axis.Min.Auto ? 0 : dAdjustedMin, dAdjustedMax, autoMainGridSpacing, autoSubGridSpacing, axis, scale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="valueMin"></param>
        /// <param name="valueMax"></param>
        /// <returns></returns>
        public static double CalculateMaxMinRange(double valueMin, double valueMax)
        {
            double range = 0;

            // Equal bounds have no span, so the value itself serves as the range: (5, 5) gives 5,
            // (-5, -5) gives 5 after Math.Abs, and (0, 0) gives 1 so the later Log10 stays finite.
            if (DoubleEquals(valueMax, valueMin, GraphScalingTolerance))
            {
                // 最小値と最大値が一致した場合
                range = valueMax;
                if (DoubleEquals(range, 0, GraphScalingTolerance))
                {
                    // 最小値と最大値が一致した場合、大きいほうが0だったときには調整して1を設定する
                    range = 1;
                }

            }
            else
            {
                // マイナス値を掴ませると、絶対値がとれないのでここでとる
                range = valueMax;
                // Otherwise the span is max minus min, made positive at the end, so swapped bounds
                // also work: min 10 and max 2 give |2 - 10| = 8.
                range -= valueMin;
            }

            return Math.Abs(range);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="valueMin">測定値の最小値</param>
        /// <param name="valueMax">測定値の最大値</param>
        /// <param name="gridMajorSpacing">大目盛り線の間隔</param>
        /// <param name="autoValueMin">オートスケールの調整後の最小値</param>
        /// <param name="autoValueMax">オートスケールの調整後の最大値</param>
        public static void AdjustMaxMin(double valueMin, double valueMax, double gridMajorSpacing,
            out double autoValueMin, out double autoValueMax)
        {
            autoValueMin = 0;
            autoValueMax = 0;

            // The int cast truncates toward zero, which already rounds a negative max up and a
            // positive min down; the extra step is only added on the other side. Example with
            // spacing 10: max 47 gives 4, bumped to 5, so 50; max -25 gives -2, so -20.
            int work = (int)(valueMax / gridMajorSpacing);
            if (work >= 0) { work++; }  // 現在の最大値未満にならないように1つ上げる

            autoValueMax = gridMajorSpacing * work;

            // A min of 3 truncates to 0 and is pushed to -1, giving -10; a min of 35 gives 3 and
            // stays 30; a min of -35 gives -3, pushed to -4, giving -40.
            work = (int)(valueMin / gridMajorSpacing);
            if (work <= 0) { work--; }  // 現在の最小値よりも小さい値をとらせるため1つ下げる

            autoValueMin = gridMajorSpacing * work;

            // The loop lowers the min until it lies strictly below the max, which matters for
            // swapped inputs: min 50 and max 10 with spacing 10 give max 20 and min 50, and the
            // min steps down to 10.
            bool adjustLoop = true;
            while (adjustLoop)
            {
                if (autoValueMax <= autoValueMin)
                {
                    work--;
                    autoValueMin = gridMajorSpacing * work;
                }
                else
                {
                    adjustLoop = false;
                }
            }
        }

        /// <summary>
        /// 
        /// 
        /// </summary>
        /// <param name="absDiffMax">Pointの絶対値最大値</param>
        /// <param name="gridMajorSpacing">大目盛り線の間隔</param>
        /// <param name="autoValueMin">オートスケールの調整後の最小値</param>
        /// <param name="autoValueMax">オートスケールの調整後の最大値</param>
        public static void AdjustDiffMaxMin(double absDiffMax, double gridMajorSpacing,
            out double autoValueMin, out double autoValueMax)
        {
            // The +1 keeps the max strictly above the half-range even on an exact multiple: 7 with
            // spacing 2 gives 8, 8 with spacing 2 gives 10, and the min is the mirror image.
            int work = (int)(absDiffMax / gridMajorSpacing) + 1;

            autoValueMax = gridMajorSpacing * work;
            autoValueMin = -1 * autoValueMax;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="refRange">測定値の最大値と最小値の差(範囲)</param>
        /// <param name="decimalPlaceGridSpacing">大目盛線、小目盛線に関する自動算出した際の小数桁数</param>
        /// <param name="gridMajorSpacing">大目盛り線の間隔(自動算出されたもの)</param>
        public static void CalculateAutoGridSapcing(double refRange, double decimalPlaceGridSpacing,
            out double gridMajorSpacing)
        {
            gridMajorSpacing = 0;

            double dLog10 = 0;
            double dShiftedVal = 0;

            // The decade is the largest power of ten not above refRange, so refRange divided by it
            // lies between 1 and 10. Example: 44 gives decade 10 and ratio 4.4.
            dLog10 = Math.Floor(Math.Log10(refRange));
            dShiftedVal = Math.Pow(10, dLog10);

            // Ratios above 2 use the decade itself, so 44 gives 10; ratios up to 2 use half a
            // decade, so 15 gives 5.
            if (Math.Abs(refRange / dShiftedVal) > 2)
            {
                gridMajorSpacing = dShiftedVal;
            }
            else
            {
                gridMajorSpacing = dShiftedVal / 2;
            }

            // The spacing is floored at the step of the last configured decimal place: refRange
            // 0.003 with 2 decimals gives 0.001, which is raised to 0.01.
            double dMinLimit = Math.Pow(10, decimalPlaceGridSpacing * -1);
            if (gridMajorSpacing < dMinLimit)
            {
                gridMajorSpacing = dMinLimit;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="refRange">最大絶対値</param>
        /// <param name="decimalPlaceGridSpacing">大目盛線、小目盛線に関する自動算出した際の小数桁数</param>
        /// <param name="gridMajorSpacing">大目盛り線の間隔(自動算出されたもの)</param>
        public static void CalculateAutoGridSapcingDiff(double refRange, double decimalPlaceGridSpacing,
            out double gridMajorSpacing)
        {
            gridMajorSpacing = 0;
            double dLog10 = 0;
            double dShiftedVal = 0;

            // Same decade split as CalculateAutoGridSapcing but one level coarser: 7 gives twice
            // its decade (2), 1.5 gives its decade (1), and 50 gives 20.
            dLog10 = Math.Floor(Math.Log10(refRange));
            dShiftedVal = Math.Pow(10, dLog10);

            if (Math.Abs(refRange / dShiftedVal) > 2)
            {
                gridMajorSpacing = dShiftedVal * 2;
            }
            else
            {
                gridMajorSpacing = dShiftedVal;
            }

            // The same floor of 10 to the power of minus DecimalPlace applies here.
            double dMinLimit = Math.Pow(10, decimalPlaceGridSpacing * -1);
            if (gridMajorSpacing < dMinLimit)
            {
                gridMajorSpacing = dMinLimit;
            }
        }

        /// <summary>
        /// 現在のX, Y座標の最大最小値から、オートスケールを設定する
        /// </summary>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        public static void CalculateAutoScalingHistogram(double dataMin, double dataMax, HtAxis axis, HtScale scale)
        {
            // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
            if (Double.IsNaN(dataMin) || Double.IsNaN(dataMax)) return;

            // ②算出した最大値・最小値の差(範囲)に応じた大目盛線間隔を算出
            double autoMainGridSpacing;
            // The bounds are not snapped: the axis is written with the raw data min and max, and
            // only the spacing and minor value come from the span. Data 3..47 gives spacing 10 and
            // axis 3..47. NaN data stops the method whatever the auto settings are.
            CalculateAutoGridSapcing(CalculateMaxMinRange(dataMin, dataMax), axis.DecimalPlace, out autoMainGridSpacing);

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scale, autoMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(dataMin, dataMax, autoMainGridSpacing, autoSubGridSpacing, axis, scale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMinX"></param>
        /// <param name="dataMaxX"></param>
        /// <param name="dataMinY"></param>
        /// <param name="dataMaxY"></param>
        /// <param name="axisX"></param>
        /// <param name="scaleX"></param>
        /// <param name="axisY"></param>
        /// <param name="scaleY"></param>
        /// <param name="centerPointData"></param>
        /// <param name="widthData"></param>
        public static void CalculateAutoScalingXyGraphxyChart(double dataMinX, double dataMaxX, double dataMinY, double dataMaxY,
            HtAxis axisX, HtScale scaleX, HtAxis axisY, HtScale scaleY, HtAutoOrManual<GraphCenterData> centerPointData, HtAutoOrManual<double> widthData)
        {
            // AutoValueプロパティ設定可否
            if (scaleX.MainScale.GridSpacing.Auto || centerPointData.Auto || widthData.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMinX) || Double.IsNaN(dataMaxX) || Double.IsNaN(dataMinY) || Double.IsNaN(dataMaxY))
                {
                    return;
                }
            }

            // Every value starts from its manual setting and is replaced below only where the
            // matching setting is auto.
            double centerX = (double)centerPointData.ManualValue.CenterX;
            double centerY = (double)centerPointData.ManualValue.CenterY;
            double dMainGridSpacing = (double)scaleX.MainScale.GridSpacing.ManualValue;
            double width = (double)widthData.ManualValue;

            // ②算出した差分の絶対値の高い方を、差分の絶対値とする
            double diffX = dataMaxX - dataMinX;
            double diffY = dataMaxY - dataMinY;
            // Half of the wider span, as in CalculateAutoScalingLab: X 2..8 and Y 1..5 give 3.
            double refRange = diffX > diffY ? diffX / 2 : diffY / 2;

            if (DoubleEquals(refRange, 0, GraphScalingTolerance)) { refRange = 1; }   // 0割り避け
            // A larger manual width raises the reference, so the spacing used to place the center
            // fits the manual width.
            if (!widthData.Auto && (refRange < width))
            {
                // widthがマニュアルの場合、マニュアル値より小さい場合はマニュアル値の値に補正する
                refRange = width;
            }

            // refRange(xyGraph表示範囲)の半分を使う
            refRange /= 2d;

            // center算出
            (double maxGraph, double minGraph, double autoMainGridSpacing) = CalculateYxyMaxCalcRange(refRange, 0, (int)axisX.DecimalPlace);
            // The preceding call snaps the halved reference between 0 and itself only to get a
            // spacing for placing the center. For 1.5 with 2 decimals it returns spacing 0.5, and
            // the midpoints 5 and 3 are multiples of 0.5, so the center stays (5, 3).
            if (centerPointData.Auto)
            {
                // オートの場合、測定値から算出する
                centerX = (dataMaxX + dataMinX) / 2.0;
                int iPoint = (int)((centerX / autoMainGridSpacing) + 0.5);
                centerX = autoMainGridSpacing * iPoint;
                centerY = (dataMaxY + dataMinY) / 2.0;
                iPoint = (int)((centerY / autoMainGridSpacing) + 0.5);
                centerY = autoMainGridSpacing * iPoint;
            }

            // アプリ側のdigit算出と同じ条件でdigitを算出する
            int digit = axisX.DecimalPlace <= 0 ? (int)axisX.DecimalPlace : ((int)axisX.DecimalPlace - 1);
            // The center is rounded to one decimal fewer than DecimalPlace when DecimalPlace is
            // positive, so 3 decimals round it to 2 places, and 0 keeps 0 places.
            centerX = Math.Round(centerX, digit, MidpointRounding.AwayFromZero);
            centerY = Math.Round(centerY, digit, MidpointRounding.AwayFromZero);

            // 補正して測定値の周りに矩形を出力したい場合、補正を行うことでcenterXとwidthが変わってしまうので、調整コードを再度呼ぶ
            double maxCenterDiff = Math.Abs(dataMinX - centerX);
            // maxCenterDiff is the farthest any data bound lies from the rounded center; with
            // center (5, 3) the distances are 3, 3, 2 and 2, so it is 3.
            double tmpDiff = Math.Abs(dataMaxX - centerX);
            if (tmpDiff > maxCenterDiff)
            {
                maxCenterDiff = tmpDiff;
            }
            tmpDiff = Math.Abs(dataMinY - centerY);
            if (tmpDiff > maxCenterDiff)
            {
                maxCenterDiff = tmpDiff;
            }
            tmpDiff = Math.Abs(dataMaxY - centerY);
            if (tmpDiff > maxCenterDiff)
            {
                maxCenterDiff = tmpDiff;
            }

            // A zero distance becomes 0.5, so the pair passed below spans 1 instead of 0.
            if (DoubleEquals(maxCenterDiff, 0, GraphScalingTolerance)) { maxCenterDiff = 0.5; }   // 0割り避け

            // width算出
            double refRangeForWidth = maxCenterDiff * (-1);
            // width設定が必要な場合
            if (widthData.Auto)
            {
                (maxGraph, minGraph, autoMainGridSpacing) = CalculateYxyMaxCalcRange(maxCenterDiff, refRangeForWidth, (int)axisX.DecimalPlace);
                // The width is the upper bound that CalculateYxyMaxCalcRange snaps for the
                // symmetric pair (d, -d); for d = 3 it returns max 4, min -4 and spacing 2, so the
                // width is 4.
                width = maxGraph;
            }
            else
            {
                // With a manual width, the call only supplies a spacing that fits it; the width
                // itself stays manual.
                refRangeForWidth = width * (-1);
                (maxGraph, minGraph, autoMainGridSpacing) = CalculateYxyMaxCalcRange(width, refRangeForWidth, (int)axisX.DecimalPlace);
            }

            if (scaleX.MainScale.GridSpacing.Auto)
            {
                // An auto spacing comes from the width call, not from the earlier center call.
                dMainGridSpacing = autoMainGridSpacing;
            }

            // Continuing the example, X spans 1..9 and Y spans -1..7 with major spacing 2.
            double autoValueMaxX = width + centerX;
            double autoValueMaxY = width + centerY;
            double autoValueMinX = centerX - width;
            double autoValueMinY = centerY - width;

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double autoSubGridSpacing = GetMinorCount(scaleX, dMainGridSpacing);

            // ⑦算出した値をGUIに反映
            SetAxisData(autoValueMinX, autoValueMaxX, dMainGridSpacing, autoSubGridSpacing, axisX, scaleX);
            SetAxisData(autoValueMinY, autoValueMaxY, dMainGridSpacing, autoSubGridSpacing, axisY, scaleY);
            SetCenterData(centerPointData, widthData, centerX, centerY, width);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="dataMin"></param>
        /// <param name="dataMax"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        public static void CalculateAutoScalingXyGraphYChart(double dataMin, double dataMax, HtAxis axis, HtScale scale)
        {
            // AutoValueプロパティ設定可否
            if (axis.Min.Auto || axis.Max.Auto)
            {
                // オートスケールの場合に正常な測定値が無く最大値・最小値を算出できない場合は、何もしない
                if (Double.IsNaN(dataMin) || Double.IsNaN(dataMax))
                {
                    return;
                }
            }

            // ①ALLからシートを対象に下記ループ処理を行　　　 ⇒スキップ
            //0 0 0  シートに含まれるグラフ要素の結果のspcdata.NaNでない値の最大値・最小値を算出　　 ⇒予め最大値、最小値を取得する仕様
            double dDatMin = axis.Min.ManualValue;
            // Bounds and spacing start from their manual settings; auto ones are replaced below.
            double dDatMax = axis.Max.ManualValue;
            double dMainGridSpacing = scale.MainScale.GridSpacing.ManualValue;

            // ②算出した最大値・最小値の差(範囲)に応じた大目盛線間隔を算出
            double decopyOfdDatMax = 0;
            double decopyOfdDatMin = 0;
            double autoMainGridSpacing = 0;

            // Each bound passes its data value when auto or its manual value otherwise, so the
            // spacing fits the range the axis will actually cover.
            if (axis.Max.Auto)
            {
                if (axis.Min.Auto)
                {
                    (decopyOfdDatMax, decopyOfdDatMin, autoMainGridSpacing) = CalculateYxyMaxCalcRange(dataMax, dataMin, (int)axis.DecimalPlace);
                }
                else
                {
                    (decopyOfdDatMax, decopyOfdDatMin, autoMainGridSpacing) = CalculateYxyMaxCalcRange(dataMax, dDatMin, (int)axis.DecimalPlace);
                }
            }
            else
            {
                if (axis.Min.Auto)
                {
                    (decopyOfdDatMax, decopyOfdDatMin, autoMainGridSpacing) = CalculateYxyMaxCalcRange(dDatMax, dataMin, (int)axis.DecimalPlace);
                }
                else
                {
                    (decopyOfdDatMax, decopyOfdDatMin, autoMainGridSpacing) = CalculateYxyMaxCalcRange(dDatMax, dDatMin, (int)axis.DecimalPlace);
                }
            }

            if (scale.MainScale.GridSpacing.Auto)
            {
                dMainGridSpacing = autoMainGridSpacing;
            }

            // Auto bounds take the already snapped values from CalculateYxyMaxCalcRange; manual
            // bounds keep their settings.
            if (axis.Max.Auto)
            {
                dDatMax = decopyOfdDatMax;
            }
            if (axis.Min.Auto)
            {
                dDatMin = decopyOfdDatMin;
            }

            // ⑥算出した大目盛線間隔に応じて小目盛線間隔を算出
            double gridSpacing = GetMinorCount(scale, autoMainGridSpacing);

            // 最大値
            // 算出した最大値・最小値・大目盛線間隔を基に、③で調整した最大値が最小値の正の方向に2つ分以上離す
            if (axis.Max.Auto)
            {
                // The auto max is snapped once more, so a non-negative value ends one spacing
                // above what the helper returned, then is rounded to DecimalPlace. Example: data
                // 3..47 with 0 decimals gives (60, -20, 20) from the helper, then 80 here. If a
                // manual min is at or above the new max, the max is reset to one spacing above
                // that min.
                int work = (int)(dDatMax / dMainGridSpacing);
                if (work >= 0) { work++; }  // 現在の最大値未満にならないように1つ上げる
                dDatMax = dMainGridSpacing * work;
                dDatMax = Math.Round(dDatMax, axis.DecimalPlace, MidpointRounding.AwayFromZero);
                // ③で調整した最小値(最小値がマニュアルの場合はマニュアルの値)
                if (axis.Min.Auto)
                {
                    // An auto min is likewise pushed one more spacing down when its step count is
                    // zero or negative: -20 becomes -40, so the example axis is -40..80 with
                    // spacing 20.
                    work = (int)(dDatMin / dMainGridSpacing);
                    if (work <= 0) { work--; }  // 現在の最小値よりも小さい値をとらせるため1つ下げる
                    dDatMin = dMainGridSpacing * work;
                    dDatMin = Math.Round(dDatMin, axis.DecimalPlace, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // オート時の補正
                    if (dDatMin >= dDatMax)
                    {
                        // 再調整
                        dDatMax = dDatMin + dMainGridSpacing;
                    }
                }
            }
            else if (axis.Min.Auto)
            {
                // With a manual max and an auto min, only the min is snapped down; if it ends at
                // or above the manual max, it is set one spacing below that max.
                int work = (int)(dDatMin / dMainGridSpacing);
                if (work <= 0) { work--; }  // 現在の最小値よりも小さい値をとらせるため1つ下げる
                dDatMin = dMainGridSpacing * work;
                dDatMin = Math.Round(dDatMin, axis.DecimalPlace, MidpointRounding.AwayFromZero);
                // オート時の補正
                if (dDatMin >= dDatMax)
                {
                    // 再調整
                    dDatMin = dDatMax - dMainGridSpacing;
                }
            }

            // ⑦算出した値をGUIに反映
            SetAxisData(dDatMin, dDatMax, dMainGridSpacing, gridSpacing, axis, scale);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="scale"></param>
        /// <param name="autoMainGridSpacing"></param>
        /// <returns></returns>
        public static double GetMinorCount(HtScale scale, double autoMainGridSpacing)
        {
            // A manual main spacing overrides the value passed in, so callers can pass the auto
            // spacing in every case.
            double gridSpacing = scale.MainScale.GridSpacing.Auto ? autoMainGridSpacing : scale.MainScale.GridSpacing.ManualValue;
            // The rounded leading digit of the spacing becomes the result: 20 gives 2, 0.5 gives
            // 5, 15 gives 2 because 1.5 rounds up, and 10 gives 1.
            double dLog10 = Math.Floor(Math.Log10(gridSpacing));
            double dMargin = Math.Pow(10, dLog10);

            int digitPoint = (int)((gridSpacing / dMargin) + 0.5);

            double retValue = 0.0;
            // A digit of 1 or less is replaced by 10, so the result lies between 2 and 10.
            if (digitPoint <= 1)
            {
                retValue = 10;
            }
            else
            {
                retValue = digitPoint;
            }
            return retValue;
        }

        #region 補助関数
        /// <summary>
        /// 
        /// </summary>
        /// <param name="auto"></param>
        /// <param name="dataValue"></param>
        /// <param name="manualValue"></param>
        /// <returns></returns>
        private static double GetAbs(bool auto, double dataValue, double manualValue)
        {
            return Math.Abs(auto ? dataValue : manualValue);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns></returns>
        private static double GetMax(double val1, double val2)
        {
            // A NaN on one side is ignored and the other value returned; only two NaNs yield NaN,
            // whereas Math.Max returns NaN when either argument is NaN.
            if (Double.IsNaN(val1) && Double.IsNaN(val2))
            {
                return Double.NaN;
            }
            if (Double.IsNaN(val1))
            {
                return val2;
            }
            if (Double.IsNaN(val2))
            {
                return val1;
            }
            return Math.Max(val1, val2);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="val1"></param>
        /// <param name="val2"></param>
        /// <returns></returns>
        private static double GetMaxAbs(double val1, double val2)
        {
            if (Double.IsNaN(val1) && Double.IsNaN(val2))
            {
                return Double.NaN;
            }
            if (Double.IsNaN(val1))
            {
                return Math.Abs(val1);
            }
            if (Double.IsNaN(val2))
            {
                return Math.Abs(val2);
            }
            // With two numbers the larger magnitude wins: (-7, 3) gives 7.
            return Math.Max(Math.Abs(val1), Math.Abs(val2));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="autoValueMin"></param>
        /// <param name="autoValueMax"></param>
        /// <param name="autoMainGridSpacing"></param>
        /// <param name="autoSubGridSpacing"></param>
        /// <param name="axis"></param>
        /// <param name="scale"></param>
        private static void SetAxisData(double autoValueMin, double autoValueMax, double autoMainGridSpacing, double autoSubGridSpacing, HtAxis axis, HtScale scale)
        {
            // Bounds and main spacing are written to AutoValue only when that setting is in auto
            // mode.
            if (axis.Min.Auto)
            {
                axis.Min.AutoValue = autoValueMin;
            }
            if (axis.Max.Auto)
            {
                axis.Max.AutoValue = autoValueMax;
            }
            if (scale.MainScale.GridSpacing.Auto)
            {
                scale.MainScale.GridSpacing.AutoValue = autoMainGridSpacing;
            }
            // The sub-scale spacing goes into both AutoValue and ManualValue regardless of mode,
            // so a manual sub spacing is overwritten on every call.
            scale.SubScale.GridSpacing.AutoValue = autoSubGridSpacing;

            scale.SubScale.GridSpacing.ManualValue = autoSubGridSpacing;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="centerPointData"></param>
        /// <param name="widthData"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <param name="widthMax"></param>
        private static void SetCenterData(HtAutoOrManual<GraphCenterData> centerPointData, HtAutoOrManual<double> widthData, double centerX, double centerY, double widthMax)
        {
            // Only settings in auto mode receive the computed center and width; manual values are
            // left as they are.
            if (centerPointData.Auto)
            {
                centerPointData.AutoValue.CenterX = centerX;
                centerPointData.AutoValue.CenterY = centerY;
            }
            if (widthData.Auto)
            {
                widthData.AutoValue = widthMax;
            }
        }

        /// <summary>
        /// yxyGraphでx軸、y軸共に使える関数
        /// </summary>
        /// <param name="dDatMax"></param>
        /// <param name="dDatMin"></param>
        /// <param name="decimalPlaceGridSpacing"></param>
        /// <returns></returns>
        private static (double max, double min, double autoMainGridSpacing) CalculateYxyMaxCalcRange(double dDatMax, double dDatMin, int decimalPlaceGridSpacing)
        {
            double dTmpMax = 0;
            double dTmpMin = 0;
            double dLog10 = 0;
            double dShiftedVal = 0;
            int iDigitPoint = 0;

            // ステップ１：最大値と最小値の差と一致する最小の目盛間隔の整数を算出
            dTmpMax = dDatMax - dDatMin;
            // A zero span becomes 1 so Log10 is defined, and Math.Abs lets a swapped pair with a
            // negative span still yield a decade.
            if (DoubleEquals(dTmpMax, 0, GraphScalingTolerance)) { dTmpMax = 1; }
            dLog10 = Math.Floor(Math.Log10(Math.Abs(dTmpMax)));
            // Step 1 takes the decade of the span as a provisional step. Example with (47, 3) and
            // 0 decimals: span 44, decade 10.
            dShiftedVal = Math.Pow(10, dLog10);

            // 最大値
            iDigitPoint = (int)(dDatMax / dShiftedVal);
            // As in AdjustMaxMin, truncation plus one step up for non-negative counts: 47 gives 4,
            // then 5, so the provisional max is 50.
            if (iDigitPoint >= 0)
            {
                iDigitPoint++;   // 現在の最大値未満にならないように1つ上げる
            }
            dTmpMax = dShiftedVal * iDigitPoint;

            // 最小値
            iDigitPoint = (int)(dDatMin / dShiftedVal);
            // The min is pushed one step lower unless it is exactly zero. With a count of 0, the
            // product is 0, so only a min of 0 stays at 0; 3 becomes -10, and any negative count
            // is decremented.
            if (iDigitPoint <= 0)
            {
                // 現在の最小値よりも小さい値をとらせるため1つ下げる
                if (iDigitPoint != 0 || dDatMin != dShiftedVal * iDigitPoint)
                {
                    // 切捨て方向で0付近に丸め誤差によって0.000になることの回避
                    iDigitPoint--;
                }
            }
            dTmpMin = dShiftedVal * iDigitPoint;

            // ステップ２：最大値と最小値の差と一致する最小の目盛間隔の整数を補正処理
            dTmpMax = dTmpMax - dTmpMin;

            // Step 2 measures the provisional span, 60 in the example, and floors it at 10 to the
            // power of minus decimals, so the next Log10 is finite and the spacing respects the
            // decimals setting.
            double dMinLimit = Math.Pow(10, (double)(decimalPlaceGridSpacing * -1));
            if (dTmpMax < dMinLimit)
            {
                dTmpMax = dMinLimit;   // 計算のための最低値
            }

            // ステップ３：最大値と最小値の差と一致する最小の目盛間隔の整数を基に最大目盛線間隔を算出
            dLog10 = Math.Floor(Math.Log10(Math.Abs(dTmpMax)));
            dShiftedVal = Math.Pow(10, dLog10);
            // Step 3 takes the truncated leading digit of that span, 6 for 60, and picks a spacing
            // from the table. Digits 1 and 2 halve the decade, 3 and 5 keep it, 4, 6, 7 and 8
            // double it, and 9 multiplies it by five; any other value keeps the decade. For 60 the
            // spacing is 20.
            int iRate = (int)(dTmpMax / dShiftedVal);
            // The decade is clamped only after the digit is taken, so the digit reflects the
            // unclamped span.
            if (dShiftedVal < dMinLimit)
            {
                dShiftedVal = dMinLimit;
            }

            double gridSpacing;
            switch (iRate)
            {
                case 1: gridSpacing = dShiftedVal / 2; break;
                case 2: gridSpacing = dShiftedVal / 2; break;
                case 3: gridSpacing = dShiftedVal; break;
                case 4: gridSpacing = dShiftedVal * 2; break;
                case 5: gridSpacing = dShiftedVal; break;
                case 6: gridSpacing = dShiftedVal * 2; break;
                case 7: gridSpacing = dShiftedVal * 2; break;
                case 8: gridSpacing = dShiftedVal * 2; break;
                case 9: gridSpacing = dShiftedVal * 5; break;
                default: gridSpacing = dShiftedVal; break;
            }

            // 指定小数点以下桁数未満にならないようにする
            if (gridSpacing < dMinLimit)
            {
                gridSpacing = dMinLimit;
            }

            // ステップ４：大目盛線間隔を基に最大値と最小値を算出
            // 最大値
            iDigitPoint = (int)(dDatMax / gridSpacing);
            // Step 4 repeats the outward snapping with the final spacing: 47 gives 2 steps, then
            // 3, so the max is 60.
            if (iDigitPoint >= 0)
            {
                iDigitPoint++;   // 正の現在の最大値未満にならないように1つ上げる
            }
            dTmpMax = gridSpacing * iDigitPoint;

            // 最小値
            iDigitPoint = (int)(dDatMin / gridSpacing);
            // Same zero rule as in step 1: 3 truncates to 0 and becomes -1, so the min is -20,
            // while an exact 0 stays 0.
            if (iDigitPoint <= 0)
            {
                // 0(ゼロ)表示誤差回避
                if (iDigitPoint != 0 || dDatMin != iDigitPoint * gridSpacing)
                {
                    iDigitPoint--;   // 負の方向に1つずらす
                }
            }
            dTmpMin = gridSpacing * iDigitPoint;

            // The tuple is (snapped max, snapped min, spacing), which is (60, -20, 20) in the
            // example.
            return (dTmpMax, dTmpMin, gridSpacing);
        }
        #endregion

    }
}
