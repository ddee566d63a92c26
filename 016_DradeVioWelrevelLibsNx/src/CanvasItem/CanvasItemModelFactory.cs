/*
 * Supplies shared graph defaults and builds canvas item models from an item code. The first time
 * CanvasItemModelFactory is used, its static constructor scans the assembly that defines
 * ICanvasItemStyle for types implementing ICanvasItemModel. It creates one throwaway instance of
 * each to learn its ItemType and keeps that type's parameterless constructor under the code.
 * Create then looks the code up and invokes the stored constructor, so each call returns a new
 * model. The factory does not read CanvasItemDefaultValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Static defaults for graph drawing: two color palettes, marker and line sizes, and
    /// translation keys. Only the field references are readonly, so the List contents can still be
    /// changed, and any change is seen by every reader.
    /// </summary>
    public static class CanvasItemDefaultValues
    {
        /// <summary>
        /// サンプルのグラフ線色リスト（RGB値）
        /// </summary>
        public static readonly List<System.Drawing.Color> SampleLineColorOfGraph_RGB = new List<System.Drawing.Color>()
        {
            System.Drawing.Color.FromArgb(143, 195, 031),
            System.Drawing.Color.FromArgb(230, 000, 018),
            System.Drawing.Color.FromArgb(000, 153, 068),
            System.Drawing.Color.FromArgb(243, 152, 000),
            System.Drawing.Color.FromArgb(219, 060, 075),
            System.Drawing.Color.FromArgb(000, 158, 150),
            System.Drawing.Color.FromArgb(000, 160, 233),
            System.Drawing.Color.FromArgb(146, 007, 131),
            System.Drawing.Color.FromArgb(000, 104, 183),
            System.Drawing.Color.FromArgb(228, 000, 127),
            System.Drawing.Color.FromArgb(029, 032, 136),
            System.Drawing.Color.FromArgb(229, 000, 079),
            System.Drawing.Color.FromArgb(193, 219, 129),
            System.Drawing.Color.FromArgb(199, 000, 011),
            System.Drawing.Color.FromArgb(105, 189, 131),
            System.Drawing.Color.FromArgb(210, 131, 000),
            System.Drawing.Color.FromArgb(097, 193, 190),
            System.Drawing.Color.FromArgb(223, 208, 000),
            System.Drawing.Color.FromArgb(084, 195, 241),
            System.Drawing.Color.FromArgb(128, 000, 115),
            System.Drawing.Color.FromArgb(108, 155, 210),
            System.Drawing.Color.FromArgb(198, 000, 111),
            System.Drawing.Color.FromArgb(121, 107, 175),
            System.Drawing.Color.FromArgb(199, 000, 068),
            System.Drawing.Color.FromArgb(123, 170, 023),
            System.Drawing.Color.FromArgb(239, 132, 092),
            System.Drawing.Color.FromArgb(000, 135, 060),
            System.Drawing.Color.FromArgb(249, 194, 112),
            System.Drawing.Color.FromArgb(000, 138, 131)
        };
        /// <summary>
        /// 目標値のグラフ線色リスト（RGB値）
        /// </summary>
        public static readonly List<System.Drawing.Color> TargetLineColorOfGraph_RGB = new List<System.Drawing.Color>()
        {
            System.Drawing.Color.FromArgb(221, 073, 039),
            System.Drawing.Color.FromArgb(000, 141, 203),
            System.Drawing.Color.FromArgb(186, 121, 177),
            System.Drawing.Color.FromArgb(000, 090, 160),
            System.Drawing.Color.FromArgb(024, 024, 120),
            System.Drawing.Color.FromArgb(238, 135, 180),
            System.Drawing.Color.FromArgb(239, 133, 140),
            System.Drawing.Color.FromArgb(215, 231, 175),
            System.Drawing.Color.FromArgb(164, 000, 000),
            System.Drawing.Color.FromArgb(165, 212, 173),
            System.Drawing.Color.FromArgb(172, 106, 000),
            System.Drawing.Color.FromArgb(162, 215, 212),
            System.Drawing.Color.FromArgb(183, 170, 000),
            System.Drawing.Color.FromArgb(159, 217, 246),
            System.Drawing.Color.FromArgb(106, 000, 095),
            System.Drawing.Color.FromArgb(163, 188, 226),
            System.Drawing.Color.FromArgb(164, 000, 091),
            System.Drawing.Color.FromArgb(165, 154, 202),
            System.Drawing.Color.FromArgb(164, 000, 053),
            System.Drawing.Color.FromArgb(119, 148, 056),
            System.Drawing.Color.FromArgb(245, 174, 144),
            System.Drawing.Color.FromArgb(000, 123, 067),
            System.Drawing.Color.FromArgb(252, 215, 161),
            System.Drawing.Color.FromArgb(000, 125, 122),
            System.Drawing.Color.FromArgb(219, 061, 042),
            System.Drawing.Color.FromArgb(000, 127, 171),
            System.Drawing.Color.FromArgb(207, 167, 205),
            System.Drawing.Color.FromArgb(005, 090, 142),
            System.Drawing.Color.FromArgb(244, 180, 208)
        };

        /// <summary>
        /// サンプルのマーカー
        /// </summary>
        public static readonly int MarkerSize = 2;
        /// <summary>
        /// Default graph line width. Because it is static readonly rather than const, it is read at
        /// run time and is not copied into calling assemblies at compile time.
        /// </summary>
        public static readonly int LineWidth = 3;
        /// <summary>
        /// メラニン/ヘモグロビングラフのX軸の項目名（翻訳キー）
        /// </summary>
        public static readonly string MelaninHbGraphAxisX_STD = "MelaninHbGraphAxisX_STD";
        /// <summary>
        /// メラニン/ヘモグロビングラフのY軸の項目名（翻訳キー）
        /// </summary>
        public static readonly string MelaninHbGraphAxisY_STD = "MelaninHbGraphAxisY_STD";
        /// <summary>
        /// グラフのタイトル（翻訳キー）
        /// </summary>
        public static readonly string LabelOfGraph_Table = "LabelOfGraph_Table";
    }

    /// <summary>
    /// キャンバスアイテムモデルファクトリークラスです。
    /// </summary>
    public class CanvasItemModelFactory
    {
        /// <summary>
        /// Maps each item code to a public parameterless constructor. It is filled only in the
        /// static constructor and afterwards only read by Create.
        /// </summary>
        private static readonly Dictionary<CanvasItemCode, ConstructorInfo> _canvasModelClasses;

        /// <summary>
        /// Runs once, before the first use of the class. If any step throws, every later use of the
        /// class throws TypeInitializationException.
        /// </summary>
        static CanvasItemModelFactory()
        {
            _canvasModelClasses = new Dictionary<CanvasItemCode, ConstructorInfo>();

            // GetInterfaces also returns interfaces inherited from base classes, so subclasses of
            // a model class match too. Only this one assembly is searched, so model types in other
            // assemblies are never registered.
            foreach (var t in typeof(ICanvasItemStyle).Assembly.GetTypes()
                .Where(t => t.GetInterfaces().Any(x => x == typeof(ICanvasItemModel))))
            {
                // Each matched type must have a public parameterless constructor; no other
                // constructor is looked for.
                var cons = t.GetConstructor(Type.EmptyTypes);
                // The instance is created only to read ItemType and is then dropped, so every
                // model constructor runs once at startup, side effects included.
                var instance = (ICanvasItemModel)cons.Invoke(null);
                // Uses indexer assignment, not Add: if two types report the same ItemType, the one
                // enumerated later replaces the earlier one, and GetTypes gives no guaranteed
                // order.
                _canvasModelClasses[instance.ItemType] = cons;
            }
        }

        /// <summary>
        /// Create canvas item model
        /// </summary>
        public static ICanvasItemModel Create(CanvasItemCode canvasItemCode)
        {
            // An unknown code raises NotSupportedException instead of the KeyNotFoundException the
            // indexer would throw.
            if (!_canvasModelClasses.ContainsKey(canvasItemCode))
            {
                throw new NotSupportedException("Unsupported canvas item code.");
            }
            // Builds a fresh model on each call; an exception thrown inside the model constructor
            // arrives wrapped in TargetInvocationException.
            return (ICanvasItemModel)_canvasModelClasses[canvasItemCode].Invoke(null);
        }
    }
}
