/*
 * Holds a set of color-scale readings as nullable doubles, one per scale, on the version-1
 * measured-color base that takes a dictionary of property DTOs. A null reading means that scale
 * carries no number in this record. The constructor takes all ten readings positionally and routes
 * each through its setter. Later versions keep the same JSON names but change the reading type to
 * string.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("Colorimetric")]
    public class ColorimetricDTO_V1 : MeasuredColorBaseDTO_V1, IColorimetricDTO
    {
        public ColorimetricDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute,
                    double? gardner,
                    double? hazenApha,
                    double? iodine,
                    double? phEuAuto,
                    double? phEuB,
                    double? phEuBY,
                    double? phEuY,
                    double? phEuGY,
                    double? phEuR,
                    double? usPharmacopeia)
            : base(properties, attribute)
        {
            // The order of these assignments has no effect, since each setter writes only its own
            // field. Swapping two positional double? arguments compiles silently, so callers must
            // pass them in the declared order.
            Gardner = gardner;
            HazenApha = hazenApha;
            IodineColorNumber = iodine;
            PhEuAuto = phEuAuto;
            PhEuB = phEuB;
            PhEuBY = phEuBY;
            PhEuY = phEuY;
            PhEuGY = phEuGY;
            PhEuR = phEuR;
            UsPharmacopeia = usPharmacopeia;
        }

        [JsonProperty("Gardner")]
        public double? Gardner { get => gardner; set => gardner = value; }

        [JsonProperty("HazenApha")]
        public double? HazenApha { get => hazenApha; set => hazenApha = value; }

        /// <summary>
        /// The JSON name IodineColorNumber differs from both the constructor parameter and the
        /// field name iodine, so a rename must keep the attribute string for existing payloads to
        /// map.
        /// </summary>
        [JsonProperty("IodineColorNumber")]
        public double? IodineColorNumber { get => iodine; set => iodine = value; }

        [JsonProperty("PhEuAuto")]
        public double? PhEuAuto { get => phEuAuto; set => phEuAuto = value; }

        [JsonProperty("PhEuB")]
        public double? PhEuB { get => phEuB; set => phEuB = value; }

        [JsonProperty("PhEuBY")]
        public double? PhEuBY { get => phEuBY; set => phEuBY = value; }

        [JsonProperty("PhEuY")]
        public double? PhEuY { get => phEuY; set => phEuY = value; }

        [JsonProperty("PhEuGY")]
        public double? PhEuGY { get => phEuGY; set => phEuGY = value; }

        [JsonProperty("PhEuR")]
        public double? PhEuR { get => phEuR; set => phEuR = value; }

        [JsonProperty("UsPharmacopeia")]
        public double? UsPharmacopeia { get => usPharmacopeia; set => usPharmacopeia = value; }

        [JsonIgnore]
        public override int Version => 1;

        /// <summary>
        /// The only constructor overwrites every one of these null initializers, so they just show
        /// the empty value a reading starts from.
        /// </summary>
        private double? gardner = null;
        private double? hazenApha = null;
        private double? iodine = null;
        private double? phEuAuto = null;
        private double? phEuB = null;
        private double? phEuBY = null;
        private double? phEuY = null;
        private double? phEuGY = null;
        private double? phEuR = null;
        private double? usPharmacopeia = null;
    }
}
