/*
 * Defines two immutable event-argument types that carry flags and values from the tree-list view
 * model to whoever handles its events. One type holds three redraw and measurement flags. The
 * other holds the print layout: orientation, paper kind and four margins.
 */
using System;
namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Sent with each CallOnUpdated event; the flags tell the handler how much of the list to
    /// rebuild.
    /// </summary>
    public class SimpleTreeListEvenArgs : EventArgs
    {
        private readonly bool _forceRedraw;
        private readonly bool _forceRedrawColumn;
        private readonly bool _measured;
        /// <summary>
        /// Every flag defaults to false, so `new SimpleTreeListEvenArgs(true)` asks only for a
        /// general redraw.
        /// </summary>
        public SimpleTreeListEvenArgs(bool forceRedraw = false, bool forceRedrawColumn = false, bool measured = false)
        {
            this._forceRedraw = forceRedraw;
            this._forceRedrawColumn = forceRedrawColumn;
            this._measured = measured;
        }

        public bool ForceRedraw { get { return _forceRedraw; } }

        public bool ForceRedrawColumn { get { return _forceRedrawColumn; } }

        public bool Measured { get { return _measured; } }
    }

    /// <summary>
    /// Sent with CallPrint; its values are set once in the constructor and only getters read them
    /// afterwards.
    /// </summary>
    public class DataListPrintEvenArgs : EventArgs
    {
        private readonly bool _isHorizontal;
        private readonly PaperKindEnum _paperKind;
        private readonly int _marginTop;
        private readonly int _marginRight;
        private readonly int _marginBottom;
        private readonly int _marginLeft;
        /// <summary>
        /// Margins are passed through unchecked, so negative or oversized values reach the handler
        /// as they are.
        /// </summary>
        public DataListPrintEvenArgs(bool isHorizontal, PaperKindEnum paperKind, int marginTop, int marginRight, int marginBottom, int marginLeft)
        {
            this._isHorizontal = isHorizontal;
            this._paperKind = paperKind;
            this._marginTop = marginTop;
            this._marginRight = marginRight;
            this._marginBottom = marginBottom;
            this._marginLeft = marginLeft;
        }

        public bool IsHorizonal { get { return _isHorizontal; } }

        public PaperKindEnum PaperKind { get { return _paperKind; } }

        public int MarginTop { get { return _marginTop; } }

        public int MarginRight { get { return _marginRight; } }

        public int MarginBottom { get { return _marginBottom; } }

        public int MarginLeft { get { return _marginLeft; } }
    }
}
