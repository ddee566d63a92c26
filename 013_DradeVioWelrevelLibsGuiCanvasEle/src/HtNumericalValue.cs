namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Mvvm;
    using System;

    /// <summary>
    /// Wraps a double; the setter raises no change notification even though the class derives from
    /// BindableBase.
    /// </summary>
    public class HtNumericalValue : BindableBase
    {
        private double editValue;

        /// <summary>
        /// Defaults to 1.0, not 0.
        /// </summary>
        public HtNumericalValue()
            : this(1.0)
        {
        }

        public HtNumericalValue(double editValue)
        {
            EditValue = editValue;
        }

        public double EditValue
        {
            get
            {
                return editValue;
            }
            set
            {
                editValue = value;
            }
        }

        /// <summary>
        ///     From DTO.
        /// </summary>
        /// <param name="dto"> The dto. </param>
        /// <returns> The <see cref="HtNumericalValue" />. </returns>
        /// <exception cref="InvalidReadDataApplicationException"> </exception>
        public static HtNumericalValue FromDTO(IHtNumericalValueDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);

            if (dto.Version == 1) return FromDTO_V1(dto);

            throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
        }

        /// <summary>
        ///     To DTO.
        /// </summary>
        /// <returns> The <see cref="HtNumericalValueDTO_V1" /> . </returns>
        public IHtNumericalValueDTO ToDTO()
        {
            // Always writes version 1.
            return new HtNumericalValueDTO_V1(EditValue);
        }

        /// <summary>
        ///     Copies the from.
        /// </summary>
        /// <param name="from"> From. </param>
        public void CopyFrom(HtNumericalValue from)
        {
            EditValue = from.EditValue;
        }

        /// <summary>
        ///     From dto v 1.
        /// </summary>
        /// <param name="dto"> Dto. </param>
        /// <returns> <see cref="HtNumericalValue" /> . </returns>
        /// <exception cref="InvalidReadDataApplicationException"> </exception>
        private static HtNumericalValue FromDTO_V1(IHtNumericalValueDTO dto)
        {
            // A version-1 claim whose object is not the version-1 type is treated as corrupt data.
            var usedDto = dto as HtNumericalValueDTO_V1;

            if (!(dto is HtNumericalValueDTO_V1))
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);

            return new HtNumericalValue(usedDto.EditValue);
        }
    }
}
