/*
 * Judges a non-negative distance against a limit and an optional warning level. The warning level
 * is the limit times a fraction from 0 to 1. The constructor checks both items, and FromDTO goes
 * through it when it reads a version 1 DTO back. Evaluate returns NotApplicable, NG, Warning or
 * OK. IsSame compares the enabled flags and values exactly, and Dispatch hands the object to a
 * visitor.
 */
using System;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 距離による判定が可能な許容差クラス
    /// </summary>
    public class NormTolerance : ITolerance
    {
        private IToleranceItem distance_;
        private IToleranceWarningItem warning_;

        public NormTolerance(IToleranceItem distance, IToleranceWarningItem warning)
        {
            // Values are checked only when enabled: the limit must be at least 0 and the warning
            // fraction must be from 0 to 1. A null item throws on the property access.
            WelrevelAssert.Assert(!distance.Enabled || distance.Value >= 0, "Argument check failed: tolerance distance");
            this.distance_ = distance;

            WelrevelAssert.Assert(!warning.Enabled || (0 <= warning.Value && warning.Value <= 1), "Argument check failed: tolerance warning");
            this.warning_ = warning;
        }

        public IToleranceItem Distance
        {
            get
            {
                return this.distance_;
            }
        }

        public IToleranceWarningItem Warning
        {
            get
            {
                return this.warning_;
            }
        }

        public double WarningValue
        {
            get
            {
                // For example, a limit of 2.0 with a fraction of 0.8 gives a warning level of 1.6.
                // The result is computed even when either item is disabled.
                return Distance.Value * Warning.Value;
            }
        }

        public static NormTolerance FromDTO(INormToleranceDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("dto is null");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static NormTolerance FromDTO_V1(INormToleranceDTO dto)
        {
            var dtoV1 = dto as NormToleranceDTO_V1;
            // Both items are rebuilt from their own DTOs and then pass the constructor checks.
            return new NormTolerance(ToleranceItem.FromDTO(dtoV1.Distance), ToleranceWarningItem.FromDTO(dtoV1.Warning));
        }

        public IToleranceDTO ToDTO()
        {
            return new NormToleranceDTO_V1(this.Distance.ToDTO(), this.Warning.ToDTO());
        }

        public void Dispatch(IToleranceVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// The checks run in a fixed order, and a disabled limit gives NotApplicable even if the
        /// warning is enabled. With a limit of 2.0 and a fraction of 0.8, 2.5 is NG, 2.0 and 1.8
        /// are Warning, and 1.6 is OK because the comparisons are strictly greater-than.
        /// </summary>
        public Judgement Evaluate(double d)
        {
            if (d < 0.0)
            {
                throw new ArgumentOutOfRangeException("d");
            }

            if (!this.Distance.Enabled)
            {
                return Judgement.NotApplicable;
            }
            if (d > this.Distance.Value)
            {
                return Judgement.NG;
            }
            if (this.Warning.Enabled && (d > this.WarningValue))
            {
                return Judgement.Warning;
            }
            return Judgement.OK;
        }

        public bool IsSame(ITolerance other)
        {
            var norm = other as NormTolerance;
            if (norm == null)
            {
                return false;
            }

            // The doubles are compared exactly, so 0.1+0.2 and 0.3 count as different.
            if (this.Distance.Enabled != norm.Distance.Enabled ||
                this.Distance.Value != norm.Distance.Value ||
                this.Warning.Enabled != norm.Warning.Enabled ||
                this.Warning.Value != norm.Warning.Value)
            {
                return false;
            }
            return true;
        }
    }
}
