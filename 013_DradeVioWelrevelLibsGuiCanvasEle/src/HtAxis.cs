using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Axis object.
    /// </summary>
    public partial class HtAxis : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxis"/> class.
        /// </summary>
        /// <param name="minAdjuster">A function to update Min/AutoValue.</param>
        /// <param name="maxAdjuster">A function to update Max/AutoValue.</param>
        /// <param name="axisLabel">axis value labels</param>
        public HtAxis(HtAutoOrManual<double>.Adjuster minAdjuster, HtAutoOrManual<double>.Adjuster maxAdjuster, HtAxisLabel axisLabel)
        {
            // With no min adjuster, the automatic minimum defaults to 0. The axis starts in manual
            // mode holding that value.
            _min = new HtAutoOrManual<double>(minAdjuster ?? (() => 0d));
            // With no max adjuster, the automatic maximum defaults to 10, giving a default range
            // of 0 to 10.
            _max = new HtAutoOrManual<double>(maxAdjuster ?? (() => 10d));
            _axisLabel = axisLabel;
            DecimalPlace = 0;
            ScaleVisible = true;
            // Defaults: 0 decimal places, scale values shown, a black line of thickness 1.
            Color = Color.Black;
            Thickness = 1;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxis"/> class.
        /// </summary>
        /// <param name="min">axis min value</param>
        /// <param name="max">axis max value</param>
        /// <param name="axisLabel">axis value labels</param>
        /// <param name="decimalPlace">decimal places</param>
        /// <param name="visible">show scale value or not</param>
        /// <param name="color">axis line color</param>
        /// <param name="thickness">axis line thickness</param>
        public HtAxis(HtAutoOrManual<double> min, HtAutoOrManual<double> max, HtAxisLabel axisLabel, int decimalPlace, bool visible, Color color, int thickness)
        {
            // The given objects are kept as they are, not copied, so later changes to them show up
            // in this axis.
            _min = min;
            _max = max;
            _axisLabel = axisLabel;
            DecimalPlace = decimalPlace;
            ScaleVisible = visible;
            Color = color;
            Thickness = thickness;
        }

        #endregion

        #region Read-only Property

        /// <summary>
        /// axis min value
        /// </summary>
        public HtAutoOrManual<double> Min => _min;

        /// <summary>
        /// axis max value
        /// </summary>
        public HtAutoOrManual<double> Max => _max;

        /// <summary>
        /// axis value labels
        /// </summary>
        public HtAxisLabel AxisLabel => _axisLabel;

        #endregion

        #region Property

        /// <summary>
        /// axis label decimal places
        /// </summary>
        public int DecimalPlace
        {
            get => _decimalPlace;
            set => SetProperty(ref _decimalPlace, value);
        }

        /// <summary>
        /// show scale value or not
        /// </summary>
        public bool ScaleVisible
        {
            get => _scaleVisible;
            set => SetProperty(ref _scaleVisible, value);
        }

        /// <summary>
        /// axis line color
        /// </summary>
        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        /// <summary>
        /// axis line thickness
        /// </summary>
        public int Thickness
        {
            get => _thickness;
            set => SetProperty(ref _thickness, value);
        }

        #endregion

        #region Static Method

        /// <summary>
        /// Create an instance from DTO.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>Instance of this class</returns>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is null.</exception>
        public static HtAxis FromDTO(IHtAxisDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            return (dto.Version == 1) ? FromDTO_V1(dto) : throw new NotImplementedException();
        }

        /// <summary>
        /// Create an instance from DTO. Interpret DTO as version 1.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is not null but broken.</exception>
        /// <returns>Instance of this class</returns>
        private static HtAxis FromDTO_V1(IHtAxisDTO dto)
        {
            if (!(dto is HtAxisDTO_V1 htAxisDTO))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // Restoration goes in order Min, Max, label, then the plain values. Any nested part
            // that is null or of the wrong version throws before an axis is built.
            var instance = new HtAxis(HtAutoOrManual<double>.FromDTO(htAxisDTO.Min), HtAutoOrManual<double>.FromDTO(htAxisDTO.Max),
                HtAxisLabel.FromDTO(htAxisDTO.AxisLabel), htAxisDTO.DecimalPlace, htAxisDTO.ScaleVisible, htAxisDTO.Color, htAxisDTO.Thickness);
            // HtAxis has no parameterless constructor among these members, so this call depends on
            // a constructor defined in another part of this partial class.
            var result = new HtAxis();
            // Copying into the new instance leaves the restored values on its own min, max and
            // label objects instead of the ones just built from the DTO.
            result.CopyFrom(instance);
            return result;
        }

        #endregion

        #region Method

        /// <summary>
        /// Copy value from another instance.
        /// </summary>
        /// <param name="from">copy value from this</param>
        public void CopyFrom(HtAxis from)
        {
            // The min, max and label objects themselves are never replaced; their contents are
            // overwritten in place, so anyone holding references to them keeps receiving
            // notifications.
            Min.CopyFrom(from.Min);
            Max.CopyFrom(from.Max);
            AxisLabel.CopyFrom(from.AxisLabel);
            DecimalPlace = from.DecimalPlace;
            ScaleVisible = from.ScaleVisible;
            Color = from.Color;
            Thickness = from.Thickness;
        }

        /// <summary>
        /// Convert to DTO.
        /// </summary>
        /// <returns>DTO</returns>
        public IHtAxisDTO ToDTO()
        {
            // The output nests DTOs for min, max and label, each version 1, alongside the plain
            // values.
            return new HtAxisDTO_V1(Min.ToDTO(), Max.ToDTO(), AxisLabel.ToDTO(), DecimalPlace, ScaleVisible, Color, Thickness);
        }

        #endregion

        private int _decimalPlace;
        private bool _scaleVisible;
        private Color _color;
        private int _thickness;
        private readonly HtAutoOrManual<double> _min;
        private readonly HtAutoOrManual<double> _max;
        private readonly HtAxisLabel _axisLabel;
    }
}
