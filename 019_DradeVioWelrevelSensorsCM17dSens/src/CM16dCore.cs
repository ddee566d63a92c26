/*
 * Drives one sensor model through the shared AbstractCM17dSeries base: the static Connect and
 * ConnectDemo factories set the SDK offline switch, build an instance and connect it, and the
 * static Has/GetAvailable methods report fixed feature sets without needing an instance. The
 * overrides fill framework hooks: the capability flags, a fixed measurement area, a default job
 * setup, and conversion of job step settings and results to and from the CMMISDK_JobStepOperation
 * and CMMISDK_JobStepResult structs. Measurement conditions enter and leave the class only as
 * CM16dMeasurementCondition; any other IMeasurementCondition makes the step converters throw
 * InvalidOperationException, and the setters assert against it. Reading a condition relies on base
 * state (MeasurementArea, SpecularComponent, MeasurementMode, IsOutputMinus) that
 * ReadMeasurementConditionFromSensor refreshes, so that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM16d;
using MethodDecorator.Fody.Interfaces;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dDataPropertyCreator;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
	/// <summary>
	/// インスタンス化できるセンサーを表すクラス。
	/// </summary>
	public partial class CM16dCore : AbstractCM17dSeries
	{
		/// <summary>
		/// 使用可能なトレランスIDリスト
		/// </summary>
		private readonly IEnumerable<_CMMISDK_ToleranceId> _usableToleranceIds_V1_0 = new[]
			{
				_CMMISDK_ToleranceId.TOLERANCE_ID_L,
				_CMMISDK_ToleranceId.TOLERANCE_ID_A,
				_CMMISDK_ToleranceId.TOLERANCE_ID_B
			};

		/// <summary>
		/// 使用可能な細記表色系指標リスト
		/// </summary>
		private static readonly List<SensorCustomIndexEnum> _sensorCustomIndexes_V1_0 = new List<SensorCustomIndexEnum>
		{
			SensorCustomIndexEnum.NONE,
			SensorCustomIndexEnum.L,
			SensorCustomIndexEnum.A,
			SensorCustomIndexEnum.B,
			SensorCustomIndexEnum.C,
			SensorCustomIndexEnum.H,
			SensorCustomIndexEnum.HL,
			SensorCustomIndexEnum.HA,
			SensorCustomIndexEnum.HB,
			SensorCustomIndexEnum.X,
			SensorCustomIndexEnum.Y,
			SensorCustomIndexEnum.Z,
			SensorCustomIndexEnum.SX,
			SensorCustomIndexEnum.SY,
			SensorCustomIndexEnum.MH,
			SensorCustomIndexEnum.MV,
			SensorCustomIndexEnum.MC,
			SensorCustomIndexEnum.WI_E,
			SensorCustomIndexEnum.WI_C,
			SensorCustomIndexEnum.TINT_C,
			SensorCustomIndexEnum.YI_E,
			SensorCustomIndexEnum.YI_D,
			SensorCustomIndexEnum.B_ISO,
			SensorCustomIndexEnum.USER_E1,
			SensorCustomIndexEnum.USER_C1,
			SensorCustomIndexEnum.USER_E2,
			SensorCustomIndexEnum.USER_C2,
			SensorCustomIndexEnum.USER_E3,
			SensorCustomIndexEnum.USER_C3,
			SensorCustomIndexEnum.GLOSS8,
			SensorCustomIndexEnum.BLACKNESS,
			SensorCustomIndexEnum.JETNESS,
			SensorCustomIndexEnum.BLACKNESS_HUE,
			(SensorCustomIndexEnum)(-1),
			(SensorCustomIndexEnum)(-2),
			(SensorCustomIndexEnum)(-3),
			(SensorCustomIndexEnum)(-4),
			(SensorCustomIndexEnum)(-5),
			(SensorCustomIndexEnum)(-6),
			(SensorCustomIndexEnum)(-7),
			(SensorCustomIndexEnum)(-8),
			(SensorCustomIndexEnum)(-9),
			(SensorCustomIndexEnum)(-10),
			(SensorCustomIndexEnum)(-11),
			(SensorCustomIndexEnum)(-12),
			(SensorCustomIndexEnum)(-13),
			(SensorCustomIndexEnum)(-14),
			(SensorCustomIndexEnum)(-15),
			(SensorCustomIndexEnum)(-16),
			(SensorCustomIndexEnum)(-17),
			(SensorCustomIndexEnum)(-18),
			(SensorCustomIndexEnum)(-19),
			(SensorCustomIndexEnum)(-21),
			(SensorCustomIndexEnum)(-22),
			(SensorCustomIndexEnum)(-23),
			(SensorCustomIndexEnum)(-24),
			(SensorCustomIndexEnum)(-25),
			(SensorCustomIndexEnum)(-26),
			(SensorCustomIndexEnum)(-27),
			(SensorCustomIndexEnum)(-28),
			(SensorCustomIndexEnum)(-29),
			(SensorCustomIndexEnum)(-30),
			(SensorCustomIndexEnum)(-31),
			(SensorCustomIndexEnum)(-32),
			(SensorCustomIndexEnum)(-35),
			(SensorCustomIndexEnum)(-36),
			(SensorCustomIndexEnum)(-37),
			(SensorCustomIndexEnum)(-38),
			(SensorCustomIndexEnum)(-39),
			(SensorCustomIndexEnum)(-40),
			(SensorCustomIndexEnum)(-41),
			(SensorCustomIndexEnum)(-42),
			(SensorCustomIndexEnum)(-43),
			(SensorCustomIndexEnum)(-44),
			(SensorCustomIndexEnum)(-45),
			(SensorCustomIndexEnum)(-46),
			(SensorCustomIndexEnum)(-47)
		};


		/// <summary>
		/// Connect and ConnectDemo build the core on a port name and a sensor mode.
		/// </summary>
		protected CM16dCore(string portName, SensorMode sensorMode)
			: base(portName, sensorMode)
		{
		}

		/// <summary>
		/// センサーと接続し、接続されたセンサーのインスタンスを返します。
		/// </summary>
		/// <param name="comPortName">COMポート名</param>
		/// <returns>接続されたセンサーのインスタンス。</returns>
		public static CM16dCore Connect(string comPortName)
		{
			// Declared outside the try so the catch block can reach it; it stays null if the
			// constructor itself throws, and the null-conditional Dispose then does nothing.
			CM16dCore s = null;
			try
			{
				// The offline switch is set to OFF before the instance is built and connected, so
				// the connection below runs in online mode; ConnectDemo passes ON at the same
				// point.
				CmmisdkAdaptor.SetOfflineMode(_CMMISDK_OnOff.OFF);
				// SensorMode.Sensor() selects the real-device mode; the COM port name is passed
				// through unchanged to the base constructor.
				s = new CM16dCore(comPortName, SensorMode.Sensor());
				// Connect here is the inherited instance method, not this static factory; it can
				// throw WelrevelSensorException, which the catch below handles.
				s.Connect();
				
				// The instance is returned only after its Connect call has finished without
				// throwing.
				return s;
			}
			catch (WelrevelSensorException)
			{
				// A partly connected instance is disposed before the exception is rethrown so it
				// does not hold the port; only WelrevelSensorException is handled, and other
				// exceptions pass through without disposal.
				s?.Dispose();
				// A bare throw rethrows the original WelrevelSensorException with its stack trace
				// intact.
				throw;
			}

		}
		/// <summary>
		/// デモ用ダミーデータを出力する端末のインスタンスを返します。
		/// </summary>
		/// <param name="sensorMode"></param>
		/// <returns></returns>
		public static CM16dCore ConnectDemo(SensorMode sensorMode)
		{
			// Same pattern as in Connect: kept outside the try so a partly built demo instance can
			// be disposed on failure.
			CM16dCore s = null;
			// The try covers the mode switch, construction and connection, and the catch handles
			// only WelrevelSensorException.
			try
			{
				// Offline mode is switched ON before construction, the opposite of Connect, so the
				// demo instance is built and connected in offline mode.
				CmmisdkAdaptor.SetOfflineMode(_CMMISDK_OnOff.ON);
				// No COM port is used; the port-name argument is the IDMAPVer3630a resource string
				// joined with sensorMode.GetIdMapVer(), so the string handed to the base depends
				// on the sensor mode.
				s = new CM16dCore(Resources.IDMAPVer3630a + sensorMode.GetIdMapVer(), sensorMode);
				// Connect is called exactly as for a real device; failures follow the same
				// dispose-and-rethrow path.
				s.Connect();
				// Returned only after a successful Connect.
				return s;
			}
			catch (WelrevelSensorException)
			{
				// Releases the instance if construction finished but Connect failed; stays a no-op
				// when construction threw.
				s?.Dispose();
				// Rethrows the same exception unchanged to the caller.
				throw;
			}
		}

		#region Hathorフレームワーク定義

		/// <summary>
		/// インスタンスのセンサーデバイス状態を作成します。
		/// </summary>
		/// <returns>インスタンスのセンサーデバイス状態</returns>
		protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
			=> new CM16dCapabilityOnDeviceCondition();

		/// <summary>
		/// インスタンスのケーパビリティを決定します。
		/// </summary>
		/// <returns>インスタンスのケーパビリティ</returns>
		protected override SensorCapability DecideCapability()
		{
			// Each flag listed here is set to true; any SensorCapability property not named keeps
			// whatever value the type gives it by default.
			return new SensorCapability
			{
				DarkCalibration = true,
				WhiteCalibration = true,
				UserCalibration = true,
				MeasurementCondition = true,
				MeasureReflectance = true,
				RemoteMeasurement = true,
				CanOperateInTriggerMode = true,
				PeriodicalCalibrationSetting = true,
				ReadTarget = true,
				WriteTarget = true,
				TargetGrouping = true,
				ReadSample = true,
				DeleteSample = true,
				SetUserCalibrationID = true,
				UserIlluminant = true,
				UserIlluminantsSetting = true,
				WaveLengthCorrection = true
			};
		}

		/// <summary>
		/// Bluetooth接続が可能か
		/// </summary>
		/// <returns>true：可能　/　false : 不可</returns>
		public static bool HasBlutoothConnect() => true;

		/// <summary>
		/// センサー本体から情報を読み込んだ結果を返します。
		/// </summary>
		/// <returns>測定条件。</returns>
		public override IMeasurementCondition ReadAndGetMeasurementCondition()
		{
			// Must run first: it refreshes the base properties that the constructor call below
			// reads, and without it the returned condition would hold stale values.
			ReadMeasurementConditionFromSensor();
			// Runs after the condition read and before the result is built.
			GetCalibrationStatus();
			// Built from the four base properties just refreshed, in the order area, specular
			// component, mode, minus-output flag.
			return new CM16dMeasurementCondition(
				MeasurementArea,
				SpecularComponent,
				MeasurementMode,
				IsOutputMinus
			);
		}

		/// <summary>
		/// 測定条件を設定します。
		/// </summary>
		/// <param name="measurementCondition">測定条件。</param>
		[Execute]
		public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
		{
			// The as cast yields null for any IMeasurementCondition that is not a
			// CM16dMeasurementCondition.
			var condition = measurementCondition as CM16dMeasurementCondition;
			// States the rule that only CM16dMeasurementCondition is accepted here.
			WelrevelAssert.Assert(condition != null);
			// Only mode, specular component and the minus-output flag are passed on; the
			// condition's MeasurementArea is not used by this call.
			SetMeasurementConditionMain(
				condition.MeasurementMode,
				condition.SpecularComponent,
				condition.IsOutputMinus
			);
		}

		/// <summary>
		/// 最新データ読み込み時に使用するデータ種別を返します。
		/// </summary>
		/// <param name="dataType">データ種別</param>
		/// <returns>読み込みに使用するデータ種別</returns>
		protected override _CMMISDK_DataType ConvertDataTypeForReadLatestDataSpec(_CMMISDK_DataType dataType) => dataType;

		/// <summary>
		/// 測定データオブジェクトを再作成します。
		/// </summary>
		/// <param name="data">測定データオブジェクトのインスタンス。</param>
		/// <returns>出力データにプロパティを追加した新しいMeasuredDataのインスタンス</returns>
		public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
		{
			// 出力データにプロパティを追加するため、MeasuredDataBuilder作成
			var builder = new PropertyModifyMeasuredDataRebuilder(data, DataAttribute.Measured);

			// The guard keeps First() below from running on data with no spectrum; without
			// spectrum data the builder is built with no property replaced.
			if (data.HasSpectrumData())
			{
				// Only the first spectrum's properties are checked; later spectrums are not
				// inspected for the comparison.
				var props = data.Spectrums.First().Properties;
				// Data whose first spectrum carries no MeasurementArea property is returned
				// without a replacement.
				if (props.TryGetValue(PropertyCode.MeasurementArea, out var srcProp))
				{
					// The as cast gives null when the stored property is some other type, and the
					// null check below then skips the replacement.
					var srcArea = srcProp as DradeVio.Welrevel.Libs.Core.Property.MeasurementArea;
					// The current area is converted with false as its second argument and compared
					// by Value; a replacement is queued only when they differ, so matching data is
					// rebuilt without a change.
					if (srcArea != null && srcArea.Value != ConvertMeasurementArea(MeasurementArea, false).Value)
						builder.SetModifyPropertyForSpectrumAndColorData(srcProp, ConvertMeasurementArea(MeasurementArea, false));
				}
			}

			// Builds the rebuilt MeasuredData, with the area property replaced only if the checks
			// above queued it.
			return builder.Build();
		}

		/// <summary>
		/// ViewFinderを使用するかどうかを返す。
		/// </summary>
		/// <returns>ViewFinderの有無</returns>
		protected override bool IsUseViewFinderStatic() => HasViewFinder();

		/// <summary>
		/// このセンサーにて利用できるUvフィルタの一覧情報を返す。
		/// </summary>
		/// <returns>このセンサーにて測定可能な値の一覧</returns>
		public static IEnumerable<UvCondition> GetAvailableUvConditions()
		{
			// An empty sequence, so callers are offered no UV filter choices for this sensor.
			return Enumerable.Empty<UvCondition>();
		}

		/// <summary>
		/// このセンサーで利用できる測定ジオメトリの一覧情報を返す。
		/// </summary>
		/// <returns>このセンサーにて測定可能な値の一覧</returns>
		public static IEnumerable<Geometry> GetAvailableGeometries()
		{
			// An empty sequence, so no measurement geometry can be selected.
			return Enumerable.Empty<Geometry>();
		}

		/// <summary>
		/// このセンサーで利用できる不透明時バッキングの一覧情報を返す。
		/// </summary>
		/// <returns>このセンサーにて測定可能な値の一覧</returns>
		public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
		{
			// Exactly two backings are offered, black back first and white back second.
			return new[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
		}

		/// <summary>
		/// このセンサーで利用できるヘイズ時のバッキングの一覧情報を返す。
		/// </summary>
		/// <returns>このセンサーにて測定可能な値の一覧</returns>
		public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
		{
			// Empty, which matches HasHaze returning false.
			return Enumerable.Empty<HazeBacking>();
		}

		/// <summary>
		/// ヘイズ測定機能を持っているかどうかを返す。 
		/// </summary>
		/// <returns>ヘイズ測定機能を持っているならtrue。持っていないならfalse。</returns>
		public static bool HasHaze() => false;

		/// <summary>
		/// このセンサーで利用できるSpecularComponentの一覧情報を返す。
		/// </summary>
		/// <returns>このセンサーにて測定可能な値の一覧</returns>
		public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
		{
			// Both SCI and SCE are offered, in that order; the default job condition uses SCI.
			return new[] { Libs.Core.Property.SpecularComponent.SCI, Libs.Core.Property.SpecularComponent.SCE };
		}

		/// <summary>
		/// ユーザーキャリブレーション機能を持っているかどうかを返す。
		/// </summary>
		/// <returns>ユーザーキャリブレーション機能を持っているならtrue。持っていないならfalse。</returns>
		public static bool HasUserCalibration() => true;

		/// <summary>
		/// ユーザーキャリブレーションプレート指定機能を持っているかどうかを返す。
		/// </summary>
		/// <returns>ユーザーキャリブレーションプレート指定機能を持っているならtrue。持っていないならfalse。</returns>
		public static bool HasUserCalibrationPlateID() => true;

		/// <summary>
		/// ビューファインダーを持っているかどうかを返す。
		/// </summary>
		/// <returns>ビューファインダーを持っているならtrue。持っていないならfalse。</returns>
		public static bool HasViewFinder() => false;

		/// <summary>
		/// 測定面積を取得します。
		/// </summary>
		/// <returns>測定面積</returns>
		protected override CM17dMeasurementAreaEnum GetMeasAreaFromSensor()
			=> CM17dMeasurementAreaEnum.MAV;

		/// <summary>
		/// ViewFinder機能設定を行う。
		/// </summary>
		protected override void SetFinderEnable() => throw new NotSupportedException();

		/// <summary>
		/// ジョブステップ情報をCMMISDK用のジョブステップ情報に変換する。
		/// </summary>
		/// <param name="stepOperation">ジョブステップ情報</param>
		/// <param name="outStep">CMMISDK用のジョブステップ情報</param>
		protected override void ConvertToCMMISDK_JobStepOperation(in JobStepOperation stepOperation, out CMMISDK_JobStepOperation outStep)
		{
			// The pattern match both checks the type and binds measurementStepOperation for the
			// field copies below.
			if (!(stepOperation.MeasurementCondition is CM16dMeasurementCondition measurementStepOperation))
			{
				// Thrown before outStep is assigned; leaving a method by a throw does not require
				// an out parameter to be set.
				throw new InvalidOperationException(Resources.InvalidMeasureCondition);
			}

			// Zeroes every field of the out struct first, so any field not copied below stays at
			// its default value.
			outStep = default;

			// 画像番号
			outStep.image_num = stepOperation.RelationImageNum;

			// 測定モード
			outStep.meas_mode = (int)measurementStepOperation.MeasurementMode;

			// 測定エリア
			outStep.meas_area = (int)measurementStepOperation.MeasurementArea;

			// 正反射成分
			outStep.meas_scie = (int)measurementStepOperation.SpecularComponent;

			// AutoAve
			outStep.auto_ave_times = stepOperation.AutoAverageTimes;

			// 手動平均回数
			outStep.manu_ave_times = stepOperation.ManualAverageTimes;

			// 関連付けターゲット番号
			outStep.relation_target = stepOperation.RelationTargetNum;

			// 戻りチェック
			outStep.enable_prev = (int)(stepOperation.IsEnablePrev ? _CMMISDK_OnOff.ON : _CMMISDK_OnOff.OFF);

			// 続くチェック
			outStep.enable_next = (int)(stepOperation.IsEnableNext ? _CMMISDK_OnOff.ON : _CMMISDK_OnOff.OFF);

			// 測定データ名
			outStep.name = ConvertByteArray(stepOperation.MeasurementDataName, 64);

			// ジョブステップコメント
			outStep.comment = ConvertByteArray(stepOperation.StepComment, 128);
		}

		/// <summary>
		/// ジョブステップ結果情報をCMMISDK用のジョブステップ結果情報に変換する。
		/// </summary>
		/// <param name="stepResult">ジョブステップ結果情報</param>
		/// <param name="outStep">CMMISDK用のジョブステップ結果情報</param>
		protected override void ConvertToCMMISDK_JobStepResult(in JobStepResult stepResult, out Dradevio.CMMISDK.API.CMMISDK_JobStepResult outStep)
		{
			// Same type check as for job step operations; only the specular component is read from
			// the condition.
			if (!(stepResult.MeasurementCondition is CM16dMeasurementCondition measurementStepResult))
			{
				// Thrown before outStep is assigned, so a caller never receives a partly filled
				// result.
				throw new InvalidOperationException(Resources.InvalidMeasureCondition);
			}

			// The list must hold exactly seven items to fill the seven-slot index array created
			// below; for example, six or eight items throw here, before the array exists.
			if (stepResult.CustomItemList.Count != 7) throw new InvalidOperationException(Resources.InvalidSensorCustomIndexNumber);

			// Zeroes all fields before the selected ones are copied in.
			outStep = default;

			// 正反射成分
			outStep.meas_scie = (int)measurementStepResult.SpecularComponent;

			// 1st測定条件
			outStep.obs1 = (int)(stepResult.PrimaryObservationCondition.Observer);
			// Observer and illuminant are stored as their enum integer values in the obs1/ill1
			// pair; obs2/ill2 below take the secondary condition the same way.
			outStep.ill1 = (int)(stepResult.PrimaryObservationCondition.Illuminant);

			// 2nd測定条件
			outStep.obs2 = (int)(stepResult.SecondaryObservationCondition.Observer);
			// The secondary condition fills obs2 and ill2 by the same casts.
			outStep.ill2 = (int)(stepResult.SecondaryObservationCondition.Illuminant);

			// 細記表色系指標
			outStep.index = new int[7];
			// Write position into outStep.index; because of the count check above it runs from 0
			// to 6 and never passes the array end.
			var i = 0;
			// Items are copied in list order, so list position n becomes outStep.index[n].
			foreach (var customIndex in stepResult.CustomItemList)
			{
				// Each custom index is stored as its integer enum value, which includes the
				// negative values listed in _sensorCustomIndexes_V1_0.
				outStep.index[i++] = (int)customIndex;
			}

			// 戻りチェック
			outStep.enable_prev = (int)(stepResult.IsEnablePrev ? _CMMISDK_OnOff.ON : _CMMISDK_OnOff.OFF);

			// 続くチェック
			outStep.enable_next = (int)(stepResult.IsEnableNext ? _CMMISDK_OnOff.ON : _CMMISDK_OnOff.OFF);
		}


		/// <summary>
		/// 測定条件(uv)固定機種かどうかを判断する。
		/// </summary>
		/// <returns>uv固定：true</returns>
		protected override bool HasFixedMeasUv() => false;

		/// <summary>
		/// 固定測定条件(uv)固定機種のUV設定値を取得する。
		/// </summary>
		/// <returns>uv固定設定値</returns>
		protected override _CMMISDK_Uv GetFixedMeasUv(bool isSpectrum) => throw new NotSupportedException();

		/// <summary>
		/// メモリの波長補正情報を返します
		/// </summary>
		/// <returns>メモリの波長補正情報</returns>
		protected override CmmisdkDataBuilder.WaveLengthPatternEnum GetWaveLengthPattern() => CmmisdkDataBuilder.WaveLengthPatternEnum.WaveLengthFrom400To700Pitch10;

		/// <summary>
		/// センサーのターゲット番号に当てはまるかどうかを判定します。
		/// </summary>
		/// <param name="targetNumber"></param>
		/// <returns>true : 当てはまる／false : 当てはまらない。</returns>
		protected override bool IsJobTargetNumberBySensor(int targetNumber)
			=> JOB_TARGET_START_NUMBER <= targetNumber && targetNumber <= JOB_TARGET_END_NUMBER;

		/// <summary>
		/// ジョブステップ情報から測定条件を作成します。
		/// </summary>
		/// <param name="stepOperation">ジョブステップ情報</param>
		/// <returns>測定条件</returns>
		protected override IMeasurementCondition CreateMeasurementCondition(CMMISDK_JobStepOperation stepOperation)
			=> new CM16dMeasurementCondition
			{
				MeasurementMode = (CM17dMeasurementModeEnum)stepOperation.meas_mode,
				MeasurementArea = (CM17dMeasurementAreaEnum)stepOperation.meas_area,
				SpecularComponent = (CM17dSpecularComponentEnum)stepOperation.meas_scie
			};

		/// <summary>
		/// ジョブステップ結果情報から測定条件を作成します。
		/// </summary>
		/// <param name="stepResult">ジョブステップ結果情報</param>
		/// <returns>測定条件</returns>
		protected override IMeasurementCondition CreateMeasurementCondition(CMMISDK_JobStepResult stepResult)
			=> new CM16dMeasurementCondition
			{
				SpecularComponent = (CM17dSpecularComponentEnum)stepResult.meas_scie
			};

		/// <summary>
		/// センサーで表示可能な細記表色系指標を返します。
		/// </summary>
		/// <param name="firmwareVersion">指定したファームウェアバージョン。</param>
		/// <returns>センサーで表示可能な細記表色系指標</returns>
		public static List<SensorCustomIndexEnum> GetSensorCustomIndexes(DeviceFirmwareVersion firmwareVersion) => _sensorCustomIndexes_V1_0;

		/// <summary>
		/// センサーの解析クラスを取得します。
		/// </summary>
		/// <returns>センサーの解析クラス</returns>
		protected override ISensorAnalyzer GetSensorAnalyzer()
			=> CM16dSensorAnalyzer.Instance;

		/// <summary>
		/// 測定されたデータから、測定条件を取得します。
		/// </summary>
		/// <param name="measuredData">測定されたデータ</param>
		/// <returns>測定条件</returns>
		protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
			=> CM16dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);

		/// <summary>
		/// 使用可能トレランスID一覧を返します。
		/// </summary>
		/// <returns>トレランスID一覧</returns>
		protected override IEnumerable<_CMMISDK_ToleranceId> GetUsableToleranceIds()
		{
			// An iterator block: each enumeration walks the field again and yields L, A and B in
			// that order, and callers get a generated sequence rather than the array instance
			// itself.
			foreach (var id in _usableToleranceIds_V1_0)
			{
				// Values are yielded one at a time as the caller enumerates; nothing runs until
				// enumeration starts.
				yield return id;
			}
		}
		

		/// <summary>
		/// 測定条件と測定データのプロパティを更新します。
		/// </summary>
		/// <param name="measurementCondition">測定条件</param>
		public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
		{
			// As in SetMeasurementCondition, the as cast gives null for other condition types.
			var condition = measurementCondition as CM16dMeasurementCondition;
			// Asserts that the caller passed a CM16dMeasurementCondition.
			WelrevelAssert.Assert(condition != null);

			// Area, mode and minus-output flag are passed on; the specular component is not part
			// of this update.
			UpdateMeasurementConditionDataProperty(condition.MeasurementArea, condition.MeasurementMode, condition.IsOutputMinus);
		}

		/// <summary>
		/// ジョブ設定時の初期値（デフォルト値）を返す。
		/// この値はセンサー特有、および環境特有のものであり、かつジョブ設定時にしか使用できない値を設定する。
		/// 通常の初期値はCustomSensor側に持つこと。
		/// </summary>
		/// <param name="defaultMeasurementCondition">ジョブステップに一つしか用意できない測定条件の初期値</param>
		/// <param name="defaultPrimaryObserverIlluminantCondition">ジョブステップでの、最初に計算するマルチステータスの初期値</param>
		/// <param name="defaultSecondaryObserverIlluminantCondition">ジョブステップでの、次に計算するマルチステータスの初期値</param>
		public override void GetDefaultJobSettings
			(
				out IMeasurementCondition defaultMeasurementCondition,
				out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition,
				out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition
			)
		{
			// The default area MAV is the same fixed value GetMeasAreaFromSensor returns; the
			// default is SCI, colour-only mode, with minus output off.
			defaultMeasurementCondition = new CM16dMeasurementCondition(
				CM17dMeasurementAreaEnum.MAV,
				CM17dSpecularComponentEnum.SCI,
				CM17dMeasurementModeEnum.COLOR_ONLY,
				false);

			//デフォルトのプライマリ測定条件
			defaultPrimaryObserverIlluminantCondition = new SensorObserverIlluminant(
				ObservationCondition.Primary,
				SensorObserverEnum.Deg2,
				SensorIlluminantEnum.C);

			//デフォルトのセカンダリ測定条件
			defaultSecondaryObserverIlluminantCondition = new SensorObserverIlluminant(
				ObservationCondition.Secondary,
				SensorObserverEnum.Deg2,
				SensorIlluminantEnum.A);
		}

		/// <summary>
		/// ジョブ設定時のセンサーの機能を返す。
		/// この値はセンサー特有、および環境特有のものであり、かつジョブ設定時にしか使用できない値を設定する。
		/// </summary>
		/// <param name="capability">ジョブ設定時におけるケーパビリティ</param>
		public override void GetJobSettingSensorCapability(out JobCapability capability)
		{
			// Jobs allow up to 10 images and 20 steps, absolute values and dedicated-area target
			// writes but no protected targets; the start number comes from
			// JOB_TARGET_START_NUMBER, the same constant that sets the lower bound in
			// IsJobTargetNumberBySensor.
			capability = new JobCapability
			{
				SetAbsolute = true,
				SetProtectedTarget = false,
				WriteTargetToDedicatedArea = true,
				UseSpecularComponent = true,
				ImageMaxCount = 10,
				StepMaxCount = 20,
				JobTargetStartNumber = JOB_TARGET_START_NUMBER,
				JobFileExtension = TheGlobalization.Default.T((IDString)"jc6"),
			};
		}
		#endregion // Hathorフレームワーク定義
	}
}
