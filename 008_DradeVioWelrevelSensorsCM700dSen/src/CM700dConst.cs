namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	public class CM700dConst
	{
		public enum CM700dCalibrationWarningStatusEnum
		{
			NONE,
			EXIST
		}

		public enum CM700dMeasurementModeEnum
		{
			NONE,
			SCI,
			SCE,
			SCI_SCE
		}

		public enum CM700dSpecularComponentEnum
		{
			NONE,
			SCI,
			SCE
		}

		/// <summary>
		/// Starts at 1, so SCI is 1 and SCE is 2, the same numbers as in
		/// CM700dSpecularComponentEnum; casts between the two depend on this.
		/// </summary>
		public enum CM700dMeasCondModeEnum
		{
			SCI = 1,
			SCE
		}

		public enum CM700dMeasurementTypeEnum
		{
			Reflectance,
			OPACITY
		}

		public enum CM700dOnOffAttributeEnum
		{
			OFF,
			ON
		}

		public enum CM700dMeasurementAreaEnum
		{
			NONE,
			SAV,
			MAV,
			USAV
		}

		public enum CM700dUserCalibrationModeEnum
		{
			OFF,
			ON
		}

		public enum CM700dUserProfileExistenceEnum
		{
			DEFAULT_PROFILE,
			USER_PROFILE
		}

		public enum CM700dDateFormatEnum
		{
			YYYYMMDD,
			MMDDYYYY
		}

		/// <summary>
		/// Starts at 1, so the default value 0 matches no language and can be detected as unset.
		/// </summary>
		public enum CM700dLanguageEnum
		{
			ENGLISH = 1,
			JAPANESE,
			GERMAN,
			FRENCH,
			SPANISH,
			ITALIAN,
			CHINESE
		}

		/// <summary>
		/// Wavelength counts of the instrument's spectral data; each member's value is its count.
		/// </summary>
		public enum CM700dWavelengthDataEnum
		{
			WLS_31 = 31
		}

		public const int SPECTRUM_MULTIPLIED_VALUE = 2;

		public const int TOLERANCE_DATA_LIMIT = 1000;

		/// <summary>
		/// The reply of a command that succeeded without warning.
		/// </summary>
		public const string RES_OK = "OK00";

		/// <summary>
		/// Error replies: the 4-character response code "ER" and the two-digit error number.
		/// </summary>
		public const string ERR_ERROR_04 = "ER04";
		public const string ERR_ERROR_07 = "ER07";
		public const string ERR_ERROR_10 = "ER10";
		public const string ERR_ERROR_14 = "ER14";
		public const string ERR_ERROR_15 = "ER15";
		public const string ERR_ERROR_17 = "ER17";
		public const string ERR_ERROR_19 = "ER19";
		public const string ERR_ERROR_20 = "ER20";
		public const string ERR_ERROR_28 = "ER28";
		public const string ERR_ERROR_29 = "ER29";
		public const string ERR_ERROR_30 = "ER30";
		public const string ERR_ERROR_31 = "ER31";
		public const string ERR_ERROR_40 = "ER40";
		public const string ERR_ERROR_41 = "ER41";
		public const string ERR_ERROR_42 = "ER42";
		public const string ERR_ERROR_43 = "ER43";
		public const string ERR_ERROR_44 = "ER44";
		public const string ERR_ERROR_45 = "ER45";
		public const string ERR_ERROR_46 = "ER46";
		public const string ERR_ERROR_47 = "ER47";
		public const string ERR_ERROR_50 = "ER50";
		public const string ERR_ERROR_52 = "ER52";

		/// <summary>
		/// The reply to TTR for a target without stored tolerance: the no-data error (ER20).
		/// </summary>
		public const string RES_TptNotSet = ERR_ERROR_20;
	}
}
