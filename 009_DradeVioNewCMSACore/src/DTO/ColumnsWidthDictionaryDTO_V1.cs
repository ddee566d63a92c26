/*
 * Stores a list of list items and a list of column widths side by side as version 1 of the
 * column-width data.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.Core.DTO
{
    [JsonObject("ColumnsWidthDictionary")]
    public class ColumnsWidthDictionaryDTO_V1 : IColumnsWidthDictionaryDTO
    {
        /// <summary>
        /// Get-only, so on reading Json.NET can fill it only through the constructor parameter
        /// columns, which matches this key by name.
        /// </summary>
        [JsonProperty(nameof(Columns))]
        public List<ISkinListItemDTO> Columns { get; }

        [JsonProperty(nameof(Width))]
        public List<double> Width { get; }

        [JsonIgnore]
        public int Version => 1;

        public ColumnsWidthDictionaryDTO_V1(List<ISkinListItemDTO> columns, List<double> width)
        {
            this.Columns = columns;
            this.Width = width;
        }

    }
}
