/*
 * Defines the four input kinds a user-defined field can take, plus helpers for them. One helper
 * converts a raw integer into the kind when stored data is read. Others test a raw integer or an
 * enum value against one kind, and another turns each kind into a localized label. The
 * integer-based tests all go through ConvertFromInteger, so they handle integers that match no
 * member in the same way.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// ユーザー定義項目の入力方法種別を表現する列挙型です
    /// </summary>
    public enum UserDefinedInformationFieldTypeEnum
    {
        /// <summary>
        /// 未設定 (no field type chosen; callers name it, it has no native counterpart)
        /// </summary>
        None = -1,

        /// <summary>
        /// 数値入力方式
        /// </summary>
        Numeric = 0,

        /// <summary>
        /// テキスト入力方式
        /// </summary>
        Text = 1,

        /// <summary>
        /// 選択入力方式
        /// </summary>
        Selection = 2,
    }

    /// <summary>
    /// UserDefinedInformationFieldTypeEnum型の拡張メソッドを集約したクラス
    /// </summary>
    public static class UserDefinedInformationFieldTypeEnumExtension
    {
        /// <summary>
        /// 整数値からUserDefinedInformationFieldTypeEnumに変換する。
        /// </summary>
        /// <param name="val">整数値。</param>
        /// <returns>変換結果。</returns>
        public static UserDefinedInformationFieldTypeEnum ConvertFromInteger(int val)
        {
            // Enum.ToObject wraps any int without checking that it names a member, so 2 becomes
            // Selection while 5 becomes an unnamed value 5 that equals no member and falls to the
            // default branch of DispString.
            return (UserDefinedInformationFieldTypeEnum)System.Enum.ToObject(typeof(UserDefinedInformationFieldTypeEnum), val);
        }

        /// <summary>
        /// 整数値がUserDefinedInformationFieldTypeEnum.Selection(2)に該当するかを返す。
        /// </summary>
        /// <param name="val">整数値。</param>
        /// <returns>UserDefinedInformationFieldTypeEnum.Selection(2)に該当するか否か。</returns>
        public static bool IsSelection(int val)
        {
            // After conversion this amounts to val == 2, so -1, 0, 1 and every other integer give
            // false.
            if (ConvertFromInteger(val) == UserDefinedInformationFieldTypeEnum.Selection)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// UserDefinedInformationFieldTypeEnum.Selection(2)に該当するかを返す。
        /// </summary>
        /// <param name="type">UserDefinedInformationFieldTypeEnum</param>
        /// <returns>UserDefinedInformationFieldTypeEnum.Selectionに該当するか否か。</returns>
        public static bool IsSelection(UserDefinedInformationFieldTypeEnum type)
        {
            if (type == UserDefinedInformationFieldTypeEnum.Selection)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 整数値がUserDefinedInformationFieldTypeEnum.Numeric(0)に該当するかを返す。
        /// </summary>
        /// <param name="val">整数値。</param>
        /// <returns>UserDefinedInformationFieldTypeEnum.Numeric(0)に該当するか否か。</returns>
        public static bool IsNumeric(int val)
        {
            // True only for 0; -1, which maps to None, and integers with no member give false.
            if (ConvertFromInteger(val) == UserDefinedInformationFieldTypeEnum.Numeric)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 入力方法種別を、表示用の文字列に置き換える。
        /// </summary>
        /// <param name="e">入力方法種別。</param>
        /// <returns>入力方法種別に対応する、表示用の文字列。</returns>
        public static string DispString(this UserDefinedInformationFieldTypeEnum e)
        {
            // Because val starts as the empty string, None and any unnamed value come back as
            // empty text once the assertion call returns.
            string val = string.Empty;
            switch (e)
            {
                case UserDefinedInformationFieldTypeEnum.Numeric:
                    // Each label is looked up through TheGlobalization.Default.T from a resource
                    // key, so the text follows the active translation rather than the enum member
                    // name.
                    val = TheGlobalization.Default.T(Resources.UserDefinedInformationFieldTypeEnum_Numeric);
                    break;
                case UserDefinedInformationFieldTypeEnum.Text:
                    val = TheGlobalization.Default.T(Resources.UserDefinedInformationFieldTypeEnum_Text);
                    break;
                case UserDefinedInformationFieldTypeEnum.Selection:
                    val = TheGlobalization.Default.T(Resources.UserDefinedInformationFieldTypeEnum_Selection);
                    break;
                default:
                    // Reached for None (-1) and for integers cast in without a matching member;
                    // the assertion is passed a constant false, so its condition never holds on
                    // this path.
                    WelrevelAssert.Assert(false, "不正な変換です。", "{0}", 93);
                    break;
            }

            return val;
        }
    }
}
