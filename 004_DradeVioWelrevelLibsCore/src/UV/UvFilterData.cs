/*
 * Carries UV filter input and result values: an input value with its tolerance, plus a result
 * position, index and difference. Unlike the other UV data types here it is mutable. It is filled
 * either all at once by the five-argument constructor or in two groups through SetInputParameter
 * and SetResultData. All five values round-trip through version 1 DTOs.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class UvFilterData : IUvFilterData
    {
        #region [property]
        private double inputParameterValue;
        private double inputParameterTolerance;
        private int position;
        private double index;
        private double difference;

        /// <summary>
        /// Every value starts at zero, so a caller can create the object first and fill the input
        /// and result groups later with the two setters.
        /// </summary>
        public UvFilterData() : this(0, 0, 0, 0, 0)
        {
        }

        public UvFilterData(double inputParameterValue, double inputParameterTolerance, int position, double index, double difference)
        {
            InputParameterValue = inputParameterValue;
            InputParameterTolerance = inputParameterTolerance;
            Position = position;
            Index = index;
            Difference = difference;
        }

        /// <summary>
        /// Changes only the input pair; Position, Index and Difference keep their current values.
        /// </summary>
        public void SetInputParameter(double inputParameterValue, double inputParameterTolerance)
        {
            InputParameterValue = inputParameterValue;
            InputParameterTolerance = inputParameterTolerance;
        }

        /// <summary>
        /// Changes only the result triple and leaves the input value and tolerance untouched, so
        /// the two setters can be called in either order.
        /// </summary>
        public void SetResultData(int position, double index, double difference)
        {
            Position = position;
            Index = index;
            Difference = difference;
        }

        public double InputParameterValue
        {
            get
            {
                return this.inputParameterValue;
            }
            private set
            {
                this.inputParameterValue = value;
            }
        }

        public double InputParameterTolerance
        {
            get
            {
                return this.inputParameterTolerance;
            }
            private set
            {
                this.inputParameterTolerance = value;
            }
        }

        public int Position
        {
            get
            {
                return this.position;
            }
            private set
            {
                this.position = value;
            }
        }

        public double Index
        {
            get
            {
                return this.index;
            }
            private set
            {
                this.index = value;
            }
        }

        public double Difference
        {
            get
            {
                return this.difference;
            }
            private set
            {
                this.difference = value;
            }
        }

        #endregion [property]

        #region DTO
        public static UvFilterData FromDTO(IUvFilterDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            // Only version 1 exists, and any other Version throws NotImplementedException.
            throw new NotImplementedException();
        }

        private static UvFilterData FromDTO_V1(IUvFilterDataDTO dto)
        {
            // A Version 1 DTO of another class throws a conversion error here instead of failing
            // on a cast.
            if (!(dto is UvFilterDataDTO_V1 filterDataDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            return new UvFilterData(filterDataDto.InputParameterValue, filterDataDto.InputParameterTolerance, filterDataDto.Position, filterDataDto.Index, filterDataDto.Difference);
        }

        public IUvFilterDataDTO ToDTO()
        {
            return new UvFilterDataDTO_V1(this.InputParameterValue, this.InputParameterTolerance, this.Position, this.Index, this.Difference);
        }

        /// <summary>
        /// Returns the same object as ToDTO. This method implements the IUvFilterData member that
        /// UvAdjustCoefData calls when writing its filter slot.
        /// </summary>
        public IUvFilterDataDTO ToIUvFilterDataDTO()
        {
            return this.ToDTO();
        }

        #endregion DTO
    }
}
