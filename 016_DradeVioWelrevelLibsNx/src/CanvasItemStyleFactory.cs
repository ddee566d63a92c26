/*
 * Maps canvas item codes to style objects. Each style is created once in the static constructor,
 * and every caller shares that one instance. Create returns the registered style, or throws
 * NotImplementedException when the code is not registered. TryGetCanvasItemStyle does the same
 * lookup but reports a missing code through its bool result, so callers can branch instead of
 * catching an exception.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui;

using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class CanvasItemStyleFactory
    {
        /// <summary>
        /// One instance per code, and the same object is returned on every lookup, so any state
        /// changed on a style is seen by every later caller of that code.
        /// </summary>
        private static Dictionary<CanvasItemCode, ICanvasItemStyle> _canvasItemStyleFactory;

        static CanvasItemStyleFactory()
        {
            _canvasItemStyleFactory = new Dictionary<CanvasItemCode, ICanvasItemStyle>();

            // Dictionary.Add throws on a duplicate key, so registering a code twice here makes the
            // type initializer fail and every later use of this class throw
            // TypeInitializationException.
            _canvasItemStyleFactory.Add(CanvasItemCode.Spectrum, new SpectralGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Trend, new TrendGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DeltaLab, new DeltaLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DeltaHunterLab, new DeltaHunterLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Lab, new LabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.HunterLab, new HunterLabGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.MultiChannel, new MultiChannelGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.TwoAxis, new TwoAxisGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Histogram, new HistogramStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Xy, new XyGraphStyle());
      
            _canvasItemStyleFactory.Add(CanvasItemCode.Line, new ShapeLineStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Rectangle, new ShapeRectangleStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.StringLabel, new StringLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.NumericLabel, new NumericalLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.StatisticLabel, new StatisticLabelStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.DataList, new DataListStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.PseudoColor, new PseudoColorStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.Image, new ImageObjectStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.MacroButton, new SampleMeasurementMacroButtonStyle());

            _canvasItemStyleFactory.Add(CanvasItemCode.InformationLabel, new InformationLabelStyle());
     
            _canvasItemStyleFactory.Add(CanvasItemCode.HueValue, new HueValueGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.MelaninHb, new MelaninHbGraphStyle());
            _canvasItemStyleFactory.Add(CanvasItemCode.Ita, new ItaGraphStyle());
        }

        public static ICanvasItemStyle Create(CanvasItemCode canvasItemCode)
        {
            // Checking first means an unknown code raises NotImplementedException naming the code,
            // not the dictionary's KeyNotFoundException.
            if (_canvasItemStyleFactory.ContainsKey(canvasItemCode))
            {
                return _canvasItemStyleFactory[canvasItemCode];
            }
            else
            {

                throw new NotImplementedException(string.Format("未対応です: {0}", canvasItemCode.ToString()));
            }
        }

        public static bool TryGetCanvasItemStyle(
            CanvasItemCode canvasItemCode,
            out ICanvasItemStyle canvasItemStyle)
        {
            // For an unregistered code this returns false and sets canvasItemStyle to null,
            // without throwing.
            return _canvasItemStyleFactory.TryGetValue(canvasItemCode, out canvasItemStyle);
        }

    }
}
