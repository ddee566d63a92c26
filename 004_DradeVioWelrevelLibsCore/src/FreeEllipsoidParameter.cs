/*
 * Holds an ellipsoid as a center point, three axis lengths and three tilt angles, all plain
 * mutable doubles. FromDTO reads a version 1 DTO, ToDTO writes one, ConvertToToleranceEllipseItem
 * maps the values onto a tolerance ellipse item, and DeepClone copies them. The center-only
 * constructor leaves the axes and angles at zero, which IsNoValueData reports as holding no data.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class FreeEllipsoidParameter
    {
        /// <summary>
        /// Internal, so outside this assembly the axes and angles can only be given through the
        /// public property setters.
        /// </summary>
        internal FreeEllipsoidParameter(double centerX, double centerY, double centerZ,
            double axialLengthX, double axialLengthY, double axialLengthZ,
            double angleXYplane, double angleXZplane, double angleYZplane)

        {
            CenterPositionX = centerX;
            CenterPositionY = centerY;
            CenterPositionZ = centerZ;
            XAxialLength = axialLengthX;
            YAxialLength = axialLengthY;
            ZAxialLength = axialLengthZ;
            AngleOfLaFromA = angleXYplane;
            AngleOfLbFromB = angleXZplane;
            AngleOfABfromA = angleYZplane;
        }
        /// <summary>
        /// Sets axes and angles to zero, so the result answers true to IsNoValueData until a setter
        /// changes one of them.
        /// </summary>
        public FreeEllipsoidParameter(double centerX, double centerY, double centerZ)
        {
            CenterPositionX = centerX;
            CenterPositionY = centerY;
            CenterPositionZ = centerZ;
            XAxialLength = 0;
            YAxialLength = 0;
            ZAxialLength = 0;
            AngleOfLaFromA = 0;
            AngleOfLbFromB = 0;
            AngleOfABfromA = 0;
        }
        public ToleranceEllipseItem ConvertToToleranceEllipseItem()
        {
            // Starts from ToleranceEllipseItem.Disabled() and overwrites only its axes, center and
            // angles.
            var item = ToleranceEllipseItem.Disabled();
            // X, Y and Z map onto L, A and B in that order, for axes and centers alike.
            item.AxisL = XAxialLength;
            item.AxisA = YAxialLength;
            item.AxisB = ZAxialLength;
            item.CenterPositionL = CenterPositionX;
            item.CenterPositionA = CenterPositionY;
            item.CenterPositionB = CenterPositionZ;
            item.AngleOfLaFromA = AngleOfLaFromA;
            item.AngleOfLbFromB = AngleOfLbFromB;
            item.AngleOfAbFromA = AngleOfABfromA;
            return item;
        }
        /// <summary>
        /// 楕円体中心点位置X
        /// </summary>
        public double CenterPositionX { get; set; }

        /// <summary>
        /// 楕円体中心点位置Y
        /// </summary>
        public double CenterPositionY { get; set; }

        /// <summary>
        /// 楕円体中心点位置Z
        /// </summary>
        public double CenterPositionZ { get; set; }

        /// <summary>
        /// X軸半径
        /// </summary>
        public double XAxialLength { get; set; }

        /// <summary>
        /// Y軸半径
        /// </summary>
        public double YAxialLength { get; set; }

        /// <summary>
        /// Z軸半径
        /// </summary>
        public double ZAxialLength { get; set; }

        /// <summary>
        /// 傾き a-b plane
        /// </summary>
        public double AngleOfLaFromA { get; set; }

        /// <summary>
        /// 傾き a-c plane
        /// </summary>
        public double AngleOfLbFromB { get; set; }

        /// <summary>
        /// 傾き b-c plane
        /// </summary>
        public double AngleOfABfromA { get; set; }


        public static FreeEllipsoidParameter FromDTO(IFreeEllipsoidParameterDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.ID_01544, ""); }

            // Only version 1 is readable; other versions throw NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public IFreeEllipsoidParameterDTO ToDTO()
        {
            return new FreeEllipsoidDTO_V1(CenterPositionX, CenterPositionY, CenterPositionZ,
                                           XAxialLength, YAxialLength, ZAxialLength,
                                           AngleOfLaFromA, AngleOfLbFromB, AngleOfABfromA);
        }

        private static FreeEllipsoidParameter FromDTO_V1(IFreeEllipsoidParameterDTO dto)
        {
            var wrkDto = dto as FreeEllipsoidDTO_V1;
            // A DTO that reports version 1 but is not a FreeEllipsoidDTO_V1 is rejected with a
            // read-data exception.
            if (wrkDto == null) { throw new InvalidReadDataApplicationException(Resources.ID_01552, ""); }
            // The DTO's XY, XZ and YZ plane angles become AngleOfLaFromA, AngleOfLbFromB and
            // AngleOfABfromA, the same order that ToDTO writes them in.
            return new FreeEllipsoidParameter(wrkDto.CenterPositionX, wrkDto.CenterPositionY, wrkDto.CenterPositionZ,
                                              wrkDto.XAxialLength, wrkDto.YAxialLength, wrkDto.ZAxialLength,
                                              wrkDto.AngleOfXYplane, wrkDto.AngleOfXZplane, wrkDto.AngleOfYZplane);
        }

        public FreeEllipsoidParameter DeepClone()
        {
            // Every field is a double, so the new instance shares no state with this one.
            return new FreeEllipsoidParameter(
                CenterPositionX, CenterPositionY, CenterPositionZ,
                XAxialLength, YAxialLength, ZAxialLength,
                AngleOfLaFromA, AngleOfLbFromB, AngleOfABfromA);
        }

        public bool IsNoValueData()
        {
            // The center is ignored, so new FreeEllipsoidParameter(5, 3, 1), with all axes and
            // angles exactly 0.0, counts as no data.
            if(AngleOfABfromA == 0.0 &&
               AngleOfLaFromA == 0.0 &&
               AngleOfLbFromB == 0.0 &&
               XAxialLength == 0.0 &&
               YAxialLength == 0.0 &&
               ZAxialLength == 0.0)
            {
                return true;
            }
            return false;
        }
    }
}
