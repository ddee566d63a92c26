using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui;

using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Maps each canvas item kind to one style object built once at type load; every caller of the
    /// same kind gets that same instance.
    /// </summary>
    public class CanvasItemStyleFactory
    {
        private static Dictionary<CanvasItemCode, ICanvasItemStyle> _canvasItemStyleFactory;

        static CanvasItemStyleFactory()
        {
            // Add throws on a duplicate key, so each code may be registered only once or the type
            // initializer fails.
            _canvasItemStyleFactory = new Dictionary<CanvasItemCode, ICanvasItemStyle>();

            _canvasItemStyleFactory.Add(CanvasItemCode.SpectralGraph, new SpectralGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.TrendGraph, new TrendGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DeltaLabGraph, new DeltaLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DeltaHunterLabGraph, new DeltaHunterLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.LabGraph, new LabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.HunterLabGraph, new HunterLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.MultiChannelGraph, new MultiChannelGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.TwoAxisGraph, new TwoAxisGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Histogram, new HistogramStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.XyGraph, new XyGraphStyle());
      
            _canvasItemStyleFactory.Add(CanvasItemCode.ShapeLine, new ShapeLineStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.ShapeRectangle, new ShapeRectangleStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.StringLabel, new StringLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.NumericalLabel, new NumericalLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.StatisticLabel, new StatisticLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DataList, new DataListStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.PseudoColor, new PseudoColorStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.Image, new ImageObjectStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.SampleMeasurementMacroButton, new SampleMeasurementMacroButtonStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.InformationLabel, new InformationLabelStyle());
     
            _canvasItemStyleFactory.Add(CanvasItemCode.HueValueGraph, new HueValueGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.MelaninHb, new MelaninHbGraphStyle());
            // IncrementalLcc is served by ItaGraphStyle; the key and style names differ here.
            _canvasItemStyleFactory.Add(CanvasItemCode.IncrementalLcc, new ItaGraphStyle());
        }

        /// <summary>
        /// Returns the shared instance, not a copy, so changes to it affect every item of that
        /// kind.
        /// </summary>
        public static ICanvasItemStyle Create(CanvasItemCode canvasItemCode)
        {
            if (_canvasItemStyleFactory.ContainsKey(canvasItemCode))
            {
                return _canvasItemStyleFactory[canvasItemCode];
            }
            else
            {

                // Codes not registered above throw rather than returning null; use
                // TryGetCanvasItemStyle when a missing style is expected.
                throw new NotImplementedException(string.Format("未対応です: {0}", canvasItemCode.ToString()));
            }
        }

        public static bool TryGetCanvasItemStyle(
            CanvasItemCode canvasItemCode,
            out ICanvasItemStyle canvasItemStyle)
        {
            // False with a null style for unregistered codes instead of throwing.
            return _canvasItemStyleFactory.TryGetValue(canvasItemCode, out canvasItemStyle);
        }

    }
}
