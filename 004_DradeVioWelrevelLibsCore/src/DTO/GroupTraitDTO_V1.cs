/*
 * Carries a list of property DTOs, serialized under the JSON name "Properties"; the version is
 * fixed at 1 and excluded from JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

[JsonObject("GroupTrait")]
public class GroupTraitDTO_V1 : IGroupTraitDTO, IWelrevelSerializable
{
    private List<IPropertyDTO> properties;

    /// <summary>
    /// Gets or sets プロパティ
    /// </summary>
    [JsonProperty("Properties")]
    public List<IPropertyDTO> Properties
    {
        get { return this.properties; }
        set { this.properties = value; }
    }

    [JsonIgnore]
    public int Version
    {
        // A constant rather than a stored field, so every instance reports version 1.
        get { return 1; }
    }

    /// <summary>
    /// Leaves Properties null until it is assigned.
    /// </summary>
    public GroupTraitDTO_V1()
    {
    }
}
