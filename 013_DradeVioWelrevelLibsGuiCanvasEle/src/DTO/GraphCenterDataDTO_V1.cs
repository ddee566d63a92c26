/*
 * Stores a center point as two doubles for Json.NET, with the object attribute's id set to
 * "GraphCenterData"; only CenterX and CenterY are written as JSON properties. Version is fixed at
 * 1 by the constructors and ignored by the serializer.
 */
using Newtonsoft.Json;
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements.DTO
{
    [JsonObject("GraphCenterData")]
    public class GraphCenterDataDTO_V1 : IGraphCenterDataDTO, IWelrevelSerializable
    {
        private double _centerX;
        private double _centerY;

        private readonly int _version;

        /// <summary>
        /// Chains to the two-value constructor, so a new instance starts at (0, 0) with version 1.
        /// </summary>
        public GraphCenterDataDTO_V1()
            : this(0, 0)
        {
        }

        public GraphCenterDataDTO_V1(double centerX, double centerY)
        {
            CenterX = centerX;
            CenterY = centerY;
            _version = 1;
        }

        [JsonProperty("CenterX")]
        public double CenterX
        {
            get { return _centerX; }
            set { _centerX = value; }
        }

        [JsonProperty("CenterY")]
        public double CenterY
        {
            get { return _centerY; }
            set { _centerY = value; }
        }

        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
