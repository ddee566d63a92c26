/*
 * Keeps the width list of version 1 but holds integer ids in place of whole list item objects.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.Core.DTO
{
    /// <summary>
    /// Unlike version 1, this class has no JsonObject attribute. Its get-only lists can be filled
    /// on reading only through the constructor parameters width and id.
    /// </summary>
    public class ColumnsWidthDictionaryDTO_V2 : IColumnsWidthDictionaryDTO
    {
        [JsonProperty(nameof(Width))]
        public List<double> Width { get; }

        [JsonProperty(nameof(Id))]
        public List<int> Id { get; }

        [JsonIgnore]
        public int Version => 2;

        public ColumnsWidthDictionaryDTO_V2(List<double> width, List<int> id)
        {
            this.Width = width;
            this.Id = id;
        }

    }
}
