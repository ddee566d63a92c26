/*
 * Works out the histogram x-axis bounds and main step from sample values, an optional target value
 * and the axis settings. The constructor copies each setting, choosing the auto or manual value by
 * its Auto flag, then runs XAxisAutoScaling to find the data span. UpdateRange then picks a step,
 * SetScaleMinMaxValue places the automatic bounds on it, and CallComplementCalculationResult snaps
 * them last. Results are read from the public properties; changing a property afterwards does not
 * recalculate anything.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class HistogramXAxisAutoScaling
    {
        private List<double> _sampleDataList;
        private double _targetData;
        private int _decimalPlace;

        public HistogramXAxisAutoScaling() { }

        public HistogramXAxisAutoScaling(List<double> sampleList, double targetData, HtAxis xAxis, HtScale xScale, bool isTargetData)
        {
            _sampleDataList = sampleList;
            _targetData = targetData;
            _decimalPlace = xAxis.DecimalPlace;
            ScaleMinAutoCheck = xAxis.Min.Auto;
            ScaleMaxAutoCheck = xAxis.Max.Auto;
            ScaleMinValue = ScaleMinAutoCheck ? xAxis.Min.AutoValue : xAxis.Min.ManualValue;
            ScaleMaxValue = ScaleMaxAutoCheck ? xAxis.Max.AutoValue : xAxis.Max.ManualValue;
            ScaleMainIntervalAutoCheck = xScale.MainScale.GridSpacing.Auto;
            ScaleMainInterval = ScaleMainIntervalAutoCheck ? xScale.MainScale.GridSpacing.AutoValue : xScale.MainScale.GridSpacing.ManualValue;
            ScaleSubIntervalAutoCheck = xScale.SubScale.GridSpacing.Auto;
            ScaleSubInterval = ScaleSubIntervalAutoCheck ? xScale.SubScale.GridSpacing.AutoValue : xScale.SubScale.GridSpacing.ManualValue;

            XAxisAutoScaling(isTargetData);
        }

        public bool ScaleMainIntervalAutoCheck { set; get; }

        public double ScaleMainInterval { set; get; }

        public bool ScaleSubIntervalAutoCheck { set; get; }

        public double ScaleSubInterval { set; get; }

        public double ScaleMinValue { set; get; }

        public double ScaleMaxValue { set; get; }

        public bool ScaleMinAutoCheck { set; get; }

        public bool ScaleMaxAutoCheck { set; get; }


        /// <summary>
        /// Rounds a value to a multiple of the step, upward for a maximum and downward otherwise:
        /// 7.3 with step 2 gives 8 as a maximum and 6 as a minimum.
        /// </summary>
        public static double ComplementCalculationResult(double calculationValue, double calculationScaleValue, bool isMaxValue)
        {
            double result = calculationValue / calculationScaleValue;
            result = isMaxValue ? Math.Ceiling(result) : Math.Floor(result);
            return calculationScaleValue * result;
        }

        private void XAxisAutoScaling(bool isTargetData)
        {
            double dataTotalMax, dataTotalMin;
            int sampleCount = _sampleDataList.Count;

            // Without samples the span defaults to 0..1; a target value widens the span to include
            // it, or defines the span alone when there are no samples.
            double max = 1, min = 0;
            if (sampleCount > 0)
            {
                max = _sampleDataList.Max();
                min = _sampleDataList.Min();
            }

            if (isTargetData && sampleCount > 0)
            {
                dataTotalMax = (_targetData > max) ? _targetData : max;
                dataTotalMin = (_targetData < min) ? _targetData : min;
            }
            else if (isTargetData && sampleCount <= 0)
            {
                dataTotalMax = _targetData;
                dataTotalMin = _targetData;
            }
            else
            {
                dataTotalMax = max;
                dataTotalMin = min;
            }

            // With neither samples nor a target and every setting automatic, the axis is fixed at
            // 0..1 with step 0.5; if any setting is manual, the 0..1 span still goes through
            // UpdateRange, where manual bounds and step are honoured.
            if (sampleCount > 0 || isTargetData == true)
            {
                //íęČ‘ŚÕQłą±±©įĢęlŹßéČńÅę(ŠéęÉč X²)
                UpdateRange(dataTotalMax, dataTotalMin, sampleCount);
            }
            else
            {
                //len0ĢęĶčÉź
                if (ScaleMainIntervalAutoCheck && ScaleMaxAutoCheck && ScaleMinAutoCheck)
                {
                    ScaleMinValue = 0;
                    ScaleMaxValue = 1;
                    ScaleMainInterval = 0.5;
                }
                else
                {
                    dataTotalMin = 0;
                    dataTotalMax = 1;
                    UpdateRange(dataTotalMax, dataTotalMin, sampleCount);
                }
            }
        }

        ///  <summary>
        /// čWŚ³¬üXV
        /// </summary>
        ///  <param name="dataTotalMax"> f[^ĶlĘō Å¼Ķl</param>
        ///  <param name="dataTotalMin"> f[^ĶlĘō ÅŦŹķčÕêl</param>
        private void UpdateRange(double dataTotalMax, double dataTotalMin, int sampleCount)
        {
            //³·Ęan(Eólu§²F
            double axisMajorUnit = ScaleMainInterval;
            //člŹÅó
            if (ScaleMainIntervalAutoCheck)
            {
                //scaleJntable
                if (dataTotalMax == dataTotalMin)
                {
                    //Ę§ślĢź
                    //keta°ßme
                    double keta = Math.Floor(Math.Log10(Math.Abs(dataTotalMax)));
                    //https://www.dotnetperls.com/math-pow
                    double ketaN = Math.Pow(10, keta);
                    // With a single value the step comes from its order of magnitude: 150 gives
                    // keta 2 and ketaN 100, and 150 / 100 = 1.5 is below 2, so the step is 50; 400
                    // would give 100.
                    if (Math.Abs(dataTotalMax / ketaN) < 2)
                    {
                        axisMajorUnit = ketaN / 2;
                    }
                    else
                    {
                        axisMajorUnit = ketaN;
                    }

                    // The step is kept no finer than the displayed decimals, as in DataRange.
                    axisMajorUnit = Math.Max(axisMajorUnit, Math.Pow(10, -Math.Min(_decimalPlace, 2)));
                }
                else
                {
                    //Rś
                    axisMajorUnit = DataRange(dataTotalMax, dataTotalMin);
                }
            }
            else
            {
                //člŹÅó
                axisMajorUnit = DataRange(dataTotalMax, dataTotalMin);
            }

            // A manual main interval still goes through DataRange, because the computed step is
            // used to place automatic bounds; ScaleMainInterval itself is overwritten only when
            // its Auto flag is set.
            SetScaleMinMaxValue(dataTotalMax, dataTotalMin, axisMajorUnit);
        }
        ///  <summary>
        /// ŹlĢÕQŻč
        /// </summary>
        ///  <returns> X²ĘōķŁ </returns>
        private double DataRange(double dataTotalMax, double dataTotalMin)
        {
            double axisMajorUnit = ScaleMainInterval;
            double transitional;
            // The span uses the manual bound where a bound is manual and the data extreme
            // otherwise, so a manual 0..10 axis gives a span of 10 whatever the data.
            if (!ScaleMaxAutoCheck)
            {
                transitional = ScaleMaxValue;
            }
            else
            {
                transitional = dataTotalMax;
            }

            if (!ScaleMinAutoCheck)
            {
                transitional -= ScaleMinValue;
            }
            else
            {
                transitional -= dataTotalMin;
            }

            transitional = Math.Abs(transitional);
            //keta°ßme
            double keta = Math.Floor(Math.Log10(transitional));
            //https://www.dotnetperls.com/math-pow
            double ketaN = Math.Pow(10, keta);

            // The step is half the span's power of ten when span / ketaN is below 2, and the power
            // itself otherwise: a span of 5.5 gives 1, and a span of 0.15 gives 0.05.
            if (Math.Abs(transitional / ketaN) < 2)
            {
                axisMajorUnit = ketaN / 2;
            }
            else
            {
                axisMajorUnit = ketaN;
            }

            // The step is held at no less than 10^-decimalPlace for zero or one decimal, and 0.01
            // otherwise, so a 0.05 step becomes 0.1 with one decimal and stays 0.05 with three.
            if (_decimalPlace <= 1)
            {
                if (axisMajorUnit < Math.Pow(10, -_decimalPlace))
                {
                    axisMajorUnit = Math.Pow(10, -_decimalPlace);
                }
            }
            else
            {
                if (axisMajorUnit < Math.Pow(10, -2))
                {
                    axisMajorUnit = Math.Pow(10, -2);
                }
            }
            return axisMajorUnit;
        }
        ///  <summary>
        /// ŹlĢÕQū
        /// </summary>
        private void SetScaleMinMaxValue(double dataTotalMax, double dataTotalMin, double axisMajorUnit)
        {

            //Åźlū
            if (ScaleMaxAutoCheck)
            {
                // Truncating and adding one step puts the maximum above a positive value, even an
                // exact one: 8.7 and 8 with step 1 both give 9. A negative value such as -2.5
                // truncates to -2, which is already above it, so no step is added.
                int feed = (int)(dataTotalMax / axisMajorUnit);

                if (feed >= 0)
                {
                    feed++;
                }

                ScaleMaxValue = axisMajorUnit * feed;
                ScaleMaxValue = Math.Round(ScaleMaxValue, 2);

                if (ScaleMinAutoCheck)
                {
                    // Likewise, the minimum steps down from zero or negative quotients: with step
                    // 1, 3.2 gives 3, -2.5 gives -3, and both 0 and 0.5 give -1.
                    feed = (int)(dataTotalMin / axisMajorUnit);
                    if (feed <= 0)
                    {
                        feed--;
                    }

                    ScaleMinValue = axisMajorUnit * feed;
                    ScaleMinValue = Math.Round(ScaleMinValue, 2);
                }
                else
                {
                    //(OFFĢķāÕ ŹÅŦl>ÅålĢź ÅåŹl<ÅŦll čl>ŹÅóĢź ŹlöÕ¬ś)
                    //žé f[^ĶlŹķål>Åžl
                    if (ScaleMinValue >= ScaleMaxValue)
                    {
                        // When a manual minimum is at or above the computed maximum, the maximum
                        // is put one step above it so the range is not empty.
                        ScaleMaxValue = ScaleMinValue + axisMajorUnit;
                    }
                }
            }
            else if (ScaleMinAutoCheck)
            {
                int feed = (int)(dataTotalMin / axisMajorUnit);

                if (feed <= 0)
                {
                    feed--;
                }

                ScaleMinValue = axisMajorUnit * feed;
                ScaleMinValue = Math.Round(ScaleMinValue, 2);

                //(OFFĢķāÕ ŹÅŦl>ÅålĢź ÅåŹl<ÅŦll čl>ŹÅóĢź ŹlöÕ¬ś)
                //žé f[^ĶlŹķål>Åžl
                if (ScaleMinValue >= ScaleMaxValue)
                {
                    // In the mirrored case, an automatic minimum at or above a manual maximum is
                    // put one step below it.
                    ScaleMinValue = ScaleMaxValue - axisMajorUnit;
                }
            }
            //Ę¶åŹķÅóÕĘÉź
            if (axisMajorUnit < (ScaleMaxValue - ScaleMinValue) / 100)
            {
                // The step is raised to at least a hundredth of the final range, so a 0..500 axis
                // with step 1 gets step 5.
                axisMajorUnit = (ScaleMaxValue - ScaleMinValue) / 100;
            }

            if (ScaleMainIntervalAutoCheck)
            {
                ScaleMainInterval = axisMajorUnit;
            }

            CallComplementCalculationResult();
        }
        private void CallComplementCalculationResult(bool isAutoScaleChecked = false)
        {
            //člŹÅóū
            if (this.ScaleMainIntervalAutoCheck | isAutoScaleChecked)
            {
                // With isAutoScaleChecked left false, only each value's own Auto flag decides; the
                // interval is rounded to decimalPlace digits before the bounds are snapped to it.
                this.ScaleMainInterval = Math.Round(this.ScaleMainInterval, _decimalPlace);
            }

            //Åß¬ųlū
            if (this.ScaleMinAutoCheck | isAutoScaleChecked)
            {
                // Automatic bounds are snapped outward to multiples of the final interval, which
                // may be a manual one: min 3 and max 9 with interval 2 become 2 and 10.
                this.ScaleMinValue = ComplementCalculationResult(this.ScaleMinValue, this.ScaleMainInterval, false);
            }

            //Åågł^ū
            if (this.ScaleMaxAutoCheck | isAutoScaleChecked)
            {
                this.ScaleMaxValue = ComplementCalculationResult(this.ScaleMaxValue, this.ScaleMainInterval, true);
            }
        }
    }
}
