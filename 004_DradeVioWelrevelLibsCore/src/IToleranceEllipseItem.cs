/*
 * A read-only ellipse tolerance: three axis lengths, a center given by L, A and B positions, three
 * angles, enabled and editable flags, and a conversion to a DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IToleranceEllipseItem
  {
    double AxisL { get; }

    double AxisA { get; }

    double AxisB { get; }

    double CenterPositionL { get; }

    double CenterPositionA { get; }

    double CenterPositionB { get; }

    double AngleOfLaFromA { get; }

    double AngleOfLbFromB { get; }

    double AngleOfAbFromA { get; }

    bool Enabled { get; }

    bool CanEdit { get; }

    IToleranceEllipseItemDTO ToDTO();
  }
}
