/*
 * Event arguments that carry the print options for the skin data list: an orientation flag, the
 * paper kind and four margins, all fixed at construction.
 */
using DradeVio.Welrevel.Libs.Nx;
using System;

namespace DradeVio.NewCMSA.Core
{
    public class SkinDataListPrintEvenArgs : EventArgs
    {
        /// <summary>
        /// The margins are stored as given with no range check, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public SkinDataListPrintEvenArgs(bool isHorizontal, PaperKindEnum paperKind, int marginTop, int marginRight, int marginBottom, int marginLeft)
        {
            IsHorizonal = isHorizontal;
            PaperKind = paperKind;
            MarginTop = marginTop;
            MarginRight = marginRight;
            MarginBottom = marginBottom;
            MarginLeft = marginLeft;
        }

        public bool IsHorizonal { get; }
        public PaperKindEnum PaperKind { get; }
        public int MarginTop { get; }
        public int MarginRight { get; }
        public int MarginBottom { get; }
        public int MarginLeft { get; }
    }
}
