using IDF7bUHhwpNH74YDIV;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Fixed style for the numeric judgment-value label. Every field is readonly, so an instance
    /// never changes after construction.
    /// </summary>
    public class NumericalLabelStyle : ICanvasItemStyle
    {

        /// <summary>
        /// 코드값.
        /// </summary>
        private readonly CanvasItemCode fml;

        /// <summary>
        /// 아이콘 스타일 ID
        /// </summary>
        private readonly string fmm;

        /// <summary>
        /// 사용자 정의 스타일 ID
        /// </summary>
        private readonly string fmn;

        /// <summary>
        /// 표시 명칭 문자열
        /// </summary>
        private readonly string fmo;

        /// <summary>
        /// 캔버스 객체 종류. NxDefine, CHART, USER_DEFINE중 하나인 상수 값.
        /// </summary>
        private readonly CanvasObjectType fmp;

        public NumericalLabelStyle()
        {
            fml = CanvasItemCode.NumericLabel;
            fmm = svIUPp2oSmEbJoULQV.C0g6cNfKm(64742);
            fmn = svIUPp2oSmEbJoULQV.C0g6cNfKm(64792);
            // The display name is translated once here through TheGlobalization.Default, so this
            // instance keeps the text of the language active when it was built.
            fmo = TheGlobalization.Default.T((IDString)svIUPp2oSmEbJoULQV.C0g6cNfKm(64834));
            // This label is always reported as a USER_DEFINE canvas object, never NxDefine or
            // CHART.
            fmp = CanvasObjectType.Data;
        }
        /// <summary>
        /// 코드값.
        /// </summary>
        public CanvasItemCode ItemId
        {
            get
            {
                return fml;
            }
        }

        /// <summary>
        /// 아이콘 스타일 ID
        /// </summary>
        public string ItemIconStyleId
        {
            get
            {
                return fmm;
            }
        }

        /// <summary>
        /// 사용자 정의 스타일 ID
        /// </summary>
        public string ItemCustomStyleId
        {
            get
            {
                return fmn;
            }
        }

        /// <summary>
        /// 표시 명칭 문자열
        /// </summary>
        public string DisplayString
        {
            get
            {
                return fmo;
            }
        }

        /// <summary>
        /// 캔버스 객체 종류. NxDefine, CHART, USER_DEFINE중 하나인 상수 값.
        /// </summary>
        public CanvasObjectType ObjectType
        {
            get
            {
                return fmp;
            }
        }
    }
}
