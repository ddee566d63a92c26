/*
 * Stores the settings of a tolerance ellipse over axes L, A and B: three axis lengths, a centre,
 * three angles, an enabled flag and an editable flag, all as plain settable properties. Instances
 * come from Disabled, which is all zero and not enabled, or from FromDTO, which reads version 1 or
 * version 2 DTOs. ToDTO always writes version 2, so an object loaded from version 1 is saved as
 * version 2. ConvertToToleranceFreeEllipsoidParameter passes the same numbers to
 * FreeEllipsoidParameter in a different argument order.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ToleranceEllipseItem : Core.IToleranceEllipseItem
    {
        private double _axisL;
        private double _axisA;
        private double _axisB;
        private double _centerPositionL;
        private double _centerPositionA;
        private double _centerPositionB;
        private double _angleOfLaFromA;
        private double _angleOfLbFromB;
        private double _angleOfAbFromA;

        public static ToleranceEllipseItem Disabled()
        {
            // Zero axes, centre and angles, with Enabled false and CanEdit true.
            return new ToleranceEllipseItem(false, 0, 0, 0, 0, 0, 0, 0, 0, 0, canEdit: true);
        }

        /// <summary>
        /// Private, so instances come only from the factory methods. The parameters are all doubles
        /// in the order axes, centre, angles, so a swapped argument would still compile.
        /// </summary>
        private ToleranceEllipseItem(bool enabled, double axisL, double axisA, double axisB, double cenL, double cenA, double cenB, double angleLa, double angleLb, double angleAb, bool canEdit = true)
        {
            this.Enabled = enabled;
            this.AxisL = axisL;
            this.AxisA = axisA;
            this.AxisB = axisB;
            this.CanEdit = canEdit;
            _centerPositionL = cenL;
            _centerPositionA = cenA;
            _centerPositionB = cenB;
            _angleOfLaFromA = angleLa;
            _angleOfLbFromB = angleLb;
            _angleOfAbFromA = angleAb;
        }

        /// <summary>
        /// Neither flag is checked or used anywhere in this class beyond storage and DTO
        /// conversion.
        /// </summary>
        public bool Enabled { get; set; }
        public bool CanEdit { get; set; }

        public double AxisL
        {
            get { return _axisL; }
            set { _axisL = value; }
        }

        public double AxisA
        {
            get { return _axisA; }
            set { _axisA = value; }
        }

        public double AxisB
        {
            get { return _axisB; }
            set { _axisB = value; }
        }

        public double CenterPositionL
        {
            get { return _centerPositionL; }
            set { _centerPositionL = value; }
        }

        public double CenterPositionA
        {
            get { return _centerPositionA; }
            set { _centerPositionA = value; }
        }

        public double CenterPositionB
        {
            get { return _centerPositionB; }
            set { _centerPositionB = value; }
        }

        public double AngleOfLaFromA
        {
            get { return _angleOfLaFromA; }
            set { _angleOfLaFromA = value; }
        }
        public double AngleOfLbFromB
        {
            get { return _angleOfLbFromB; }
            set { _angleOfLbFromB = value; }
        }
        public double AngleOfAbFromA
        {
            get { return _angleOfAbFromA; }
            set { _angleOfAbFromA = value; }
        }

        public static ToleranceEllipseItem FromDTO(IToleranceEllipseItemDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(Resources.Msg_NotFoundFile, ""); }
            // A null DTO has already thrown; versions 1 and 2 are supported, and any other version
            // throws NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
                default: throw new NotImplementedException();
            }
        }

        public static ToleranceEllipseItem FromDTO_V1(IToleranceEllipseItemDTO dto)
        {
            ToleranceEllipseItemDTO_V1 _dto = dto as ToleranceEllipseItemDTO_V1;
            if (_dto == null) { throw new InvalidReadDataApplicationException(Resources.CSV_FileCorruption, ""); }

            // A version 1 DTO supplies only axes and centre, so it loads as disabled, editable and
            // with all three angles zero. For example, a V1 DTO with AxisL 2 gives AxisL 2 and
            // Enabled false.
            return new ToleranceEllipseItem(false, _dto.AxisL, _dto.AxisA, _dto.AxisB, _dto.CenterPositionL, _dto.CenterPositionA, _dto.CenterPositionB, 0, 0, 0, true);
        }

        public static ToleranceEllipseItem FromDTO_V2(IToleranceEllipseItemDTO dto)
        {
            ToleranceEllipseItemDTO_V2 _dto = dto as ToleranceEllipseItemDTO_V2;
            if (_dto == null) { throw new InvalidReadDataApplicationException(Resources.CSV_FileCorruption, ""); }

            // Every field, including both flags and all three angles, comes from the V2 DTO.
            return new ToleranceEllipseItem(_dto.Enabled, _dto.AxisL, _dto.AxisA, _dto.AxisB, _dto.CenterPositionL, _dto.CenterPositionA, _dto.CenterPositionB, _dto.AngleOfLaFromA, _dto.AngleOfLbFromB, _dto.AngleOfAbFromA, _dto.CanEidt);
        }

        public IToleranceEllipseItemDTO ToDTO()
        {
            // Always version 2, so FromDTO_V2 reads back every field written here.
            return new ToleranceEllipseItemDTO_V2(Enabled, AxisL, AxisA, AxisB, CenterPositionL, CenterPositionA, CenterPositionB, AngleOfLaFromA, AngleOfLbFromB, AngleOfAbFromA, CanEdit);
        }

        public Core.FreeEllipsoidParameter ConvertToToleranceFreeEllipsoidParameter()
        {
            // The argument order here is centre first, then axes, then angles, which differs from
            // this class's constructor.
            return new Core.FreeEllipsoidParameter(this.CenterPositionL, this.CenterPositionA, this.CenterPositionB, this.AxisL, this.AxisA, this.AxisB, this.AngleOfLaFromA, this.AngleOfLbFromB, this.AngleOfAbFromA);
        }
    }
}
