/*
 * Holds one canvas made of its tab information and a list of graphs, both created in the
 * constructor so that a new Canvas starts with no null members.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public class Canvas
    {
        #region メンバ変数

        private Tab tabInfo_;
        private List<Graph> canvasGraph_;

        #endregion

        #region コンストラクタ

        public Canvas()
        {
            this.tabInfo = new Tab();
            // Starts empty so that callers can add graphs directly.
            this.CanvasGraph = new List<Graph>();
        }

        #endregion

        #region アクセサ

        public Tab tabInfo
        {
            get { return tabInfo_; }
            set { tabInfo_ = value; }
        }

        public List<Graph> CanvasGraph
        {
            get { return canvasGraph_; }
            set { canvasGraph_ = value; }
        }

        #endregion
    }
}
