/*
 * Reads a binary job file from disk, parses it with one of two byte layouts chosen by its format
 * version, checks the parsed header, steps, images and targets, and turns them into a JobInfo with
 * images, targets and steps. ImportJobFile is the entry point; it stores the instrument SensorInfo
 * and an allowed-character regex pattern in fields that later validation and target building read,
 * so it must run before any other step. The readers fill plain structures straight from a
 * BinaryReader in file order, so the order and width of each read must match the file byte for
 * byte. Subclasses supply the instrument and firmware checks, operation-step checks,
 * measurement-condition creation, custom-index mapping and SDK target properties. Each target's
 * tolerances are fed through a builder, keyed by observer, illuminant and tolerance type, into a
 * BankToleranceCollection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Extension;
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
	/// <summary>
	/// Base for job file importers. Subclasses implement the abstract hooks, and the shared
	/// parsing, validation and object building stay here.
	/// </summary>
	public abstract class AbstractJobFileImport
	{
		/// <summary>
		/// Pairs the target number stored in the file with the Target built from it, so
		/// CreateOperationStep can find a step's related target by number.
		/// </summary>
		protected struct TargetInfo
		{
			public int targetNum;

			public Target target;
		}

		protected const int OUT_OF_GLOSSRANGE = 64;

		/// <summary>
		/// Five zeros. The same array instance is passed as the target group list to every
		/// JobStepOperation this importer creates.
		/// </summary>
		protected readonly int[] EmptyTargetGroupList = new int[5];

		protected const string VARIATION_CODE_17d = "100";

		protected const string VARIATION_CODE_16d = "200";

		/// <summary>
		/// ValidateHeader accepts only these two strings, after ConvertByteArrayToString has cut
		/// the variation code at its first zero byte.
		/// </summary>
		protected readonly List<string> CanSetVariationCodes = new List<string> { "100", "200" };

		protected const byte DEFAULT_TOLERANCE_ENABLE = 0;

		/// <summary>
		/// The 100 and -100 pair here matches the defaults that SetDefaultToleranceData writes and
		/// that IsChangeFromDefaultTolerance compares against.
		/// </summary>
		protected const short DEFAULT_UPPERLOWER_UPPER_TOLERANCE_VALUE = 100;

		protected const short DEFAULT_UPPERLOWER_LOWER_TOLERANCE_VALUE = -100;

		protected const short DEFAULT_NORM_UPPER_TOLERANCE_VALUE = 100;

		protected const short DEFAULT_NORM_LOWER_TOLERANCE_VALUE = 0;

		protected const byte DISABLE = 0;

		protected const byte ENABLE = 1;

		/// <summary>
		/// Both enables are 0, so this entry never turns IsToleranceEnableOn true by itself. It
		/// fills the Ill2 slots of items that have no Ill2 data.
		/// </summary>
		private readonly JobFileFormat.FILE_JOB_TOLERANCE_DATA EMPTY_TOLERANCE_DATA = new JobFileFormat.FILE_JOB_TOLERANCE_DATA
		{
			upperEnable = 0,
			lowerEnable = 0,
			upperValue = 100,
			lowerValue = -100
		};

		/// <summary>
		/// The four coefficient sets, in the order SetParametricCoefficient sends them to the
		/// builder for each usable tolerance type.
		/// </summary>
		private readonly _CMMISDK_ParametricId[] _parametricIds = new _CMMISDK_ParametricId[4]
		{
			_CMMISDK_ParametricId.PARAMETRIC_ID_CMC,
			_CMMISDK_ParametricId.PARAMETRIC_ID_DE00,
			_CMMISDK_ParametricId.PARAMETRIC_ID_DE94,
			_CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP
		};

		/// <summary>
		/// Matched by position: the n-th id labels the n-th entry of toleranceDataV100Ill1 in
		/// SetToleranceData, so this order must follow the file's entry order. It holds 38 ids, and
		/// SetToleranceData throws if the data array is shorter.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_V100Ill1_INFOS = new List<_CMMISDK_ToleranceId>
		{
			_CMMISDK_ToleranceId.TOLERANCE_ID_L,
			_CMMISDK_ToleranceId.TOLERANCE_ID_A,
			_CMMISDK_ToleranceId.TOLERANCE_ID_B,
			_CMMISDK_ToleranceId.TOLERANCE_ID_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_H,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HL,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HA,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HB,
			_CMMISDK_ToleranceId.TOLERANCE_ID_X,
			_CMMISDK_ToleranceId.TOLERANCE_ID_Y,
			_CMMISDK_ToleranceId.TOLERANCE_ID_Z,
			_CMMISDK_ToleranceId.TOLERANCE_ID_SX,
			_CMMISDK_ToleranceId.TOLERANCE_ID_SY,
			_CMMISDK_ToleranceId.TOLERANCE_ID_WI_E,
			_CMMISDK_ToleranceId.TOLERANCE_ID_WI_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_YI_E,
			_CMMISDK_ToleranceId.TOLERANCE_ID_YI_D,
			_CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO,
			_CMMISDK_ToleranceId.TOLERANCE_ID_GU,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MI,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE,
			_CMMISDK_ToleranceId.TOLERANCE_ID_CMC,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE94,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE00,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEH,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175,
			_CMMISDK_ToleranceId.TOLERANCE_ID_FF,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE99O,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X
		};

		/// <summary>
		/// The same ids as the Ill1 list without B_ISO and GU, 36 in all. They label
		/// toleranceDataV100Ill2 by position.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_V100Ill2_INFOS = new List<_CMMISDK_ToleranceId>
		{
			_CMMISDK_ToleranceId.TOLERANCE_ID_L,
			_CMMISDK_ToleranceId.TOLERANCE_ID_A,
			_CMMISDK_ToleranceId.TOLERANCE_ID_B,
			_CMMISDK_ToleranceId.TOLERANCE_ID_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_H,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HL,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HA,
			_CMMISDK_ToleranceId.TOLERANCE_ID_HB,
			_CMMISDK_ToleranceId.TOLERANCE_ID_X,
			_CMMISDK_ToleranceId.TOLERANCE_ID_Y,
			_CMMISDK_ToleranceId.TOLERANCE_ID_Z,
			_CMMISDK_ToleranceId.TOLERANCE_ID_SX,
			_CMMISDK_ToleranceId.TOLERANCE_ID_SY,
			_CMMISDK_ToleranceId.TOLERANCE_ID_WI_E,
			_CMMISDK_ToleranceId.TOLERANCE_ID_WI_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_TINT_C,
			_CMMISDK_ToleranceId.TOLERANCE_ID_YI_E,
			_CMMISDK_ToleranceId.TOLERANCE_ID_YI_D,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MI,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE,
			_CMMISDK_ToleranceId.TOLERANCE_ID_CMC,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE94,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE00,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEH,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEP_DIN6175,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEC_DIN6175,
			_CMMISDK_ToleranceId.TOLERANCE_ID_FF,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DE99O,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEC_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MDEC_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DECM_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEP_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_MDEP_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DEPM_AUDI2000,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ,
			_CMMISDK_ToleranceId.TOLERANCE_ID_DSTRENGTH_X
		};

		/// <summary>
		/// Two ids, matching the two-entry Ganz arrays that both readers allocate.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_GANZ_INFOS = new List<_CMMISDK_ToleranceId>
		{
			_CMMISDK_ToleranceId.TOLERANCE_ID_WI_G,
			_CMMISDK_ToleranceId.TOLERANCE_ID_TINT_G
		};

		/// <summary>
		/// Three ids, matching the three-entry KsStrength arrays.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_KSSTRENGTH_INFOS = new List<_CMMISDK_ToleranceId>
		{
			_CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_DE,
			_CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_MAX,
			_CMMISDK_ToleranceId.TOLERANCE_ID_KSSTRENGTH_APPARENT
		};

		/// <summary>
		/// One id, matching the one-entry stain test arrays.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_STAINTEST_INFOS = new List<_CMMISDK_ToleranceId> { _CMMISDK_ToleranceId.TOLERANCE_ID_STAIN_TEST };

		/// <summary>
		/// Four ids, matching the four-entry FCM2 arrays. For older NX files the first of these
		/// gets a default lower value of 0 instead of -100.
		/// </summary>
		private static readonly List<_CMMISDK_ToleranceId> TOLERANCE_FCM2_INFOS = new List<_CMMISDK_ToleranceId>
		{
			_CMMISDK_ToleranceId.TOLERANCE_ID_FMC2,
			_CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DL,
			_CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCRG,
			_CMMISDK_ToleranceId.TOLERANCE_ID_FMC2_DCYB
		};

		/// <summary>
		/// Candidate types, filtered per target by GetUsableToleranceTypes. SPEC comes before SCE,
		/// and that order fixes which tolerances[] entry each type reads.
		/// </summary>
		private readonly IEnumerable<_CMMISDK_ToleranceType> _usableToleranceTypes = new List<_CMMISDK_ToleranceType>
		{
			_CMMISDK_ToleranceType.TOLETYPE_SPEC,
			_CMMISDK_ToleranceType.TOLETYPE_SCE
		};

		/// <summary>
		/// Set by ImportJobFile. The firmware check reads its firmware version, and
		/// CreateFileSensorInfo copies its wavelength range.
		/// </summary>
		private SensorInfo _instrumentSensorInfo;

		/// <summary>
		/// Built from usableCharactors inside a character class with + and anchors. The characters
		/// are inserted as given, so regex metacharacters among them keep their class meaning.
		/// </summary>
		private string _textPattern;

		/// <summary>
		/// Called by ValidateJobFileData after the header checks pass and before any step is
		/// checked. It receives the lists as parsed.
		/// </summary>
		protected abstract void ValidateDifferentInstrument(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList, in List<JobFileFormat.FILE_JOB_TARGET> targetList);

		/// <summary>
		/// Called right after ValidateDifferentInstrument with the same parsed data.
		/// </summary>
		protected abstract void ValidateDifferentFirmware(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList, in List<JobFileFormat.FILE_JOB_TARGET> targetList);

		/// <summary>
		/// Called from ValidateStep once for each step whose stepType is 0, after the checks shared
		/// by all steps.
		/// </summary>
		protected abstract void ValidateOperationStep(in JobFileFormat.FILE_JOBINFO_HEADER header, JobFileFormat.FILE_JOBINFO_STEP step);

		/// <summary>
		/// Called once per target and per operation step with isResult false, and per result step
		/// with isResult true and a fixed mode and area.
		/// </summary>
		protected abstract IMeasurementCondition CreateMeasurementCondition(bool isResult, CM17dConst.CM17dMeasurementModeEnum measurementMode, CM17dConst.CM17dMeasurementAreaEnum measurementArea, CM17dConst.CM17dSpecularComponentEnum specularComponent);

		/// <summary>
		/// Called seven times for each result step, once per custom slot, with the trimmed
		/// variation code string.
		/// </summary>
		protected abstract SensorCustomIndexEnum ConvertFileToSensorCustomIndex(string variationCode, short item);

		/// <summary>
		/// Called once per target from CreateMeasuredData. The result goes to the measured-data
		/// creator together with the property data list.
		/// </summary>
		protected abstract CMMISDK_TargetPropertyAll CreateTargetPropertyAll(JobFileFormat.FILE_JOB_TARGET_PROPERTY property);

		/// <summary>
		/// Entry point. loadJobInfo is changed through its properties and lists rather than
		/// replaced, so anything already in its ImageList or StepList stays and new entries are
		/// appended. isProtectedTarget is written only when the whole import succeeds.
		/// </summary>
		public void ImportJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo loadJobInfo, ref bool isProtectedTarget)
		{
			// Only the concrete SensorInfo type is accepted. Any other ISensorInfo implementation,
			// or null, throws before the path is even looked at.
			_instrumentSensorInfo = info as SensorInfo;
			if (_instrumentSensorInfo == null)
			{
				throw new WelrevelApplicationException("010501004", filePath);
			}
			// Rebuilt on every import, so the allowed characters of the latest call apply to all
			// later name checks.
			_textPattern = $"^[{usableCharactors}]+$";
			if (string.IsNullOrEmpty(filePath))
			{
				throw new WelrevelApplicationException("010501004", filePath);
			}
			// GetByteData already throws for a zero-length file. This check also covers a null
			// result.
			byte[] byteData = GetByteData(filePath);
			if (byteData == null || byteData.Length == 0)
			{
				throw new FileContentIsEmptyApplicationException("010501013", filePath);
			}
			SetJobInfoData(filePath, in byteData, sensorObserverIlluminants, userIlluminantInfoDocumentData, ref loadJobInfo, ref isProtectedTarget);
		}

		/// <summary>
		/// True from format version 3000004 on. Example: 3000003 gives false, so an NX header gets
		/// a new random job id and the NX readers take their older branches.
		/// </summary>
		protected bool IsFileOutJobId(int fileFormatVersion)
		{
			return fileFormatVersion >= 3000004;
		}

		/// <summary>
		/// True from 3000000 on. Only then do NX tolerance records carry Ganz entries; older files
		/// get defaults.
		/// </summary>
		protected bool IsFileOutGanz(int fileFormatVersion)
		{
			return fileFormatVersion >= 3000000;
		}

		/// <summary>
		/// Strictly above 3000004. Since SetJobInfoData rejects anything above 3000005, only
		/// version 3000005 reaches the newer readers.
		/// </summary>
		protected bool IsExportFileWithWelrevel(int fileFormatVersion)
		{
			return fileFormatVersion > 3000004;
		}

		/// <summary>
		/// Null or too long gives false. An empty string returns true before the regex runs,
		/// because the pattern's + needs at least one character and would reject it. Otherwise
		/// every character must be in the allowed set.
		/// </summary>
		protected bool ValidateString(string text, int textMaxLength)
		{
			if (text == null || text.Length > textMaxLength)
			{
				return false;
			}
			if (string.IsNullOrEmpty(text))
			{
				return true;
			}
			return new Regex(_textPattern).IsMatch(text);
		}

		/// <summary>
		/// Copies bytes up to the first zero, leaves the rest zero, then drops the zeros and
		/// decodes as ASCII. Example: 41 42 00 43 gives "AB", because the 43 after the terminator
		/// is never copied. Null or all-zero input gives an empty string, and bytes above 127
		/// decode to '?'.
		/// </summary>
		protected string ConvertByteArrayToString(byte[] strArray)
		{
			if (strArray != null && strArray.Any((byte b) => b != 0))
			{
				byte[] leadingBytes = Enumerable.Repeat((byte)0, strArray.Length).ToArray();
				for (int i = 0; i < strArray.Length && strArray[i] != 0; i++)
				{
					leadingBytes[i] = strArray[i];
				}
				return Encoding.ASCII.GetString((from b in leadingBytes
					where b != 0
					select b).ToArray());
			}
			return string.Empty;
		}

		/// <summary>
		/// Under the usual CompareTo convention, nothing is checked when the instrument firmware is
		/// 1.20.0 or newer, or when the file is older than 3000004. Otherwise every operation step
		/// (stepType 0) must have a target number from 1 to TARGET_NUMBER_MAX.
		/// </summary>
		protected void IsLoadableDifferentFirmwareFrom120(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList)
		{
			if (new DeviceFirmwareVersion(1, 20, 0).CompareTo(_instrumentSensorInfo.FirmwareVersion) <= 0)
			{
				return;
			}
			if (!IsFileOutJobId(header.fileFormatVersion))
			{
				return;
			}
			foreach (JobFileFormat.FILE_JOBINFO_STEP step in stepList)
			{
				if (step.stepType == 0 && (step.targetNumber == 0 || step.targetNumber > JobFileFormat.TARGET_NUMBER_MAX))
				{
					throw new WelrevelApplicationException("010501050", "");
				}
			}
		}

		/// <summary>
		/// Opens the file, rejects it when it is empty, and returns its bytes. Empty is detected by
		/// Length equal to Position on a freshly opened stream, whose position is 0.
		/// </summary>
		private byte[] GetByteData(string filePath)
		{
			byte[] fileBytes = null;
			try
			{
				using (FileStream fileStream = File.OpenRead(filePath))
				{
					if (fileStream.Length == fileStream.Position)
					{
						throw new FileContentIsEmptyApplicationException("010501013", filePath);
					}
					fileBytes = new byte[fileStream.Length];
					fileStream.Read(fileBytes, 0, fileBytes.Length);
				}
				return fileBytes;
			}
			catch (WelrevelApplicationException ex)
			{
				throw ex;
			}
			catch (FileNotFoundException)
			{
				throw new OpenFileNotFoundApplicationException("010501003", filePath);
			}
			catch (PathTooLongException)
			{
				throw new WelrevelApplicationException("010501004", filePath);
			}
			catch (UnauthorizedAccessException)
			{
				throw new WelrevelApplicationException("010501004", filePath);
			}
			catch (IOException)
			{
				throw new FileLockApplicationException("010501002", filePath);
			}
		}

		/// <summary>
		/// Parses, then validates, then builds, then sets the protect flag. When validation fails,
		/// loadJobInfo is untouched; when building fails partway, the images or steps added so far
		/// stay in it.
		/// </summary>
		private void SetJobInfoData(string filePath, in byte[] readByteData, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo loadJobInfo, ref bool isProtectedTarget)
		{
			// Every WelrevelApplicationException raised inside is rethrown as a plain
			// WelrevelApplicationException made from its Message and the file path. The listed
			// system exceptions, including end-of-stream from a truncated file, all map to one
			// code.
			try
			{
				List<JobFileFormat.FILE_JOBINFO_STEP> stepList = new List<JobFileFormat.FILE_JOBINFO_STEP>();
				List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList = new List<JobFileFormat.FILE_JOBINFO_IMAGE>();
				List<JobFileFormat.FILE_JOB_TARGET> targetList = new List<JobFileFormat.FILE_JOB_TARGET>();
				JobFileFormat.FILE_JOBINFO_HEADER header;
				using (MemoryStream jobFile = new MemoryStream(readByteData))
				{
					// BinaryReader always reads numbers little-endian. The Unicode encoding would
					// only matter for char or string reads, and none are used here.
					using (BinaryReader binaryReader = new BinaryReader(jobFile, Encoding.Unicode))
					{
						// The first four bytes are the format version. They decide the layout of
						// everything that follows.
						ReadJobFileFormatVersion(binaryReader, out header);
						// Versions above 3000005 are rejected. Versions above 3000004 use the
						// newer layout, and everything up to 3000004 goes through the NX readers.
						// A change to either boundary must keep IsExportFileWithWelrevel in step.
						if (header.fileFormatVersion > 3000005)
						{
							throw new WelrevelApplicationException("010501016", "");
						}
						if (IsExportFileWithWelrevel(header.fileFormatVersion))
						{
							ReadJobFile(binaryReader, ref header, ref stepList, ref imageList, ref targetList);
						}
						else
						{
							ReadNXJobFile(binaryReader, ref header, ref stepList, ref imageList, ref targetList);
						}
					}
				}
				// Runs only on fully parsed data, so no partly read structure is ever checked.
				ValidateJobFileData(in header, in stepList, in imageList, in targetList, userIlluminantInfoDocumentData);
				CreateJobInfo(in header, in stepList, in imageList, in targetList, sensorObserverIlluminants, userIlluminantInfoDocumentData, ref loadJobInfo);
				// ValidateHeader has already limited dataProtect to 0 or 1.
				isProtectedTarget = header.dataProtect == 1;
			}
			catch (WelrevelApplicationException ex)
			{
				throw new WelrevelApplicationException(ex.Message, filePath);
			}
			catch (Exception e) when (e is ArgumentException || e is ObjectDisposedException || e is EndOfStreamException || e is IOException)
			{
				throw new WelrevelApplicationException("010501004", filePath);
			}
		}

		/// <summary>
		/// Resets the header, so all other header fields start from their defaults until a layout
		/// reader fills them.
		/// </summary>
		private void ReadJobFileFormatVersion(BinaryReader binaryReader, out JobFileFormat.FILE_JOBINFO_HEADER header)
		{
			header = default(JobFileFormat.FILE_JOBINFO_HEADER);
			header.fileFormatVersion = binaryReader.ReadInt32();
		}

		/// <summary>
		/// Reads in a fixed order: header, stepNum steps, one image per flagged slot, then
		/// targetCount targets. The counts are used before they are validated, so a wrong count
		/// makes the reader run off the end of the data and fail with an end-of-stream error.
		/// </summary>
		private void ReadJobFile(BinaryReader jobFileDataReader, ref JobFileFormat.FILE_JOBINFO_HEADER header, ref List<JobFileFormat.FILE_JOBINFO_STEP> stepList, ref List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList, ref List<JobFileFormat.FILE_JOB_TARGET> targetList)
		{
			ReadJobFileHeader(jobFileDataReader, ref header);
			for (int i = 0; i < header.stepNum; i++)
			{
				ReadJobFileStep(jobFileDataReader, out var step);
				stepList.Add(step);
			}
			// Only a flag value of exactly 1 means an image record follows. Images are appended in
			// slot order, not in imageNumber order.
			for (int j = 0; j < 10; j++)
			{
				if (header.imageSettings[j] == 1)
				{
					ReadJobFileImage(jobFileDataReader, out var image);
					imageList.Add(image);
				}
			}
			for (int k = 0; k < header.targetCount; k++)
			{
				ReadTargetInfo(jobFileDataReader, in header, out var target);
				targetList.Add(target);
			}
		}

		/// <summary>
		/// 63 bytes after the version: 10 variation code, 21 name, loop flag, protect flag, 2-byte
		/// step count, 10 image flags, 2-byte target count and a 16-byte job id.
		/// </summary>
		private void ReadJobFileHeader(BinaryReader binaryReader, ref JobFileFormat.FILE_JOBINFO_HEADER header)
		{
			header.variationCode = binaryReader.ReadBytes(10);
			header.jobName = binaryReader.ReadBytes(21);
			header.loopEnable = binaryReader.ReadByte();
			header.dataProtect = binaryReader.ReadByte();
			header.stepNum = binaryReader.ReadUInt16();
			header.imageSettings = binaryReader.ReadBytes(10);
			header.targetCount = binaryReader.ReadUInt16();
			header.jobId = binaryReader.ReadBytes(16);
		}

		/// <summary>
		/// Each step takes 465 bytes: 7 bytes of number, type, buttons and image number, 6 one-byte
		/// settings, 401 comment, 31 name, 4 observer and illuminant bytes, 14 for seven custom
		/// shorts, and 2 for the target number.
		/// </summary>
		private void ReadJobFileStep(BinaryReader binaryReader, out JobFileFormat.FILE_JOBINFO_STEP step)
		{
			step = default(JobFileFormat.FILE_JOBINFO_STEP);
			step.stepNumber = binaryReader.ReadUInt16();
			step.stepType = binaryReader.ReadByte();
			step.previousButton = binaryReader.ReadByte();
			step.nextButton = binaryReader.ReadByte();
			step.imageNumber = binaryReader.ReadUInt16();
			step.measurementMode = binaryReader.ReadByte();
			step.specularComponent = binaryReader.ReadByte();
			step.uv = binaryReader.ReadByte();
			step.measurementArea = binaryReader.ReadByte();
			step.manualMeasNumber = binaryReader.ReadByte();
			step.autoMeasNumber = binaryReader.ReadByte();
			step.comment = binaryReader.ReadBytes(401);
			step.measurementName = binaryReader.ReadBytes(31);
			step.obs1 = binaryReader.ReadByte();
			step.ill1 = binaryReader.ReadByte();
			step.obs2 = binaryReader.ReadByte();
			step.ill2 = binaryReader.ReadByte();
			step.customs = new short[7];
			for (int i = 0; i < step.customs.Length; i++)
			{
				step.customs[i] = binaryReader.ReadInt16();
			}
			step.targetNumber = binaryReader.ReadUInt16();
		}

		/// <summary>
		/// The colors are stored already packed as 32-bit values, unlike the NX layout's 16-bit
		/// words. CreateBitmapData reads 128 × 240 entries, so SIZE_IMAGE_DATA must cover at least
		/// 30720.
		/// </summary>
		private void ReadJobFileImage(BinaryReader binaryReader, out JobFileFormat.FILE_JOBINFO_IMAGE image)
		{
			image = default(JobFileFormat.FILE_JOBINFO_IMAGE);
			image.imageNumber = binaryReader.ReadUInt16();
			image.imageName = binaryReader.ReadBytes(21);
			image.colorData = new int[JobFileFormat.SIZE_IMAGE_DATA];
			for (int i = 0; i < image.colorData.Length; i++)
			{
				image.colorData[i] = binaryReader.ReadInt32();
			}
		}

		/// <summary>
		/// A property block followed by exactly two tolerance blocks. Later, typeIndex 0 and 1 pick
		/// between the two.
		/// </summary>
		private void ReadTargetInfo(BinaryReader binaryReader, in JobFileFormat.FILE_JOBINFO_HEADER header, out JobFileFormat.FILE_JOB_TARGET target)
		{
			target = default(JobFileFormat.FILE_JOB_TARGET);
			target.property = default(JobFileFormat.FILE_JOB_TARGET_PROPERTY);
			target.tolerances = new JobFileFormat.FILE_JOB_TOLERANCE_INFO[2];
			ReadTargetProperty(binaryReader, ref target.property);
			for (int i = 0; i < 2; i++)
			{
				ReadTargetTolerane(binaryReader, in header, ref target.tolerances[i]);
			}
		}

		/// <summary>
		/// The uuid is read as raw bytes here, whereas the NX reader stores each uuid byte in a
		/// 16-bit word. Both measurement arrays hold SIZE_MEAS_DATA doubles.
		/// </summary>
		private void ReadTargetProperty(BinaryReader binaryReader, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY property)
		{
			property.targetNumber = binaryReader.ReadUInt16();
			property.targetName = binaryReader.ReadBytes(31);
			property.targetMeasurementType = binaryReader.ReadByte();
			property.targetMeasurementMode = binaryReader.ReadByte();
			property.targetSpecularComponent = binaryReader.ReadByte();
			property.targetUv = binaryReader.ReadByte();
			property.targetMeasurementArea = binaryReader.ReadByte();
			property.targetIsOpacity = binaryReader.ReadByte();
			property.targetInputAttr = binaryReader.ReadByte();
			property.targetObs1 = binaryReader.ReadByte();
			property.targetIll1 = binaryReader.ReadByte();
			property.targetObs2 = binaryReader.ReadByte();
			property.targetIll2 = binaryReader.ReadByte();
			property.targetOutput = binaryReader.ReadByte();
			property.targetDataCount = binaryReader.ReadUInt16();
			property.shortWave = binaryReader.ReadUInt16();
			property.longWave = binaryReader.ReadUInt16();
			property.pitch = binaryReader.ReadUInt16();
			property.measurementYear = binaryReader.ReadUInt16();
			property.measurementMonth = binaryReader.ReadUInt16();
			property.measurementDay = binaryReader.ReadUInt16();
			property.measurementHour = binaryReader.ReadUInt16();
			property.measurementMinute = binaryReader.ReadUInt16();
			property.measurementSecond = binaryReader.ReadUInt16();
			property.uuid = binaryReader.ReadBytes(JobFileFormat.SIZE_UUID);
			property.targetMeasData1 = new double[JobFileFormat.SIZE_MEAS_DATA];
			for (int i = 0; i < property.targetMeasData1.Length; i++)
			{
				property.targetMeasData1[i] = binaryReader.ReadDouble();
			}
			property.targetMeasData2 = new double[JobFileFormat.SIZE_MEAS_DATA];
			for (int j = 0; j < property.targetMeasData2.Length; j++)
			{
				property.targetMeasData2[j] = binaryReader.ReadDouble();
			}
			property.targetGuValue = binaryReader.ReadDouble();
			property.warningLevel = binaryReader.ReadInt16();
		}

		/// <summary>
		/// The groups have a fixed order: V100 Ill1, V100 Ill2, eleven parametric doubles, Ganz
		/// Ill1 then Ganz Ill2, then the Ill1 arrays of KsStrength, stain test and FCM2, and last
		/// the Ill2 arrays of those three. Ganz is grouped by illuminant pair but the last three
		/// are grouped by illuminant, so the reads cannot be merged into one loop.
		/// </summary>
		private void ReadTargetTolerane(BinaryReader binaryReader, in JobFileFormat.FILE_JOBINFO_HEADER header, ref JobFileFormat.FILE_JOB_TOLERANCE_INFO tolerance)
		{
			tolerance.toleranceDataV100Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1];
			for (int i = 0; i < JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1; i++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataV100Ill1[i]);
			}
			tolerance.toleranceDataV100Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL2];
			for (int j = 0; j < JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL2; j++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataV100Ill2[j]);
			}
			tolerance.parametricCMC_l = binaryReader.ReadDouble();
			tolerance.parametricCMC_c = binaryReader.ReadDouble();
			tolerance.parametricDE94_l = binaryReader.ReadDouble();
			tolerance.parametricDE94_c = binaryReader.ReadDouble();
			tolerance.parametricDE94_h = binaryReader.ReadDouble();
			tolerance.parametricDE00_l = binaryReader.ReadDouble();
			tolerance.parametricDE00_c = binaryReader.ReadDouble();
			tolerance.parametricDE00_h = binaryReader.ReadDouble();
			tolerance.parametricDE94Sp_l = binaryReader.ReadDouble();
			tolerance.parametricDE94Sp_c = binaryReader.ReadDouble();
			tolerance.parametricDE94Sp_h = binaryReader.ReadDouble();
			tolerance.toleranceDataGanzIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
			tolerance.toleranceDataGanzIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
			for (int k = 0; k < 2; k++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataGanzIll1[k]);
			}
			for (int l = 0; l < 2; l++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataGanzIll2[l]);
			}
			tolerance.toleranceDataKsStrengthIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[3];
			tolerance.toleranceDataKsStrengthIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[3];
			tolerance.toleranceDataStainTestIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
			tolerance.toleranceDataStainTestIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
			tolerance.toleranceDataFCM2Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[4];
			tolerance.toleranceDataFCM2Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[4];
			for (int m = 0; m < 3; m++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataKsStrengthIll1[m]);
			}
			for (int n = 0; n < 1; n++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataStainTestIll1[n]);
			}
			for (int index = 0; index < 4; index++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataFCM2Ill1[index]);
			}
			for (int index = 0; index < 3; index++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataKsStrengthIll2[index]);
			}
			for (int index = 0; index < 1; index++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataStainTestIll2[index]);
			}
			for (int index = 0; index < 4; index++)
			{
				ReadToleranceData(binaryReader, ref tolerance.toleranceDataFCM2Ill2[index]);
			}
		}

		/// <summary>
		/// Six bytes: enable byte, 16-bit value, enable byte, 16-bit value. The NX variant takes
		/// eight.
		/// </summary>
		private void ReadToleranceData(BinaryReader binaryReader, ref JobFileFormat.FILE_JOB_TOLERANCE_DATA data)
		{
			data.upperEnable = binaryReader.ReadByte();
			data.upperValue = binaryReader.ReadInt16();
			data.lowerEnable = binaryReader.ReadByte();
			data.lowerValue = binaryReader.ReadInt16();
		}

		/// <summary>
		/// Same structure as ReadJobFile. The image reader also gets the version, because pixel row
		/// order depends on it.
		/// </summary>
		private void ReadNXJobFile(BinaryReader jobFileDataReader, ref JobFileFormat.FILE_JOBINFO_HEADER header, ref List<JobFileFormat.FILE_JOBINFO_STEP> stepList, ref List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList, ref List<JobFileFormat.FILE_JOB_TARGET> targetList)
		{
			ReadNXJobFileHeader(jobFileDataReader, ref header);
			for (int i = 0; i < header.stepNum; i++)
			{
				ReadNXJobFileStep(jobFileDataReader, out var step);
				stepList.Add(step);
			}
			for (int j = 0; j < 10; j++)
			{
				if (header.imageSettings[j] == 1)
				{
					ReadNXJobFileImage(jobFileDataReader, header.fileFormatVersion, out var image);
					imageList.Add(image);
				}
			}
			for (int k = 0; k < header.targetCount; k++)
			{
				ReadNXTargetInfo(jobFileDataReader, in header, out var target);
				targetList.Add(target);
			}
		}

		/// <summary>
		/// Same fields as the newer header plus one discarded byte after dataProtect. Files before
		/// 3000004 carry no job id, so each import of such a file gets a new random 16-byte id.
		/// </summary>
		private void ReadNXJobFileHeader(BinaryReader binaryReader, ref JobFileFormat.FILE_JOBINFO_HEADER header)
		{
			header.variationCode = binaryReader.ReadBytes(10);
			header.jobName = binaryReader.ReadBytes(21);
			header.loopEnable = binaryReader.ReadByte();
			header.dataProtect = binaryReader.ReadByte();
			binaryReader.ReadByte();
			header.stepNum = binaryReader.ReadUInt16();
			header.imageSettings = binaryReader.ReadBytes(10);
			header.targetCount = binaryReader.ReadUInt16();
			if (IsFileOutJobId(header.fileFormatVersion))
			{
				header.jobId = binaryReader.ReadBytes(16);
			}
			else
			{
				header.jobId = Guid.NewGuid().ToByteArray();
			}
		}

		/// <summary>
		/// A discarded byte follows nextButton. The comment field is only 101 bytes here.
		/// </summary>
		private void ReadNXJobFileStep(BinaryReader binaryReader, out JobFileFormat.FILE_JOBINFO_STEP step)
		{
			step = default(JobFileFormat.FILE_JOBINFO_STEP);
			step.stepNumber = binaryReader.ReadUInt16();
			step.stepType = binaryReader.ReadByte();
			step.previousButton = binaryReader.ReadByte();
			step.nextButton = binaryReader.ReadByte();
			binaryReader.ReadByte();
			step.imageNumber = binaryReader.ReadUInt16();
			step.measurementMode = binaryReader.ReadByte();
			step.specularComponent = binaryReader.ReadByte();
			step.uv = binaryReader.ReadByte();
			step.measurementArea = binaryReader.ReadByte();
			step.manualMeasNumber = binaryReader.ReadByte();
			step.autoMeasNumber = binaryReader.ReadByte();
			step.comment = new byte[401];
			// Copied into a 401-byte array so later code sees the same width as the newer layout;
			// the zero tail ends the string. If the data runs out, Array.Copy throws
			// ArgumentException, which SetJobInfoData maps to its read error.
			Array.Copy(binaryReader.ReadBytes(101), step.comment, 101);
			step.measurementName = binaryReader.ReadBytes(31);
			step.obs1 = binaryReader.ReadByte();
			step.ill1 = binaryReader.ReadByte();
			step.obs2 = binaryReader.ReadByte();
			step.ill2 = binaryReader.ReadByte();
			step.customs = new short[7];
			for (int i = 0; i < step.customs.Length; i++)
			{
				step.customs[i] = binaryReader.ReadInt16();
			}
			step.targetNumber = binaryReader.ReadUInt16();
		}

		/// <summary>
		/// Skips 257 bytes after the name, then reads 16-bit pixels and widens each to a packed
		/// 32-bit color.
		/// </summary>
		private void ReadNXJobFileImage(BinaryReader binaryReader, int fileFormatVersion, out JobFileFormat.FILE_JOBINFO_IMAGE image)
		{
			image = default(JobFileFormat.FILE_JOBINFO_IMAGE);
			image.imageNumber = binaryReader.ReadUInt16();
			image.imageName = binaryReader.ReadBytes(21);
			binaryReader.ReadBytes(256);
			binaryReader.ReadByte();
			ushort[] pixelWords = new ushort[JobFileFormat.SIZE_IMAGE_DATA];
			for (int i = 0; i < pixelWords.Length; i++)
			{
				pixelWords[i] = binaryReader.ReadUInt16();
			}
			image.colorData = new int[JobFileFormat.SIZE_IMAGE_DATA];
			if (IsFileOutJobId(fileFormatVersion))
			{
				// From 3000004 on, rows are stored top-down and copied in place.
				for (int j = 0; j < 128; j++)
				{
					int rowStart = j * 240;
					for (int k = 0; k < 240; k++)
					{
						image.colorData[rowStart + k] = CalculateRGBValue(pixelWords[rowStart + k]);
					}
				}
				return;
			}
			// Older files store rows bottom-up. Stored row 127 becomes output row 0, and stored
			// row 0 becomes output row 127.
			int outputRow = 0;
			for (int storedRow = 127; storedRow >= 0; storedRow--)
			{
				int storedRowStart = storedRow * 240;
				int outputRowStart = outputRow * 240;
				for (int l = 0; l < 240; l++)
				{
					image.colorData[outputRowStart + l] = CalculateRGBValue(pixelWords[storedRowStart + l]);
				}
				outputRow++;
			}
		}

		/// <summary>
		/// Expands 5-6-5 bit color to 8 bits per channel, with the cast truncating. Example: 0x8410
		/// has red 16, green 32, blue 16, giving 16·255/31 = 131, 32·255/63 = 129 and 131. Red and
		/// green are then shifted into place by the shared shift constants, and blue stays in the
		/// low bits.
		/// </summary>
		private int CalculateRGBValue(ushort data)
		{
			int red = (int)((double)((data >> 11) & 0x1F) * 255.0 / 31.0);
			int green = (int)((double)((data >> 5) & 0x3F) * 255.0 / 63.0);
			int blue = (int)((double)(data & 0x1F) * 255.0 / 31.0);
			return (red << AbstractCM17dSeries.SHIFT_DIGIT_NUM_RED) | (green << AbstractCM17dSeries.SHIFT_DIGIT_NUM_GREEN) | blue;
		}

		/// <summary>
		/// The number of bytes skipped around the tolerance blocks depends on the version: 6 after
		/// the property for 3000004 and later; 2 after it plus 4 after the tolerances for older
		/// files.
		/// </summary>
		private void ReadNXTargetInfo(BinaryReader binaryReader, in JobFileFormat.FILE_JOBINFO_HEADER header, out JobFileFormat.FILE_JOB_TARGET target)
		{
			target = default(JobFileFormat.FILE_JOB_TARGET);
			target.property = default(JobFileFormat.FILE_JOB_TARGET_PROPERTY);
			target.tolerances = new JobFileFormat.FILE_JOB_TOLERANCE_INFO[2];
			ReadNXTargetProperty(binaryReader, ref target.property);
			if (IsFileOutJobId(header.fileFormatVersion))
			{
				binaryReader.ReadBytes(6);
			}
			else
			{
				binaryReader.ReadBytes(2);
			}
			for (int i = 0; i < 2; i++)
			{
				ReadNXTargetTolerane(binaryReader, in header, ref target.tolerances[i]);
			}
			if (!IsFileOutJobId(header.fileFormatVersion))
			{
				binaryReader.ReadBytes(4);
			}
		}

		/// <summary>
		/// Like the newer property reader, plus a discarded byte after targetOutput. Each uuid byte
		/// comes from a 16-bit word whose high byte is dropped, and 6 more bytes are skipped before
		/// the measurement data.
		/// </summary>
		private void ReadNXTargetProperty(BinaryReader binaryReader, ref JobFileFormat.FILE_JOB_TARGET_PROPERTY property)
		{
			property.targetNumber = binaryReader.ReadUInt16();
			property.targetName = binaryReader.ReadBytes(31);
			property.targetMeasurementType = binaryReader.ReadByte();
			property.targetMeasurementMode = binaryReader.ReadByte();
			property.targetSpecularComponent = binaryReader.ReadByte();
			property.targetUv = binaryReader.ReadByte();
			property.targetMeasurementArea = binaryReader.ReadByte();
			property.targetIsOpacity = binaryReader.ReadByte();
			property.targetInputAttr = binaryReader.ReadByte();
			property.targetObs1 = binaryReader.ReadByte();
			property.targetIll1 = binaryReader.ReadByte();
			property.targetObs2 = binaryReader.ReadByte();
			property.targetIll2 = binaryReader.ReadByte();
			property.targetOutput = binaryReader.ReadByte();
			binaryReader.ReadByte();
			property.targetDataCount = binaryReader.ReadUInt16();
			property.shortWave = binaryReader.ReadUInt16();
			property.longWave = binaryReader.ReadUInt16();
			property.pitch = binaryReader.ReadUInt16();
			property.measurementYear = binaryReader.ReadUInt16();
			property.measurementMonth = binaryReader.ReadUInt16();
			property.measurementDay = binaryReader.ReadUInt16();
			property.measurementHour = binaryReader.ReadUInt16();
			property.measurementMinute = binaryReader.ReadUInt16();
			property.measurementSecond = binaryReader.ReadUInt16();
			property.uuid = new byte[JobFileFormat.SIZE_UUID];
			for (int i = 0; i < property.uuid.Length; i++)
			{
				property.uuid[i] = (byte)binaryReader.ReadUInt16();
			}
			binaryReader.ReadBytes(6);
			property.targetMeasData1 = new double[JobFileFormat.SIZE_MEAS_DATA];
			for (int j = 0; j < property.targetMeasData1.Length; j++)
			{
				property.targetMeasData1[j] = binaryReader.ReadDouble();
			}
			property.targetMeasData2 = new double[JobFileFormat.SIZE_MEAS_DATA];
			for (int k = 0; k < property.targetMeasData2.Length; k++)
			{
				property.targetMeasData2[k] = binaryReader.ReadDouble();
			}
			property.targetGuValue = binaryReader.ReadDouble();
			property.warningLevel = binaryReader.ReadInt16();
		}

		/// <summary>
		/// The parametric values are 4-byte floats widened to double. This layout has no DE94Sp
		/// values, so those fields keep their defaults of zero and SetParametricCoefficient later
		/// sends zeros for them.
		/// </summary>
		private void ReadNXTargetTolerane(BinaryReader binaryReader, in JobFileFormat.FILE_JOBINFO_HEADER header, ref JobFileFormat.FILE_JOB_TOLERANCE_INFO tolerance)
		{
			tolerance.toleranceDataV100Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1];
			for (int i = 0; i < JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1; i++)
			{
				ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataV100Ill1[i]);
			}
			tolerance.toleranceDataV100Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL2];
			for (int j = 0; j < JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL2; j++)
			{
				ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataV100Ill2[j]);
			}
			tolerance.parametricCMC_l = binaryReader.ReadSingle();
			tolerance.parametricCMC_c = binaryReader.ReadSingle();
			tolerance.parametricDE94_l = binaryReader.ReadSingle();
			tolerance.parametricDE94_c = binaryReader.ReadSingle();
			tolerance.parametricDE94_h = binaryReader.ReadSingle();
			tolerance.parametricDE00_l = binaryReader.ReadSingle();
			tolerance.parametricDE00_c = binaryReader.ReadSingle();
			tolerance.parametricDE00_h = binaryReader.ReadSingle();
			tolerance.toleranceDataGanzIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
			tolerance.toleranceDataGanzIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[2];
			// Ganz entries exist only from 3000000 on. Older files get disabled entries with 100
			// and -100.
			if (IsFileOutGanz(header.fileFormatVersion))
			{
				for (int k = 0; k < 2; k++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataGanzIll1[k]);
				}
				for (int l = 0; l < 2; l++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataGanzIll2[l]);
				}
			}
			else
			{
				for (int m = 0; m < 2; m++)
				{
					SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataGanzIll1[m]);
					SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataGanzIll2[m]);
				}
			}
			tolerance.toleranceDataKsStrengthIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[3];
			tolerance.toleranceDataKsStrengthIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[3];
			tolerance.toleranceDataStainTestIll1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
			tolerance.toleranceDataStainTestIll2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[1];
			tolerance.toleranceDataFCM2Ill1 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[4];
			tolerance.toleranceDataFCM2Ill2 = new JobFileFormat.FILE_JOB_TOLERANCE_DATA[4];
			// KsStrength, stain test and FCM2 entries exist only from 3000004 on, in the same
			// order as the newer reader.
			if (IsFileOutJobId(header.fileFormatVersion))
			{
				for (int n = 0; n < 3; n++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataKsStrengthIll1[n]);
				}
				for (int index = 0; index < 1; index++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataStainTestIll1[index]);
				}
				for (int index = 0; index < 4; index++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataFCM2Ill1[index]);
				}
				for (int index = 0; index < 3; index++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataKsStrengthIll2[index]);
				}
				for (int index = 0; index < 1; index++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataStainTestIll2[index]);
				}
				for (int index = 0; index < 4; index++)
				{
					ReadNXToleranceData(binaryReader, ref tolerance.toleranceDataFCM2Ill2[index]);
				}
				return;
			}
			// Older files get disabled defaults for these groups instead.
			for (int index = 0; index < 3; index++)
			{
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataKsStrengthIll1[index]);
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataKsStrengthIll2[index]);
			}
			for (int index = 0; index < 1; index++)
			{
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataStainTestIll1[index]);
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataStainTestIll2[index]);
			}
			int fmc2Index = 0;
			// The first FCM2 entry of each illuminant defaults to a lower value of 0, not -100.
			SetDefaultToleranceData(0, 100, 0, 0, ref tolerance.toleranceDataFCM2Ill1[fmc2Index]);
			SetDefaultToleranceData(0, 100, 0, 0, ref tolerance.toleranceDataFCM2Ill2[fmc2Index]);
			fmc2Index++;
			for (; fmc2Index < 4; fmc2Index++)
			{
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataFCM2Ill1[fmc2Index]);
				SetDefaultToleranceData(0, 100, 0, -100, ref tolerance.toleranceDataFCM2Ill2[fmc2Index]);
			}
		}

		/// <summary>
		/// Eight bytes: a discarded byte follows each enable flag.
		/// </summary>
		private void ReadNXToleranceData(BinaryReader binaryReader, ref JobFileFormat.FILE_JOB_TOLERANCE_DATA data)
		{
			data.upperEnable = binaryReader.ReadByte();
			binaryReader.ReadByte();
			data.upperValue = binaryReader.ReadInt16();
			data.lowerEnable = binaryReader.ReadByte();
			binaryReader.ReadByte();
			data.lowerValue = binaryReader.ReadInt16();
		}

		private void SetDefaultToleranceData(byte upperEnable, short upperValue, byte lowerEnable, short lowerValue, ref JobFileFormat.FILE_JOB_TOLERANCE_DATA data)
		{
			data.upperEnable = upperEnable;
			data.upperValue = upperValue;
			data.lowerEnable = lowerEnable;
			data.lowerValue = lowerValue;
		}

		/// <summary>
		/// Header first, so the variation code, name and step count are known to be sane before the
		/// subclass instrument and firmware hooks run. The first failing check throws, and nothing
		/// after it runs.
		/// </summary>
		private void ValidateJobFileData(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList, in List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList, in List<JobFileFormat.FILE_JOB_TARGET> targetList, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData)
		{
			ValidateHeader(in header);
			ValidateDifferentInstrument(in header, in stepList, in targetList);
			ValidateDifferentFirmware(in header, in stepList, in targetList);
			ValidateStep(in header, in stepList);
			ValidateImage(in imageList);
			ValidateTarget(in header, in targetList, userIlluminantInfoDocumentData);
		}

		/// <summary>
		/// Images get indexes 0, 1, 2… in list order, and imageNumberPairs maps each file
		/// imageNumber to that index. Two images with the same imageNumber make Dictionary.Add
		/// throw ArgumentException, which SetJobInfoData maps to its read error.
		/// </summary>
		private void CreateJobInfo(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList, in List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList, in List<JobFileFormat.FILE_JOB_TARGET> targetList, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo loadJobInfo)
		{
			loadJobInfo.JobName = ConvertByteArrayToString(header.jobName);
			loadJobInfo.SetJobId(in header.jobId);
			loadJobInfo.StepLoop = header.loopEnable == 1;
			int imageIndex = 0;
			Dictionary<int, int> imageNumberPairs = new Dictionary<int, int>();
			foreach (JobFileFormat.FILE_JOBINFO_IMAGE image in imageList)
			{
				CreateBitmapData(in image.colorData, out var outImage);
				loadJobInfo.ImageList.Add(new JobImage(imageIndex, ConvertByteArrayToString(image.imageName), outImage));
				imageNumberPairs.Add(image.imageNumber, imageIndex);
				imageIndex++;
			}
			// Targets are built before the steps because operation steps look up their related
			// target in this list.
			CreateTargetList(in header, in targetList, sensorObserverIlluminants, userIlluminantInfoDocumentData, out var targets);
			foreach (JobFileFormat.FILE_JOBINFO_STEP step in stepList)
			{
				// Validation allows only 0 or 1, so in practice every step that is not an
				// operation step is a result step.
				if (step.stepType == 0)
				{
					CreateOperationStep(in header, in targets, in imageNumberPairs, in step, out var stepOperation);
					loadJobInfo.StepList.Add(stepOperation);
				}
				else
				{
					CreateResultStep(in header, in step, out var stepResult);
					loadJobInfo.StepList.Add(stepResult);
				}
			}
		}

		/// <summary>
		/// Checks the header's basic fields. Example: a variation code of "200" followed by zeros
		/// passes. A stepNum from 1 to 20 passes; since stepNum is unsigned, the lower bound only
		/// rejects 0.
		/// </summary>
		private void ValidateHeader(in JobFileFormat.FILE_JOBINFO_HEADER header)
		{
			if (!CanSetVariationCodes.Contains(ConvertByteArrayToString(header.variationCode)))
			{
				throw new WelrevelApplicationException("010501016", "");
			}
			if (!ValidateString(ConvertByteArrayToString(header.jobName), JobFileFormat.SIZE_JOB_NAME))
			{
				throw new WelrevelApplicationException("010501016", "");
			}
			if (header.loopEnable != 0 && header.loopEnable != 1)
			{
				throw new WelrevelApplicationException("010501016", "");
			}
			if (header.dataProtect != 0 && header.dataProtect != 1)
			{
				throw new WelrevelApplicationException("010501016", "");
			}
			if (header.stepNum <= 0 || header.stepNum > 20)
			{
				throw new WelrevelApplicationException("010501016", "");
			}
		}

		/// <summary>
		/// Step numbers must run 0, 1, 2… in list order; 0 then 2 fails at the second step. Types
		/// and button flags must be 0 or 1.
		/// </summary>
		private void ValidateStep(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOBINFO_STEP> stepList)
		{
			int expectedStepNumber = 0;
			foreach (JobFileFormat.FILE_JOBINFO_STEP step in stepList)
			{
				if (step.stepNumber != expectedStepNumber)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				expectedStepNumber++;
				if (step.stepType != 0 && step.stepType != 1)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (step.previousButton != 0 && step.previousButton != 1)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (step.nextButton != 0 && step.nextButton != 1)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				// specularComponent is a byte, so only the upper bound can trip here. It throws a
				// different code from the checks above.
				if (step.specularComponent < 0 || step.specularComponent > 2)
				{
					throw new WelrevelApplicationException("010501017", "");
				}
				if (step.stepType == 0)
				{
					ValidateOperationStep(in header, step);
				}
				else
				{
					ValidateResultStep(step);
				}
			}
		}

		/// <summary>
		/// Observers must be 0 or 1. The primary illuminant must be 1 to 25; the secondary may also
		/// be 0.
		/// </summary>
		private void ValidateResultStep(JobFileFormat.FILE_JOBINFO_STEP step)
		{
			if (step.obs1 != 0 && step.obs1 != 1)
			{
				throw new WelrevelApplicationException("010501017", "");
			}
			if (step.obs2 != 0 && step.obs2 != 1)
			{
				throw new WelrevelApplicationException("010501017", "");
			}
			if (step.ill1 < 1 || step.ill1 > 25)
			{
				throw new WelrevelApplicationException("010501017", "");
			}
			if (step.ill2 < 0 || step.ill2 > 25)
			{
				throw new WelrevelApplicationException("010501017", "");
			}
		}

		/// <summary>
		/// Each image name, cut at its first zero byte, must fit SIZE_IMAGE_NAME and use only
		/// allowed characters.
		/// </summary>
		private void ValidateImage(in List<JobFileFormat.FILE_JOBINFO_IMAGE> imageList)
		{
			foreach (JobFileFormat.FILE_JOBINFO_IMAGE image in imageList)
			{
				if (!ValidateString(ConvertByteArrayToString(image.imageName), JobFileFormat.SIZE_IMAGE_NAME))
				{
					throw new WelrevelApplicationException("010501016", "");
				}
			}
		}

		private void ValidateTarget(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOB_TARGET> targetList, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData)
		{
			ConvertByteArrayToString(header.variationCode);
			// Target numbers are not checked for duplicates here. CreateOperationStep uses the
			// first target with a matching number.
			foreach (JobFileFormat.FILE_JOB_TARGET target in targetList)
			{
				if (target.property.targetNumber < 1 || target.property.targetNumber > JobFileFormat.TARGET_NUMBER_WITH_JOB_MAX)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (!ValidateString(ConvertByteArrayToString(target.property.targetName), JobFileFormat.SIZE_MEASUREMENT_NAME))
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (target.property.targetMeasurementType != 1 && target.property.targetMeasurementType != 2)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (target.property.targetOutput != 1 && target.property.targetOutput != 2)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				// Only modes 6, 7 and 8, areas 1 and 4, and specular components 1 to 3 are
				// accepted.
				if (target.property.targetMeasurementMode != 6 && target.property.targetMeasurementMode != 7 && target.property.targetMeasurementMode != 8)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (target.property.targetMeasurementArea != 4 && target.property.targetMeasurementArea != 1)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (target.property.targetSpecularComponent != 1 && target.property.targetSpecularComponent != 2 && target.property.targetSpecularComponent != 3)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				if (target.property.targetInputAttr < 0 || target.property.targetInputAttr > 3)
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				// Only measurement type 2 has its observers and illuminants checked.
				if (target.property.targetMeasurementType == 2)
				{
					if (target.property.targetObs1 != 2 && target.property.targetObs1 != 10)
					{
						throw new WelrevelApplicationException("010501016", "");
					}
					if (target.property.targetObs2 != 2 && target.property.targetObs2 != 10 && target.property.targetObs2 != 0)
					{
						throw new WelrevelApplicationException("010501016", "");
					}
					// Accepts 1 to 11 and 15 to 26. Example: 13 is rejected and 15 passes; the
					// secondary may also be 0.
					if (target.property.targetIll1 < 1 || target.property.targetIll1 > 26 || (target.property.targetIll1 > 11 && target.property.targetIll1 < 15))
					{
						throw new WelrevelApplicationException("010501016", "");
					}
					if ((target.property.targetIll2 < 1 || target.property.targetIll2 > 26 || (target.property.targetIll2 > 11 && target.property.targetIll2 < 15)) && target.property.targetIll2 != 0)
					{
						throw new WelrevelApplicationException("010501016", "");
					}
					// A target whose ill1 or ill2 is 26 needs non-null user illuminant data, or a
					// different error code is thrown.
					if ((target.property.targetIll1 == 26 || target.property.targetIll2 == 26 || target.property.targetIll1 == 27 || target.property.targetIll2 == 27 || target.property.targetIll1 == 28 || target.property.targetIll2 == 28) && userIlluminantInfoDocumentData == null)
					{
						throw new WelrevelApplicationException("01050100E", "");
					}
				}
			}
			if (header.targetCount != targetList.Count)
			{
				throw new WelrevelApplicationException("010501016", "");
			}
		}

		/// <summary>
		/// True when any field differs from the default of upper disabled at 100 and lower disabled
		/// at -100.
		/// </summary>
		private bool IsChangeFromDefaultTolerance(in JobFileFormat.FILE_JOB_TOLERANCE_DATA tolerance)
		{
			if (tolerance.upperEnable != 0)
			{
				return true;
			}
			if (tolerance.upperValue != 100)
			{
				return true;
			}
			if (tolerance.lowerEnable != 0)
			{
				return true;
			}
			if (tolerance.lowerValue != -100)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when any of the eight enable flags is exactly 1. Any other value counts as off.
		/// </summary>
		private bool IsToleranceEnableOn(in JobFileFormat.FILE_JOB_TOLERANCE_DATA toleranceIlluminant1Group1, in JobFileFormat.FILE_JOB_TOLERANCE_DATA toleranceIlluminant2Group1, in JobFileFormat.FILE_JOB_TOLERANCE_DATA toleranceIlluminant1Group2, in JobFileFormat.FILE_JOB_TOLERANCE_DATA toleranceIlluminant2Group2)
		{
			if (toleranceIlluminant1Group1.upperEnable != 1 && toleranceIlluminant1Group1.lowerEnable != 1 && toleranceIlluminant2Group1.upperEnable != 1 && toleranceIlluminant2Group1.lowerEnable != 1 && toleranceIlluminant1Group2.upperEnable != 1 && toleranceIlluminant1Group2.lowerEnable != 1 && toleranceIlluminant2Group2.upperEnable != 1 && toleranceIlluminant2Group2.lowerEnable != 1)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// GU_1 and GU_060 have no Ill2 entry. For them the Ill2 slots are replaced by
		/// EMPTY_TOLERANCE_DATA, and ill2Index advances only on the other items. This way ill2Index walks the
		/// 36-entry Ill2 array while i walks the 38-entry Ill1 array.
		/// </summary>
		private int CountToleranceEnableItem(in JobFileFormat.FILE_JOB_TOLERANCE_INFO toleranceGroup1, in JobFileFormat.FILE_JOB_TOLERANCE_INFO toleranceGroup2)
		{
			// The result is one count per Ill1 item plus one per Ganz, KsStrength, stain test and
			// FCM2 item. An item counts when any of its eight flags across both groups and both
			// illuminants is on.
			int enabledCount = 0;
			int ill2Index = 0;
			for (int i = 0; i < JobFileFormat.SIZE_TOLERANCE_DATA_100_ILL1; i++)
			{
				if (TOLERANCE_V100Ill1_INFOS[i] == _CMMISDK_ToleranceId.TOLERANCE_ID_B_ISO || TOLERANCE_V100Ill1_INFOS[i] == _CMMISDK_ToleranceId.TOLERANCE_ID_GU)
				{
					if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataV100Ill1[i], in EMPTY_TOLERANCE_DATA, in toleranceGroup2.toleranceDataV100Ill1[i], in EMPTY_TOLERANCE_DATA))
					{
						enabledCount++;
					}
				}
				else
				{
					if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataV100Ill1[i], in toleranceGroup1.toleranceDataV100Ill2[ill2Index], in toleranceGroup2.toleranceDataV100Ill1[i], in toleranceGroup2.toleranceDataV100Ill2[ill2Index]))
					{
						enabledCount++;
					}
					ill2Index++;
				}
			}
			for (int j = 0; j < 2; j++)
			{
				if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataGanzIll1[j], in toleranceGroup1.toleranceDataGanzIll2[j], in toleranceGroup2.toleranceDataGanzIll1[j], in toleranceGroup2.toleranceDataGanzIll2[j]))
				{
					enabledCount++;
				}
			}
			for (int k = 0; k < 3; k++)
			{
				if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataKsStrengthIll1[k], in toleranceGroup1.toleranceDataKsStrengthIll2[k], in toleranceGroup2.toleranceDataKsStrengthIll1[k], in toleranceGroup2.toleranceDataKsStrengthIll2[k]))
				{
					enabledCount++;
				}
			}
			for (int l = 0; l < 1; l++)
			{
				if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataStainTestIll1[l], in toleranceGroup1.toleranceDataStainTestIll2[l], in toleranceGroup2.toleranceDataStainTestIll1[l], in toleranceGroup2.toleranceDataStainTestIll2[l]))
				{
					enabledCount++;
				}
			}
			for (int m = 0; m < 4; m++)
			{
				if (IsToleranceEnableOn(in toleranceGroup1.toleranceDataFCM2Ill1[m], in toleranceGroup1.toleranceDataFCM2Ill2[m], in toleranceGroup2.toleranceDataFCM2Ill1[m], in toleranceGroup2.toleranceDataFCM2Ill2[m]))
				{
					enabledCount++;
				}
			}
			return enabledCount;
		}

		/// <summary>
		/// Unpacks each 32-bit pixel with the same masks and shifts CalculateRGBValue used to pack
		/// it. The pixel is then written in B, G, R byte order, which is how Format24bppRgb lays
		/// out its bytes.
		/// </summary>
		private void CreateBitmapData(in int[] fileData, out Bitmap outImage)
		{
			// Fixed at 240 × 128, the size the readers produce.
			outImage = new Bitmap(240, 128);
			BitmapData bitmapData = outImage.LockBits(new Rectangle(0, 0, outImage.Width, outImage.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			try
			{
				IntPtr scan = bitmapData.Scan0;
				for (int i = 0; i < 128; i++)
				{
					int sourceRowStart = i * 240;
					// Rows are addressed through Stride rather than width × 3, so any row padding
					// the bitmap has is skipped.
					int bitmapRowStart = bitmapData.Stride * i;
					for (int j = 0; j < 240; j++)
					{
						int packedPixel = fileData[sourceRowStart + j];
						Color color = Color.FromArgb((packedPixel & AbstractCM17dSeries.MASK_RED) >> AbstractCM17dSeries.SHIFT_DIGIT_NUM_RED, (packedPixel & AbstractCM17dSeries.MASK_GREEN) >> AbstractCM17dSeries.SHIFT_DIGIT_NUM_GREEN, packedPixel & AbstractCM17dSeries.MASK_BLUE);
						// IMAGE_ADDRESS_POSITION_ADJUSTMENT is the byte step per pixel. It must
						// equal the 3 bytes per pixel of Format24bppRgb for pixels to land in the
						// right place.
						int pixelOffset = j * AbstractCM17dSeries.IMAGE_ADDRESS_POSITION_ADJUSTMENT + bitmapRowStart;
						Marshal.WriteByte(scan, pixelOffset, color.B);
						Marshal.WriteByte(scan, pixelOffset + 1, color.G);
						Marshal.WriteByte(scan, pixelOffset + 2, color.R);
					}
				}
			}
			finally
			{
				// Runs in finally, so the bitmap is unlocked even if a write throws.
				outImage.UnlockBits(bitmapData);
			}
			bitmapData = null;
		}

		/// <summary>
		/// An empty target list gives an empty result. Otherwise one SensorInfo and one
		/// SensorStatus are built and shared by every target. For each target, its mode, area and
		/// specular bytes become sensor enums, which drive the condition, the measured data and the
		/// tolerances.
		/// </summary>
		private void CreateTargetList(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<JobFileFormat.FILE_JOB_TARGET> targetList, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, out List<TargetInfo> targets)
		{
			targets = new List<TargetInfo>();
			if (targetList == null || targetList.Count == 0)
			{
				return;
			}
			CreateFileSensorInfo(in header, targetList[0], out var fileSensorInfo);
			CreateFileSensorStatus(out var status);
			foreach (JobFileFormat.FILE_JOB_TARGET target in targetList)
			{
				TargetInfo item = default(TargetInfo);
				CM17dConst.CM17dMeasurementModeEnum measurementMode = JobFileFormat.ConvertFileToSensorMeasurementModeTarget((JobFileTargetMeasurementModeEnum)target.property.targetMeasurementMode);
				CM17dConst.CM17dMeasurementAreaEnum measurementArea = JobFileFormat.ConvertFileToSensorMeasurementAreaTarget((JobFileTargetMeasurementAreaEnum)target.property.targetMeasurementArea);
				CM17dConst.CM17dSpecularComponentEnum specularComponent = JobFileFormat.ConvertFileToSensorSpecularComponentTarget((JobFileTargetSpecularComponentEnum)target.property.targetSpecularComponent);
				IMeasurementCondition cond = CreateMeasurementCondition(isResult: false, measurementMode, measurementArea, specularComponent);
				JobFileFormat.FILE_JOB_TARGET_PROPERTY property = target.property;
				CreateMeasuredData(property, fileSensorInfo, status, out var measuredData, sensorObserverIlluminants, userIlluminantInfoDocumentData);
				CreateBankToleranceCollection(target, measurementMode, specularComponent, sensorObserverIlluminants, out var toleranceSet);
				item.targetNum = target.property.targetNumber;
				// Each target gets its name cut at the first zero and an empty list of data tag
				// names.
				item.target = new SensorTargetBuilder().Name(ConvertByteArrayToString(target.property.targetName)).MeasuredData(measuredData).Tolerances(toleranceSet)
					.SampleMeasurementCondition(cond)
					.DataTagNames(Enumerable.Empty<string>())
					.Build();
				targets.Add(item);
			}
		}

		/// <summary>
		/// A step target number of 0 means no related target: the target is null and the flag
		/// argument is true. A nonzero number must match a built target, or the import throws.
		/// </summary>
		private void CreateOperationStep(in JobFileFormat.FILE_JOBINFO_HEADER header, in List<TargetInfo> targets, in Dictionary<int, int> imageNumberPairs, in JobFileFormat.FILE_JOBINFO_STEP step, out JobStepOperation stepOperation)
		{
			IMeasurementCondition cond = CreateMeasurementCondition(isResult: false, JobFileFormat.ConvertFileToSensorMeasurementMode((JobFileMeasurementModeEnum)step.measurementMode), JobFileFormat.ConvertFileToSensorMeasurementArea((JobFileMeasurementAreaEnum)step.measurementArea), JobFileFormat.ConvertFileToSensorSpecularComponent((JobFileSpecularComponentEnum)step.specularComponent));
			TargetInfo relationTarget = default(TargetInfo);
			relationTarget.targetNum = step.targetNumber;
			if (relationTarget.targetNum != 0)
			{
				if (!targets.Any((TargetInfo t) => t.targetNum == relationTarget.targetNum))
				{
					throw new WelrevelApplicationException("010501016", "");
				}
				relationTarget.target = targets.Where((TargetInfo t) => t.targetNum == relationTarget.targetNum).FirstOrDefault().target;
			}
			else
			{
				relationTarget.target = null;
			}
			// An image number with no loaded image falls back to 10.
			if (!imageNumberPairs.TryGetValue(step.imageNumber, out var value))
			{
				value = 10;
			}
			// Underscores in the comment become spaces. The measurement name is passed as stored.
			stepOperation = new JobStepOperation(step.stepNumber, ConvertByteArrayToString(step.comment).Replace('_', ' '), ConvertByteArrayToString(step.measurementName), cond, step.autoMeasNumber, step.manualMeasNumber, relationTarget.targetNum == 0, relationTarget.targetNum, relationTarget.target, EmptyTargetGroupList, value, step.previousButton == 1, step.nextButton == 1);
		}

		/// <summary>
		/// The mode and area are fixed; only the specular component comes from the step. The
		/// primary pair comes from obs1 and ill1.
		/// </summary>
		private void CreateResultStep(in JobFileFormat.FILE_JOBINFO_HEADER header, in JobFileFormat.FILE_JOBINFO_STEP step, out JobStepResult stepResult)
		{
			IMeasurementCondition condition = CreateMeasurementCondition(isResult: true, CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, CM17dConst.CM17dMeasurementAreaEnum.MAV, JobFileFormat.ConvertFileToSensorSpecularComponent((JobFileSpecularComponentEnum)step.specularComponent));
			SensorObserverIlluminant primaryObserverIlluminant = new SensorObserverIlluminant(ObservationCondition.Primary, JobFileFormat.ConvertFileToSensorObserver((JobFileObserverEnum)step.obs1), JobFileFormat.ConvertFileToSensorIlluminant((JobFileIlluminantEnum)step.ill1));
			SensorIlluminantEnum secondaryIlluminant = JobFileFormat.ConvertFileToSensorIlluminant((JobFileIlluminantEnum)step.ill2);
			// When the secondary illuminant converts to D50, the observer is forced to Deg2
			// whatever obs2 holds.
			SensorObserverEnum observer = ((secondaryIlluminant == SensorIlluminantEnum.D50) ? SensorObserverEnum.Deg2 : JobFileFormat.ConvertFileToSensorObserver((JobFileObserverEnum)step.obs2));
			SensorObserverIlluminant secondaryObserverIlluminant = new SensorObserverIlluminant(ObservationCondition.Secondary, observer, secondaryIlluminant);
			List<SensorCustomIndexEnum> customIndexes = new List<SensorCustomIndexEnum>();
			// Seven custom slots, converted in order with the variation code.
			for (int i = 0; i < 7; i++)
			{
				customIndexes.Add(ConvertFileToSensorCustomIndex(ConvertByteArrayToString(header.variationCode), step.customs[i]));
			}
			stepResult = new JobStepResult(step.stepNumber, condition, primaryObserverIlluminant, secondaryObserverIlluminant, customIndexes, step.previousButton == 1, step.nextButton == 1);
		}

		/// <summary>
		/// Describes the device that recorded the file's targets. Serial and firmware are fixed
		/// placeholder values, and the wavelength range is copied from the connected instrument so
		/// target data uses its spectral grid.
		/// </summary>
		private void CreateFileSensorInfo(in JobFileFormat.FILE_JOBINFO_HEADER header, JobFileFormat.FILE_JOB_TARGET target, out SensorInfo fileSensorInfo)
		{
			fileSensorInfo = new SensorInfo
			{
				Variation = new DeviceVariation(ConvertByteArrayToString(header.variationCode)),
				Serial = new DeviceSerial("0000000000"),
				FirmwareVersion = new DeviceFirmwareVersion(1, 20, 0),
				WavelengthFrom = new SensorWavelengthFrom(_instrumentSensorInfo.WavelengthFrom.Value),
				WavelengthTo = new SensorWavelengthTo(_instrumentSensorInfo.WavelengthTo.Value),
				WavelengthPitch = new SensorWavelengthPitch(_instrumentSensorInfo.WavelengthPitch.Value),
				WavelengthSize = new SensorWavelengthSize(_instrumentSensorInfo.WavelengthSize.Value)
			};
			// ValidateHeader already limits the variation code to these two values, so Name is
			// always set here.
			switch ((string)fileSensorInfo.Variation)
			{
			case "100":
				fileSensorInfo.Name = new DeviceModel("CM-17d(17437)");
				break;
			case "200":
				fileSensorInfo.Name = new DeviceModel("CM-16d(17437)");
				break;
			}
		}

		/// <summary>
		/// Fixed values, except the last annual calibration date, which is the current UTC time at
		/// import.
		/// </summary>
		private void CreateFileSensorStatus(out SensorStatus status)
		{
			status = new SensorStatus
			{
				IsUserCalibrationMode = false,
				WhiteCalibrationPlateID = new WhiteCalibrationPlateId("0000000000", 8),
				GlossCalibrationPlateID = new GlossCalibrationPlateId("0000000000", 8),
				LastAnnualCalibrationDate = DateTime.UtcNow
			};
		}

		/// <summary>
		/// Combines the subclass's SDK property with the per-data-type values from
		/// CreatePropertyDatas into the target's measured data.
		/// </summary>
		private void CreateMeasuredData(JobFileFormat.FILE_JOB_TARGET_PROPERTY property, SensorInfo sensorInfo, SensorStatus status, out MeasuredData measuredData, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData)
		{
			CMMISDK_TargetPropertyAll targetProperty = CreateTargetPropertyAll(property);
			CreatePropertyDatas(property, out var dataPropertyDatas);
			measuredData = new CM17dDataPropertyCreator().CreateMeasuredDataForTarget(sensorInfo, status, userIlluminantInfoDocumentData, targetProperty, dataPropertyDatas, null, true);
		}

		/// <summary>
		/// Type 1 adds one entry per data type, and type 2 adds two per data type, one for the
		/// primary and one for the secondary color condition. Any other type gives an empty list.
		/// groupIndex 0 reads targetMeasData1 and 1 reads targetMeasData2. Example: specular 3
		/// without UV gives SCI from MeasData1 and SCE from MeasData2.
		/// </summary>
		private void CreatePropertyDatas(JobFileFormat.FILE_JOB_TARGET_PROPERTY property, out List<DataPropertyData> dataPropertyDatas)
		{
			dataPropertyDatas = new List<DataPropertyData>();
			IEnumerable<_CMMISDK_DataType> dataTypes = CreateDataTypes(property);
			if (property.targetMeasurementType == 1)
			{
				int groupIndex = 0;
				{
					foreach (_CMMISDK_DataType dataType in dataTypes)
					{
						CreateSdkMeasurementData(property, dataType, groupIndex, out var data);
						dataPropertyDatas.Add(new DataPropertyData(dataType, data, false));
						groupIndex++;
					}
					return;
				}
			}
			if (property.targetMeasurementType == 2)
			{
				int groupIndex = 0;
				foreach (_CMMISDK_DataType dataType in dataTypes)
				{
					foreach (int obsIll in Enumerable.Range(0, 2))
					{
						CreateSdkMeasurementDataColor(property, dataType, groupIndex, obsIll, out var colorCond, out var data);
						dataPropertyDatas.Add(new DataPropertyDataColor(dataType, colorCond, data));
					}
					groupIndex++;
				}
			}
		}

		/// <summary>
		/// A UV value of 12 yields the two UV types only, whatever the specular setting. Otherwise
		/// 1 yields SCI, 2 yields SCE, and 3 yields SCI then SCE; that order fixes each type's
		/// groupIndex.
		/// </summary>
		private IEnumerable<_CMMISDK_DataType> CreateDataTypes(JobFileFormat.FILE_JOB_TARGET_PROPERTY property)
		{
			if (property.targetUv == 12)
			{
				yield return _CMMISDK_DataType.DATATYPE_SPEC_UVFULL;
				yield return _CMMISDK_DataType.DATATYPE_SPEC_UVCUT;
				yield break;
			}
			if (property.targetSpecularComponent == 1 || property.targetSpecularComponent == 3)
			{
				yield return _CMMISDK_DataType.DATATYPE_SCI;
			}
			if (property.targetSpecularComponent == 2 || property.targetSpecularComponent == 3)
			{
				yield return _CMMISDK_DataType.DATATYPE_SCE;
			}
		}

		/// <summary>
		/// Fills a 39-value array from MeasData1 for group 0 and from MeasData2 for any other
		/// group. The measurement arrays must hold at least 39 values.
		/// </summary>
		private void CreateSdkMeasurementData(JobFileFormat.FILE_JOB_TARGET_PROPERTY property, _CMMISDK_DataType dataType, int groupIndex, out CMMISDK_Data data)
		{
			data = default(CMMISDK_Data);
			data.data = new double[39];
			if (dataType == _CMMISDK_DataType.DATATYPE_GLOSS)
			{
				data.data[0] = property.targetGuValue;
				return;
			}
			if (groupIndex == 0)
			{
				for (int i = 0; i < 39; i++)
				{
					if (i < data.data.Length)
					{
						data.data[i] = property.targetMeasData1[i];
					}
				}
				return;
			}
			for (int j = 0; j < 39; j++)
			{
				if (j < data.data.Length)
				{
					data.data[j] = property.targetMeasData2[j];
				}
			}
		}

		/// <summary>
		/// The color space is the same for both conditions. Primary values come from indexes 0–2
		/// and secondary from 3–5 of the group's array. Example: groupIndex 1 with obsill 1 copies
		/// MeasData2[3..5] into data[0..2], and the other 36 values stay zero.
		/// </summary>
		private void CreateSdkMeasurementDataColor(JobFileFormat.FILE_JOB_TARGET_PROPERTY property, _CMMISDK_DataType dataType, int groupIndex, int obsill, out CMMISDK_ColorCond colorCond, out CMMISDK_Data data)
		{
			data = default(CMMISDK_Data);
			data.data = new double[39];
			if (obsill == 0)
			{
				colorCond = new CMMISDK_ColorCond
				{
					obs = ConvertFileToSdkObserver((JobFileTargetObserverEnum)property.targetObs1),
					ill = ConvertFileToSdkIlluminantTarget((JobFileTargetIlluminantEnum)property.targetIll1),
					colorSpace = ConvertFileToSdkColorSpace((JobFileTargetDataAttrEnum)property.targetInputAttr)
				};
			}
			else
			{
				colorCond = new CMMISDK_ColorCond
				{
					obs = ConvertFileToSdkObserver((JobFileTargetObserverEnum)property.targetObs2),
					ill = ConvertFileToSdkIlluminantTarget((JobFileTargetIlluminantEnum)property.targetIll2),
					colorSpace = ConvertFileToSdkColorSpace((JobFileTargetDataAttrEnum)property.targetInputAttr)
				};
			}
			if (dataType == _CMMISDK_DataType.DATATYPE_GLOSS)
			{
				data.data[0] = property.targetGuValue;
				return;
			}
			if (groupIndex == 0)
			{
				int measData1Index = ((obsill == 0) ? 0 : 3);
				for (int i = 0; i < 3; i++)
				{
					data.data[i] = property.targetMeasData1[measData1Index];
					measData1Index++;
				}
				return;
			}
			int measData2Index = ((obsill == 0) ? 0 : 3);
			for (int j = 0; j < 3; j++)
			{
				data.data[j] = property.targetMeasData2[measData2Index];
				measData2Index++;
			}
		}

		/// <summary>
		/// Only OBS_02 maps to 0. Every other value maps to 1, including 0, which is allowed for a
		/// secondary observer.
		/// </summary>
		private int ConvertFileToSdkObserver(JobFileTargetObserverEnum obs)
		{
			return ((obs != JobFileTargetObserverEnum.OBS_02) ? 1 : 0);
		}

		/// <summary>
		/// Maps file illuminant values to SDK values, which follow a different order. Any value not
		/// listed, including 0, maps to 0.
		/// </summary>
		private int ConvertFileToSdkIlluminantTarget(JobFileTargetIlluminantEnum ill)
		{
			return ill switch
			{
				JobFileTargetIlluminantEnum.ILL_A => 1, 
				JobFileTargetIlluminantEnum.ILL_C => 2, 
				JobFileTargetIlluminantEnum.ILL_D50 => 3, 
				JobFileTargetIlluminantEnum.ILL_D65 => 4, 
				JobFileTargetIlluminantEnum.ILL_F2 => 7, 
				JobFileTargetIlluminantEnum.ILL_F6 => 8, 
				JobFileTargetIlluminantEnum.ILL_F7 => 9, 
				JobFileTargetIlluminantEnum.ILL_F8 => 10, 
				JobFileTargetIlluminantEnum.ILL_F10 => 11, 
				JobFileTargetIlluminantEnum.ILL_F11 => 12, 
				JobFileTargetIlluminantEnum.ILL_F12 => 13, 
				JobFileTargetIlluminantEnum.ILL_ID50 => 5, 
				JobFileTargetIlluminantEnum.ILL_ID65 => 6, 
				JobFileTargetIlluminantEnum.ILL_USER01 => 14, 
				JobFileTargetIlluminantEnum.ILL_LEDB1 => 15, 
				JobFileTargetIlluminantEnum.ILL_LEDB2 => 16, 
				JobFileTargetIlluminantEnum.ILL_LEDB3 => 17, 
				JobFileTargetIlluminantEnum.ILL_LEDB4 => 18, 
				JobFileTargetIlluminantEnum.ILL_LEDB5 => 19, 
				JobFileTargetIlluminantEnum.ILL_LEDBH1 => 20, 
				JobFileTargetIlluminantEnum.ILL_LEDRGB1 => 21, 
				JobFileTargetIlluminantEnum.ILL_LEDV1 => 22, 
				JobFileTargetIlluminantEnum.ILL_LEDV2 => 23, 
				JobFileTargetIlluminantEnum.ILL_USER02 => 24, 
				JobFileTargetIlluminantEnum.ILL_USER03 => 25, 
				_ => 0, 
			};
		}

		/// <summary>
		/// Any attribute other than the three listed maps to -1.
		/// </summary>
		private int ConvertFileToSdkColorSpace(JobFileTargetDataAttrEnum fileDataAttr)
		{
			return fileDataAttr switch
			{
				JobFileTargetDataAttrEnum.XYZ => 4, 
				JobFileTargetDataAttrEnum.LAB => 0, 
				JobFileTargetDataAttrEnum.HLAB => 2, 
				_ => -1, 
			};
		}

		private void CreateBankToleranceCollection(JobFileFormat.FILE_JOB_TARGET fileTarget, CM17dConst.CM17dMeasurementModeEnum measurementMode, CM17dConst.CM17dSpecularComponentEnum specularComponent, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, out BankToleranceCollection toleranceSet)
		{
			// Casts the sensor mode straight to the SDK enum, which relies on the two sharing
			// numeric values.
			_CMMISDK_MeasMode mode = (_CMMISDK_MeasMode)measurementMode;
			ToleranceBuilderForCmmisdk toleranceBuilderForCmmisdk = new ToleranceBuilderForCmmisdk().MeasMode(mode);
			IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes = GetUsableToleranceTypes(measurementMode, specularComponent);
			SensorObserverIlluminant firstObserverIlluminant = null;
			CMMISDK_ToleranceData toleranceGU = default(CMMISDK_ToleranceData);
			toleranceGU.upper_enable = 0;
			toleranceGU.lower_enable = 0;
			// Stops at the first later entry whose observer and illuminant both equal the first
			// entry's, and that entry is not processed. Example: with D65/10, A/10, D65/10 only
			// the first two are used. toleranceGU carries over between entries.
			foreach (SensorObserverIlluminant observerIlluminant in sensorObserverIlluminants)
			{
				if (firstObserverIlluminant == null)
				{
					firstObserverIlluminant = observerIlluminant;
				}
				else if (firstObserverIlluminant.Observer == observerIlluminant.Observer && firstObserverIlluminant.Illuminant == observerIlluminant.Illuminant)
				{
					break;
				}
				_CMMISDK_Observer observer = (_CMMISDK_Observer)observerIlluminant.Observer;
				_CMMISDK_Illuminant illuminant = (_CMMISDK_Illuminant)observerIlluminant.Illuminant;
				SetToleranceBankData(toleranceBuilderForCmmisdk, usableToleranceTypes, observerIlluminant.Condition, observer, illuminant, in fileTarget.tolerances, ref toleranceGU);
			}
			// Coefficients and the warning level are set once per target, after all observer and
			// illuminant data.
			SetParametricCoefficient(toleranceBuilderForCmmisdk, usableToleranceTypes, in fileTarget.tolerances);
			toleranceBuilderForCmmisdk.WarningLevel(fileTarget.property.warningLevel);
			toleranceSet = toleranceBuilderForCmmisdk.Build();
		}

		/// <summary>
		/// Opacity mode or SCI_SCE yields SPEC then SCE. The component with value 0 yields SPEC
		/// only, and SCE yields SCE only. Any other component yields nothing, so no tolerance data
		/// or coefficients are added.
		/// </summary>
		private IEnumerable<_CMMISDK_ToleranceType> GetUsableToleranceTypes(CM17dConst.CM17dMeasurementModeEnum measurementMode, CM17dConst.CM17dSpecularComponentEnum specularComponent)
		{
			foreach (_CMMISDK_ToleranceType toleranceType in _usableToleranceTypes)
			{
				if (measurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY || specularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE || ((int)specularComponent == 0 && toleranceType == _CMMISDK_ToleranceType.TOLETYPE_SPEC) || (specularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE && toleranceType == _CMMISDK_ToleranceType.TOLETYPE_SCE))
				{
					yield return toleranceType;
				}
			}
		}

		/// <summary>
		/// Registers the observer and illuminant, then adds that condition's tolerances for each
		/// usable type. The primary condition reads the Ill1 arrays, and any other condition reads
		/// the Ill2 arrays. The condition's numeric value is passed on as obsIll.
		/// </summary>
		private void SetToleranceBankData(ToleranceBuilderForCmmisdk builder, IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes, ObservationCondition condition, _CMMISDK_Observer observer, _CMMISDK_Illuminant illuminant, in JobFileFormat.FILE_JOB_TOLERANCE_INFO[] tolerances, ref CMMISDK_ToleranceData toleranceGU)
		{
			builder.AddObserver(observer);
			builder.AddIlluminant(illuminant);
			// typeIndex is the position among the usable types, not the type itself. When only DIFF is
			// usable, it reads tolerances[0].
			int typeIndex = 0;
			foreach (_CMMISDK_ToleranceType usableToleranceType in usableToleranceTypes)
			{
				if (condition == ObservationCondition.Primary)
				{
					// Only the primary V100 call passes toleranceGU, so GU data is taken from Ill1
					// arrays only.
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_V100Ill1_INFOS, in tolerances[typeIndex].toleranceDataV100Ill1, ref toleranceGU);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_GANZ_INFOS, in tolerances[typeIndex].toleranceDataGanzIll1);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_KSSTRENGTH_INFOS, in tolerances[typeIndex].toleranceDataKsStrengthIll1);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_STAINTEST_INFOS, in tolerances[typeIndex].toleranceDataStainTestIll1);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_FCM2_INFOS, in tolerances[typeIndex].toleranceDataFCM2Ill1);
				}
				else
				{
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_V100Ill2_INFOS, in tolerances[typeIndex].toleranceDataV100Ill2);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_GANZ_INFOS, in tolerances[typeIndex].toleranceDataGanzIll2);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_KSSTRENGTH_INFOS, in tolerances[typeIndex].toleranceDataKsStrengthIll2);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_STAINTEST_INFOS, in tolerances[typeIndex].toleranceDataStainTestIll2);
					SetToleranceData(builder, usableToleranceType, (int)condition, in TOLERANCE_FCM2_INFOS, in tolerances[typeIndex].toleranceDataFCM2Ill2);
				}
				typeIndex++;
			}
		}

		/// <summary>
		/// Walks the id list and the data array together by position, and throws if the data runs
		/// out first. An entry reaches the builder only when an enable is exactly 1. The GU entry
		/// never reaches the builder; it is copied into toleranceGU only while both of its enables
		/// are still 0.
		/// </summary>
		private void SetToleranceData(ToleranceBuilderForCmmisdk builder, _CMMISDK_ToleranceType tType, int obsIll, in List<_CMMISDK_ToleranceId> toleranceIds, in JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDatas, ref CMMISDK_ToleranceData toleranceGU)
		{
			int dataIndex = 0;
			foreach (_CMMISDK_ToleranceId toleranceId in toleranceIds)
			{
				if (dataIndex >= toleranceDatas.Length)
				{
					throw new WelrevelApplicationException("010501004", "");
				}
				if (toleranceId == _CMMISDK_ToleranceId.TOLERANCE_ID_GU)
				{
					if (toleranceGU.upper_enable == 0 && toleranceGU.lower_enable == 0)
					{
						toleranceGU.upper_enable = toleranceDatas[dataIndex].upperEnable;
						toleranceGU.upper_value = toleranceDatas[dataIndex].upperValue;
						toleranceGU.lower_enable = toleranceDatas[dataIndex].lowerEnable;
						toleranceGU.lower_value = toleranceDatas[dataIndex].lowerValue;
					}
				}
				else
				{
					CMMISDK_ToleranceData data = default(CMMISDK_ToleranceData);
					data.upper_enable = toleranceDatas[dataIndex].upperEnable;
					data.upper_value = toleranceDatas[dataIndex].upperValue;
					data.lower_enable = toleranceDatas[dataIndex].lowerEnable;
					data.lower_value = toleranceDatas[dataIndex].lowerValue;
					if (data.upper_enable == 1 || data.lower_enable == 1)
					{
						builder.AddToleranceBankData(obsIll, tType, toleranceId, data);
					}
				}
				dataIndex++;
			}
		}

		/// <summary>
		/// Same as the overload above, with no special case for GU.
		/// </summary>
		private void SetToleranceData(ToleranceBuilderForCmmisdk builder, _CMMISDK_ToleranceType tType, int obsIll, in List<_CMMISDK_ToleranceId> toleranceIds, in JobFileFormat.FILE_JOB_TOLERANCE_DATA[] toleranceDatas)
		{
			int dataIndex = 0;
			foreach (_CMMISDK_ToleranceId toleranceId in toleranceIds)
			{
				if (dataIndex >= toleranceDatas.Length)
				{
					throw new WelrevelApplicationException("010501004", "");
				}
				CMMISDK_ToleranceData data = default(CMMISDK_ToleranceData);
				data.upper_enable = toleranceDatas[dataIndex].upperEnable;
				data.upper_value = toleranceDatas[dataIndex].upperValue;
				data.lower_enable = toleranceDatas[dataIndex].lowerEnable;
				data.lower_value = toleranceDatas[dataIndex].lowerValue;
				if (data.upper_enable == 1 || data.lower_enable == 1)
				{
					builder.AddToleranceBankData(obsIll, tType, toleranceId, data);
				}
				dataIndex++;
			}
		}

		/// <summary>
		/// typeIndex is again the position among usable types, matching the index used in
		/// SetToleranceBankData. CMC sets only two coefficients and leaves the third at zero.
		/// </summary>
		private void SetParametricCoefficient(ToleranceBuilderForCmmisdk builder, IEnumerable<_CMMISDK_ToleranceType> usableToleranceTypes, in JobFileFormat.FILE_JOB_TOLERANCE_INFO[] tolerances)
		{
			int typeIndex = 0;
			foreach (_CMMISDK_ToleranceType usableToleranceType in usableToleranceTypes)
			{
				// All four coefficient sets are sent for every usable type, even when their values
				// are zero.
				_CMMISDK_ParametricId[] parametricIds = _parametricIds;
				foreach (_CMMISDK_ParametricId cMMISDK_ParametricId in parametricIds)
				{
					CMMISDK_ParametricCoef data = default(CMMISDK_ParametricCoef);
					data.coef = new double[3];
					switch (cMMISDK_ParametricId)
					{
					case _CMMISDK_ParametricId.PARAMETRIC_ID_CMC:
						data.coef[0] = tolerances[typeIndex].parametricCMC_l;
						data.coef[1] = tolerances[typeIndex].parametricCMC_c;
						break;
					case _CMMISDK_ParametricId.PARAMETRIC_ID_DE94:
						data.coef[0] = tolerances[typeIndex].parametricDE94_l;
						data.coef[1] = tolerances[typeIndex].parametricDE94_c;
						data.coef[2] = tolerances[typeIndex].parametricDE94_h;
						break;
					case _CMMISDK_ParametricId.PARAMETRIC_ID_DE00:
						data.coef[0] = tolerances[typeIndex].parametricDE00_l;
						data.coef[1] = tolerances[typeIndex].parametricDE00_c;
						data.coef[2] = tolerances[typeIndex].parametricDE00_h;
						break;
					case _CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP:
						data.coef[0] = tolerances[typeIndex].parametricDE94Sp_l;
						data.coef[1] = tolerances[typeIndex].parametricDE94Sp_c;
						data.coef[2] = tolerances[typeIndex].parametricDE94Sp_h;
						break;
					}
					builder.Parametriccoefficients(usableToleranceType, cMMISDK_ParametricId, data);
				}
				typeIndex++;
			}
		}
	}
}
