/*
 * Builds the tolerance collection for a target from the device's environment condition data and a
 * TDR command. It also supplies the rest of this partial class's ISensor members, many of which
 * return fixed values or throw NotSupportedException. GetBankToleranceCollection walks the
 * observation illuminants in order and creates list items for each color code. It filters them
 * through IsAvailableListItem, IsBrightness/IsNecessaryBrightness and IsMI/IsNecessaryMI, then
 * records base data per specular group. It fills a ToleranceSetCollectionBuilder per group and for
 * the total, and marks a group judgeable only when the values returned for it sum above zero.
 * CheckConnection sends an STR command over the shared serial command runner, and
 * GetMeasurementInt maps the current measurement area, specular component and UV settings to
 * calibration history codes.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
	public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor
	{
		/// <summary>
		/// デバイスの環境設定とターゲットデータから、トレランス情報を取得する共通処理（指定した計測値）
		/// <br />CM-5は各照明に対するトレランス値があるので、まとめる処理をおこなう
		/// </summary>
		private BankToleranceCollection GetBankToleranceCollection(CM2600dEnvironmentConditionData condData, TDR_Command tdrcommand, Target target)
		{
			// Keyed by list item and specular group; Dictionary.Add below throws on a duplicate
			// key, so each (item, trait) pair may arise only once across all illuminants.
			IDictionary<(IListItem, GroupTrait), ToleranceBaseData> baseDataDict = new Dictionary<(IListItem, GroupTrait), ToleranceBaseData>();
			// Holds the first base datum recorded for each list item; this map alone feeds the
			// total tolerance set.
			IDictionary<IListItem, ToleranceBaseData> totalBaseDataDict = new Dictionary<IListItem, ToleranceBaseData>();
			// The first illuminant and its observation condition are kept so later illuminants can
			// be compared with it and every list item is created relative to it.
			SensorObserverIlluminant firstIlluminant = null;
			SensorObserverIlluminant[] illuminants = ReadObservationIlluminantsMain(condData).ToArray();
			ObservationConditionItem firstCond = null;

			// Pairs each illuminant with its zero-based index, which decides below whether
			// brightness and MI items are recorded for it.
			foreach (var illuminant in illuminants.Select((data, count) => (data, count)))
			{
				var illDat = illuminant.data;

				if (firstIlluminant == null)
				{
					firstIlluminant = illDat;
					firstCond = new ObservationConditionItem
					{
						Observer = illDat.Observer.ConvertToObserverEnum(),
						Illuminant = illDat.Illuminant.ConvertToIlluminantEnum()
					};
				}
				else
				{
					// When an illuminant repeats the first observer and illuminant pair, break
					// ends the whole loop, so no later illuminant is processed; with illuminants
					// P, Q, P only P and Q are used.
					if (firstIlluminant.Observer == illDat.Observer &&
						firstIlluminant.Illuminant == illDat.Illuminant)
					{
						/// <remarks>観測条件が同じな区間は飛ばす</remarks>
						break;
					}
				}

				var obsItem = new ObservationConditionItem
				{
					Observer = illDat.Observer.ConvertToObserverEnum(),
					Illuminant = illDat.Illuminant.ConvertToIlluminantEnum()
				};
				// The codes depend only on the color space, so the same codes are tried for every
				// illuminant.
				var ctr = GetListItemCodes(condData.ColorSpace);
				for (var i = 0; i < ctr.Count; i++)
				{
					var enmu = ctr[i];
					// Each item carries the current illuminant's condition together with the first
					// one.
					var listItem = CreateColorListItem(enmu, obsItem, firstCond);

					/// <remarks>リストアイテムの設定チェック</remarks>
					if (!IsAvailableListItem(listItem))
					{
						continue;
					}

					/// <remarks>輝度は計測条件間全て同じ値になるので、初回のみカウントする</remarks>
					if (IsBrightness(listItem) &&
						!IsNecessaryBrightness(illuminant.count))
					{
						continue;
					}

					/// <remarks>MIの計測はUV条件と、計測照明が2つ以上ある場合を抜いたときだけ計測する</remarks>
					if (IsMI(listItem) &&
						!IsNecessaryMI(illuminants.Select(x => x.Illuminant), illuminant.count))
					{
						// Example: with illuminants [P, Q] the MI item is skipped at index 0 and
						// recorded at index 1; with a single illuminant it is never recorded.
						continue;
					}

					// With DataCount 1 each item gets one NoTrait entry; with 2 it gets an Sci
					// entry at cnt 0 and an Sce entry at cnt 1. For cnt 2 or more neither branch
					// assigns, so a null datum would be stored under NoTrait.
					for (int cnt = 0; cnt < tdrcommand.DataCount; cnt++)
					{
						/// <remarks>基本的には計測条件に対して1つのトレランスだが、実データ数が2つの場合は2つ設定する</remarks>
						ToleranceBaseData baseData = null;
						GroupTrait groupTrait = GroupTrait.NoTrait;
						if (tdrcommand.DataCount == 1)
						{
							/// <remarks>実データが1つの場合はNoTraitを採用</remarks>
							var diff = SpecularComponentEnum.SCI;
							if (GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent).Any())/// <remarks>計測対象物性に正反射補正設定がある場合は、設定値を採用</remarks>
							{
								// Only the first SpecularComponent property of the target is used.
								diff = GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent).FirstOrDefault().Value;
							}
							groupTrait = GroupTrait.NoTrait;
							baseData = new ToleranceBaseData(illDat, groupTrait, diff, tdrcommand, i);
						}
						else
						{
							if (cnt == 0)
							{
								/// <remarks>実データが2つの場合はSCIを採用</remarks>
								groupTrait = GroupTrait.Sci;
								baseData = new ToleranceBaseData(illDat, groupTrait, SpecularComponentEnum.SCI, tdrcommand, i);
							}
							else if (cnt == 1)
							{
								/// <remarks>実データが2つの場合はSCEを採用</remarks>
								groupTrait = GroupTrait.Sce;
								baseData = new ToleranceBaseData(illDat, GroupTrait.Sce, SpecularComponentEnum.SCE, tdrcommand, i);
							}
						}

						/// <remarks>ColorListItemは、モードによっては計測状態で色々と変えているので、プロパティを入れ直す</remarks>
						/// (例: CM-700dでCalcColorParamatersを変えて計測条件を変える等)
						if (listItem is ColorListItem colorItem)
						{
							// Both entries of one item share the same listItem object, so the
							// parameters left on it after this loop are those computed for the
							// last cnt.
							colorItem.CalcColorParameters = CreateCalcColorParameters(enmu, condData.ColorSpace, groupTrait, target.Data);
						}

						baseDataDict.Add((listItem, groupTrait), baseData);

						// Keeps only the first datum per item, which is the Sci one when DataCount
						// is 2; the == test compares keys by reference.
						if (!totalBaseDataDict.Any(x => x.Key == listItem))
						{
							totalBaseDataDict.Add(listItem, baseData);
						}
					}
				}
			}

			// Distinct group traits, in order of first appearance.
			var groupList = baseDataDict.Keys.GroupBy(y => y.Item2).Select(x => x.Key).ToList();
			// Union drops duplicates, so each list item appears once even though baseDataDict may
			// hold it under two groups.
			var idList = totalBaseDataDict.Keys.Union(baseDataDict.Keys.GroupBy(y => y.Item1).Select(x => x.Key));

			var judgeableGroupCounter = new Dictionary<GroupTrait, int>();
			var setBuilder = new ToleranceSetCollectionBuilder();
			// When no item was recorded at all, empty groups are still created from DataCount so
			// the built collection contains them; any other DataCount adds none.
			if (!groupList.Any())
			{
				switch (tdrcommand.DataCount)
				{
					case 1:
						groupList.Add(GroupTrait.NoTrait);
						break;
					case 2:
						groupList.Add(GroupTrait.Sci);
						groupList.Add(GroupTrait.Sce);
						break;
				}

				foreach (var g in groupList)
				{
					setBuilder.ToleranceFor(g);
				}
			}

			// For each item and group, a tolerance is written into that group's set and the int
			// returned by SetToleranceBuilderValue is summed per group.
			foreach (var id in idList)
			{
				foreach (var group in groupList)
				{
					var value = 0;
					ToleranceBaseData baseData;
					if (baseDataDict.TryGetValue((id, group), out baseData))
					{
						value = SetToleranceBuilderValue(setBuilder.ToleranceFor(group).Add(id), (ListItemCode)id.Id,
														 baseData.TdrCommand, baseData.SpecularComponent,
														 baseData.Count, baseData.ObsIll.Condition);
					}
					else
					{
						// An item with no datum for this group borrows the datum of the first
						// other group; with a single group, or when that group lacks the item too,
						// the item is left out of this group.
						var key = groupList.Where(x => x != group).FirstOrDefault();
						if (key == null ||
							!baseDataDict.TryGetValue((id, key), out var baseData2))
						{
							continue;
						}
						value = SetToleranceBuilderValue(setBuilder.ToleranceFor(group).Add(id), (ListItemCode)id.Id,
														 baseData2.TdrCommand, baseData2.SpecularComponent,
														 baseData2.Count, baseData2.ObsIll.Condition);
					}

					// Remove followed by Add keeps a running sum: returned values 1 and then 0 for
					// two items leave a count of 1.
					if (judgeableGroupCounter.TryGetValue(group, out var count))
					{
						judgeableGroupCounter.Remove(group);
						value += count;
					}
					judgeableGroupCounter.Add(group, value);
				}
			}

			// The total set receives each item with its first recorded datum; the returned values
			// are ignored because the total is marked not judgeable below.
			var totalBuilder = setBuilder.ToleranceForTotal();
			foreach (var item in idList)
			{
				if (totalBaseDataDict.TryGetValue(item, out var baseData))
				{
					SetToleranceBuilderValue(totalBuilder.Add(item), (ListItemCode)item.Id,
												   baseData.TdrCommand, baseData.SpecularComponent,
												   baseData.Count, baseData.ObsIll.Condition);
				}
			}

			// A group is judgeable only if its summed value is above zero; a group that received
			// no item stays false.
			var judgeable = new Dictionary<GroupTrait, bool>();
			foreach (var group in groupList)
			{
				var isJudgeable = false;
				if (judgeableGroupCounter.TryGetValue(group, out var count))
				{
					isJudgeable = count > 0;
				}
				judgeable.Add(group, isJudgeable);
			}
			setBuilder.SetGroupJudgeable(judgeable);
			setBuilder.SetTotalJudgeable(false);
			return setBuilder.Build();
		}

		/// <summary>
		/// リストアイテムが利用可能かどうか確認する
		/// </summary>
		/// <param name="listItem">リストアイテム</param>
		/// <returns>利用可能かどうか</returns>
		private bool IsAvailableListItem(IListItem listItem)
		{
			if (listItem is ColorListItem colorListItem)
			{
				// Items of any other type are always treated as available.
				return colorListItem.IsMatchObservationCondition();
			}

			return true;
		}

		/// <summary>
		/// 測定器にリモート用データが存在するかどうかを取得します
		/// </summary>
		public bool IsRemoteDataExistence()
		{
			// Always false; this class reports no remote data on the device.
			return false;
		}

		/// <summary>
		/// 分光データまたはランプ基準で取得した観測条件を取得する。
		/// </summary>
		/// <param name="condition">観測条件</param>
		/// <returns>取得の成否</returns>
		public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
		{
			// Always succeeds with a default-constructed condition, so callers never see the
			// failure result.
			condition = new ObservationConditionItem();
			return true;
		}

		/// <summary>
		/// スクリーン表示情報をもとに画面に計測結果を表示する、ディスプレイの表示情報が変化するトリガーとなる
		/// </summary>
		/// <param name="screenData">画面表示用データ</param>
		public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Evaluation evaluation)
		{
			// Display of measured data is not supported here; callers get NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Does nothing, so clearing the display succeeds without an exception, unlike
		/// DisplayMeasuredData.
		/// </summary>
		public void DisplayClear()
		{
		}

		/// <summary>
		/// ジョブの内容から、指定したターゲット番号がジョブか否かを返す。
		/// </summary>
		/// <param name="targetNumber">ターゲットの番号</param>
		/// <returns>ジョブであるか</returns>
		public bool IsJobTargetNumber(int targetNumber)
		{
			// Always false for any target number, in line with the job writing methods below,
			// which all throw NotSupportedException.
			return false;
		}

		/// <summary>
		/// ジョブリストにターゲットを書き込む
		/// </summary>
		public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 複数回計測の場合のトリガーを取得する
		/// </summary>
		public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
		{
			// Additional-measurement triggers are not available; the call throws.
			throw new NotSupportedException();
		}

		/// <summary>
		/// ジョブ情報を書き込む
		/// </summary>
		public void WriteJobHeader(in JobInfo jobInfo)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// ジョブ計測ステップ情報を書き込む
		/// </summary>
		public void WriteJobStep(int jobNum, in IJobStep step)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// ジョブのイメージを書き込む
		/// </summary>
		public void WriteJobImage(int jobNum, in JobImage image)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 使用可能なトレランス計測項目を取得する
		/// </summary>
		/// <returns></returns>
		public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
		{
			// Throws instead of returning an empty sequence, so no usable tolerance codes can be
			// listed for this class.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an ISensor reference.
		/// </summary>
		bool ISensor.CheckConnection()
		{
			try
			{
				// The command is built with the firmware version held in _info.
				STR_Command command = new STR_Command(_info.FirmwareVersion);
				// Runs the exchange on the shared _serialCommandRunner, after which the command
				// object holds the response code checked next.
				_serialCommandRunner.Execute(command);

				// Any WelrevelSensorException from the send or the response check is reported as a
				// lost connection; other exceptions propagate.
				CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
			}
			catch (WelrevelSensorException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ドキュメントから取り出したユーザーイルミナント設定を書き込む
		/// </summary>
		public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
		{
		}

		#region [取り出したドキュメントデータの取得/設定]
		/// <summary>
		/// ドキュメントデータ取り出し用に、指定したターゲットのカラーデータにユーザーイルミナントが存在するかどうかを取得します。
		/// </summary>
		/// <param name="targetNumber">ターゲット番号</param>
		/// <returns>存在するかどうか</returns>
		public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
		{
			// Always false, so no user illuminant is reported for any target.
			return false;
		}

		/// <summary>
		/// 指定したターゲット番号からトレランス情報を取得する
		/// (トレランスのみを扱うドキュメントファイル保存用)
		/// </summary>
		/// <param name="targetNumber">対象とするターゲット番号</param>
		/// <returns>トレランス情報</returns>
		public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
		{
			// Returns null rather than an empty array, so callers must check for null before
			// iterating.
			return null;
		}

		/// <summary>
		/// ターゲットを書き込む(新UI用)
		/// </summary>
		public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
		{
			// Writing or updating targets on the device is not supported; both this method and
			// UpdateTarget throw.
			throw new NotSupportedException();
		}

		/// <summary>
		/// ターゲット名、トレランス、グループ名を更新する
		/// </summary>
		public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region [ホワイト校正]
		/// <summary>
		/// 白色校正の情報を取得する
		/// </summary>
		/// <param name="condition">取得対象</param>
		/// <param name="whiteCalId">基準ID</param>
		/// <param name="data">基準データ</param>
		public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data)
		{
			// White calibration data can be neither read nor written through this class; this
			// method and SetWhiteCalibrationData both throw.
			throw new NotSupportedException();
		}

		/// <summary>
		/// 白色校正の情報を書き込む(実際の書き込み先は装置により異なる)
		/// </summary>
		/// <param name="condition">種別</param>
		/// <param name="whiteCalId">基準ID</param>
		/// <param name="data">基準データ</param>
		public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
		{
			throw new NotSupportedException();
		}
		#endregion


		/// <summary>
		/// 輝度の設定が可能なリストアイテムかどうか返す
		/// </summary>
		/// <param name="listItem">リストアイテム</param>
		/// <returns>輝度設定可能であるかどうか</returns>
		private bool IsBrightness(IListItem listItem)
		{
			// Compares only the numeric Id with the ISO 2470 brightness code, so any IListItem
			// type carrying that Id counts.
			return listItem.Id == (int)ListItemCode.Brightness_ISO_2470;
		}

		/// <summary>
		/// 輝度の設定判断
		/// </summary>
		/// <param name="currentIlluminantIndex">最初の観測条件からの順序</param>
		/// <returns>指定されたインデックスが設定する条件かどうか</returns>
		private bool IsNecessaryBrightness(int currentIlluminantIndex)
		{
			/// <remarks>
			/// 輝度は介し条件関係なく同じ値になるため、紐づく照明が一番最初の照明の場合のみ設定する
			/// </remarks>
			return currentIlluminantIndex == 0;
		}

		/// <summary>
		/// MIの設定が可能なリストアイテムかどうか返す
		/// </summary>
		/// <param name="listItem">リストアイテム</param>
		/// <returns>MI設定可能であるかどうか</returns>
		private bool IsMI(IListItem listItem)
		{
			// Matches on the MI_DIN code Id alone, whatever the item type.
			return listItem.Id == (int)ListItemCode.MI_DIN;
		}

		/// <summary>
		/// MIの設定判断
		/// </summary>
		/// <param name="illuminants">計測条件</param>
		/// <param name="currentIlluminantIndex">最初の観測条件からの順序</param>
		/// <returns>指定されたインデックスが設定する条件かどうか</returns>
		private bool IsNecessaryMI(IEnumerable<SensorIlluminantEnum> illuminants, int currentIlluminantIndex)
		{
			/// <remarks>
			/// 計測間隔が他の項目と異なるため、紐づく照明が2つ以上あるかどうかで判断を変える必要有り
			/// 計測間隔が200nmの場合は、観測条件が取れるが有意義な値でないので計測しない仕様とする
			/// </remarks>
			return currentIlluminantIndex > 0 && illuminants.Count() > 1;
		}

		/// <summary>
		/// 測定器の校正間隔を取得する
		/// </summary>
		/// <returns>校正間隔日数</returns>
		public int ReadCalibrationInterval()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 測定器の校正間隔を設定する
		/// </summary>
		/// <param name="interval">校正間隔日数</param>
		public void WriteCalibrationInterval(int interval)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// キャリバレーション計測の情報を返す
		/// </summary>
		/// <returns></returns>
		public CalibrationHistory GetMeasurementInt()
		{
			// Fields not assigned below, including for an unlisted specular or UV enum value, keep
			// the defaults CalibrationHistory gives them.
			CalibrationHistory calibrationHistory = new CalibrationHistory();
			// The CM2500c variant gets fixed area 2 and specular 0 regardless of the
			// MeasurementArea and SpecularComponent properties.
			if (CM2600dDeviceVariationUtils.IsCM2500c(_info))
			{
				calibrationHistory.MeasurementArea = 2;
				calibrationHistory.SpecularComponent = 0;
			}
			else
			{
				// MAV maps to 17; any other area maps to 13.
				calibrationHistory.MeasurementArea = this.MeasurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV
					? 17
					: 13;

				switch (SpecularComponent)
				{
					case CM2600dSpecularComponentEnum.SCI:
						calibrationHistory.SpecularComponent = 1;
						break;
					case CM2600dSpecularComponentEnum.SCE:
						calibrationHistory.SpecularComponent = 2;
						break;
					case CM2600dSpecularComponentEnum.SCI_SCE:
						calibrationHistory.SpecularComponent = 101;
						break;
				}
			}

			// MeasurementType is always 0 here.
			calibrationHistory.MeasurementType = 0;

			// Only a variant for which IsCM2600d is true maps its UvCondition setting; every other
			// variant gets 8.
			if (CM2600dDeviceVariationUtils.IsCM2600d(_info))
			{
				// An unlisted UvCondition value leaves UvCondition unset, and the early return
				// skips the fixed 8 below.
				switch (this.UvCondition)
				{
					case CM2600dUvConditionEnum.Full:
						calibrationHistory.UvCondition = 8;
						break;
					case CM2600dUvConditionEnum.Cut:
						calibrationHistory.UvCondition = 11;
						break;
					case CM2600dUvConditionEnum.Adjust:
						calibrationHistory.UvCondition = 1;
						break;
					case CM2600dUvConditionEnum.Full_Cut:
						calibrationHistory.UvCondition = 102;
						break;
					case CM2600dUvConditionEnum.Full_Cut_Adjust:
						calibrationHistory.UvCondition = 105;
						break;
				}
				return calibrationHistory;
			}
			calibrationHistory.UvCondition = 8;
			return calibrationHistory;
		}



		/// <summary>
		/// ユーザーイルミナントを取得する
		/// </summary>
		/// <param name="num">格納番号(0～9)</param>
		public SensorUserIlluminantMultiData GetUserIlluminantMulti(int num)
		{
			// User illuminants, shutdown control and user indexes are unavailable here; each
			// method from this one down to SetUserIndex throws NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>
		/// ユーザーイルミナントを設定する。<br />
		/// For CM-M6-II
		/// </summary>
		public void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 電池駆動で測定器停止機能を無効化する<br />
		/// For CM-M6-II
		/// </summary>
		public void SetShutDownDisable()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// 測定器内のユーザーインデックスを取得する
		/// </summary>
		/// <param name="userIndexData">ユーザーインデックス</param>
		public void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// ユーザーインデックスを測定器に設定する
		/// </summary>
		/// <param name="sensorUserIndexData">ユーザーインデックス</param>
		public void SetUserIndex(SensorUserIndexData sensorUserIndexData)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// サンプル温度保存するか否かを設定する
		/// </summary>
		/// <param name="isUseSaveSampleTemperature">サンプル温度を保存するか否か</param>
		public void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature) { }

		/// <summary>
		/// ポインタとフレームの有無を設定する
		/// </summary>
		public void SetPointerEnable(bool enable, bool frameEnable) { }

		/// <summary>
		/// キャリブレーション時の環境温湿度を取得する
		/// </summary>
		public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
		{
			// Calibration environment temperature and humidity cannot be read here; the call
			// throws instead of setting the out values.
			throw new NotSupportedException();
		}

	}
}
