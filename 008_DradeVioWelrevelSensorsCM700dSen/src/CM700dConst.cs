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

		public const int SPECTRUM_MULTIPLIED_VALUE = 2;

		public const int TOLERANCE_DATA_LIMIT = 1000;
	}
}
