/*
 * Holds a mutable graph center point as X and Y coordinates and converts it to and from its
 * serializable DTO form. FromDTO checks the DTO's Version and hands version 1 to FromDTO_V1, which
 * needs the concrete GraphCenterDataDTO_V1 type. ToDTO always writes version 1, so a save followed
 * by a load goes through the same path. CopyFrom overwrites both coordinates in place, so the
 * target object keeps its identity.
 */
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Resources;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class GraphCenterData
    {
        double mCenterX;
        double mCenterY;
        /// <summary>
        /// With no arguments the center is the origin (0, 0).
        /// </summary>
        public GraphCenterData()
            : this(0, 0)
        { }

        public GraphCenterData(double centerX, double centerY)
        {
            CenterX = centerX;
            CenterY = centerY;
        }

        #region properties

        public double CenterX { get => mCenterX; set => mCenterX = value; }

        public double CenterY { get => mCenterY; set => mCenterY = value; }

        #region Static methods

        public static GraphCenterData FromDTO(IGraphCenterDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException($"{nameof(dto)} is null.", "");
            }

            // Any version other than 1 ends in NotImplementedException.
            if (1 == dto.Version)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        static GraphCenterData FromDTO_V1(IGraphCenterDataDTO dto)
        {
            // A DTO that reports version 1 but is not the V1 class becomes null here and is
            // rejected with the same message as a null argument.
            var dto1 = dto as GraphCenterDataDTO_V1;
            if (dto1 == null)
            {
                throw new InvalidReadDataApplicationException($"{nameof(dto)} is null.", "");
            }

            return new GraphCenterData(dto1.CenterX, dto1.CenterY);
        }
        #endregion

        /// <summary>
        /// コピーする
        /// </summary>
        /// <param name="from">コピー元</param>
        public void CopyFrom(GraphCenterData from)
        {
            // A null source throws NullReferenceException before either coordinate changes.
            CenterX = from.CenterX;
            CenterY = from.CenterY;
        }

        public IGraphCenterDataDTO ToDTO()
        {
            return new GraphCenterDataDTO_V1(this.CenterX, this.CenterY);
        }
        #endregion
    }
}
