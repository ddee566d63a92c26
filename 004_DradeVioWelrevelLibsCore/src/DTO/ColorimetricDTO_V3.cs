/*
 * Holds the string-valued color-scale readings of ColorimetricDTO_V2, but passes the shared
 * measured-color data to the version-2 base as a list of SpectrumPropertiesDTO_V1 instead of a
 * dictionary keyed by PropertyCode. The readings, their JSON names, the object id Colorimetric and
 * the IColorimetricDTO interface all stay the same. So apart from version 1's numeric reading
 * type, only the base data and the Version value tell the three colorimetric classes apart.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("Colorimetric")]
    public class ColorimetricDTO_V3 : MeasuredColorBaseDTO_V2, IColorimetricDTO
    {
        /// <summary>
        /// The list goes straight to the base constructor, which runs before any reading is
        /// assigned here.
        /// </summary>
        public ColorimetricDTO_V3(List<SpectrumPropertiesDTO_V1> properties, DataAttribute attribute,
                    string gardner,
                    string hazenApha,
                    string iodine,
                    string phEuAuto,
                    string phEuB,
                    string phEuBY,
                    string phEuY,
                    string phEuGY,
                    string phEuR,
                    string usPharmacopeia)
            : base(properties, attribute)
        {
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
        public string Gardner { get => gardner; set => gardner = value; }

        [JsonProperty("HazenApha")]
        public string HazenApha { get => hazenApha; set => hazenApha = value; }

        /// <summary>
        /// The JSON name IodineColorNumber maps to the field iodine, as in both earlier versions,
        /// so the payload key stays stable across all three.
        /// </summary>
        [JsonProperty("IodineColorNumber")]
        public string IodineColorNumber { get => iodine; set => iodine = value; }

        [JsonProperty("PhEuAuto")]
        public string PhEuAuto { get => phEuAuto; set => phEuAuto = value; }

        [JsonProperty("PhEuB")]
        public string PhEuB { get => phEuB; set => phEuB = value; }

        [JsonProperty("PhEuBY")]
        public string PhEuBY { get => phEuBY; set => phEuBY = value; }

        [JsonProperty("PhEuY")]
        public string PhEuY { get => phEuY; set => phEuY = value; }

        [JsonProperty("PhEuGY")]
        public string PhEuGY { get => phEuGY; set => phEuGY = value; }

        [JsonProperty("PhEuR")]
        public string PhEuR { get => phEuR; set => phEuR = value; }

        [JsonProperty("UsPharmacopeia")]
        public string UsPharmacopeia { get => usPharmacopeia; set => usPharmacopeia = value; }

        /// <summary>
        /// Excluded from JSON; 3 marks the list-based shape, the same way ColorOpacityDTO_V2 uses 2
        /// for its list-based base.
        /// </summary>
        [JsonIgnore]
        public override int Version => 3;

        private string gardner = null;
        private string hazenApha = null;
        private string iodine = null;
        private string phEuAuto = null;
        private string phEuB = null;
        private string phEuBY = null;
        private string phEuY = null;
        private string phEuGY = null;
        private string phEuR = null;
        private string usPharmacopeia = null;
    }
}
