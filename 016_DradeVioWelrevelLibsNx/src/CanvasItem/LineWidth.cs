/*
 * Defines the five allowed line widths and maps a numeric width to its entry. Each LineWidthData
 * ties a LineWidthEnum id to a width and a display string. LineWidthConvertList holds the entries
 * in order Size1 to Size5 with widths 1 to 5, and LineWidthComboBoxList wraps the same instances,
 * by index, as combo box items. The combo list initializer reads LineWidthConvertList, so it must
 * stay below it: static initializers run in source order, and in the reverse order the combo list
 * would index a null list during type initialization. ConvertDoubleToLineWidthData looks a width
 * up in the convert list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    ///  ライン幅
    /// </summary>
    public class LineWidth
    {
        #region public Enum

        /// <summary>
        /// ライン幅Enum クラス
        /// </summary>
        public enum LineWidthEnum
        {
            /// <summary>
            /// サイズ1
            /// </summary>
            Size1 = 1,
            /// <summary>
            /// サイズ2
            /// </summary>
            Size2 = 2,
            /// <summary>
            /// サイズ3
            /// </summary>
            Size3 = 3,
            /// <summary>
            /// サイズ4
            /// </summary>
            Size4 = 4,
            /// <summary>
            /// サイズ5
            /// </summary>
            Size5 = 5,
        }

        #endregion

        #region public Class

        /// <summary>
        /// ライン幅データクラス
        /// </summary>
        public class LineWidthData
        {
            private readonly LineWidthEnum _id;
            private readonly double _lineWidth;
            private readonly string _dispString;


            /// <summary>
            /// コンストラクタ
            /// </summary>
            public LineWidthData(LineWidthEnum id, double lineWidth)
            {
                _id = id;
                _lineWidth = lineWidth;
                // The display string is the enum's number, not the width: Size3 gives "3". The two
                // agree here only because each width equals its enum value.
                _dispString = ((int)id).ToString(); ;
            }

            /// <summary>
            /// ID
            /// </summary>
            public LineWidthEnum Id
            {
                get { return _id; }
            }
            /// <summary>
            /// ライン幅
            /// </summary>
            public double LineWidth
            {
                get { return _lineWidth; }
            }
            /// <summary>
            /// 表示文字列
            /// </summary>
            public string DispString
            {
                get { return _dispString; }
            }

        }

        #endregion

        #region public ReadonlyField

        /// <summary>
        /// ライン幅変換リスト
        /// </summary>
        public static readonly IList<LineWidthData> LineWidthConvertList = new List<LineWidthData>()
        {
            new LineWidthData(LineWidthEnum.Size1,1),
            new LineWidthData(LineWidthEnum.Size2,2),
            new LineWidthData(LineWidthEnum.Size3,3),
            new LineWidthData(LineWidthEnum.Size4,4),
            new LineWidthData(LineWidthEnum.Size5,5)
        };

        /// <summary>
        /// ComoboBox表示用リスト
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<LineWidthData>> LineWidthComboBoxList =
            new ObservableCollection<WelrevelComboBoxItem<LineWidthData>>()
            {
                new WelrevelComboBoxItem<LineWidthData>(LineWidthConvertList[0], LineWidthConvertList[0].DispString),
                new WelrevelComboBoxItem<LineWidthData>(LineWidthConvertList[1], LineWidthConvertList[1].DispString),
                new WelrevelComboBoxItem<LineWidthData>(LineWidthConvertList[2], LineWidthConvertList[2].DispString),
                new WelrevelComboBoxItem<LineWidthData>(LineWidthConvertList[3], LineWidthConvertList[3].DispString),
                new WelrevelComboBoxItem<LineWidthData>(LineWidthConvertList[4], LineWidthConvertList[4].DispString)
            };

        #endregion

        #region public method

        /// <summary>
        /// double値からLineWidthData変換
        /// </summary>
        public static LineWidthData ConvertDoubleToLineWidthData(double lineWidth)
        {
            // Matches by exact double equality, so only 1, 2, 3, 4 and 5 hit. For example, 2.0
            // returns the Size2 entry, while 2.5 or 0 match nothing.
            var hitTuple = LineWidthConvertList.Where(tuple => tuple.LineWidth == lineWidth)
                .FirstOrDefault();

            // Any unmatched width falls back to the first entry, Size1 with width 1, so this
            // method never returns null.
            if (hitTuple == null)
            {
                return LineWidthConvertList[0];
            }

            // The returned entry is the same instance that LineWidthComboBoxList wraps.
            return hitTuple;
        }

        #endregion

    }
}
