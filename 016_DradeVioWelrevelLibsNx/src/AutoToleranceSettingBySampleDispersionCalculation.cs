/*
 * Derives automatic color-tolerance values from how a set of samples spreads around a target.
 * Every calculation reuses one shared evaluator and strategy: it calls Initialize with a sample
 * and the target (or with the target alone), then Evaluate, then reads a NumericalEvaluationResult
 * for one list item and group trait. Each helper overwrites the evaluator's state, so a result
 * belongs to the most recent Initialize call. CalculateTolerance returns the smallest or largest
 * sample result, clamped into the item's limits. The parametric methods take the largest absolute
 * per-axis difference from GetDeltaMAX, divide √3 times it by weighting factors and the requested
 * tolerance, cap the result at 9.99 and round it to two decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.Tolerance;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// サンプル分散によるトレランスの自動設定計算クラス
    /// </summary>
    public class AutoToleranceSettingBySampleDispersionCalculation
    {

        /// <summary> ルート3 </summary> 
        double _sqrt3;

        /// <summary> 評価クラス </summary>                
        IEvaluator _evaluator;

        /// <summary> 評価戦略 </summary>                
        IEvaluationStrategy _strategy;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AutoToleranceSettingBySampleDispersionCalculation()
        {
            // √3 is computed once here and reused as the multiplier in every L, C and H tolerance
            // formula below.
            _sqrt3 = Math.Sqrt(3.0);
            // One evaluator and one strategy are shared by all methods, and each evaluation
            // re-initializes them before use.
            _evaluator = new Evaluator();
            _strategy = new RDEvaluationStrategy();
        }

        #region メソッド
        
        /// <summary>
        /// Returns the DataID of the sample with the largest signed evaluation result. It returns
        /// null as soon as any sample gives a non-numerical result. If the list is empty it returns
        /// a DataGUID wrapping Guid.Empty.
        /// </summary>
        public DataGUID CalMaxDistanceFromTarget(IListItem listItem, GroupTrait groupTrait, List<Sample> samples, Target target)
        {
            // Starting at 0.0 means a sample is picked only if its value is at least zero. If
            // every result is negative, the Guid.Empty DataGUID is returned.
            double result = 0.0;

            DataGUID returnDataGUID = new DataGUID(Guid.Empty);

            foreach (Sample sample in samples)
            {
                _evaluator.Initialize(_strategy, sample, target);
                var numericalResult = _evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult;
                if (numericalResult == null)
                {
                    return null;
                }
                else
                {
                    // Because the comparison is <=, a tie goes to the later sample. For values
                    // 0.4, 1.2, 1.2 the third sample's ID is returned.
                    if (result <= numericalResult.Value)
                    {
                        result = numericalResult.Value;
                        returnDataGUID = sample.DataID;
                    }
                }
            }
            return returnDataGUID;
        }

        /// <summary>
        /// トレランスを計算する
        /// </summary>
        /// <param name="listItem">リストアイテム</param>
        /// <param name="groupTrait">グループトレイト</param>
        /// <param name="samples">計算対象のサンプル</param>
        /// <param name="target">対象のターゲット</param>
        /// <param name="cellType">セルタイプ</param>
        /// <returns>計算結果 計算失敗は-1</returns>       
        public double CalculateTolerance(IListItem listItem, GroupTrait groupTrait, List<Sample> samples, Target target, AutoToleranceSettingBySampleDispersionDefinision.CellType cellType = AutoToleranceSettingBySampleDispersionDefinision.CellType.Norm)
        {
            // Unlike CalMaxDistanceFromTarget, a sample with a non-numerical result is skipped
            // here rather than ending the calculation.
            List<double> evaluationResultList = new List<double>();

            // Supplies LimitLower and LimitUpper, which bound every value this method returns
            // except the fallback for no results.
            var additionalInfoProperties = ToleranceAdditionalInfoPropertiesFactory.Create(listItem, null);

            foreach (Sample sample in samples)
            {
                _evaluator.Initialize(_strategy, sample, target);
                var numericalResult = _evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult;
                if (numericalResult != null)
                {
                    evaluationResultList.Add(numericalResult.Value);
                }
            }
            if (evaluationResultList.Count == 0)
            {
                // When no sample produces a numerical result, the fixed value 1000 is returned and
                // no clamping is applied.
                return 1000;
            }
            // Sorting ascending makes First() the minimum and Last() the maximum of the collected
            // results.
            evaluationResultList.Sort();
            // The Lower cell type uses the smallest sample result, and every other cell type uses
            // the largest. Either one is clamped into [LimitLower, LimitUpper]. With results {0.8,
            // 2.5} and limits 1 to 2, Lower gives 1 (0.8 is below the lower limit) and Norm gives
            // 2 (2.5 is above the upper limit).
            if (cellType == AutoToleranceSettingBySampleDispersionDefinision.CellType.Lower)
            {
                if(evaluationResultList.First() >= additionalInfoProperties.LimitLower && evaluationResultList.First() <= additionalInfoProperties.LimitUpper)
                {
                    return evaluationResultList.First();
                }
                else if(evaluationResultList.First() < additionalInfoProperties.LimitLower)
                {
                    return additionalInfoProperties.LimitLower;
                }
                else
                {
                    return additionalInfoProperties.LimitUpper;
                }
            }
            else
            {
                if(evaluationResultList.Last() <= additionalInfoProperties.LimitUpper && evaluationResultList.Last() >= additionalInfoProperties.LimitLower)
                {
                    return evaluationResultList.Last();
                }
                else if(evaluationResultList.Last() < additionalInfoProperties.LimitLower)
                {
                    return additionalInfoProperties.LimitLower;
                }
                else
                {
                    return additionalInfoProperties.LimitUpper;
                }
            }
        }

        /// <summary>
        /// Lab00からLCh00を算出
        /// </summary>
        /// <param name="lab00"></param>
        /// <returns></returns>
        public double[] CalLab00ToLCh00(double[] lab00)
        {
            // Element 0 (L) is copied unchanged. Element 1 is the chroma √(a²+b²), and element 2
            // is the hue angle in degrees. For example, a=3, b=4 gives chroma 5 and hue about
            // 53.13°.
            double[] lch = new double[] { 1, 1, 1 };

            lch[0] = lab00[0];
            lch[1] = Math.Pow((Math.Pow(lab00[1], 2) + Math.Pow(lab00[2], 2)), 0.5);   
            
            
            // Math.Atan only returns angles in (-90°, 90°), so the signs of a and b choose a
            // quadrant offset that maps the hue into 0 to 360.
            if (lab00[1] > 0 && lab00[2] > 0)
            {
                lch[2] = ToAngle(Math.Atan(lab00[2] / lab00[1]));

            }
            else if (lab00[1] > 0 && lab00[2] < 0)
            {
                // With a positive and b negative, Atan gives a negative angle, and adding 360
                // moves it into the fourth quadrant. For a=1, b=-1 the hue is -45+360 = 315.
                lch[2] = ToAngle(Math.Atan(lab00[2] / lab00[1])) + 360.0;
            }
            else if (lab00[1] < 0)
            {
                // Negative a covers both signs of b, and adding 180 moves the angle into 90 to
                // 270. For a=-1, b=1 the hue is -45+180 = 135.
                lch[2] = ToAngle(Math.Atan(lab00[2] / lab00[1])) + 180.0;
            }
            else if (lab00[1] == 0 && lab00[2] == 0)
            {
                // When a and b are both zero the hue is undefined, so it is set to 0. Two further
                // branches handle a=0 with b non-zero as 90 or 270 directly, avoiding a division
                // by zero in Atan.
                lch[2] = 0;
            }
            else if (lab00[1] == 0 && lab00[2] > 0)
            {
                lch[2] = 90.0;
            }
            else if (lab00[1] == 0 && lab00[2] < 0)
            {
                lch[2] = 270.0;
            }

            return lch;
        }

        /// <summary>
        /// Delta94からL,C,Hの値を算出
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="delta94Value"></param>
        /// <param name="samples"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateDelta94ParametoricFromTolerance(
            GroupTrait groupTrait, ObservationConditionItem observationConditionItem, double delta94Value, List<Sample> samples, Target target)
        {

            // The target's value for this item is the input to the sC and sH weights below.
            var meanColorItem = new ColorListItem(1202, observationConditionItem, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);

            var eLAbs94 = new ColorListItem(-1101, observationConditionItem, true, ListItemScope.Data, "ΔL", Properties.Resources.ELAbs94Value, 2);
            var eCAbs94 = new ColorListItem(-1202, observationConditionItem, true, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);
            var eHAbs94 = new ColorListItem(-1203, observationConditionItem, true, ListItemScope.Data, "ΔH", "ΔH", 2);

            // Each call returns the largest absolute difference over the samples for one axis,
            // paired with the DataID of the sample that produced it.
            Tuple<double, DataGUID> deltaMAXL = GetDeltaMAX(groupTrait, observationConditionItem, eLAbs94, samples, target);
            Tuple<double, DataGUID> deltaMAXC = GetDeltaMAX(groupTrait, observationConditionItem, eCAbs94, samples, target);
            Tuple<double, DataGUID> deltaMAXH = GetDeltaMAX(groupTrait, observationConditionItem, eHAbs94, samples, target);

            // Only the L result is checked. It is null when no sample gives a numerical value for
            // that item, and the method then returns null.
            if (deltaMAXL == null)
            {
                return null;
            }

            // The target is evaluated on its own, so this is the target's own value and not a
            // difference.
            double targetMeanValue = GetTargetEvaluationResult(groupTrait, observationConditionItem, meanColorItem, target);

            double sL = 1;
            // The weights grow linearly with the target value, while sL stays 1. For a target
            // value of 20, sC = 1.9 and sH = 1.3.
            double sC = 1 + ((0.045) * targetMeanValue);
            double sH = 1 + ((0.015) * targetMeanValue);

            // Each axis uses √3 × max difference / (weight × requested tolerance). With deltaMAXL
            // 0.5, sL 1 and delta94Value 1, LValue = 1.732 × 0.5 = 0.866, which rounds to 0.87.
            double LValue = _sqrt3 * deltaMAXL.Item1 / (sL * delta94Value);
            double CValue = _sqrt3 * deltaMAXC.Item1 / (sC * delta94Value);
            double HValue = _sqrt3 * deltaMAXH.Item1 / (sH * delta94Value);

            // Any value of 10 or more is replaced by 9.99, so every returned value stays below 10.
            if (LValue >= 10)
            {
                LValue = 9.99;
            }
            if (CValue >= 10)
            {
                CValue = 9.99;
            }
            if (HValue >= 10)
            {
                HValue = 9.99;
            }

            // MidpointRounding.AwayFromZero rounds exact midpoints up in magnitude instead of to
            // the nearest even digit.
            var parametricFean = new AutoToleranceSettingBySampleDispersionDefinision.ParametricValues
            {
                L = Math.Round(LValue, 2, MidpointRounding.AwayFromZero),
                C = Math.Round(CValue, 2, MidpointRounding.AwayFromZero),
                H = Math.Round(HValue, 2, MidpointRounding.AwayFromZero)
            };

            return parametricFean;
        }

        /// <summary>
        /// Delta00からL,C,Hの値を算出
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="delta00Value"></param>
        /// <param name="samples"></param>
        /// <param name="target"></param>
        /// <param name="dataCollection"></param>
        /// <returns></returns>
        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateDelta00ParametoricFromTolerance(
            GroupTrait groupTrait, ObservationConditionItem observationConditionItem, double delta00Value, List<Sample> samples, Target target, DataCollection dataCollection)
        {
            // The plain items read coordinates of the target and of chosen samples, and the items
            // built with the extra true argument are the ones whose maxima are searched.
            var labItem = new ColorListItem(1101, observationConditionItem, ListItemScope.Data, "L", "L", 2);
            var caItem = new ColorListItem(1102, observationConditionItem, ListItemScope.Data, "a", "a", 2);
            var cbItem = new ColorListItem(1103, observationConditionItem, ListItemScope.Data, "b", "b", 2);
            var meanColorItem = new ColorListItem(1202, observationConditionItem, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);

            var eLAbs00 = new ColorListItem(-1101, observationConditionItem, true, ListItemScope.Data, "ΔL", Properties.Resources.ELAbs94Value, 2);
            var eCAbs00 = new ColorListItem(-1202, observationConditionItem, true, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);
            var eHAbs00 = new ColorListItem(-1203, observationConditionItem, true, ListItemScope.Data, "ΔH", "ΔH", 2);

            // Maxima for L and C are kept because their DataIDs pick which samples are read again
            // below.
            Tuple<double, DataGUID> deltaMAXL = GetDeltaMAX(groupTrait, observationConditionItem, eLAbs00, samples, target);
            Tuple<double, DataGUID> deltaMAXC = GetDeltaMAX(groupTrait, observationConditionItem, eCAbs00, samples, target);
            GetDeltaMAX(groupTrait, observationConditionItem, eHAbs00, samples, target);

            // Returns null when no sample gives a numerical value for the L difference item.
            if (deltaMAXL == null)
            {
                return null;
            }

            // Samples are fetched from dataCollection by DataID. L values come from the sample
            // with the largest L difference, and C, a and b values come from the sample with the
            // largest C difference.
            double sampleL = GetSampleEvaluationResult(groupTrait, observationConditionItem, labItem, deltaMAXL.Item2, target, dataCollection);
            double sampleC = GetSampleEvaluationResult(groupTrait, observationConditionItem, meanColorItem, deltaMAXC.Item2, target, dataCollection);
            double sampleDeltaL = GetSampleEvaluationResult(groupTrait, observationConditionItem, eLAbs00, deltaMAXL.Item2, target, dataCollection);
            double sampleDeltaC = GetSampleEvaluationResult(groupTrait, observationConditionItem, eCAbs00, deltaMAXC.Item2, target, dataCollection);

            double targetLCoordinate = GetTargetEvaluationResult(groupTrait, observationConditionItem, labItem, target);
            double targetAaCoordinate = GetTargetEvaluationResult(groupTrait, observationConditionItem, caItem, target);
            double targetBbCoordinate = GetTargetEvaluationResult(groupTrait, observationConditionItem, cbItem, target);

            // These are the a and b coordinates of the sample that produced the largest C
            // difference.
            double aprimeValue = GetSampleEvaluationResult(groupTrait, observationConditionItem, caItem, deltaMAXC.Item2, target, dataCollection);
            double bprimeValue = GetSampleEvaluationResult(groupTrait, observationConditionItem, cbItem, deltaMAXC.Item2, target, dataCollection);

            //Abs00の計算
            double cprime = GetMeanValue(sampleDeltaC, sampleC);


            // The factor is 0.5 × (1 − √(c⁷/(c⁷+25⁷))). It is 0.5 at c=0, about 0.146 at c=25, and
            // falls toward 0 as c grows.
            double gPrimeValue = 0.5 * (1.0 - Math.Sqrt(Math.Pow(cprime, 7.0) / (Math.Pow(cprime, 7.0) + Math.Pow(25.0, 7.0))));
            // Both the target's a and the sample's a are stretched by 1+g before chroma and hue
            // are recomputed from them.
            double targetaprime = targetAaCoordinate * (1.0 + gPrimeValue);
            double aprime = aprimeValue * (1.0 + gPrimeValue);

            //targetCprimeとCprime計算用
            double[] target00LabCoordinate = new double[] { targetLCoordinate, targetaprime, targetBbCoordinate };
            double[] sample00LabCoordinate = new double[] { sampleL, aprime, bprimeValue };

            // Index 1 of the CalLab00ToLCh00 result is chroma and index 2 is hue in degrees. Each
            // array is converted twice, once for each element, with identical results.
            double targetCprime = CalLab00ToLCh00(target00LabCoordinate)[1];
            double Cprime = CalLab00ToLCh00(sample00LabCoordinate)[1];

            double targetHp = CalLab00ToLCh00(target00LabCoordinate)[2];
            double targetHph = CalLab00ToLCh00(sample00LabCoordinate)[2];

            // Despite its name, Lprime is the mean of the sample chroma and the target chroma, and
            // it drives sC and sH below.
            double Lprime = (Cprime + targetCprime) / 2;

            // Through GetMeanValue this is sampleL − sampleDeltaL/2. For example, 60 and 4 give
            // 58. It feeds the sL weight.
            double Hp = GetMeanValue(sampleDeltaL, sampleL);

            //ΔH00の計算
            double deltaHPrime = 2 * Math.Pow(Cprime * targetCprime, 0.5) * Math.Sin(ToRadian((targetHph - targetHp)) / 2.0);
            // The value 2·√(C·C′)·sin(Δh/2) can be negative when the sample hue is below the
            // target hue, and only its magnitude is used.
            deltaHPrime = Math.Abs(deltaHPrime);

            //Hbarの計算
            double HBar;

            // When the two hues are more than 180° apart, 360 is added before averaging so the
            // mean lies across the 0/360 wrap. Hues 350 and 10 give (350+10+360)/2 = 360.
            if (Math.Abs(targetHph - targetHp) > 180)
            {
                HBar = (targetHp + targetHph + 360.0) / 2.0;
            }
            else
            {
                HBar = (targetHp + targetHph) / 2.0;
            }

            // T is a cosine series in the mean hue, and it scales the hue weight sH.
            double T = 1.0 - (0.17) * Math.Cos(ToRadian(HBar - 30.0)) + (0.24) *
                Math.Cos(ToRadian(2.0 * HBar)) + (0.32) * Math.Cos(ToRadian(3.0 * HBar + 6.0)) - (0.2) * Math.Cos(ToRadian(4.0 * HBar - 63.0));

            // sL is 1 when Hp is 50 and grows as Hp moves away from 50. For Hp = 70, (Hp−50)² =
            // 400, 0.015 × 400 = 6, √420 ≈ 20.49, so sL ≈ 1.293.
            double sL = 1.0 + ((0.015) * Math.Pow(Hp - 50.0, 2)) / Math.Sqrt(20.0 + Math.Pow(Hp - 50.0, 2));
            double sC = 1.0 + (0.045 * Lprime);
            double sH = 1.0 + (0.015 * Lprime * T);
            // The squared factor enters the C tolerance as √(3·maxC² + (a_sample² − a_target²)·g²)
            // / (sC·delta00Value). The H tolerance uses deltaHPrime instead of the largest H
            // difference, while L keeps the √3 form.
            double rotageFactor = gPrimeValue * gPrimeValue;

            //TOLマットLの計算
            double LValue = _sqrt3 * deltaMAXL.Item1 / (sL * delta00Value);

            //TOLマットCの計算
            double CValue = Math.Sqrt(3.0 * Math.Pow(deltaMAXC.Item1, 2) + Math.Pow(aprimeValue, 2) * rotageFactor - Math.Pow(targetAaCoordinate, 2) * rotageFactor) / (sC * delta00Value);

            //TA形計算後H
            double HValue = _sqrt3 * deltaHPrime / (sH * delta00Value);

            // The cap is the same as in the Delta94 method: any value of 10 or more becomes 9.99.
            if (LValue >= 10)
            {
                LValue = 9.99;
            }
            if (CValue >= 10)
            {
                CValue = 9.99;
            }
            if (HValue >= 10)
            {
                HValue = 9.99;
            }

            // Values are rounded to two decimals, with midpoints rounded away from zero.
            var parametricFean = new AutoToleranceSettingBySampleDispersionDefinision.ParametricValues
            {
                L = Math.Round(LValue, 2, MidpointRounding.AwayFromZero),
                C = Math.Round(CValue, 2, MidpointRounding.AwayFromZero),
                H = Math.Round(HValue, 2, MidpointRounding.AwayFromZero)
            };

            return parametricFean;
        }

       /// <summary>
       /// CMCからL,Cの値を算出
       /// </summary>
       /// <param name="groupTrait"></param>
       /// <param name="observationConditionItem"></param>
       /// <param name="cmcValue"></param>
       /// <param name="samples"></param>
       /// <param name="target"></param>
       /// <returns></returns>
        public AutoToleranceSettingBySampleDispersionDefinision.ParametricValues CalculateCMCParametoricFromTolerance(
            GroupTrait groupTrait, ObservationConditionItem observationConditionItem, double cmcValue, List<Sample> samples, Target target)
        {

            // In this method caItem and cbItem are built with different ids than in the Delta00
            // method, so targetAaValue and targetBbValue below are read from those items.
            var labItem = new ColorListItem(1101, observationConditionItem, ListItemScope.Data, "L", "L", 2);
            var caItem = new ColorListItem(1202, observationConditionItem, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);
            var cbItem = new ColorListItem(1203, observationConditionItem, ListItemScope.Data, "ΔH", "ΔH", 2);

            var eLCMC = new ColorListItem(-1101, observationConditionItem, true, ListItemScope.Data, "ΔL", Properties.Resources.ELAbs94Value, 2);
            var eCCMC = new ColorListItem(-1202, observationConditionItem, true, ListItemScope.Data, Properties.Resources.MEAN, Properties.Resources.MEAN, 2);
            var eHCMC = new ColorListItem(-1203, observationConditionItem, true, ListItemScope.Data, "ΔH", "ΔH", 2);

            // As in the other methods, only the L maximum is checked for null before the C and H
            // maxima are used.
            Tuple<double, DataGUID> deltaMAXL = GetDeltaMAX(groupTrait, observationConditionItem, eLCMC, samples, target);
            Tuple<double, DataGUID> deltaMAXC = GetDeltaMAX(groupTrait, observationConditionItem, eCCMC, samples, target);
            Tuple<double, DataGUID> deltaMAXH = GetDeltaMAX(groupTrait, observationConditionItem, eHCMC, samples, target);

            if(deltaMAXL == null)
            {
                return null;
            }

            double targetLValue = GetTargetEvaluationResult(groupTrait, observationConditionItem, labItem, target);
            double targetAaValue = GetTargetEvaluationResult(groupTrait, observationConditionItem, caItem, target);
            double targetBbValue = GetTargetEvaluationResult(groupTrait, observationConditionItem, cbItem, target);

            //1.SL計算　
            //L* < 16の場合
            double sL;
            // Below 16 the L weight is fixed at 0.511. Otherwise it is 0.040975x/(1+0.01765x), so
            // a target value of 50 gives 2.04875/1.8825 ≈ 1.088.
            if (targetLValue < 16)
            {
                sL = 0.511;
            }
            else
            {
                sL = 0.040975 * targetLValue / (1.0 + 0.01765 * targetLValue);
            }

            //2.SC計算
            double sC = ((0.0638 * targetAaValue) / (1.0 + 0.0131 * targetAaValue)) + 0.638;

            //3.F計算
            double F = Math.Sqrt(Math.Pow(targetAaValue, 4) / (Math.Pow(targetAaValue, 4) + 1900.0));

            //4.T計算
            double T;
            // The sC and F computed just above both come from targetAaValue. At 30, sC =
            // 1.914/1.393 + 0.638 ≈ 2.012 and F = √(810000/811900) ≈ 0.9988. T is chosen by
            // whether targetBbValue lies in the closed range 164 to 345, using
            // 0.56+|0.2·cos(h+168°)| inside and 0.36+|0.4·cos(h+35°)| outside. At h = 0, T ≈
            // 0.36+0.328 = 0.688.
            if (targetBbValue >= 164.0 && targetBbValue <= 345.0)
            {
                double valueA = (0.2) * Math.Cos(ToRadian(targetBbValue + 168.0));

                // Negating a negative term gives the absolute value, so T never falls below its
                // base constant.
                if (valueA < 0)
                {
                    valueA = -valueA;
                }

                T = (0.56) + valueA;
            }
            else
            {
                double valueB = (0.4) * Math.Cos(ToRadian(targetBbValue + 35.0));
              
                if (valueB < 0)
                {
                    valueB = -valueB;
                }
                T = (0.36) + valueB;
            }

            //5.SH計算
            double sH = sC * (F * T + 1.0 - F);

            //6. dHcmc計算
            double dHcmc = _sqrt3 * deltaMAXH.Item1 / sH;

            //TOLマット値計算(サンプルの最大L  / SL * Hcmc)
            double tolL = _sqrt3 * deltaMAXL.Item1 / (sL * dHcmc);

            //TOLマット値計算(サンプルの最大C  / SC * Hcmc)
            double tolC = _sqrt3 * deltaMAXC.Item1 / (sC * dHcmc);

            // Both L and C are divided by dHcmc, which is √3 × max H difference / sH. A zero H
            // difference with a non-zero L or C difference gives infinity, which this cap turns
            // into 9.99.
            if (tolL >= 10)
            {
                tolL = 9.99;
            }
            if (tolC >= 10)
            {
                tolC = 9.99;
            }

            // When the H and L differences are both zero, the quotient is 0/0, which is NaN. A NaN
            // fails the >= 10 test above, so it is replaced here by 0.01. The order of the two
            // checks is needed for this.
            if (double.IsNaN(tolL))
            {
                tolL = 0.01;
            }
            if (double.IsNaN(tolC))
            {
                tolC = 0.01;
            }

            // Only L and C are assigned here, and H is not set.
            var parametricFean = new AutoToleranceSettingBySampleDispersionDefinision.ParametricValues
            {
                L = Math.Round(tolL, 2, MidpointRounding.AwayFromZero),
                C = Math.Round(tolC, 2, MidpointRounding.AwayFromZero)
            };

            return parametricFean;
        }

        /// <summary>
        /// Delta94,Delta00,CMCのMax値を求める。
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="listItem"></param>
        /// <param name="samples"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        Tuple<double, DataGUID> GetDeltaMAX(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, IListItem listItem, List<Sample> samples, Target target)
        {
            // Collects the absolute value of each sample's numerical result together with its
            // DataID, and skips samples with non-numerical results.
            List<Tuple<double, DataGUID>> evaluationResultDictionary = new List<Tuple<double, DataGUID>>();
            foreach (Sample sample in samples)
            {
                _evaluator.Initialize(_strategy, sample, target);
                var numericalResult = _evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult;
                if (numericalResult != null)
                {
                    double value;
                    // Taking the absolute value treats differences on either side of the target
                    // equally. Results −1.5 and 0.7 return (1.5, first sample's ID).
                    if (numericalResult.Value < 0.0)
                    {
                        value = -numericalResult.Value;
                    }
                    else
                    {
                        value = numericalResult.Value;
                    }
                    evaluationResultDictionary.Add(Tuple.Create(value, sample.DataID));
                }
            }

            // OrderBy is stable, so among equal values the last one in input order ends up last
            // and is returned.
            evaluationResultDictionary = evaluationResultDictionary.OrderBy(t => t.Item1).ToList();
            if (evaluationResultDictionary.Count != 0)
            {
                return evaluationResultDictionary.Last();
            }
            else
            {
                // Returns null when no sample produced a numerical result.
                return null;
            }
        }

        /// <summary>
        /// サンプルの評価結果を取得
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="listItem"></param>
        /// <param name="dataGUID"></param>
        /// <param name="target"></param>
        /// <param name="dataCollection"></param>
        /// <returns></returns>
        double GetSampleEvaluationResult(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, IListItem listItem, DataGUID dataGUID, Target target, DataCollection dataCollection)
        {
            // Looks up the sample by DataID and evaluates it against the target. A non-numerical
            // result makes the as-cast null, and reading Value then throws NullReferenceException.
            _evaluator.Initialize(_strategy, dataCollection.GetSample(dataGUID), target);

            return (_evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult).Value;
        }

        /// <summary>
        /// ターゲットの評価結果を取得
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="listItem"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        double GetTargetEvaluationResult(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, IListItem listItem, Target target)
        {
            // Passing the target with null as the second argument evaluates the target by itself,
            // so the result is an absolute value and not a difference.
            _evaluator.Initialize(_strategy, target, null);
            return (_evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult).Value;
        }

        /// <summary>
        /// Computes sampleValue − diffValue/2, the midpoint between the sample value and that value
        /// minus the difference. For example, 60 and 4 give 58.
        /// </summary>
        private double GetMeanValue(double diffValue, double sampleValue)
        {
            return ((2 * sampleValue) - diffValue) / 2;
        }

        /// <summary>
        /// Converts degrees to radians, as needed by Math.Cos and Math.Sin.
        /// </summary>
        private double ToRadian(double angle)
        {
            return (double)(angle * Math.PI / 180.0);
        }

        /// <summary>
        /// Converts the radian output of Math.Atan back to degrees for the hue angle.
        /// </summary>
        private double ToAngle(double radian)
        {
            return (double)(radian * 180.0 / Math.PI);
        }

        /// <summary>
        /// Delta94,Delta00,CMCのMax値を求める。
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="observationConditionItem"></param>
        /// <param name="listItem"></param>
        /// <param name="samples"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        Tuple<double, DataGUID> GetDeltaMAX(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, List<Sample> samples, Target target, IListItem listItem)
        {
            // This overload takes the same inputs in a different parameter order and has no null
            // check. Every sample must give a numerical result, and the list must not be empty,
            // otherwise Last() throws InvalidOperationException.
            List<Tuple<double, DataGUID>> evaluationResultDictionary = new List<Tuple<double, DataGUID>>();
            foreach (Sample sample in samples)
            {
                _evaluator.Initialize(_strategy, sample, target);
                var numericalResult = _evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult;
                double value;
                if (numericalResult.Value < 0.0)
                {
                    value = -numericalResult.Value;
                }
                else
                {
                    value = numericalResult.Value;
                }

                evaluationResultDictionary.Add(Tuple.Create(value, sample.DataID));
            }

            evaluationResultDictionary = evaluationResultDictionary.OrderBy(t => t.Item1).ToList();
            return evaluationResultDictionary.Last();
        }

        /// <summary>
        /// Identical in behavior to the other GetSampleEvaluationResult overload, with the target
        /// and DataID parameters reordered.
        /// </summary>
        double GetSampleEvaluationResult(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, IListItem listItem, Target target, DataCollection dataCollection, DataGUID dataGUID)
        {
            _evaluator.Initialize(_strategy, dataCollection.GetSample(dataGUID), target);

            return (_evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult).Value;
        }

        /// <summary>
        /// Identical in behavior to the other GetTargetEvaluationResult overload, with the list
        /// item moved to the last parameter.
        /// </summary>
        double GetTargetEvaluationResult(GroupTrait groupTrait, ObservationConditionItem observationConditionItem, Target target, IListItem listItem)
        {
            _evaluator.Initialize(_strategy, target, null);
            return (_evaluator.Evaluate().GetOrCalculateResult(groupTrait, listItem) as NumericalEvaluationResult).Value;
        }

#endregion


    }
}
