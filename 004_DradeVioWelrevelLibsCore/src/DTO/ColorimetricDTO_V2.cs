/*
 * Holds the same ten color-scale readings as ColorimetricDTO_V1 under the same JSON names and
 * object id, but as strings instead of nullable doubles. It keeps the same version-1,
 * dictionary-based base. The strings are stored as given with no parsing, and null still marks an
 * absent reading. Code that needs a number from this version has to parse the string itself.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("Colorimetric")]
    public class ColorimetricDTO_V2 : MeasuredColorBaseDTO_V1, IColorimetricDTO
    {
        public ColorimetricDTO_V2(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute,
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
            // Every argument is a string, so the compiler cannot catch two readings swapped in the
            // call; the parameter order matches the property order declared below.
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
        /// IodineColorNumber reads the field named iodine, keeping the version-1 JSON key.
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
        /// Excluded from JSON; returns 2 because the type of the readings, not the base, is what
        /// changed from version 1.
        /// </summary>
        [JsonIgnore]
        public override int Version => 2;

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
