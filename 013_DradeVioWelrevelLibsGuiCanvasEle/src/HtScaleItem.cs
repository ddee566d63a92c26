/*
 * Holds the settings of one chart scale: tick-mark and grid visibility, grid colour and line
 * style, and a grid spacing kept as an HtAutoOrManual<double>. The four simple settings raise
 * change notification through SetProperty. The spacing object is fixed per instance and changes
 * only through its own methods. FromDTO reads and ToDTO writes version 1 only, and CopyFrom
 * updates an existing item in place.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtScaleItem : BindableBase
    {
        private bool _tickMarkVisible;

        private bool _gridVisible;

        private Color _gridColor;

        private HtLineStyle _gridLineStyle;

        private readonly HtAutoOrManual<double> _gridSpacing;

        public HtScaleItem()
            : this(null)
        {
        }

        public HtScaleItem(HtAutoOrManual<double>.Adjuster gridSpacingAdjuster)
        {
            // A null adjuster is replaced by one returning 1.0, so this constructor never passes
            // null on; the parameterless constructor takes this path.
            _gridSpacing = new HtAutoOrManual<double>(gridSpacingAdjuster ?? (() => 1.0));

            TickMarkVisible = true;

            GridVisible = true;

            GridColor = Color.Black;

            GridLineStyle = HtLineStyle.Line;
        }

        /// <summary>
        /// Stores the given spacing object itself rather than a copy, so the caller and this item
        /// share it. The other values go straight into the fields without change notification.
        /// </summary>
        public HtScaleItem(HtAutoOrManual<double> gridSpacing, bool tickMarkVisible, bool gridVisible, Color gridColor, HtLineStyle gridLineStyle)
        {
            _gridSpacing = gridSpacing;

            _tickMarkVisible = tickMarkVisible;

            _gridVisible = gridVisible;

            _gridColor = gridColor;

            _gridLineStyle = gridLineStyle;
        }

        public HtAutoOrManual<double> GridSpacing
        {
            get { return _gridSpacing; }
        }

        public bool TickMarkVisible
        {
            get { return _tickMarkVisible; }
            set { SetProperty(ref _tickMarkVisible, value); }
        }

        public bool GridVisible
        {
            get { return _gridVisible; }
            set { SetProperty(ref _gridVisible, value); }
        }

        public Color GridColor
        {
            get { return _gridColor; }
            set { SetProperty(ref _gridColor, value); }
        }

        public HtLineStyle GridLineStyle
        {
            get { return _gridLineStyle; }
            set { SetProperty(ref _gridLineStyle, value); }
        }

        public static HtScaleItem FromDTO(IHtScaleItemDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            if (dto.Version == 1) return FromDTO_V1(dto);
            throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
        }

        private static HtScaleItem FromDTO_V1(IHtScaleItemDTO dto)
        {
            var castedDto = dto as HtScaleItemDTO_V1;
            // A DTO marked version 1 but of another concrete type fails this cast and throws
            // rather than being misread.
            if (castedDto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            return new HtScaleItem(
                HtAutoOrManual<double>.FromDTO(castedDto.GridSpacing),
                castedDto.TickMarkVisible,
                castedDto.GridVisible,
                castedDto.GridColor,
                castedDto.GridLineStyle);
        }

        public void CopyFrom(HtScaleItem from)
        {
            // GridSpacing is readonly, so its state is copied into the existing object; a null
            // argument throws NullReferenceException.
            GridSpacing.CopyFrom(from.GridSpacing);
            TickMarkVisible = from.TickMarkVisible;
            GridVisible = from.GridVisible;
            GridColor = from.GridColor;
            GridLineStyle = from.GridLineStyle;
        }

        public IHtScaleItemDTO ToDTO()
        {
            return new HtScaleItemDTO_V1(
                GridSpacing.ToDTO(),
                TickMarkVisible,
                GridVisible,
                GridColor,
                GridLineStyle);
        }
    }
}
