/*
 * Checks and holds the model number of a user calibration plate as a string. It accepts either an
 * all-digit value or an ASCII alphanumeric value, limited by a digit count that is 7 by default,
 * with −1 meaning no limit. The constructors throw WelrevelApplicationException on invalid input
 * and assign _id only after a check passes, so every instance holds a string that passed one of
 * the checks. The static Validate overloads and AlphanumericValidate can also be called on their
 * own before construction.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// ユーザー校正用標準校正板の型番
    /// </summary>
    public class UserCalibrationPlateId
    {
        string _id;

        public UserCalibrationPlateId(string id, int digits = 7)
        {
            // Char.IsDigit also accepts non-ASCII digits, which then fail the [0-9] pattern and
            // throw. An empty string passes All and then fails the pattern, and a null id throws
            // from All.
            if (id.All(Char.IsDigit))
            {
                if (!Validate(id, digits))
                {
                    throw new WelrevelApplicationException(Resources.Err_CSMT_030, "");
                }
            }
            else
            {
                if (!AlphanumericValidate(id, digits))
                {
                    throw new WelrevelApplicationException(Resources.Err_CSMT_030, "");
                }
            }
            _id = id;
        }

        /// <summary>
        /// Stored through ToString, so the result never has leading zeros.
        /// </summary>
        public UserCalibrationPlateId(int id, int digits = 7)
        {
            if (!Validate(id, digits))
            {
                throw new WelrevelApplicationException(Resources.Err_CSMT_030, "");
            }
            _id = id.ToString();
        }

        /// <summary>
        /// string用Validate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="digits">桁数 -1は制約なし</param>
        /// <returns></returns>
        public static bool Validate(string id, int digits = 7)
        {
            // The pattern means one or more ASCII digits; the length limit is checked separately
            // below.
            var regex = @"^[0-9]{" + 1 + @",}$";//ここで数値かどうかも判定している
            if (digits == -1)
            {
                return Regex.IsMatch(id, regex);
            }
            else
            {
                // Length is an upper bound, not an exact count: with a limit of 7, "123" passes
                // and "12345678" fails.
                return !(id.Length > digits) && Regex.IsMatch(id, regex);
            }
        }

        /// <summary>
        /// int用のValidate
        /// </summary>
        /// <param name="id"></param>
        /// <param name="digits">桁数 -1は制約なし</param>
        /// <returns></returns>
        public static bool Validate(int id, int digits = 7)
        {
            if (digits == -1) { return id > 0; }

            // Unlike the string overload, this needs exactly the given number of digits: with 7,
            // 1234567 passes and 123456 fails. Zero and negative values fail the id > 0 test.
            return GetInputDigit(id) == digits && id > 0;
        }

        /// <summary>
        /// stringの英数字判定
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool AlphanumericValidate(string id, int digits = 7)
        {
            if (digits == -1)
            {
                // Letters only, digits only and mixed values all pass; an empty string fails
                // because the pattern needs at least one character.
                return Regex.IsMatch(id, @"^[a-zA-Z0-9]+$");
            }
            else
            {
                return !(id.Length > digits) && Regex.IsMatch(id, @"^[a-zA-Z0-9]+$");
            }
        }

        /// <summary>
        /// 標準校正板の型番の表示用
        /// </summary>
        /// <returns></returns>
        public string DispString
        {
            get
            {
                // String does not implement IFormattable, so the "d" specifier has no effect and
                // the id is returned as stored.
                return string.Format("{0:d}", _id == null ? string.Empty : _id);
            }
        }

        /// <summary>
        /// コード値が同じどうか判定
        /// </summary>
        /// <param name="plateId"></param>
        /// <returns></returns>
        public bool IsMatch(UserCalibrationPlateId plateId)
        {
            // Case-sensitive ordinal comparison of the stored strings, so "0012345" and an id
            // built from the int 12345 do not match. A null plateId throws.
            return this._id == plateId._id;
        }

        /// <summary>
        /// intのコード値の取得
        /// </summary>
        /// <returns></returns>
        public int IntValue()
        {
            int intId = 0;
            // Alphanumeric ids, and values beyond the int range, return 0 because TryParse fails;
            // leading zeros are dropped, so "0012345" gives 12345.
            int.TryParse(_id, out intId);
            return intId;
        }

        /// <summary>
        /// 桁数取得
        /// int.MaxValueが2147483647 10桁で表示
        /// このツールでは7桁で表示していたらしい
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private static int GetInputDigit(int id)
        {
            if (id == 0) { return 1; }
            // For 1234567, Log10 is about 6.09, which truncates to 6, plus 1 gives 7. The result
            // has meaning only for positive ids, and Validate's id > 0 test rejects the others.
            return (int)Math.Log10(id) + 1;
        }

    }
}
