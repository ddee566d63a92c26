/*
 * Holds a white calibration plate ID as a string that has passed a length check on construction.
 * An all-digit string goes through Validate; any other string goes through AlphanumericValidate,
 * and a failure throws WelrevelApplicationException. A digits value of -1 drops the length rule.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class WhiteCalibrationPlateId
	{
		public const int WHITE_CALIBRATION_PLATE_ID_EIGHT_DIGITS = 8;

		private string _id;

		/// <summary>
		/// Example: "0123456" passes the default 7-digit string check. An empty string counts as
		/// all digits and fails the regex, so it throws.
		/// </summary>
		public WhiteCalibrationPlateId(string id, int digits = 7)
		{
			if (id.All((char c) => char.IsDigit(c)))
			{
				if (!Validate(id, digits))
				{
					throw new WelrevelApplicationException(Resources.HdoWhiteCalibrationPlateInvalid, "");
				}
			}
			else if (!AlphanumericValidate(id, digits))
			{
				throw new WelrevelApplicationException(Resources.HdoWhiteCalibrationPlateInvalid, "");
			}
			_id = id;
		}

		public WhiteCalibrationPlateId(int id, int digits = 7)
		{
			if (!Validate(id, digits))
			{
				throw new WelrevelApplicationException(Resources.HdoWhiteCalibrationPlateInvalid, "");
			}
			_id = id.ToString();
		}

		public static bool Validate(string id, int digits = 7)
		{
			string s = "^[0-9]+$";
			if (digits == -1)
			{
				return Regex.IsMatch(id, s);
			}
			return Regex.IsMatch(id, s) && id.Length == digits;
		}

		/// <summary>
		/// Example: 123456 has 6 digits, so it fails the default check of 7, and 0 always fails
		/// because id must be positive.
		/// </summary>
		public static bool Validate(int id, int digits = 7)
		{
			if (digits == -1)
			{
				return id > 0;
			}
			return GetInputDigit(id) == digits && id > 0;
		}

		public static bool AlphanumericValidate(string id, int digits = 7)
		{
			if (digits == -1)
			{
				return id.Length > 0;
			}
			return Regex.IsMatch(id, "[0-9A-Za-z]") && id.Length == digits;
		}

		public string DispString
		{
			get
			{
				return string.Format("{0:D7}", (_id == null) ? string.Empty : _id);
			}
		}

		public bool IsMatch(WhiteCalibrationPlateId plateId)
		{
			return _id == plateId._id;
		}

		/// <summary>
		/// Returns 0 when the stored text does not parse as an int, for example an alphanumeric ID.
		/// </summary>
		public int IntValue()
		{
			int val = 0;
			int.TryParse(_id, out val);
			return val;
		}

		/// <summary>
		/// Counts decimal digits: for 1234567, Log10 is about 6.09, truncated to 6, plus 1 gives 7.
		/// </summary>
		private static int GetInputDigit(int id)
		{
			if (id != 0)
			{
				return (int)Math.Log10(id) + 1;
			}
			return 1;
		}
	}
}
