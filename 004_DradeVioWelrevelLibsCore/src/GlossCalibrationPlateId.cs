/*
 * Wraps a gloss calibration plate ID stored as a string and checks it on construction against a
 * digit count, which is 7 by default or -1 for any length; an invalid ID throws an application
 * exception. IDs compare by exact string, so "0012345" built from a string never matches 12345
 * built from an int.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Text.RegularExpressions;

namespace DradeVio.Welrevel.Libs.Core
{
    public class GlossCalibrationPlateId
    {
        string _id;
        public GlossCalibrationPlateId(string id, int digits = 7)
        {
            if (!Validate(id, digits))
            {
                throw new WelrevelApplicationException(Resources.ID_01604, "");
            }
            _id = id;
        }
        public GlossCalibrationPlateId(int id, int digits = 7)
        {
            if (!Validate(id, digits))
            {
                throw new WelrevelApplicationException(Resources.ID_01604, "");
            }
            _id = id.ToString();
        }
        public static bool Validate(string id, int digits = 7)
        {
            string pattern = @"^-?\d+$";
            if (digits == -1)
            {
                return Regex.IsMatch(id, pattern);
            }
            // The length check counts a leading minus sign, so "-123456" passes with 7 digits.
            return Regex.IsMatch(id, pattern) && id.Length == digits;
        }
        public static bool Validate(int id, int digits = 7)
        {
            if (digits == -1)
            {
                return id > 0;
            }
            // With 7 digits, 1234567 gives floor(6.09) + 1 = 7, so only values from 1000000 to
            // 9999999 pass.
            return GetInputDigit(id) == digits && id > 0;
        }
        public string DispString => string.Format(Resources.ID_01605, _id == null ? string.Empty : _id);
        public bool IsMatch(GlossCalibrationPlateId plateId)
        {
            return _id == plateId._id;
        }

        public int IntValue()
        {
            int idNum = 0;
            // A string too long for Int32 fails to parse, and the method returns 0.
            Int32.TryParse(_id, out idNum);
            return idNum;
        }

        private static int GetInputDigit(int id)
        {
            // Zero is handled apart because Log10(0) is negative infinity.
            return id == 0 ? 1 : (int)Math.Floor(Math.Log10(id)) + 1;
        }
    }

}
