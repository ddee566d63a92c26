/*
 * Holds the finder screen's string constants, grouped by use: display constants, error labels,
 * messages and a label title. Only FINDER_SIMULATED_TEXT_COLOR is a literal value (white in
 * #RRGGBB form). Every other value is an id string rather than display text.
 */
namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    /// <summary>
    /// ファインダー画面の表示定数
    /// </summary>
    internal static class UIConstants
    {
        /// <summary>
        /// 擬似ファインダー画像に重ねる文字の色
        /// </summary>
        public const string FINDER_SIMULATED_TEXT_COLOR = "#FFFFFF";

        /// <summary>
        /// 測定位置LEDを点灯したときの確認メッセージ
        /// </summary>
        public const string LED_MEASURING_POSITION_TEXT = "IDS_LIBS_SENSOR_LED_MEASURING_POSITION";

        /// <summary>
        /// 基準位置LEDを点灯したときの確認メッセージ
        /// </summary>
        public const string LED_REFERENCE_POSITION_TEXT = "IDS_LIBS_SENSOR_LED_REFERENCE_POSITION";

        /// <summary>
        /// LED位置確認画面のタイトル
        /// </summary>
        public const string LED_CONFIRM_TITLE = "IDS_LIBS_SENSOR_LED_CONFIRM_TITLE";
    }

    /// <summary>
    /// ファインダー画面のエラー表示文字列ID
    /// </summary>
    internal static class LabelTable
    {
        /// <summary>
        /// All ids in these classes share the IDS_LIBS_SENSOR_ prefix, followed by an upper-case
        /// form of the purpose.
        /// </summary>
        public const string ID_ERROR = "IDS_LIBS_SENSOR_ERROR";
        public const string ID_CAMERA_SENSOR_EXCEPTION = "IDS_LIBS_SENSOR_CAMERA_SENSOR_EXCEPTION";
        /// <summary>
        /// This and the camera id are specific alternatives to the generic ID_ERROR above.
        /// </summary>
        public const string ID_NO_CONNECT_SENSOR_EXCEPTION = "IDS_LIBS_SENSOR_NO_CONNECT_SENSOR_EXCEPTION";
    }

    /// <summary>
    /// メッセージ文字列ID
    /// </summary>
    internal static class MessageResources
    {
        /// <summary>
        /// The JA_ prefix belongs only to the member name; the id value itself starts with
        /// IDS_LIBS_SENSOR_.
        /// </summary>
        public const string JA_Sensor_SelectedTargetDoesNotIncludedReleventTargets = "IDS_LIBS_SENSOR_SELECTED_TARGET_DOES_NOT_INCLUDE_RELEVANT_TARGETS";
        public const string JA_Sensor_SelectedTargetIsNotSupported = "IDS_LIBS_SENSOR_SELECTED_TARGET_IS_NOT_SUPPORTED";
    }

    /// <summary>
    /// ラベル文字列ID
    /// </summary>
    internal static class LabelResources
    {
        /// <summary>
        /// This question-dialog title id is separate from LED_CONFIRM_TITLE in UIConstants.
        /// </summary>
        public const string JA_Common_Question_Title = "IDS_LIBS_SENSOR_COMMON_QUESTION_TITLE";
    }
}
