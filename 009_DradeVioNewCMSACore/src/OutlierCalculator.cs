namespace DradeVio.NewCMSA.Core
{
    using System;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Calculation;
    using DradeVio.Welrevel.Libs.Core.Exceptions;
    using DradeVio.Welrevel.Libs.Core.Factory;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.NewCMSA.Core.DTO;
    using DradeVio.NewCMSA.Core.Helper;

    /// <summary>
    /// Don't want to judge outlier so displaying real-time as possible, class for catching Animation event and fire method IsOutOfRange().
    /// you can create OutlierCalculator from backup too(<see cref="OutlierCalculatorDTO_V1"/>)
    /// </summary>
    public class OutlierCalculator
    {
        /// <summary>
        /// Default value of <see cref="LimitedRange"/>
        /// </summary>
        private static double _defaultLimitedRange;

        /// <summary>
        /// ObservationCondition
        /// </summary>
        private ObservationConditionItem _observationCondition;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlierCalculator"/> class, with initial value.
        /// </summary>
        public OutlierCalculator()
         : this(OutlinerParameter.HueValue, _defaultLimitedRange, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlierCalculator"/> class.
        /// </summary>
        /// <param name="parameter">Parameter</param>
        /// <param name="limitedRange">Limited range</param>
        /// <param name="isWorking">Flag if function is working or not</param>
        /// <param name="isOutlierWarning">Flag if isOutlierWarning is working or not</param>
        public OutlierCalculator(OutlinerParameter parameter, double limitedRange, bool isWorking, bool isOutlierWarning)
        {
            // LimitedRange is not checked; with a negative value every comparison that succeeds is
            // out of range, since a distance is never negative.
            LimitedRange = limitedRange;
            Parameter = parameter;
            IsWorking = isWorking;
            IsOutlierWarning = isOutlierWarning;
        }

        /// <summary>
        /// Gets or sets Limited Range
        /// </summary>
        public double LimitedRange { get; set; }

        /// <summary>
        /// Gets or sets Parameter
        /// </summary>
        public OutlinerParameter Parameter { get; set; }

        /// <summary>
        /// Gets or sets isWorking
        /// </summary>
        public bool IsWorking { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OutlierCalculator"/> is a outlier warning.
        /// </summary>
        public bool IsOutlierWarning { get; set; }

        /// <summary>
        /// Fire when animation is on.
        /// </summary>
        /// <param name="standardData">Standard data</param>
        /// <param name="comparativeData">Comparative data</param>
        /// <param name="obsCon">Observation condition</param>
        /// <returns>Out of range or not</returns>
        public bool IsOutOfRange(ISkinData standardData, ISkinData comparativeData, ObservationConditionItem obsCon)
        {
            // A switched-off calculator reports in range at once, without reading any data.
            if (!IsWorking)
            {
                return false;
            }

            try
            {
                // Stored before the Lab branch because GetThreeDimensionData builds its items from
                // this field, so the order must stay.
                _observationCondition = obsCon;

                if (Parameter == OutlinerParameter.Lab)
                {
                    Tuple<Double, Double, double> firstPair = GetThreeDimensionData(standardData);
                    Tuple<Double, Double, Double> secondPair =
                        GetThreeDimensionData(comparativeData);

                    return GetThreeDimensionOutlinerCalculatedResult(firstPair, secondPair);
                }

                // Every parameter other than Lab goes this way; for values it does not handle,
                // GetTwoDimensionalData throws.
                Tuple<Double, Double> firstPairTwo = GetTwoDimensionalData(standardData);
                Tuple<Double, Double> secondPairTwo =
                    GetTwoDimensionalData(comparativeData);

                return GetTwoDimensionOutlinerCalculatedResult(firstPairTwo, secondPairTwo);
            }
            catch (ConvertHueException ex)
            {
                // catch and return exception before view process(e.x background painting)
                TheLogger.Error(ex.Message, "IsOutOfRange");
                // Any failure, including a hue that cannot be converted, is logged and reported as
                // out of range instead of being thrown to the caller.
                return true;
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.Message, "IsOutOfRange");
                return true;
            }
        }

        /// <summary>
        /// Get two-dimensional data.
        /// </summary>
        /// <param name="data">Skindata</param>
        /// <returns>Two dimensional data</returns>
        private Tuple<double, double> GetTwoDimensionalData(ISkinData data)
        {
            switch (Parameter)
            {
                case OutlinerParameter.HueValue:
                    // Hue and Value are always evaluated under the default observation condition,
                    // not under obsCon.
                    IEvaluationResult hueResult = data.GetCalculateResult(new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Hue)), ObservationConditionItem.DefaultObservationConditionItem);
                    IEvaluationResult valueResult = data.GetCalculateResult(new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Value)), ObservationConditionItem.DefaultObservationConditionItem);
                    if (hueResult is StringEvaluationResult hueStringResult && valueResult is NumericalEvaluationResult valueNumericalResult)
                    {
                        // Convert the Hue float to double , because of Welrevel lib only support the double conversion
                        var hue = (HueConverter.ConvertStringToNumber(hueStringResult.Value.ToString()) * CalculationConstHelper.HueAspectRatio);
                        var value = valueNumericalResult.Value * CalculationConstHelper.ValueAspectRatio;
                        return new Tuple<double, double>(hue, value);
                    }

                    // Falls through to the throw after the switch when either result is not of the
                    // expected type, for example a not-available result.
                    break;
                case OutlinerParameter.HbMelanin:
                    IEvaluationResult hbResult = data.GetCalculateResult(new SkinListItem(ListItemFactory.Create(ListItemCode.Hemoglobin)), ObservationConditionItem.DefaultObservationConditionItem);
                    IEvaluationResult melaninResult = data.GetCalculateResult(new SkinListItem(ListItemFactory.Create(ListItemCode.MELANIN)), ObservationConditionItem.DefaultObservationConditionItem);
                    if (hbResult is NumericalEvaluationResult hbNumerical && melaninResult is NumericalEvaluationResult melaninNumerical)
                    {
                        var hb = hbNumerical.Value * CalculationConstHelper.HbAspectRatio;
                        var melanin = melaninNumerical.Value * CalculationConstHelper.MelaninAspectRatio;
                        return new Tuple<double, double>(hb, melanin);
                    }

                    // As for hue, a non-numerical Hb or melanin result ends in the exception after
                    // the switch.
                    break;
                default:
                    throw new CalculationFailedApplicationException("Failed to Calculate Two Dimensional Data", string.Empty);
            }

            throw new CalculationFailedApplicationException("Failed to Calculate Two Dimensional Data", string.Empty);
        }

        /// <summary>
        /// Get three-dimensional data.
        /// </summary>
        /// <param name="data">Skindata</param>
        /// <returns>Three dimensional data</returns>
        private Tuple<double, double, double> GetThreeDimensionData(ISkinData data)
        {
            if (Parameter == OutlinerParameter.Lab)
            {
                System.Collections.Generic.List<SkinListItem> items =
                    ListItemCreateHelper.CreateLabListItemsWithObsCon(_observationCondition);

                // Relies on the helper's list holding L, a and b at indexes 0, 1 and 2.
                IEvaluationResult lResult = data.GetCalculateResult(
                    items[0],
                    _observationCondition);

                IEvaluationResult aResult = data.GetCalculateResult(
                    items[1],
                    _observationCondition);

                IEvaluationResult bResult = data.GetCalculateResult(
                    items[2],
                    _observationCondition);

                if (lResult is NumericalEvaluationResult numericalL &&
                    aResult is NumericalEvaluationResult numericalA &&
                    bResult is NumericalEvaluationResult numericalB)
                {
                    return Tuple.Create(
                        numericalL.Value,
                        numericalA.Value,
                        numericalB.Value);
                }
            }

            throw new NotSupportedException("Not supported parameter in ThreeDimensionalData");
        }

        /// <summary>
        /// Get two-dimensional outlier calculation
        /// </summary>
        /// <param name="standardData">standard data</param>
        /// <param name="comparativeData">comparative data</param>
        /// <returns>calculation result</returns>
        private bool GetTwoDimensionOutlinerCalculatedResult(Tuple<double, double> standardData, Tuple<double, double> comparativeData)
        {
            if (!IsWorking)
            {
                return false;
            }

            // Euclidean distance on the scaled axes, for example (0,0) against (3,4) gives 5.
            var result = Math.Sqrt(
                    Math.Pow(standardData.Item1 - comparativeData.Item1, 2) +
                    Math.Pow(standardData.Item2 - comparativeData.Item2, 2));

            // The limit itself counts as in range: a distance of exactly LimitedRange returns
            // false.
            if (result <= LimitedRange)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get three-dimensional outlier calculation.
        /// </summary>
        /// <param name="standardData">standard data</param>
        /// <param name="comparativeData">comparative data</param>
        /// <returns>calculation result</returns>
        private bool GetThreeDimensionOutlinerCalculatedResult(Tuple<double, double, double> standardData, Tuple<double, double, double> comparativeData)
        {
            if (!IsWorking)
            {
                return false;
            }

            // Euclidean distance in Lab, for example (50,0,0) against (52,1,2) gives sqrt(4+1+4) =
            // 3.
            var result = Math.Sqrt(
                    Math.Pow(standardData.Item1 - comparativeData.Item1, 2) +
                    Math.Pow(standardData.Item2 - comparativeData.Item2, 2) +
                    Math.Pow(standardData.Item3 - comparativeData.Item3, 2));

            if (result <= LimitedRange)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get outlier calculator from dto.
        /// </summary>
        /// <param name="dto">IOutlierCalculatorDTO</param>
        /// <returns>OutlierCalculator</returns>
        /// <exception cref="NotSupportedException"><see cref="NotSupportedException"/></exception>
        public static OutlierCalculator FromDTO(IOutlierCalculatorDTO dto)
        {
            // The explicit cast throws InvalidCastException when Version does not match the
            // concrete DTO type.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1((OutlierCalculatorDTO_V1)dto);
                case 2:
                    return FromDTO_V2((OutlierCalculatorDTO_V2)dto);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Get IOutlierCalculatorDTO from OutlierCalculator.
        /// </summary>
        /// <returns>IOutlierCalculatorDTO</returns>
        public IOutlierCalculatorDTO ToDTO()
        {
            // Always writes version 2, so saving a calculator loaded from version 1 moves it to
            // the new format.
            return new OutlierCalculatorDTO_V2(Parameter, LimitedRange, IsWorking, IsOutlierWarning);
        }

        /// <summary>
        /// Get outlier calculator from dto(version1 only).
        /// </summary>
        /// <param name="dto">IOutlierCalculatorDTO</param>
        /// <returns>OutlierCalculator</returns>
        /// <exception cref="NotSupportedException"><see cref="NotSupportedException"/></exception>
        private static OutlierCalculator FromDTO_V1(IOutlierCalculatorDTO dto)
        {
            if (dto is OutlierCalculatorDTO_V1 v1)
            {
                // Version 1 has no warning flag, so IsOutlierWarning is restored as false.
                return new OutlierCalculator(v1.Parameter, v1.Range, v1.IsFunctionWorking, false);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Get outlier calculator from dto(version2 only).
        /// </summary>
        /// <param name="dto">IOutlierCalculatorDTO</param>
        /// <returns>OutlierCalculator</returns>
        /// <exception cref="NotSupportedException"><see cref="NotSupportedException"/></exception>
        private static OutlierCalculator FromDTO_V2(IOutlierCalculatorDTO dto)
        {
            if (dto is OutlierCalculatorDTO_V2 v2)
            {
                return new OutlierCalculator(v2.Parameter, v2.Range, v2.IsFunctionWorking, v2.IsOutlierWarning);
            }

            throw new NotSupportedException();
        }
    }
}
