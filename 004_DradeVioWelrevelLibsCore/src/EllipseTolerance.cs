/*
 * Represents an ellipse-shaped tolerance that pairs an ellipse item (axes, center, enabled flag)
 * with a warning item and judges a measured FreeEllipsoidParameter against them. Instances come
 * from the constructor or from FromDTO, which dispatches on the DTO version, and ToDTO always
 * writes them back as a version 1 DTO. JudgeEllipseTolerance does the judging, and Dispatch lets
 * an ITolerance visitor reach this concrete type.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class EllipseTolerance : ITolerance
    {
        private IToleranceWarningItem _warning;
        private IToleranceEllipseItem _axisLength;
        public EllipseTolerance(IToleranceEllipseItem axis, IToleranceWarningItem toleranceWarningItem)
        {
            // When the warning is enabled, its Value must lie in the range 0 to 1 inclusive; a
            // disabled warning's Value is not checked.
            WelrevelAssert.Assert(!toleranceWarningItem.Enabled || 0 <= toleranceWarningItem.Value && toleranceWarningItem.Value <= 1);
            _warning = toleranceWarningItem;
            // Passes when any one of the three axis lengths is zero or more.
            WelrevelAssert.Assert(axis.AxisL >= 0 || axis.AxisA >= 0 || axis.AxisB >= 0);
            _axisLength = axis;
        }

        public IToleranceEllipseItem EllipseItem => _axisLength;

        public IToleranceWarningItem Warning => _warning;

        public static EllipseTolerance FromDTO(IEllipseToleranceDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.ID_01544, ""); }

            // Only version 1 DTOs can be read; any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        private static EllipseTolerance FromDTO_V1(IEllipseToleranceDTO dto)
        {
            var wrkDto = dto as EllipseToleranceDTO_V1;
            return new EllipseTolerance(ToleranceEllipseItem.FromDTO(wrkDto.AxisLength), ToleranceWarningItem.FromDTO(wrkDto.Warning));
        }

        public IToleranceDTO ToDTO()
        {
            return new EllipseToleranceDTO_V1(EllipseItem.ToDTO(), Warning.ToDTO());
        }

        public void Dispatch(IToleranceVisitor visitor)
        {
            visitor.Visit(this);
        }

        public Judgement Evaluate(double d)
        {
            // Always throws, because an ellipse tolerance is judged only through the
            // FreeEllipsoidParameter overload.
            throw new NotSupportedException();
        }

        public Judgement Evaluate(FreeEllipsoidParameter parameter)
        {
            // A new judge is built on each call from the stored ellipse, the measured parameter
            // and the warning, so no judgement state is kept between calls.
            var judge = new JudgeEllipseTolerance(_axisLength,parameter,_warning);
            return judge.JudgeTolerance();
        }

        public bool IsSame(ITolerance other)
        {
            // If other is null or another tolerance type, the cast yields null and the result is
            // false.
            var eT = other as EllipseTolerance;
            if(eT == null) return false;

            // Uses exact double equality on the axis lengths, the center positions, both Enabled
            // flags and the warning Value.
            if(EllipseItem.AxisL  != eT.EllipseItem.AxisL ||
               EllipseItem.AxisA  != eT.EllipseItem.AxisA ||
               EllipseItem.AxisB  != eT.EllipseItem.AxisB ||
               EllipseItem.CenterPositionL != eT.EllipseItem.CenterPositionL ||
               EllipseItem.CenterPositionA != eT.EllipseItem.CenterPositionA ||
               EllipseItem.CenterPositionB != eT.EllipseItem.CenterPositionB ||
               Warning.Enabled != eT.Warning.Enabled || Warning.Value != eT.Warning.Value ||
               EllipseItem.Enabled != eT.EllipseItem.Enabled )
            {
                return false;
            }
            return true;
        }
     }
 }
