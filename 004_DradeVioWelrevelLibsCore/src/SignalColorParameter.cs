/*
 * Represents one signal colour point: X and Y coordinates, an optional wavelength where 0 means
 * none, and a status of Point, Lower or Upper. X, Y and Wavelength raise change notifications
 * through Prism's BindableBase SetProperty, while Status is a plain field. FromDTO picks a reader
 * by DTO version, ToDTO always writes version 2, and DeepCopy and IsSameParameter support copying
 * and comparison.
 */
using System;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class SignalColorParameter : BindableBase
    {
        private double _x;
        private double _y;
        private double _wavelength;
        private SCIPointStatus _status;

        /// <summary>
        /// Bounds 0 to 1 for X and Y, exposed for callers; the X and Y setters store any value as
        /// given.
        /// </summary>
        public static double XYMaxValue
        {
            get
            {
                return 1;
            }
        }

        public static double XYMinValue
        {
            get
            {
                return 0;
            }
        }

        public double X
        {
            get
            {
                return _x;
            }
            set
            {
                SetProperty(ref _x, value);
            }
        }

        public double Y
        {
            get
            {
                return _y;
            }
            set
            {
                SetProperty(ref _y, value);
            }
        }

        public double Wavelength
        {
            get { return _wavelength; }
            set { SetProperty(ref _wavelength, value); }
        }

        public SCIPointStatus Status
        {
            get { return _status; }
            // Stored without change notification, unlike X, Y and Wavelength.
            set { _status = value; }
        }

        public static SignalColorParameter FromDTO(ISignalColorParameterDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(SignalColorParameter), nameof(SignalColorParameter.FromDTO));
            }

            // Version 1 DTOs carry no status, so FromDTO_V1 builds a Point, while version 2
            // restores the saved status. Any other version raises NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto as SignalColorParameterDTO_V1);
                case 2:
                    return FromDTO_V2(dto as SignalColorParameterDTO_V2);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Status defaults to Point and wavelength defaults to 0.
        /// </summary>
        public SignalColorParameter(double x, double y, double wavelength = 0) : this(x, y, SCIPointStatus.Point, wavelength)
        { }

        public SignalColorParameter(double x, double y, SCIPointStatus status, double wavelength = 0)
        {
            X = x;
            Y = y;
            Wavelength = wavelength;
            Status = status;
        }

        public static SignalColorParameter FromDTO_V1(SignalColorParameterDTO_V1 dto)
        {
            return new SignalColorParameter(dto.X, dto.Y, dto.Wavelength);
        }

        public static SignalColorParameter FromDTO_V2(SignalColorParameterDTO_V2 dto)
        {
            return new SignalColorParameter(dto.X, dto.Y, dto.Status, dto.Wavelength);
        }


        /// <summary>
        /// Exact comparison of X, Y and Wavelength with no tolerance; Status is not compared, and
        /// signalColor must not be null.
        /// </summary>
        public bool IsSameParameter(SignalColorParameter signalColor)
        {
            double dx = X - signalColor.X;
            double dy = Y - signalColor.Y;
            double dwave = Wavelength - signalColor.Wavelength;

            if ((dx == 0) && (dy == 0) && (dwave == 0))
            {
                return true;
            }
            return false;
        }

        public ISignalColorParameterDTO ToDTO()
        {
            // Always writes version 2 so that the status is kept.
            return new SignalColorParameterDTO_V2(X, Y, Status, Wavelength);
        }

        public SignalColorParameter DeepCopy()
        {
            return new SignalColorParameter(X, Y, Status, Wavelength);
        }

        public enum SCIPointStatus
        {
            Point,
            Lower, // Wavelength > 0
            Upper  // Wavelength > 0
        }
    }
}
