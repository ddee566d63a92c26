/*
 * Drives a CM-2300d instrument over a serial port by specializing the shared CM-2600d series base
 * class. The static Connect method opens the port and builds an instance around a
 * SerialCommandRunner. It then runs setup, loads the white calibration plate data and checks the
 * firmware version, in that order. The static GetAvailable and Has methods report fixed
 * capabilities without a device, while the overrides supply the model-specific answers the base
 * class asks for: usable conditions, identity checks, measurement conditions and list item codes
 * per color space. The explicit ISensor members forward straight to base implementations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
	/// <summary>
	/// Implements ICM2300dCore and ISensor on top of the series base. Instances come only from
	/// Connect, because the constructor is private.
	/// </summary>
	public class CM2300dCore : AbstractCM2600dSeries, ICM2300dCore, ISensor
	{
		/// <summary>
		/// Hands the command runner to the base class, which holds it for every later serial
		/// exchange.
		/// </summary>
		private CM2300dCore(SerialCommandRunner serialCommandRunner) : base(serialCommandRunner)
		{
		}

		#region Connect

		/// <summary>
		/// Returns a ready sensor or throws. receiveTimeoutMsec must be positive. When retryFlg is
		/// true, one failed attempt is cleaned up and the whole sequence runs again once.
		/// </summary>
		public static CM2300dCore Connect(string port, int receiveTimeoutMsec = 5000, bool retryFlg = true)
		{
			TheLogger.AnalyseDebug("");

			WelrevelAssert.Assert(receiveTimeoutMsec > 0);

			// Declared outside the try so the catch block can release whatever was created before
			// the failure; either may still be null there.
			CM2300dCore cm = null;
			Serial serial = null;

			try
			{
				// NetStandardの場合は、直接Windows固有のメソッドを呼ばないようにする
				bool rtsEnable = true;

				// Fixed line settings: 9600 baud, 8 data bits, no parity, one stop bit, no
				// handshake, with RTS enabled.
				serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, rtsEnable);

				serial.Open();

				TheLogger.AnalyseDebug("");

				cm = new CM2300dCore(new SerialCommandRunner(serial, receiveTimeoutMsec));
				// SetUp must run before the two calls below, since they talk to the device through
				// the state it prepares.
				cm.SetUp();

				cm.SetPropertyWhiteCalibrationPlateIdAndData();
				//ファームウェアバージョンの取得
				cm.IsPassedFirmwareVersion();
				return cm;
			}
			catch (WelrevelSensorException)
			{
				// Releases the half-built sensor and the open port before any retry, so the next
				// attempt can reopen the same port.
				CallDispose(cm, serial);

				if (retryFlg)
				{
					// Retries only once: the recursive call passes retryFlg false, so a second
					// WelrevelSensorException is rethrown instead of looping.
					return CM2300dCore.Connect(port, receiveTimeoutMsec, retryFlg: false);
				}

				// Rethrows only WelrevelSensorException; other exception types propagate from the
				// try block without CallDispose being run.
				throw;
			}
		}

		#endregion

		#region GetAvailableXXXXXXXXXXX

		/// <summary>
		/// Static capability lists describe the model without a connection. Specular components are
		/// SCI and SCE; UV conditions, geometries and haze backings are empty; opacity backings are
		/// black and white.
		/// </summary>
		public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
		{
			return new SpecularComponent[] {
				Libs.Core.Property.SpecularComponent.SCI,
				Libs.Core.Property.SpecularComponent.SCE
			};
		}

		public static IEnumerable<UvCondition> GetAvailableUvConditions()
		{
			// CM-2600d Seriesでは利用できない
			return Enumerable.Empty<UvCondition>();
		}

		public static IEnumerable<Geometry> GetAvailableGeometries()
		{
			// CM-2600d Seriesでは利用できない
			return Enumerable.Empty<Geometry>();
		}

		public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
		{
			return new OpacityBacking[] {
				OpacityBacking.BlackBack,
				OpacityBacking.WhiteBack,
			};
		}

		public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
		{
			// CM-2600d Seriesでは利用できない
			return Enumerable.Empty<HazeBacking>();
		}

		#endregion

		#region GetUsableXXXXXXXXXXX

		protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
		{
			// CM-2600d Seriesでは利用できない
			return Enumerable.Empty<MeasuredType>();
		}

		protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
		{
			// CM-2600d Seriesでは利用できない
			return Enumerable.Empty<MeasurementArea>();
		}

		/// <summary>
		/// The usable geometries are di:8 and de:8, produced lazily by an iterator.
		/// </summary>
		protected override IEnumerable<Geometry> GetUsableGeometries()
		{
			yield return Geometry.Geo_di8;
			yield return Geometry.Geo_de8;
		}

		protected override IEnumerable<UvCondition> GetUsableUvConditions()
		{
			return GetAvailableUvConditions();
		}

		/// <summary>
		/// Gloss usability follows whatever HasGloss in the base class reports.
		/// </summary>
		protected override bool IsUsableGross()
		{
			return HasGloss();
		}

		#endregion

		#region HasXXXXXXXXXXX

		protected override int CalEnabledOn()
		{
			return 1111;
		}

		/// <summary>
		/// Delegates decoding of a measured record's condition to the shared CM2300dSensorAnalyzer
		/// singleton.
		/// </summary>
		protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
		{
			return CM2300dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
		}

		public static bool HasUserCalibration() { return false; }
		public static bool HasUserCalibrationPlateID() { return false; }
		public static bool HasBlutoothConnect() { return false; }

		#endregion

		#region Set/Get MeasurementCondition

		/// <summary>
		/// Accepts only a CM2300dMeasurementCondition; any other type, or null, fails the
		/// assertion. Only area and specular component come from the caller; the UV condition, UV
		/// cut and reflectance mode are fixed for this model.
		/// </summary>
		public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
		{
			var c2600dCondition = measurementCondition as CM2300dMeasurementCondition;
			WelrevelAssert.Assert(c2600dCondition != null);
			this.SetMeasurementConditionMain(c2600dCondition.MeasurementArea,
				c2600dCondition.SpecularComponent,
				CM2600dConst.CM2600dUvConditionEnum.Full,
				CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
				CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
		}

		public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
		{
			return CM2600dConst.CM2600dInstrumentCodeEnum.CM2300d;
		}
		#endregion

		#region Get System Info

		public static IEnumerable<SensorCategory> GetSensorCategories()
		{
			return new List<SensorCategory>() { SensorCategory.SensorCategory_d8 };
		}

		internal override DeviceModel GetDeviceName(IDR_Command idrCommand)
		{
			// Identifies the device from the IDR reply: the product name must equal 13 and the ROM
			// version must lie in the range 300 to 399. For example, 312 passes, while 299 or 400
			// throws ConnectFailedSensorException.
			if (idrCommand.Recv_ProductName.Value != 13 ||
				idrCommand.Recv_ROMVersion.Value < 300 || idrCommand.Recv_ROMVersion.Value >= 400)
			{
				throw new ConnectFailedSensorException(TheGlobalization.Default.T(IDString.CMN_DEVIDENTIFY_COMM_ERROR));
			}

			return new DeviceModel("CM-2300d");
		}

		#endregion

		protected override SensorCapability DecideCapability()
		{
			// Capability flags read by the base class; user calibration is off, which matches
			// HasUserCalibration returning false.
			return new SensorCapability
			{
				DarkCalibration = true,
				WhiteCalibration = true,
				BothWhiteAndUserCalibration = true,
				MeasureReflectance = true,
				RemoteMeasurement = true,

				MeasurementCondition = true,

				ReadTarget = true,
				WriteTarget = true,
				DeleteTargetAll = true,

				ReadSample = true,

				UserCalibration = false,
				PeriodicalCalibrationSetting = true,
			};
		}

		protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
		{
			return new SensorCapabilityOnDeviceCondition();
		}

		public override IMeasurementCondition ReadAndGetMeasurementCondition()
		{
			// Refreshes the base properties from the device first, so the condition built next
			// reflects the instrument's current settings.
			base.ReadMeasurementConditionFromSensor();

			return new CM2300dMeasurementCondition(base.MeasurementArea, base.SpecularComponent);
		}

		public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
		{
			var cm2300dMeasurementCondition = measurementCondition as CM2300dMeasurementCondition;
			WelrevelAssert.Assert(cm2300dMeasurementCondition != null);
			// Only area and specular component are copied into the base properties; the same type
			// assertion as SetMeasurementCondition applies.
			base.UpdateMeasurementConditionDataProperty(cm2300dMeasurementCondition.MeasurementArea, cm2300dMeasurementCondition.SpecularComponent);
		}

		public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
		{
			// Nothing to do
			return data;
		}

		protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
		{
			// The comparison result is not used, so the method returns true for any firmware
			// version.
			deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(3, 16, 0));

			return true;
		}

		/// <summary>
		/// Builds the list in two passes: the first switch adds the color values and difference
		/// item for the space, and the second appends Opacity_ISO_2471 to most spaces. For example,
		/// Lab_E yields L, a, b, ΔE1976 and then Opacity, five items in total. The CMC, WI and YI
		/// spaces get no opacity item, and an unlisted space returns an empty list.
		/// </summary>
		public override List<ListItemCode> GetListItemCodes(EnvironmentCondition_ColorSpaceEnum colorSpace)
		{
			List<ListItemCode> itemCodes = new List<ListItemCode>();

			switch (colorSpace)
			{
				case EnvironmentCondition_ColorSpaceEnum.Lab_E:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.Lab_a);
					itemCodes.Add(ListItemCode.Lab_b);
					itemCodes.Add(ListItemCode.Delta_E1976);
					break;

				case EnvironmentCondition_ColorSpaceEnum.LCh_E:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.LCh_C);
					itemCodes.Add(ListItemCode.LCh_h);
					itemCodes.Add(ListItemCode.Delta_E1976);
					break;

				case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
				case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.LCh_C);
					itemCodes.Add(ListItemCode.LCh_h);
					itemCodes.Add(ListItemCode.CMC_lc);
					break;

				case EnvironmentCondition_ColorSpaceEnum.XYZ:
					itemCodes.Add(ListItemCode.XYZ_X);
					itemCodes.Add(ListItemCode.XYZ_Y);
					itemCodes.Add(ListItemCode.XYZ_Z);
					break;

				case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.LCh_C);
					itemCodes.Add(ListItemCode.LCh_h);
					itemCodes.Add(ListItemCode.Delta_E94);
					break;

				case EnvironmentCondition_ColorSpaceEnum.HunterLab:
					itemCodes.Add(ListItemCode.LabHunter_L);
					itemCodes.Add(ListItemCode.LabHunter_a);
					itemCodes.Add(ListItemCode.LabHunter_b);
					itemCodes.Add(ListItemCode.Delta_EHunter);
					break;

				case EnvironmentCondition_ColorSpaceEnum.Yxy:
					itemCodes.Add(ListItemCode.XYZ_Y);
					itemCodes.Add(ListItemCode.xy_x);
					itemCodes.Add(ListItemCode.xy_y);
					break;

				case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313:
					itemCodes.Add(ListItemCode.WI_CIE1982);
					break;

				case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925:
					itemCodes.Add(ListItemCode.YI_ASTM_D1925);
					break;

				case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.Lab_a);
					itemCodes.Add(ListItemCode.Lab_b);
					itemCodes.Add(ListItemCode.Delta_E00);
					break;

				case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
					itemCodes.Add(ListItemCode.Lab_L);
					itemCodes.Add(ListItemCode.LCh_C);
					itemCodes.Add(ListItemCode.LCh_h);
					itemCodes.Add(ListItemCode.Delta_E00);
					break;
			}

			switch (colorSpace)
			{
				case EnvironmentCondition_ColorSpaceEnum.Lab_E:
				case EnvironmentCondition_ColorSpaceEnum.LCh_E:
				case EnvironmentCondition_ColorSpaceEnum.XYZ:
				case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
				case EnvironmentCondition_ColorSpaceEnum.HunterLab:
				case EnvironmentCondition_ColorSpaceEnum.Yxy:
				case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
				case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
					itemCodes.Add(ListItemCode.Opacity_ISO_2471);
					break;
			}

			return itemCodes;
		}

		/// <summary>
		/// Reduces the specular component properties of a record to one value. Duplicates only set
		/// the same flag again. Both SCI and SCE give MavSciSce, and a single one gives its own
		/// value. When neither appears, including an empty record, the initial MavSci is returned.
		/// </summary>
		internal override TDS_SpecularComponentEnum GetGeometry(MeasuredData measuredData)
		{
			var analyzer = CM2300dSensorAnalyzer.Instance;
			TDS_SpecularComponentEnum ret = TDS_SpecularComponentEnum.MavSci;
			bool isSciOn = false;
			bool isSceOn = false;

			// SCI、SCE
			var specularComponents = analyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Select(x => x.Value).ToArray();

			foreach (var key in specularComponents)
			{
				switch (key)
				{
					case SpecularComponentEnum.SCI:
						isSciOn = true;
						break;

					case SpecularComponentEnum.SCE:
						isSceOn = true;
						break;
				}
			}

			if (isSciOn && isSceOn)
			{
				ret = TDS_SpecularComponentEnum.MavSciSce;
			}
			else if (isSciOn && !isSceOn)
			{
				ret = TDS_SpecularComponentEnum.MavSci;
			}
			else if (!isSciOn && isSceOn)
			{
				ret = TDS_SpecularComponentEnum.MavSce;
			}

			return ret;
		}

		internal override TDS_MeasUVEnum GetUvCondition(MeasuredData measuredData)
		{
			// Every record on this model reports the Normal UV mode, whatever the data contains.
			return TDS_MeasUVEnum.Normal;
		}

		/// <summary>
		/// The explicit ISensor members below pass their arguments unchanged to the base methods.
		/// The `in` modifiers only make the parameters read-only references, and they do not stop
		/// the base from changing array contents.
		/// </summary>
		void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
		{
			base.SetWhiteCalibrationData(condition, whiteCalId, data);
		}

		void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
		{
			base.SetUserCalibrationData(condition, userCalId, data);
		}

		void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
		{
			base.ReadJobInfo(jobNum, out jobInfo);
		}

		void ISensor.ClearJobInfo(in int jobNum)
		{
			base.ClearJobInfo(jobNum);
		}

		void ISensor.WriteJobHeader(in JobInfo jobInfo)
		{
			base.WriteJobHeader(jobInfo);
		}

		void ISensor.WriteJobStep(int jobNum, in IJobStep step)
		{
			base.WriteJobStep(jobNum, step);
		}

		void ISensor.WriteJobImage(int jobNum, in JobImage image)
		{
			base.WriteJobImage(jobNum, image);
		}
	}
}
