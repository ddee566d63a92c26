/*
 * Holds the resource keys for the canvas context menu captions and the product key input text,
 * each as a string constant whose value equals its own name. Since they are const, their values
 * are compiled into every caller, so changing one requires rebuilding the callers, and each value
 * must match its key in the resource dictionaries exactly.
 */
namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Translation keys of the canvas context menu captions.
    /// </summary>
    public static class StringId
    {
        /// <summary>
        /// Each value repeats its constant's name, so when WelrevelTranslator finds no string
        /// resource for a key, the caption shown is that name, e.g. MenuCaption_Canvas_Copy. The
        /// constants are kept in alphabetical order.
        /// </summary>
        public const string MenuCaption_Canvas_BringForward = "MenuCaption_Canvas_BringForward";
        public const string MenuCaption_Canvas_BringToFront = "MenuCaption_Canvas_BringToFront";
        public const string MenuCaption_Canvas_Copy = "MenuCaption_Canvas_Copy";
        public const string MenuCaption_Canvas_Cut = "MenuCaption_Canvas_Cut";
        public const string MenuCaption_Canvas_GroupSetting = "MenuCaption_Canvas_GroupSetting";
        public const string MenuCaption_Canvas_ImageObject = "MenuCaption_Canvas_ImageObject";
        public const string MenuCaption_Canvas_InformationDisplayItem = "MenuCaption_Canvas_InformationDisplayItem";
        public const string MenuCaption_Canvas_ListItem = "MenuCaption_Canvas_ListItem";
        public const string MenuCaption_Canvas_ListItemX = "MenuCaption_Canvas_ListItemX";
        public const string MenuCaption_Canvas_ListItemY = "MenuCaption_Canvas_ListItemY";
        public const string MenuCaption_Canvas_MeasurementType = "MenuCaption_Canvas_MeasurementType";
        public const string MenuCaption_Canvas_MultiObservationCondition = "MenuCaption_Canvas_MultiObservationCondition";
        public const string MenuCaption_Canvas_NumericItem = "MenuCaption_Canvas_NumericItem";
        public const string MenuCaption_Canvas_ObservationCondition = "MenuCaption_Canvas_ObservationCondition";
        public const string MenuCaption_Canvas_OriginTypeSetting = "MenuCaption_Canvas_OriginTypeSetting";
        public const string MenuCaption_Canvas_Paste = "MenuCaption_Canvas_Paste";
        public const string MenuCaption_Canvas_Property = "MenuCaption_Canvas_Property";
        public const string MenuCaption_Canvas_Redo = "MenuCaption_Canvas_Redo";
        public const string MenuCaption_Canvas_SendBackward = "MenuCaption_Canvas_SendBackward";
        public const string MenuCaption_Canvas_SendToBack = "MenuCaption_Canvas_SendToBack";
        public const string MenuCaption_Canvas_StatisticItem = "MenuCaption_Canvas_StatisticItem";
        public const string MenuCaption_Canvas_Undo = "MenuCaption_Canvas_Undo";

        /// <summary>
        /// Translation keys of the licensing windows.
        /// </summary>
        public static class Licensing
        {
            /// <summary>
            /// Reached as StringId.Licensing.WELREVEL_INPUT_PRODUCT_KEY. Unlike the menu keys it is
            /// upper case, and string resource keys compare case-sensitively, so the dictionary
            /// entry must use the same casing.
            /// </summary>
            public const string WELREVEL_INPUT_PRODUCT_KEY = "WELREVEL_INPUT_PRODUCT_KEY";
        }
    }
}
