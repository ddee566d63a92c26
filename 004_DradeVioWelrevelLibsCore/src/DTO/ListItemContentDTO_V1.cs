using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Implementation of the List Item Content : ListItemContentDTO_V1
    /// </summary>
    [JsonObject("ListItemContent")]
    public class ListItemContentDTO_V1 : IListItemContentDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Backing field of GroupTrait
        /// </summary>
        private IGroupTraitDTO _groupTrait;

        /// <summary>
        /// Backing field of Item.
        /// </summary>
        private IListItemDTO _item;

        /// <summary>
        /// Backing field of Version
        /// </summary>
        private readonly int _version = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="item"> class/struct member </param>
        /// <param name="groupTrait"> class/struct member </param>
        public ListItemContentDTO_V1(IListItemDTO item, IGroupTraitDTO groupTrait)
        {
            // Item is checked before GroupTrait. When both arguments are null, the exception names
            // item.
            Item = item ?? throw new ArgumentNullException(nameof(item));
            // A null group trait is rejected, so a newly constructed content always has both parts
            // set.
            GroupTrait = groupTrait ?? throw new ArgumentNullException(nameof(groupTrait));
        }

        /// <summary>
        /// Group trait.
        /// </summary>
        [JsonProperty("GroupTrait")]
        public IGroupTraitDTO GroupTrait
        {
            // The property is typed as an interface. Reading it back from JSON depends on how the
            // serializer settings resolve IGroupTraitDTO to a concrete class.
            get { return _groupTrait; }
            set { _groupTrait = value; }
        }

        /// <summary>
        /// List item.
        /// </summary>
        [JsonProperty("Item")]
        public IListItemDTO Item
        {
            // The property is typed as an interface. As with GroupTrait, deserialization needs a
            // concrete type for IListItemDTO from the serializer settings.
            get { return _item; }
            set { _item = value; }
        }

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 and excluded from JSON by JsonIgnore. It identifies the class shape in
            // code, not in the stored text.
            get { return _version; }
        }
    }
}
