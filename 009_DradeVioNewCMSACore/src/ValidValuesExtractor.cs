/*
 * Picks which skin data records to mark as checked. Among all subsets of exactly ValidDataCount
 * records, it marks the one whose points lie closest together by a spread score. CheckValidData
 * stores the observation condition in a field and turns each record into a point: either three Lab
 * coordinates or two scaled values, chosen by ValidValuesParameter. It then enumerates subsets by
 * bitmask, scores each with GetVariance and rewrites every IsCheckedData flag. A point that cannot
 * be computed raises ValidValueImplementationException before any flag is changed.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.Helper;
using DradeVio.NewCMSA.Core.Requests;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class ValidValuesExtractor
    {
        public static int MaxValidDataCount = 12;

        /// <summary>
        /// Set at the start of each CheckValidData call and read by the point helpers, so those
        /// helpers depend on that call having run first.
        /// </summary>
        private ObservationConditionItem _obsCon;

        /// <summary>
        /// The default instance compares Lab points and picks pairs.
        /// </summary>
        public ValidValuesExtractor() : this(ValidValuesParameter.Lab, 2) { }
        public ValidValuesExtractor(ValidValuesParameter validValuesParameter, int validDataCount)
        {
            ValidValuesParameter = validValuesParameter;
            ValidDataCount = validDataCount;
        }

        public ValidValuesParameter ValidValuesParameter { get; }

        public int ValidDataCount { get; }

        /// <summary>
        /// Each path reads the records into a new list more than once, so checkedDataList must
        /// yield the same items in the same order on every enumeration. The chosen indexes are
        /// positions in that order.
        /// </summary>
        public void CheckValidData(IEnumerable<ISkinData> checkedDataList, ObservationConditionItem obsCon)
        {
            _obsCon = obsCon;

            if(ValidValuesParameter == ValidValuesParameter.Lab)
            {
                var threeTargetDataList = GetThreeTargetDataList(checkedDataList.ToList());
                var checkedIndex = GetMinThreeDimVarianceIndexCombination(threeTargetDataList);

                UpdateCheckedList(checkedDataList.ToList(), checkedIndex);


            }
            else
            {
                // Every parameter other than Lab takes this two-dimensional path;
                // GetTwoDimensionData rejects any parameter it does not handle.
                var twoTargetDataList = GetTwoTargetDataList(checkedDataList.ToList());
                var checkedIndex = GetMinTwoDimVarianceIndexCombination(twoTargetDataList);

                UpdateCheckedList(checkedDataList.ToList(), checkedIndex);
            }

        }

        private List<Tuple<double, double>> GetTwoTargetDataList(List<ISkinData> checkedDataList)
        {
            var outputDataList = new List<Tuple<double, double>>();

            foreach (var data in checkedDataList)
            {
                var twoDimensionData = GetTwoDimensionData(data);
                // A null point stops the whole check with ValidValueImplementationException; no
                // record is skipped.
                if (twoDimensionData == null)
                    throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");

                outputDataList.Add(twoDimensionData);
            }

            // NaN in either coordinate also aborts the check, tested only after all points are
            // computed.
            if (outputDataList.Any(x => double.IsNaN(x.Item1) || double.IsNaN(x.Item2)))
                throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");
            

            return outputDataList;
        }

        private List<Tuple<double, double, double>> GetThreeTargetDataList(List<ISkinData> checkedDataList)
        {
            var outputDataList = new List<Tuple<double, double, double>>();

            foreach (var data in checkedDataList)
            {
                var threeDimensionData = GetThreeDimensionData(data);
                if (threeDimensionData == null)
                    throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");

                outputDataList.Add(threeDimensionData);
            }
            
            return outputDataList;
        }

        private  Tuple<double, double> GetTwoDimensionData(ISkinData data)
        {
            try
            {
                switch (ValidValuesParameter)
                {
                    case ValidValuesParameter.HueValue:
                        var hueListItem = new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Hue));
                        var hue = data.GetCalculateResult(hueListItem, _obsCon);
                        var valueListItem = new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Value));
                        var value = data.GetCalculateResult(valueListItem, _obsCon);

                        if (hue is StringEvaluationResult hueAns && value is NumericalEvaluationResult valueAns)
                        {
                            // The Munsell hue text becomes a number, and each coordinate is
                            // multiplied by its aspect ratio. These weights set how much a hue
                            // step counts against a value step in the spread score.
                            var hueNum = HueConverter.ConvertStringToNumber(hueAns.Value) * CalculationConstHelper.HueAspectRatio;
                            var valueNum = valueAns.Value * CalculationConstHelper.ValueAspectRatio;
                            return new Tuple<double, double>(hueNum, valueNum);
                        }

                        // ここに来ることはない
                        return null;
                    // Hemoglobin and melanin are scaled the same way, each by its own aspect
                    // ratio.
                    case ValidValuesParameter.HbMelanin:
                        var hbListItem = new SkinListItem(ListItemFactory.Create(ListItemCode.Hemoglobin));
                        var hb = data.GetCalculateResult(hbListItem, _obsCon);
                        var melaninListItem = new SkinListItem(ListItemFactory.Create(ListItemCode.MELANIN));
                        var melanin = data.GetCalculateResult(melaninListItem, _obsCon);

                        if (hb is NumericalEvaluationResult hbAns && melanin is NumericalEvaluationResult melaninAns)
                        {
                            var hbNum = hbAns.Value * CalculationConstHelper.HbAspectRatio;
                            var melaninNum= melaninAns.Value * CalculationConstHelper.MelaninAspectRatio;
                            return new Tuple<double, double>(hbNum, melaninNum);
                        }

                        // ここに来ることはない
                        return null;
                    // Any other parameter, including Lab, has no two-dimensional point.
                    default:
                        throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");
                }
            }
            catch (Welrevel.Libs.Core.Exceptions.ConvertHueException)
            {
                // A hue string that cannot be converted and any ArgumentException from the
                // calculations both surface as ValidValueImplementationException with the same
                // message key.
                throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");
            }
            catch (ArgumentException)
            {
                throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");
            }
        }

        private Tuple<double, double, double> GetThreeDimensionData(ISkinData data)
        {
            // The Lab items are built from the current observation condition; indexes 0, 1 and 2
            // are read as L, a and b.
            var labListItems = ListItemCreateHelper.CreateLabListItemsWithObsCon(_obsCon);

            try
            {
                if (ValidValuesParameter == ValidValuesParameter.Lab)
                {
                    var l = data.GetCalculateResult(labListItems[0], _obsCon);
                    var a = data.GetCalculateResult(labListItems[1], _obsCon);
                    var b = data.GetCalculateResult(labListItems[2], _obsCon);

                    if (l is NumericalEvaluationResult lAns && a is NumericalEvaluationResult aAns && b is NumericalEvaluationResult bAns)
                    {
                        // Lab values are used unscaled, unlike the two-dimensional points.
                        return new Tuple<double, double, double>(lAns.Value, aAns.Value, bAns.Value);
                    }

                    // ここに来ることはない
                    return null;
                }

                // Reached only for non-Lab parameters, which CheckValidData never sends here.
                return null;
            }
            catch (ArgumentException)
            {
                throw new ValidValueImplementationException("IDS_CMSA_VALID_VALUE_ECTRACTION_EXCEPTION_MSG");
            }
        }

        /// <summary>
        /// Scores every subset of exactly ValidDataCount indexes and returns the lowest-scoring
        /// one. It returns an empty list when there are fewer points than ValidDataCount, and then
        /// no record ends up checked.
        /// </summary>
        private IEnumerable<int> GetMinTwoDimVarianceIndexCombination(List<Tuple<double, double>> targetDataList)
        {
            var minVarianceIndex = new List<int>();
            // Because of the start at double.MaxValue and the strict less-than, ties keep the
            // earlier subset, which is the one with the lower bitmask.
            var minVariance = double.MaxValue;
            var indexes = GetIndexList(targetDataList.Count());

            var combinations = GetCombinations<int>(indexes);

            foreach (var indexList in combinations)
            {
                var varianceDataList = new List<double>();
                var secondVarianceDataList = new List<double>();

                foreach (var index in indexList)
                {
                    varianceDataList.Add(targetDataList[index].Item1);
                    secondVarianceDataList.Add(targetDataList[index].Item2);
                }

                var datas = new List<List<double>>
                {
                    varianceDataList,
                    secondVarianceDataList
                };

                // Takes one mean per coordinate, over this subset's points only.
                var means = datas.Select(list => list.Average()).ToList();
                var variance = GetVariance(datas, means);

                if(variance < minVariance)
                {
                    minVarianceIndex = indexList.ToList();
                    minVariance = variance;
                }
            }

            return minVarianceIndex;
        }

        /// <summary>
        /// Runs the same search over three coordinates.
        /// </summary>
        private IEnumerable<int> GetMinThreeDimVarianceIndexCombination(List<Tuple<double, double, double>> targetDataList)
        {
            var minVarianceIndex = new List<int>();
            // An empty index list marks "not yet set", so the first subset is taken as the first
            // best. Ties keep the earlier subset.
            var minVariance = 0d;
            var indexes = GetIndexList(targetDataList.Count());

            var combinations = GetCombinations<int>(indexes);

            foreach (var indexList in combinations)
            {
                var varianceDataList = new List<double>();
                var secondVarianceDataList = new List<double>();
                var thirdVarianceDataList = new List<double>();

                foreach (var index in indexList)
                {
                    varianceDataList.Add(targetDataList[index].Item1);
                    secondVarianceDataList.Add(targetDataList[index].Item2);
                    thirdVarianceDataList.Add(targetDataList[index].Item3);
                }

                var datas = new List<List<double>>
                    {
                        varianceDataList,
                        secondVarianceDataList,
                        thirdVarianceDataList
                    };

                var means = datas.Select(list => list.Average()).ToList();

                if (minVarianceIndex.Count == 0)
                {
                    minVariance = GetVariance(datas, means);
                    minVarianceIndex = indexList.ToList();
                }
                    

                // On the first subset this compares the score with itself and does nothing, so
                // only a later, strictly lower score replaces the choice.
                if (GetVariance(datas, means) < minVariance)
                {
                    minVariance = GetVariance(datas, means);
                    minVarianceIndex = indexList.ToList();
                }
                    
            }

            return minVarianceIndex;
        }

        /// <summary>
        /// Returns 0 to indexNumber - 1 in order; zero or a negative count gives an empty list.
        /// </summary>
        public List<int> GetIndexList(int indexNumber)
        {
            var output = new List<int>();
            for (var i = 0; i < indexNumber; i++)
                output.Add(i);
            return output;
        }

        /// <summary>
        /// https://stackoverflow.com/a/23632358
        /// </summary>
        private IEnumerable<IEnumerable<int>> GetCombinations<T>(List<int> array)
        {
            // Each number from 0 to 2^n - 1 is a bitmask whose set bit i keeps item i, and only
            // masks with exactly ValidDataCount bits survive. For n = 3 and a count of 2, masks 3,
            // 5 and 6 give {0,1}, {0,2} and {1,2}, in that order. The subsets are lazy and are
            // re-evaluated each time they are enumerated.
            return Enumerable.Range(0, 1 << array.Count).
                Select(index => array.Where((v, i) => (index & (1 << i)) != 0))
                .Where(combination => combination.Count() == ValidDataCount);
        }

        /// <summary>
        /// Scores spread as the variance of the absolute deviations from each coordinate's mean,
        /// pooled over all coordinates. For points (0,0) and (2,6), the means are 1 and 3 and the
        /// deviations are 1, 1, 3 and 3. Their mean is 2, and the score is (1+1+1+1)/4 = 1.
        /// </summary>
        private double GetVariance(List<List<double>> data, List<double> means)
        {
            var averageDiffData = new List<double>();

            for (var i = 0; i < data.Count; i++)
            {
                averageDiffData.AddRange(data[i].Select(x => Math.Abs(x - means[i])));
            }

            var mean = averageDiffData.Average();
            
            // This is the population variance: it divides by the count, not the count minus one.
            return averageDiffData.Average(x => Math.Pow(x - mean, 2));
        }

        private void UpdateCheckedList(IList<ISkinData> checkedDataList, IEnumerable<int> checkedIndex)
        {
            // Clearing first means every record outside the chosen set ends unchecked, even if it
            // was checked before; with an empty choice, nothing is checked.
            ClearCheckedData(checkedDataList);

            foreach (var index in checkedIndex)
            {
                checkedDataList[index].IsCheckedData = true;
            }
        }

        private void ClearCheckedData(IEnumerable<ISkinData> checkedDataList)
        {
            foreach (var data in checkedDataList)
            {
                data.IsCheckedData = false;
            }
        }

        /// <summary>
        /// Saves only the parameter and the count; the observation condition field is not part of
        /// the DTO.
        /// </summary>
        public IValidValuesExtractorDTO ToDTO()
        {
            return new ValidValuesExtractorDTO_V1(ValidValuesParameter, ValidDataCount);
        }

        public static ValidValuesExtractor FromDTO(IValidValuesExtractorDTO dto)
        {
            // Only version 1 is read; any other version throws NotSupportedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotSupportedException();
            }
        }

        private static ValidValuesExtractor FromDTO_V1(IValidValuesExtractorDTO dto)
        {
            // A version-1 DTO of another concrete type also throws NotSupportedException. The
            // DTO's ValidValuesCount becomes ValidDataCount.
            if (dto is ValidValuesExtractorDTO_V1 validValuesDTO)
            {
                return new ValidValuesExtractor(validValuesDTO.ValidValuesParameter, validValuesDTO.ValidValuesCount);
            }

            throw new NotSupportedException();
        }
    }
}
