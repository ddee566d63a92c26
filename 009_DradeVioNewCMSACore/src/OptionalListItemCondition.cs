namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Class of "WINDOW" for multiple-checked optional ListItem.
    /// To create View, transform ObservableCollection&lt;SkinListItem&gt; → ObservableCollection&lt;SelectableSkinListItem&gt;
    /// </summary>
    public class OptionalListItemCondition
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OptionalListItemCondition"/> class.
        /// </summary>
        /// <param name="skinColumnOption"><see cref="SkinListItem"/></param>
        public OptionalListItemCondition(SkinListItem skinColumnOption)
        {
            // The same item instance is stored and shared with the caller, not a copy of it.
            DispSkinLiteItem = skinColumnOption;
        }

        /// <summary>
        /// Gets or sets for DispSkinLiteItem property.
        /// </summary>
        /// <value>
        /// The display skin lite item.
        /// </value>
        public SkinListItem DispSkinLiteItem { get; set; }

        /// <summary>
        /// IsChecked
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
