/*
 * Holds the assembly's message, title, label and tooltip texts as compile-time constants, so their
 * values are fixed when this assembly is built. Most entries can be used as they are. The entries
 * ending in {0} must first go through string.Format with one argument, or the placeholder shows
 * literally.
 */
namespace DradeVio.Welrevel.Libs.Gui.WPF.Properties
{
    /// <summary>
    /// The string table of this assembly: each entry is its own translation key; the three
    /// format entries keep their {0} after the key so the label or data name still shows.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Each value here equals its constant's name, so a renamed constant has to keep its old
        /// value for the key to stay the same.
        /// </summary>
        internal const string Error_CalculateAveragedSample = "Error_CalculateAveragedSample";
        internal const string Error_CalculateAveragedSampleInconformityGroup = "Error_CalculateAveragedSampleInconformityGroup";
        internal const string Error_CalculateAveragedSampleManualInputData = "Error_CalculateAveragedSampleManualInputData";
        internal const string Error_CalculateAveragedSampleObservationCondition = "Error_CalculateAveragedSampleObservationCondition";
        internal const string Error_CalculateAveragedSampleSpectrumTristimulus = "Error_CalculateAveragedSampleSpectrumTristimulus";
        internal const string Error_CantChangeToSampleInSpecialSettingState = "Error_CantChangeToSampleInSpecialSettingState";
        internal const string Error_CantChangeToSampleMasterTargetCollection = "Error_CantChangeToSampleMasterTargetCollection";
        internal const string Error_CantChangeToTargetInSpecialSettingState = "Error_CantChangeToTargetInSpecialSettingState";
        internal const string Error_DataCollectionMax = "Error_DataCollectionMax";
        internal const string Error_FAIL_SEARCH = "Error_FAIL_SEARCH";
        internal const string Error_Internal = "Error_Internal";
        internal const string Error_PASTE = "Error_PASTE";
        internal const string Error_PASTE_MAX = "Error_PASTE_MAX";
        internal const string Error_RelatedToTarget = "Error_RelatedToTarget";
        /// <summary>
        /// Formatting this entry with a data name such as "S-01" gives
        /// "Error_SAMPLE_EXCEPT_NO_INFO: S-01"; a missing argument makes string.Format throw a
        /// FormatException.
        /// </summary>
        internal const string Error_SAMPLE_EXCEPT_NO_INFO = "Error_SAMPLE_EXCEPT_NO_INFO: {0}";
        /// <summary>
        /// Takes exactly one argument, filled in the same way as the sample entry above.
        /// </summary>
        internal const string Error_TARGET_EXCEPT_NO_INFO = "Error_TARGET_EXCEPT_NO_INFO: {0}";
        internal const string Label_1DensityTable = "Label_1DensityTable";
        internal const string Label_3DensityTable = "Label_3DensityTable";
        internal const string Label_Colorimetric = "Label_Colorimetric";
        internal const string Message_CofirmChangeMasterTarget = "Message_CofirmChangeMasterTarget";
        internal const string Message_CofirmChangeTargetToSample = "Message_CofirmChangeTargetToSample";
        internal const string Message_CofirmDataDelete = "Message_CofirmDataDelete";
        internal const string Message_CofirmDataDeleteWithResultSearchNode = "Message_CofirmDataDeleteWithResultSearchNode";
        internal const string Message_CofirmSearchNodeDelete = "Message_CofirmSearchNodeDelete";
        internal const string Message_ConfimChangeSampleToTarget = "Message_ConfimChangeSampleToTarget";
        internal const string Message_ConfirmClaculateAverageData = "Message_ConfirmClaculateAverageData";
        internal const string Message_ConfirmDeleteRelationShip = "Message_ConfirmDeleteRelationShip";
        /// <summary>
        /// Braces inside the argument are kept as they are, because string.Format parses only the
        /// format string and not the values it inserts.
        /// </summary>
        internal const string Message_PasteOnMultipleSelect_DataName = "Message_PasteOnMultipleSelect_DataName: {0}";
        internal const string SearchProgressDialog_NoMatchResult = "SearchProgressDialog_NoMatchResult";
        /// <summary>
        /// The confirm, error and warning title entries are a set that differs only in the kind
        /// word inside the key.
        /// </summary>
        internal const string SystemMessage_MessageWindow_ConfirmTitle_Text = "SystemMessage_MessageWindow_ConfirmTitle_Text";
        internal const string SystemMessage_MessageWindow_ErrorTitle_Text = "SystemMessage_MessageWindow_ErrorTitle_Text";
        internal const string SystemMessage_MessageWindow_WarningTitle_Text = "SystemMessage_MessageWindow_WarningTitle_Text";
        /// <summary>
        /// The hide and show tooltip keys form a pair whose values differ only in their first word.
        /// </summary>
        internal const string Tooltip_HideRelationTargetToolTip = "Tooltip_HideRelationTargetToolTip";
        internal const string Tooltip_ShowRelationTargetToolTip = "Tooltip_ShowRelationTargetToolTip";
    }
}
