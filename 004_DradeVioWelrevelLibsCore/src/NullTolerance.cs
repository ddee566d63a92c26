/*
 * Represents a tolerance that judges nothing. Evaluate gives NotApplicable for every input, and
 * the DTO carries no data. A shared instance is offered, but reading from a DTO builds a new one,
 * so IsSame compares by type and not by reference.
 */
using System;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// 判定なし許容差クラス
    /// </summary>
    public class NullTolerance : ITolerance
    {
        private NullTolerance()
        {
        }

        /// <summary>
        /// FromDTO returns a new object rather than this one, so compare with IsSame instead of by
        /// reference.
        /// </summary>
        public static readonly NullTolerance TheInstance = new NullTolerance();

        public static NullTolerance FromDTO(INullToleranceDTO dto)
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

        private static NullTolerance FromDTO_V1(INullToleranceDTO dto)
        {
            return new NullTolerance();
        }

        public IToleranceDTO ToDTO()
        {
            return new NullToleranceDTO_V1();
        }

        public void Dispatch(IToleranceVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Negative input is also accepted here, unlike in NormTolerance.
        /// </summary>
        public Judgement Evaluate(double d)
        {
            return Judgement.NotApplicable;
        }

        public bool IsSame(ITolerance other)
        {
            if (other is NullTolerance)
            {
                return true;
            }
            return false;
        }
    }
}
