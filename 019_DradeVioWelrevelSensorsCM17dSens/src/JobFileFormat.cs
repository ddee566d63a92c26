/*
 * Defines the fixed-size record layouts of a CM-17d job file and translates the file's enum codes
 * to and from the sensor-side enums. The static converters are pure if or switch mappings with no
 * state. Any input they do not list lands on a fixed fallback (SCI, MAV, None, Deg10, OBS_10 or
 * ILL_NONE) instead of throwing, so a bad value read from a file degrades to a default. The nested
 * structs describe the records: a header, per-image data, per-step settings, and targets. Each
 * target pairs one property record with SIZE_GROUP tolerance blocks. Array fields take their
 * MarshalAs ByValArray lengths from the constants here, so changing a constant changes the record
 * size the marshaler expects.
 */
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
	using System.Runtime.InteropServices;
	using global::DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
	using global::DradeVio.Welrevel.Libs.Core;
	using global::DradeVio.Welrevel.Libs.Sensor.Extension;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Linq;
	using global::System.Text;
	/// <summary>
	/// Holds no instance state: every member is a constant, a static converter or a nested struct
	/// type, so nothing needs constructing or calling in a set order.
	/// </summary>
	public class JobFileFormat
	{
		/// <summary>
		/// The version constants compare as plain ints, 3000000 &lt; 3000004 &lt; 3000005, so the
		/// current version is numerically above both of the other listed versions.
		/// </summary>
		internal const int CURRENT_JOB_FILE_FORMAT_VERSION = 3000005;
		internal const int FILE_FORMAT_VERSION_ADD_UVC = 3000000;
		internal const int FILE_FORMAT_VERSION_NX330 = 3000004;
		/// <summary>
		/// Sets the length of FILE_JOBINFO_HEADER.variationCode, which takes 10 bytes in the
		/// marshaled header.
		/// </summary>
		internal const int SIZE_VARIATION_CODE = 10;
		/// <summary>Flag values of the file's yes/no bytes.</summary>
		internal const byte FILE_JOB_TRUE = 1;
		internal const byte FILE_JOB_FALSE = 0;
		/// <summary>Image slots of a CM-17d job (imageSettings holds one byte each).</summary>
		internal const int FILE_JOB_CONST_CM17D_TOTALIMAGE_NUM = 10;
		/// <summary>Observer and illuminant bytes of a step that sets none.</summary>
		internal const int FILE_JOB_CONST_NOT_SET_OBSERVER1 = 0;
		internal const int FILE_JOB_CONST_NOT_SET_ILLUMINANT1_2 = 0;
		/// <summary>
		/// These text lengths are one less than the matching struct fields, which are declared with
		/// literal sizes: 21 for the job and image names, 31 for the measurement and target names,
		/// and 401 for the step comment. Changing a constant here therefore leaves those field
		/// sizes as they are.
		/// </summary>
		internal const int SIZE_JOB_NAME = 20;
		internal const int SIZE_COMMENT = 100;
		internal const int SIZE_COMMENT_FILE = 400;
		internal const int SIZE_COMMENT_NX = 100;
		internal const int SIZE_MEASUREMENT_NAME = 30;
		internal const int SIZE_IMAGE_NAME = 20;
		internal const int SIZE_JOB_INDEX = 7;
		internal const int SIZE_JOB_IMAGE_PATH = 256;
		/// <summary>
		/// This is an element count, not bytes: colorData is an int array, so its 30720 entries
		/// take 122880 bytes when marshaled.
		/// </summary>
		internal const int SIZE_IMAGE_DATA = 30720;
		/// <summary>
		/// Sets the length of FILE_JOB_TARGET_PROPERTY.uuid. The header's jobId also takes 16 bytes
		/// but uses a literal, so the two sizes are kept in step by hand.
		/// </summary>
		internal const int SIZE_UUID = 16;
		internal const int SIZE_MEAS_DATA = 39;
		internal const int SIZE_MEAS_DATA_COLOR = 3;
		/// <summary>
		/// These are element counts of the FILE_JOB_TOLERANCE_INFO arrays. Counting the Ill2 copies
		/// of Ganz, KsStrength, StainTest and FMC2, one block holds 38 + 36 + 2*2 + 2*3 + 2*1 + 2*4
		/// = 94 FILE_JOB_TOLERANCE_DATA entries.
		/// </summary>
		internal const int SIZE_TOLERANCE_DATA_100_ILL1 = 38;
		internal const int SIZE_TOLERANCE_DATA_100_ILL2 = 36;
		internal const int SIZE_TOLERANCE_DATA_GANZ = 2;
		internal const int SIZE_TOLERANCE_KS_STRENGTH = 3;
		internal const int SIZE_TOLERANCE_STAIN_TEST = 1;
		internal const int SIZE_TOLERANCE_DATA_FMC2 = 4;
		/// <summary>
		/// Gives the number of FILE_JOB_TOLERANCE_INFO blocks in each FILE_JOB_TARGET, so a target
		/// carries 2 * 94 = 188 tolerance entries.
		/// </summary>
		internal const int SIZE_GROUP = 2;
		internal const int MANUAL_MEASURE_MAX = 30;
		internal const int AUTO_MEASURE_MAX = 10;
		/// <summary>
		/// TARGET_NUMBER_WITH_JOB_MAX is 20 above TARGET_NUMBER_MAX. Both fit in the ushort
		/// targetNumber fields of the step and target records.
		/// </summary>
		internal const int TARGET_NUMBER_MAX = 1000;
		internal const int TARGET_NUMBER_WITH_JOB_MAX = 1020;
		/// <summary>
		/// DEFAULT_TOLERANCE_ENABLE equals FILE_JOB_FALSE. The four default values lie within the
		/// short range of upperValue and lowerValue in FILE_JOB_TOLERANCE_DATA.
		/// </summary>
		internal const byte DEFAULT_TOLERANCE_ENABLE = 0;
		internal const short DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE = 100;
		internal const short DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE = -100;
		internal const short DEFAULT_NORM_UPPER_TOLERANCE_VALUE = 100;
		internal const short DEFAULT_NORM_LOWER_TOLERANCE_VALUE = 0;
		public static CM17dConst.CM17dMeasurementModeEnum ConvertFileToSensorMeasurementMode(JobFileMeasurementModeEnum fileMeasurementMode)
		{
			CM17dConst.CM17dMeasurementModeEnum retVal;
			if (fileMeasurementMode == JobFileMeasurementModeEnum.COLOR_ONLY)
			{
				retVal = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
			}
			else
			{
				retVal = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
			}
			return retVal;
		}
		public static JobFileMeasurementModeEnum ConvertSensorToFileMeasurementMode(CM17dConst.CM17dMeasurementModeEnum measurementMode)
		{
			JobFileMeasurementModeEnum retVal;
			if (measurementMode == CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY)
			{
				retVal = JobFileMeasurementModeEnum.COLOR_ONLY;
			}
			else
			{
				retVal = JobFileMeasurementModeEnum.COLOR_ONLY;
			}
			return retVal;
		}
		/// <summary>
		/// Maps the three listed file values one to one. Any other value, such as an out-of-range
		/// number cast to the enum, yields SCI rather than an exception.
		/// </summary>
		public static CM17dConst.CM17dSpecularComponentEnum ConvertFileToSensorSpecularComponent(JobFileSpecularComponentEnum fileSpecularComponent)
		{
			CM17dConst.CM17dSpecularComponentEnum retVal;
			switch(fileSpecularComponent)
			{
			case JobFileSpecularComponentEnum.SCI:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI;
				break;
			case JobFileSpecularComponentEnum.SCE:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCE;
				break;
			case JobFileSpecularComponentEnum.SCI_SCE:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI_SCE;
				break;
			default:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Inverse of ConvertFileToSensorSpecularComponent for SCI, SCE and SCI_SCE, so those three
		/// round-trip unchanged. Any other sensor value is written as SCI.
		/// </summary>
		public static JobFileSpecularComponentEnum ConvertSensorToFileSpecularComponent(CM17dConst.CM17dSpecularComponentEnum specularComponent)
		{
			JobFileSpecularComponentEnum retVal;
			switch(specularComponent)
			{
			case CM17dConst.CM17dSpecularComponentEnum.SCI:
				retVal = JobFileSpecularComponentEnum.SCI;
				break;
			case CM17dConst.CM17dSpecularComponentEnum.SCE:
				retVal = JobFileSpecularComponentEnum.SCE;
				break;
			case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
				retVal = JobFileSpecularComponentEnum.SCI_SCE;
				break;
			default:
				retVal = JobFileSpecularComponentEnum.SCI;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// MAV and SAV map across by name. Every other value, including numbers outside the enum's
		/// members, falls back to MAV.
		/// </summary>
		public static CM17dConst.CM17dMeasurementAreaEnum ConvertFileToSensorMeasurementArea(JobFileMeasurementAreaEnum fileMeasurementArea)
		{
			CM17dConst.CM17dMeasurementAreaEnum retVal;
			switch(fileMeasurementArea)
			{
			case JobFileMeasurementAreaEnum.MAV:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.MAV;
				break;
			case JobFileMeasurementAreaEnum.SAV:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.SAV;
				break;
			default:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.MAV;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Reverse of ConvertFileToSensorMeasurementArea. MAV and SAV round-trip, and anything else
		/// is stored as MAV.
		/// </summary>
		public static JobFileMeasurementAreaEnum ConvertSensorToFileMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum measurementArea)
		{
			JobFileMeasurementAreaEnum retVal;
			switch(measurementArea)
			{
			case CM17dConst.CM17dMeasurementAreaEnum.MAV:
				retVal = JobFileMeasurementAreaEnum.MAV;
				break;
			case CM17dConst.CM17dMeasurementAreaEnum.SAV:
				retVal = JobFileMeasurementAreaEnum.SAV;
				break;
			default:
				retVal = JobFileMeasurementAreaEnum.MAV;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Only Deg2 is tested, so every other value, including one outside the declared members,
		/// becomes Deg10.
		/// </summary>
		public static SensorObserverEnum ConvertFileToSensorObserver(JobFileObserverEnum obs)
		{
			if(!(obs == JobFileObserverEnum.Deg2))
			{
				return SensorObserverEnum.Deg10;
			}
			return SensorObserverEnum.Deg2;
		}
		/// <summary>
		/// Mirror of ConvertFileToSensorObserver: Deg2 stays Deg2 and anything else is written as
		/// Deg10, so the pair round-trips both named observers.
		/// </summary>
		public static JobFileObserverEnum ConvertSensorToFileObserver(SensorObserverEnum obs)
		{
			if(!(obs == SensorObserverEnum.Deg2))
			{
				return JobFileObserverEnum.Deg10;
			}
			return JobFileObserverEnum.Deg2;
		}
		/// <summary>
		/// Maps each of the 26 listed illuminants to the sensor member of the same name. An
		/// unlisted value read from a file returns None rather than throwing.
		/// </summary>
		public static SensorIlluminantEnum ConvertFileToSensorIlluminant(JobFileIlluminantEnum ill)
		{
			SensorIlluminantEnum retVal;
			switch(ill)
			{
			case JobFileIlluminantEnum.None:
				retVal = SensorIlluminantEnum.None;
				break;
			case JobFileIlluminantEnum.A:
				retVal = SensorIlluminantEnum.A;
				break;
			case JobFileIlluminantEnum.C:
				retVal = SensorIlluminantEnum.C;
				break;
			case JobFileIlluminantEnum.D50:
				retVal = SensorIlluminantEnum.D50;
				break;
			case JobFileIlluminantEnum.D65:
				retVal = SensorIlluminantEnum.D65;
				break;
			case JobFileIlluminantEnum.ID50:
				retVal = SensorIlluminantEnum.ID50;
				break;
			case JobFileIlluminantEnum.ID65:
				retVal = SensorIlluminantEnum.ID65;
				break;
			case JobFileIlluminantEnum.F2:
				retVal = SensorIlluminantEnum.F2;
				break;
			case JobFileIlluminantEnum.F6:
				retVal = SensorIlluminantEnum.F6;
				break;
			case JobFileIlluminantEnum.F7:
				retVal = SensorIlluminantEnum.F7;
				break;
			case JobFileIlluminantEnum.F8:
				retVal = SensorIlluminantEnum.F8;
				break;
			case JobFileIlluminantEnum.F10:
				retVal = SensorIlluminantEnum.F10;
				break;
			case JobFileIlluminantEnum.F11:
				retVal = SensorIlluminantEnum.F11;
				break;
			case JobFileIlluminantEnum.F12:
				retVal = SensorIlluminantEnum.F12;
				break;
			case JobFileIlluminantEnum.USER1:
				retVal = SensorIlluminantEnum.USER1;
				break;
			case JobFileIlluminantEnum.LEDB1:
				retVal = SensorIlluminantEnum.LEDB1;
				break;
			case JobFileIlluminantEnum.LEDB2:
				retVal = SensorIlluminantEnum.LEDB2;
				break;
			case JobFileIlluminantEnum.LEDB3:
				retVal = SensorIlluminantEnum.LEDB3;
				break;
			case JobFileIlluminantEnum.LEDB4:
				retVal = SensorIlluminantEnum.LEDB4;
				break;
			case JobFileIlluminantEnum.LEDB5:
				retVal = SensorIlluminantEnum.LEDB5;
				break;
			case JobFileIlluminantEnum.LEDBH1:
				retVal = SensorIlluminantEnum.LEDBH1;
				break;
			case JobFileIlluminantEnum.LEDRGB1:
				retVal = SensorIlluminantEnum.LEDRGB1;
				break;
			case JobFileIlluminantEnum.LEDV1:
				retVal = SensorIlluminantEnum.LEDV1;
				break;
			case JobFileIlluminantEnum.LEDV2:
				retVal = SensorIlluminantEnum.LEDV2;
				break;
			case JobFileIlluminantEnum.USER2:
				retVal = SensorIlluminantEnum.USER2;
				break;
			case JobFileIlluminantEnum.USER3:
				retVal = SensorIlluminantEnum.USER3;
				break;
			default:
				retVal = SensorIlluminantEnum.None;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Reverse of ConvertFileToSensorIlluminant over the same 26 names, so any value in that
		/// set survives a write and read unchanged. Anything else is written as None.
		/// </summary>
		public static JobFileIlluminantEnum ConvertSensorToFileIlluminant(SensorIlluminantEnum ill)
		{
			JobFileIlluminantEnum retVal;
			switch(ill)
			{
			case SensorIlluminantEnum.None:
				retVal = JobFileIlluminantEnum.None;
				break;
			case SensorIlluminantEnum.A:
				retVal = JobFileIlluminantEnum.A;
				break;
			case SensorIlluminantEnum.C:
				retVal = JobFileIlluminantEnum.C;
				break;
			case SensorIlluminantEnum.D50:
				retVal = JobFileIlluminantEnum.D50;
				break;
			case SensorIlluminantEnum.D65:
				retVal = JobFileIlluminantEnum.D65;
				break;
			case SensorIlluminantEnum.ID50:
				retVal = JobFileIlluminantEnum.ID50;
				break;
			case SensorIlluminantEnum.ID65:
				retVal = JobFileIlluminantEnum.ID65;
				break;
			case SensorIlluminantEnum.F2:
				retVal = JobFileIlluminantEnum.F2;
				break;
			case SensorIlluminantEnum.F6:
				retVal = JobFileIlluminantEnum.F6;
				break;
			case SensorIlluminantEnum.F7:
				retVal = JobFileIlluminantEnum.F7;
				break;
			case SensorIlluminantEnum.F8:
				retVal = JobFileIlluminantEnum.F8;
				break;
			case SensorIlluminantEnum.F10:
				retVal = JobFileIlluminantEnum.F10;
				break;
			case SensorIlluminantEnum.F11:
				retVal = JobFileIlluminantEnum.F11;
				break;
			case SensorIlluminantEnum.F12:
				retVal = JobFileIlluminantEnum.F12;
				break;
			case SensorIlluminantEnum.USER1:
				retVal = JobFileIlluminantEnum.USER1;
				break;
			case SensorIlluminantEnum.LEDB1:
				retVal = JobFileIlluminantEnum.LEDB1;
				break;
			case SensorIlluminantEnum.LEDB2:
				retVal = JobFileIlluminantEnum.LEDB2;
				break;
			case SensorIlluminantEnum.LEDB3:
				retVal = JobFileIlluminantEnum.LEDB3;
				break;
			case SensorIlluminantEnum.LEDB4:
				retVal = JobFileIlluminantEnum.LEDB4;
				break;
			case SensorIlluminantEnum.LEDB5:
				retVal = JobFileIlluminantEnum.LEDB5;
				break;
			case SensorIlluminantEnum.LEDBH1:
				retVal = JobFileIlluminantEnum.LEDBH1;
				break;
			case SensorIlluminantEnum.LEDRGB1:
				retVal = JobFileIlluminantEnum.LEDRGB1;
				break;
			case SensorIlluminantEnum.LEDV1:
				retVal = JobFileIlluminantEnum.LEDV1;
				break;
			case SensorIlluminantEnum.LEDV2:
				retVal = JobFileIlluminantEnum.LEDV2;
				break;
			case SensorIlluminantEnum.USER2:
				retVal = JobFileIlluminantEnum.USER2;
				break;
			case SensorIlluminantEnum.USER3:
				retVal = JobFileIlluminantEnum.USER3;
				break;
			default:
				retVal = JobFileIlluminantEnum.None;
				break;
			}
			return retVal;
		}
		public static CM17dConst.CM17dMeasurementModeEnum ConvertFileToSensorMeasurementModeTarget(JobFileTargetMeasurementModeEnum fileMeasurementMode)
		{
			CM17dConst.CM17dMeasurementModeEnum retVal;
			if (fileMeasurementMode == JobFileTargetMeasurementModeEnum.COLOR_ONLY)
			{
				retVal = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
			}
			else
			{
				retVal = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
			}
			return retVal;
		}
		public static JobFileTargetMeasurementModeEnum ConvertSensorToFileMeasurementModeTarget(CM17dConst.CM17dMeasurementModeEnum measurementMode)
		{
			JobFileTargetMeasurementModeEnum retVal;
			if (measurementMode == CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY)
			{
				retVal = JobFileTargetMeasurementModeEnum.COLOR_ONLY;
			}
			else
			{
				retVal = JobFileTargetMeasurementModeEnum.COLOR_ONLY;
			}
			return retVal;
		}
		/// <summary>
		/// Same mapping as ConvertFileToSensorSpecularComponent, but it reads the target-record
		/// enum. Unlisted values again give SCI.
		/// </summary>
		public static CM17dConst.CM17dSpecularComponentEnum ConvertFileToSensorSpecularComponentTarget(JobFileTargetSpecularComponentEnum fileSpecularComponent)
		{
			CM17dConst.CM17dSpecularComponentEnum retVal;
			switch(fileSpecularComponent)
			{
			case JobFileTargetSpecularComponentEnum.SCI:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI;
				break;
			case JobFileTargetSpecularComponentEnum.SCE:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCE;
				break;
			case JobFileTargetSpecularComponentEnum.SCI_SCE:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI_SCE;
				break;
			default:
				retVal = CM17dConst.CM17dSpecularComponentEnum.SCI;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Target-record counterpart of ConvertSensorToFileSpecularComponent: the three named
		/// values map by name and anything else becomes SCI.
		/// </summary>
		public static JobFileTargetSpecularComponentEnum ConvertSensorToFileSpecularComponentTarget(CM17dConst.CM17dSpecularComponentEnum specularComponent)
		{
			JobFileTargetSpecularComponentEnum retVal;
			switch(specularComponent)
			{
			case CM17dConst.CM17dSpecularComponentEnum.SCI:
				retVal = JobFileTargetSpecularComponentEnum.SCI;
				break;
			case CM17dConst.CM17dSpecularComponentEnum.SCE:
				retVal = JobFileTargetSpecularComponentEnum.SCE;
				break;
			case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
				retVal = JobFileTargetSpecularComponentEnum.SCI_SCE;
				break;
			default:
				retVal = JobFileTargetSpecularComponentEnum.SCI;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Target-record version of the area mapping. MAV and SAV map by name and any other value
		/// becomes MAV.
		/// </summary>
		public static CM17dConst.CM17dMeasurementAreaEnum ConvertFileToSensorMeasurementAreaTarget(JobFileTargetMeasurementAreaEnum fileMeasurementArea)
		{
			CM17dConst.CM17dMeasurementAreaEnum retVal;
			switch(fileMeasurementArea)
			{
			case JobFileTargetMeasurementAreaEnum.MAV:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.MAV;
				break;
			case JobFileTargetMeasurementAreaEnum.SAV:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.SAV;
				break;
			default:
				retVal = CM17dConst.CM17dMeasurementAreaEnum.MAV;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Writes MAV or SAV for the target record and falls back to MAV for any other sensor
		/// value.
		/// </summary>
		public static JobFileTargetMeasurementAreaEnum ConvertSensorToFileMeasurementAreaTarget(CM17dConst.CM17dMeasurementAreaEnum measurementArea)
		{
			JobFileTargetMeasurementAreaEnum retVal;
			switch(measurementArea)
			{
			case CM17dConst.CM17dMeasurementAreaEnum.MAV:
				retVal = JobFileTargetMeasurementAreaEnum.MAV;
				break;
			case CM17dConst.CM17dMeasurementAreaEnum.SAV:
				retVal = JobFileTargetMeasurementAreaEnum.SAV;
				break;
			default:
				retVal = JobFileTargetMeasurementAreaEnum.MAV;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Takes ObserverEnum rather than SensorObserverEnum. Deg2 gives OBS_02 and every other
		/// value gives OBS_10.
		/// </summary>
		public static JobFileTargetObserverEnum ConvertSensorToFileObserverTarget(ObserverEnum obs)
		{
			if(!(obs == ObserverEnum.Deg2))
			{
				return JobFileTargetObserverEnum.OBS_10;
			}
			return JobFileTargetObserverEnum.OBS_02;
		}
		/// <summary>
		/// Maps 24 named IlluminantEnum values to the ILL_-prefixed target codes, with USER going
		/// to ILL_USER01. Any value not named in the switch is written as ILL_NONE, so an unmatched
		/// illuminant is silently stored as none.
		/// </summary>
		public static JobFileTargetIlluminantEnum ConvertSensorToFileIlluminantTarget(IlluminantEnum ill)
		{
			JobFileTargetIlluminantEnum retVal;
			switch(ill)
			{
			case IlluminantEnum.NONE:
				retVal = JobFileTargetIlluminantEnum.ILL_NONE;
				break;
			case IlluminantEnum.A:
				retVal = JobFileTargetIlluminantEnum.ILL_A;
				break;
			case IlluminantEnum.C:
				retVal = JobFileTargetIlluminantEnum.ILL_C;
				break;
			case IlluminantEnum.D50:
				retVal = JobFileTargetIlluminantEnum.ILL_D50;
				break;
			case IlluminantEnum.D65:
				retVal = JobFileTargetIlluminantEnum.ILL_D65;
				break;
			case IlluminantEnum.F2:
				retVal = JobFileTargetIlluminantEnum.ILL_F2;
				break;
			case IlluminantEnum.F6:
				retVal = JobFileTargetIlluminantEnum.ILL_F6;
				break;
			case IlluminantEnum.F7:
				retVal = JobFileTargetIlluminantEnum.ILL_F7;
				break;
			case IlluminantEnum.F8:
				retVal = JobFileTargetIlluminantEnum.ILL_F8;
				break;
			case IlluminantEnum.F10:
				retVal = JobFileTargetIlluminantEnum.ILL_F10;
				break;
			case IlluminantEnum.F11:
				retVal = JobFileTargetIlluminantEnum.ILL_F11;
				break;
			case IlluminantEnum.F12:
				retVal = JobFileTargetIlluminantEnum.ILL_F12;
				break;
			case IlluminantEnum.ID50:
				retVal = JobFileTargetIlluminantEnum.ILL_ID50;
				break;
			case IlluminantEnum.ID65:
				retVal = JobFileTargetIlluminantEnum.ILL_ID65;
				break;
			case IlluminantEnum.USER:
				retVal = JobFileTargetIlluminantEnum.ILL_USER01;
				break;
			case IlluminantEnum.LEDB1:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDB1;
				break;
			case IlluminantEnum.LEDB2:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDB2;
				break;
			case IlluminantEnum.LEDB3:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDB3;
				break;
			case IlluminantEnum.LEDB4:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDB4;
				break;
			case IlluminantEnum.LEDB5:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDB5;
				break;
			case IlluminantEnum.LEDBH1:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDBH1;
				break;
			case IlluminantEnum.LEDRGB1:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDRGB1;
				break;
			case IlluminantEnum.LEDV1:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDV1;
				break;
			case IlluminantEnum.LEDV2:
				retVal = JobFileTargetIlluminantEnum.ILL_LEDV2;
				break;
			default:
				retVal = JobFileTargetIlluminantEnum.ILL_NONE;
				break;
			}
			return retVal;
		}
		/// <summary>
		/// Pack = 1 places the fields back to back with no padding, so the marshaled header is 4 +
		/// 10 + 21 + 1 + 1 + 2 + 10 + 2 + 16 = 67 bytes. Resizing any array here shifts every field
		/// after it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct FILE_JOBINFO_HEADER
		{
			/// <summary>
			/// As the first field in sequential layout it occupies bytes 0 to 3, ahead of every
			/// size-dependent field.
			/// </summary>
			public int fileFormatVersion;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_VARIATION_CODE)]
			public byte[] variationCode;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
			public byte[] jobName;
			public byte loopEnable;
			public byte dataProtect;
			/// <summary>
			/// With Pack = 1 this ushort starts at odd offset 37, straight after the two flag
			/// bytes. targetCount follows at offset 49 and jobId at 51, both also ushort-limited or
			/// fixed in size.
			/// </summary>
			public ushort stepNum;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = FILE_JOB_CONST_CM17D_TOTALIMAGE_NUM)]
			public byte[] imageSettings;
			public ushort targetCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
			public byte[] jobId;
		}
		/// <summary>
		/// Has no StructLayout attribute, so it uses the default sequential layout and packing of a
		/// C# struct. Its marshaled size is dominated by the 30720-int colorData array.
		/// </summary>
		public struct FILE_JOBINFO_IMAGE
		{
			public ushort imageNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
			public byte[] imageName;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_IMAGE_DATA)]
			public int[] colorData;
		}
		/// <summary>
		/// Keeps stepNumber, imageNumber and targetNumber as ushort. Mode, specular component, area
		/// and the two observer and illuminant pairs are single bytes, each able to hold only 0 to
		/// 255.
		/// </summary>
		public struct FILE_JOBINFO_STEP
		{
			public ushort stepNumber;
			public byte stepType;
			public byte previousButton;
			public byte nextButton;
			public ushort imageNumber;
			public byte measurementMode;
			public byte specularComponent;
			public byte uv;
			public byte measurementArea;
			public byte manualMeasNumber;
			public byte autoMeasNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 401)]
			public byte[] comment;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
			public byte[] measurementName;
			public byte obs1;
			public byte ill1;
			public byte obs2;
			public byte ill2;
			/// <summary>
			/// SIZE_JOB_INDEX counts shorts here, so customs takes 7 * 2 = 14 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_JOB_INDEX)]
			public short[] customs;
			public ushort targetNumber;
		}
		/// <summary>
		/// A target record is one FILE_JOB_TARGET_PROPERTY followed by SIZE_GROUP (2) tolerance
		/// blocks. Each block has 94 FILE_JOB_TOLERANCE_DATA entries and 11 parametric doubles.
		/// </summary>
		public struct FILE_JOB_TARGET
		{
			public JobFileFormat.FILE_JOB_TARGET_PROPERTY property;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_GROUP)]
			public JobFileFormat.FILE_JOB_TOLERANCE_INFO[] tolerances;
		}
		/// <summary>
		/// Holds target settings as single bytes, the measurement date and time as six separate
		/// ushort fields from year down to second, and two fixed arrays of doubles.
		/// </summary>
		public struct FILE_JOB_TARGET_PROPERTY
		{
			public ushort targetNumber;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
			public byte[] targetName;
			public byte targetMeasurementType;
			public byte targetMeasurementMode;
			public byte targetSpecularComponent;
			public byte targetUv;
			public byte targetMeasurementArea;
			public byte targetIsOpacity;
			public byte targetInputAttr;
			public byte targetObs1;
			public byte targetIll1;
			public byte targetObs2;
			public byte targetIll2;
			public byte targetOutput;
			public ushort targetDataCount;
			public ushort shortWave;
			public ushort longWave;
			public ushort pitch;
			public ushort measurementYear;
			public ushort measurementMonth;
			public ushort measurementDay;
			public ushort measurementHour;
			public ushort measurementMinute;
			public ushort measurementSecond;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_UUID)]
			public byte[] uuid;
			/// <summary>
			/// ByValArray fixes each of targetMeasData1 and targetMeasData2 at 39 doubles, 312
			/// bytes apiece, in the marshaled record.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_MEAS_DATA)]
			public double[] targetMeasData1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_MEAS_DATA)]
			public double[] targetMeasData2;
			public double targetGuValue;
			public short warningLevel;
		}
		/// <summary>
		/// One bound pair in which each limit has its own enable byte, so an upper limit can be
		/// active while the lower one is off, or the reverse.
		/// </summary>
		public struct FILE_JOB_TOLERANCE_DATA
		{
			public byte upperEnable;
			public short upperValue;
			public byte lowerEnable;
			public short lowerValue;
		}
		/// <summary>
		/// Per-group tolerance block: the two V100 arrays come first, then 11 parametric doubles
		/// (two for CMC and three each for DE94, DE00 and DE94Sp), then the Ganz, KsStrength,
		/// StainTest and FCM2 arrays.
		/// </summary>
		public struct FILE_JOB_TOLERANCE_INFO
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_100_ILL1)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataV100Ill1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_100_ILL2)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataV100Ill2;
			public double parametricCMC_l;
			public double parametricCMC_c;
			public double parametricDE94_l;
			public double parametricDE94_c;
			public double parametricDE94_h;
			public double parametricDE00_l;
			public double parametricDE00_c;
			public double parametricDE00_h;
			public double parametricDE94Sp_l;
			public double parametricDE94Sp_c;
			public double parametricDE94Sp_h;
			/// <summary>
			/// The two Ganz arrays sit together as an Ill1 and Ill2 pair. This differs from the
			/// arrays after them, so the field order here cannot be regrouped without changing the
			/// layout.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_GANZ)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataGanzIll1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_GANZ)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataGanzIll2;
			/// <summary>
			/// From here the three Ill1 arrays precede the three Ill2 arrays. Sequential layout
			/// writes fields in declaration order, so swapping any two of them moves data to other
			/// offsets.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_KS_STRENGTH)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataKsStrengthIll1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_STAIN_TEST)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataStainTestIll1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_FMC2)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataFCM2Ill1;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_KS_STRENGTH)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataKsStrengthIll2;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_STAIN_TEST)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataStainTestIll2;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = SIZE_TOLERANCE_DATA_FMC2)]
			public JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDataFCM2Ill2;
		}
	}
}
