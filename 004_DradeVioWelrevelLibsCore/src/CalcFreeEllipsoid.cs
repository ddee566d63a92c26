using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.QC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Fits a tolerance ellipsoid to the colour differences (ΔL*, Δa*, Δb*) of the samples
    /// against the target, for one group trait under one observation condition. The centre is
    /// the mean difference; in each plane the axes follow the principal directions of the
    /// spread and are <see cref="SigmaScale"/> standard deviations long, as
    /// <see cref="JudgeEllipseTolerance"/> reads them (X = L, Y = a, Z = b).
    /// </summary>
    public class CalcFreeEllipsoid
    {
        /// <summary>
        /// Standard deviations per semi-axis.
        /// </summary>
        public const double SigmaScale = 3.0;

        private readonly List<double[]> _differences = new List<double[]>();

        public CalcFreeEllipsoid(Target target, List<Sample> samples, DataCollection dataCollection, GroupTrait groupTrait, ObservationConditionItem observationConditionItem)
        {
            // Samples without the trait or whose colour can't be calculated take no part.
            if (target == null || samples == null || !target.Data.TryGetIndexFromTraits(groupTrait, out int tRow))
            {
                return;
            }
            double[] targetLab = CalcLab(target, tRow, observationConditionItem);
            foreach (var sample in samples)
            {
                if (targetLab == null || !sample.Data.TryGetIndexFromTraits(groupTrait, out int sRow))
                {
                    continue;
                }
                double[] sampleLab = CalcLab(sample, sRow, observationConditionItem);
                if (sampleLab != null)
                {
                    _differences.Add(new[] { sampleLab[0] - targetLab[0], sampleLab[1] - targetLab[1], sampleLab[2] - targetLab[2] });
                }
            }
        }

        /// <summary>
        /// True when at least two samples give a colour difference, so a spread exists.
        /// </summary>
        public bool IsCalculateble => _differences.Count >= 2;

        /// <summary>
        /// False when every sample has the same colour as the target (all differences zero).
        /// </summary>
        public bool IsDataSame()
        {
            return _differences.Any(d => d[0] != 0 || d[1] != 0 || d[2] != 0);
        }

        public FreeEllipsoidParameter CalEllipsoid()
        {
            double cL = _differences.Average(d => d[0]);
            double cA = _differences.Average(d => d[1]);
            double cB = _differences.Average(d => d[2]);
            // L-a plane: the a axis is rotated toward L; a-b plane: toward b; L-b plane: b toward L.
            PlaneFit(1, 0, cA, cL, out double angleLa, out double axisAInLa, out double axisL);
            PlaneFit(1, 2, cA, cB, out double angleAb, out double axisAInAb, out double axisB);
            PlaneFit(2, 0, cB, cL, out double angleLb, out _, out _);
            // The a axis is shared by both judged planes, so the wider one is kept.
            return new FreeEllipsoidParameter(cL, cA, cB, axisL, Math.Max(axisAInLa, axisAInAb), axisB, angleLa, angleLb, angleAb);
        }

        private void PlaneFit(int u, int v, double cu, double cv, out double angle, out double axisU, out double axisV)
        {
            double suu = _differences.Average(d => (d[u] - cu) * (d[u] - cu));
            double svv = _differences.Average(d => (d[v] - cv) * (d[v] - cv));
            double suv = _differences.Average(d => (d[u] - cu) * (d[v] - cv));
            angle = 0.5 * Math.Atan2(2 * suv, suu - svv);
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            double varU = (suu * cos * cos) + (2 * suv * sin * cos) + (svv * sin * sin);
            double varV = (suu * sin * sin) - (2 * suv * sin * cos) + (svv * cos * cos);
            axisU = SigmaScale * Math.Sqrt(Math.Max(varU, 0));
            axisV = SigmaScale * Math.Sqrt(Math.Max(varV, 0));
        }

        private static double[] CalcLab(Sample sample, int row, ObservationConditionItem condition)
        {
            var data = sample.Data.GetCalculableData(row, condition);
            var values = new[] { ListItemCode.Lab_L, ListItemCode.Lab_a, ListItemCode.Lab_b }
                .Select(code => CalcColor.Calculate(data, (int)code, condition, CalcParamFactory.CreateEmptyCalcParam((int)code)) as NumericalEvaluationResult)
                .ToArray();
            return values.All(v => v != null) ? values.Select(v => v.Value).ToArray() : null;
        }
    }
}
