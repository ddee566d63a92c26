/*
 * Polls the instrument's status over the serial link and copies it into the shared _status,
 * _warnings and count fields, then reads measurement and stored target data and turns the replies
 * into MeasuredData and Target objects. Each exchange builds a command object, hands it to
 * _serialCommandRunner, and reads its Recv_ fields only after Execute has run. Most response codes
 * go through CommandResponseValidate, but callers check a few codes themselves first. The firmware
 * version decides which STR command layout is sent, and the measurement mode decides whether SCI,
 * SCE or both are requested, always SCI first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d {
	public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection {
		private void StatusUpdateMain() {
			Action<SerialCommandBase, int, int> executeCommand = delegate(SerialCommandBase command, int retryNum, int retryIntervalMsec) {
				_serialCommandRunner.Execute(command);
			};
			// Firmware before V1_10 uses the older STR layout, which has no calibration warning
			// field, so the six-argument SetSensorStatus overload is used and
			// _calibrationWarningStatus is left as it was.
			if (IsFirmwareVersionBeforeV1_10()) {
				STR_Command_BeforeV1_10 strCommandBeforeV1_10 = new STR_Command_BeforeV1_10();
				executeCommand(strCommandBeforeV1_10, 5, 100);
				SetSensorStatus(strCommandBeforeV1_10.Recv_LuminanceExistence.Value, strCommandBeforeV1_10.Recv_VoltageState.Value, strCommandBeforeV1_10.Recv_WhiteCalibrationExistence.Value, strCommandBeforeV1_10.Recv_MeasurementDataCount.Value, strCommandBeforeV1_10.Recv_StandardDataCount.Value, strCommandBeforeV1_10.Recv_UserProfileExistence.Value);
			} else {
				STR_Command strCommand = new STR_Command();
				executeCommand(strCommand, 5, 100);
				SetSensorStatus(strCommand.Recv_LuminanceExistence.Value, strCommand.Recv_VoltageState.Value, strCommand.Recv_WhiteCalibrationExistence.Value, strCommand.Recv_MeasurementDataCount.Value, strCommand.Recv_StandardDataCount.Value, strCommand.Recv_UserProfileExistence.Value, strCommand.Recv_CalibrationWarningStatus.Value);
			}
		}
		private void SetSensorStatus(STR_LuminanceExistenceEnum luminanceExistence, STR_VoltageStateEnum voltageState, STR_WhiteCalibrationExistenceEnum whiteCalibrationExistence, int measurementDataCount, int standardDataCount, STR_UserProfileExistenceEnum userProfileExistence) {
			// The battery warning only latches here: once BatteryLow is Warning, no later status
			// poll clears it. Otherwise, any voltage state other than Normal raises it.
			if (_warnings.BatteryLow != SensorWarning.Warning) {
				switch (voltageState) {
				case STR_VoltageStateEnum.Normal:
					_warnings.BatteryLow = SensorWarning.NoWarning;
					break;
				default:
					_warnings.BatteryLow = SensorWarning.Warning;
					break;
				}
			}
			if (luminanceExistence == STR_LuminanceExistenceEnum.Possible) {
				_status.EmitLightStatus = true;
			} else {
				_status.EmitLightStatus = false;
			}
			// This must run before the CanMeasure check, because that check reads the
			// CalibrationStatus this call writes.
			CalibrationStatusUpdate(whiteCalibrationExistence);
			// Measuring needs both a completed calibration and possible light emission. For
			// example, MeasurementPossible with no luminance still gives CanMeasure false.
			if (_status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted && luminanceExistence == STR_LuminanceExistenceEnum.Possible) {
				_status.CanMeasure = true;
			} else {
				_status.CanMeasure = false;
			}
			_measurementDataCount = measurementDataCount;
			_standardDataCount = standardDataCount;
			// The enum is converted through its integer value, so the STR and CM700d user profile
			// enums must keep matching numeric values.
			_userProfileExistence = (CM700dUserProfileExistenceEnum)((int)userProfileExistence);
		}
		private void SetSensorStatus(STR_LuminanceExistenceEnum luminanceExistence, STR_VoltageStateEnum voltageState, STR_WhiteCalibrationExistenceEnum whiteCalibrationExistence, int measurementDataCount, int standardDataCount, STR_UserProfileExistenceEnum userProfileExistence, STR_CalibrationWarningStatusEnum calibrationWarningStatus) {
			SetSensorStatus(luminanceExistence, voltageState, whiteCalibrationExistence, measurementDataCount, standardDataCount, userProfileExistence);
			// This is converted by integer value like the profile existence field, after all the
			// shared status fields have been set by the base overload.
			_calibrationWarningStatus = (CM700dCalibrationWarningStatusEnum)((int)calibrationWarningStatus);
		}
		private void CalibrationStatusUpdate(STR_WhiteCalibrationExistenceEnum whiteCalibrationExistence) {
			// The calibration dates come from the local _calibrationDateTable, not from the STR
			// reply, and they are refreshed on every status update.
			_status.LastDarkCalibration = _calibrationDateTable.GetLastDarkCalibrationDate();
			_status.LastWhiteCalibration = _calibrationDateTable.GetLastWhiteCalibrationDate();
			_status.LastUserCalibration = _calibrationDateTable.GetLastUserCalibrationDate();
			// The switch has no default branch, so any other reply value leaves the previous
			// CalibrationStatus in place.
			switch (whiteCalibrationExistence) {
			case STR_WhiteCalibrationExistenceEnum.DarkCalInvalid_WhiteCalInvalid_UserCalInvalid:
				_status.CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
				break;
			case STR_WhiteCalibrationExistenceEnum.DarkCalValid_WhiteCalInvalid:
				_status.CalibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted;
				break;
			case STR_WhiteCalibrationExistenceEnum.DarkCalValid_UserCalInvalid:
				_status.CalibrationStatus = SensorCalibrationStatus.UserCalibrationUnexecuted;
				break;
			case STR_WhiteCalibrationExistenceEnum.MeasurementPossible:
				_status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
				break;
			}
		}

		/// <summary>
		/// This maps the current mode to the MDR conditions to request. SCI_SCE gives Sci then Sce,
		/// and any unlisted mode gives an empty array.
		/// </summary>
		private MDR_MeasCondModeEnum[] GetMeasCondModeList() {
			return (_measurementMode == CM700dMeasurementModeEnum.SCI) ? new MDR_MeasCondModeEnum[1] {
				MDR_MeasCondModeEnum.Sci
			} : ((_measurementMode == CM700dMeasurementModeEnum.SCE) ? new MDR_MeasCondModeEnum[1] {
				MDR_MeasCondModeEnum.Sce
			} : ((_measurementMode == CM700dMeasurementModeEnum.SCI_SCE) ? new MDR_MeasCondModeEnum[2] {
				MDR_MeasCondModeEnum.Sci,
				MDR_MeasCondModeEnum.Sce
			} : new MDR_MeasCondModeEnum[0]));
		}
		private void WaitUntilCommandAvailable() {
			bool isError;
			// This repeats STR until the response code is no longer an error. While the device
			// reports it is measuring, the code is not validated, so polling simply continues.
			do {
				string response = string.Empty;
				ResponseCommandParameter currentProblem;
				if (IsFirmwareVersionBeforeV1_10()) {
					STR_Command_BeforeV1_10 strCommandBeforeV1_10 = new STR_Command_BeforeV1_10();
					_serialCommandRunner.Execute(strCommandBeforeV1_10);
					response = strCommandBeforeV1_10.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
					currentProblem = strCommandBeforeV1_10.Recv_ResponseCode;
				} else {
					STR_Command strCommand = new STR_Command();
					_serialCommandRunner.Execute(strCommand);
					currentProblem = strCommand.Recv_ResponseCode;
				}
				response = currentProblem.AsString(SensorStringCharSet.ASCII);
				if (!IsMeasuring(response)) {
					CommandResponseValidate(response);
				}
				isError = currentProblem.IsError;
			} while (isError);
		}
		/// <summary>
		/// This sends the requested remote status and validates the reply code at once.
		/// </summary>
		private void ExecuteSWS(SWS_RemoteStatusEnum status) {
			SWS_Command swsCommand = new SWS_Command();
			swsCommand.Send_RemoteStatus.Value = status;
			_serialCommandRunner.Execute(swsCommand);
			CommandResponseValidate(swsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
		}
		/// <summary>
		/// The result is true only for "00017" and "10204". Callers use it to skip
		/// CommandResponseValidate for these two codes and read them themselves.
		/// </summary>
		private bool IsThrowException(string errcode) {
			if (!(errcode == "00017") && !(errcode == "10204")) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Any code with the "102" prefix counts, for example "10204". A null errcode would throw
		/// NullReferenceException from StartsWith.
		/// </summary>
		private bool HasMeasurementData(string errcode) {
			if (!errcode.StartsWith("102")) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// Unlike HasMeasurementData, this accepts only the exact code "10204".
		/// </summary>
		private bool HasTriggerMeasurementData(string error) {
			if (error != "10204") {
				return false;
			}
			return true;
		}
		public bool IsRemoteDataExistence() {
			// Outside remote trigger mode this returns false without contacting the device.
			if (!_status.IsRemoteTriggerMode) {
				return false;
			}
			RDR_Command rdrCommand = new RDR_Command { Send_MeasCondMode = { Value = RDR_MeasCondModeEnum.CONFIRM_EXISTENCE_OF_DATA } };
			_serialCommandRunner.Execute(rdrCommand);
			string response = rdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
			// "00017" and "10204" skip validation. So "00017" returns false quietly, and only
			// "10204" returns true.
			if (!IsThrowException(response)) {
				CommandResponseValidate(response);
			}
			return HasTriggerMeasurementData(response);
		}

		private bool IsTriggerDataExist() {
			RDR_Command rdrCommand = new RDR_Command { Send_MeasCondMode = { Value = RDR_MeasCondModeEnum.CONFIRM_EXISTENCE_OF_DATA } };
			_serialCommandRunner.Execute(rdrCommand);
			string response = rdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
			// This uses the same confirm-existence request as IsRemoteDataExistence, but returns
			// true for any "102" prefix. Prefixed codes other than "10204" still pass through
			// CommandResponseValidate first.
			if (!IsThrowException(response)) {
				CommandResponseValidate(response);
			}
			return HasMeasurementData(response);
		}
		/// <summary>
		/// SCI_SCE satisfies both this check and IsGetSCEData, so both components get requested.
		/// </summary>
		private bool IsGetSCIData(CM700dMeasurementModeEnum measMode) {
			if (measMode != CM700dMeasurementModeEnum.SCI && measMode != CM700dMeasurementModeEnum.SCI_SCE) {
				return false;
			}
			return true;
		}
		private bool IsGetSCEData(CM700dMeasurementModeEnum measMode) {
			if (measMode != CM700dMeasurementModeEnum.SCE && measMode != CM700dMeasurementModeEnum.SCI_SCE) {
				return false;
			}
			return true;
		}
		private MeasuredData BuildMeasuredData(List<ISerialCommand> measurementReceiveDataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM700dMeasurementAreaEnum measurementArea) {
			// At least one command reply is required. The second assertion below catches commands
			// that are neither MDR nor RDR, because their component stays NONE.
			WelrevelAssert.Assert(measurementReceiveDataList.Count > 0, "SD0003", "Assertion error measurement receive data Count", 1912);
			List<CM700dMeasurementReceiveData> receiveDataList = new List<CM700dMeasurementReceiveData>();
			foreach (ISerialCommand measurementReceiveData in measurementReceiveDataList) {
				CM700dSpecularComponentEnum measurementResult = CM700dSpecularComponentEnum.NONE;
				string getBaseResult = string.Empty;
				if (measurementReceiveData is MDR_Command) {
					// Any condition other than Sci is treated as SCE. The same applies to the RDR
					// branch below.
					measurementResult = ((((MDR_Command)measurementReceiveData).Send_MeasCondMode.Value == MDR_MeasCondModeEnum.Sci) ? CM700dSpecularComponentEnum.SCI : CM700dSpecularComponentEnum.SCE);
					getBaseResult = ((MDR_Command)measurementReceiveData).Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
				} else if (measurementReceiveData is RDR_Command) {
					measurementResult = ((((RDR_Command)measurementReceiveData).Send_MeasCondMode.Value == RDR_MeasCondModeEnum.SCI) ? CM700dSpecularComponentEnum.SCI : CM700dSpecularComponentEnum.SCE);
					getBaseResult = ((RDR_Command)measurementReceiveData).Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
				}
				WelrevelAssert.Assert(measurementResult != CM700dSpecularComponentEnum.NONE, "SD0003", "Assertion error measurement receive data Count", 1929);
				CM700dMeasurementReceiveData receiveData = new CM700dMeasurementReceiveData(CM700dVariables.SpectrumDataCount, measurementResult);
				receiveData.Errcode = getBaseResult;
				receiveData.SetReflectanceValue((measurementReceiveData is MDR_Command) ? ((MDR_Command)measurementReceiveData).Recv_Ref : ((RDR_Command)measurementReceiveData).Recv_Ref);
				receiveDataList.Add(receiveData);
			}
			CM700dDataPropertyCreator propertyCreator = null;
			// Only the real sensor mode uses the normal property creator. Every other mode uses
			// the demo instance.
			if (Mode.Mode == SensorModeEnum.Sensor) {
				propertyCreator = new CM700dDataPropertyCreator();
			} else {
				propertyCreator = CM700dDataPropertyCreator.CreateInstanceForDemo();
			}
			List<DataPropertyData> dataPropertyList = new List<DataPropertyData>();
			foreach (CM700dMeasurementReceiveData item in receiveDataList) {
				bool isOutOfRange = false;
				// Only replies with code "00000" are range checked. If any reflectance value is at
				// least 175.0, for example [50.2, 175.0], the code is replaced with the first
				// out-of-range code and the data is flagged.
				if (item.Errcode == "00000" && IsOutOfRangeData(item.ReflectanceValueList)) {
					item.Errcode = MeasurementOutOfRangeCodes.FirstOrDefault();
					isOutOfRange = true;
				}
				dataPropertyList.Add(new DataPropertyData(item.SpecularComponent, item.ReflectanceValueList, isOutOfRange));
			}
			// The timestamp is the host clock at the time the data is built, not a time reported
			// by the device.
			return propertyCreator.CreateMeasuredDataForMeasure(info, status, warnings, new MeasuredDataProperty
            {
                MeasurementArea = MeasurementArea,
                Date = DateTimeOffset.Now
            }, dataPropertyList);
		}
		/// <summary>
		/// This returns at the first value of 175.0 or more. An empty array gives false.
		/// </summary>
		private bool IsOutOfRangeData(double[] recvRef) {
			double[] values = recvRef;
			foreach (double value in values) {
				if (175.0 <= value) {
					return true;
				}
			}
			return false;
		}
		private MeasuredData GetRemoteMeasuredData() {
			List<RDR_MeasCondModeEnum> measCondModeList = new List<RDR_MeasCondModeEnum>();
			// The conditions are requested SCI first, then SCE. A mode that selects neither leaves
			// commandList empty, which trips the assertion in BuildMeasuredData.
			if (IsGetSCIData(MeasurementMode)) {
				measCondModeList.Add(RDR_MeasCondModeEnum.SCI);
			}
			if (IsGetSCEData(MeasurementMode)) {
				measCondModeList.Add(RDR_MeasCondModeEnum.SCE);
			}
			List<ISerialCommand> commandList = new List<ISerialCommand>();
			foreach (RDR_MeasCondModeEnum measCondMode in measCondModeList) {
				RDR_Command rdrCommand = new RDR_Command { Send_MeasCondMode = { Value = measCondMode } };
				_serialCommandRunner.Execute(rdrCommand);
				// Each reply is validated before it is kept, so every command that reaches
				// BuildMeasuredData passed validation.
				CommandResponseValidate(rdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
				commandList.Add(rdrCommand);
			}
			return BuildMeasuredData(commandList, _info, _status, _warnings, MeasurementArea);
		}
		private Target ReadTargetMain(TargetInfo info) {
			TPR_Command tprCommand = new TPR_Command();
			tprCommand.Send_TargetNo.Value = info.Id;
			_serialCommandRunner.Execute(tprCommand);
			// Code "00017" is checked before validation and makes this return null instead of a
			// Target.
			if (tprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "00017") {
				return null;
			}
			CommandResponseValidate(tprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
			Target target;
			if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.REFLECTIVITY) {
				List<TDR_Command> tdrCommandList = new List<TDR_Command>();
				// The TPR reply's measurement condition selects which TDR conditions to read,
				// through _measCondModeToMeasModeList. Each condition is read and validated in the
				// list's order.
				foreach (TDR_MeasCondModeEnum measMode in _measCondModeToMeasModeList[tprCommand.Recv_MeasCondMode.Value]) {
					TDR_Command tdrCommand = new TDR_Command();
					tdrCommand.Send_TargetNo.Value = info.Id;
					tdrCommand.Send_MeasCondMode.Value = measMode;
					_serialCommandRunner.Execute(tdrCommand);
					CommandResponseValidate(tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
					tdrCommandList.Add(tdrCommand);
				}
				target = BuildTargetForReadTargetSpectrum(tprCommand, tdrCommandList);
			} else if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC) {
				List<TDR_1_Command> tdr1CommandList = new List<TDR_1_Command>();
				// Colorimetric targets follow the same per-condition loop, but with TDR_1
				// commands.
				foreach (TDR_MeasCondModeEnum measMode in _measCondModeToMeasModeList[tprCommand.Recv_MeasCondMode.Value]) {
					TDR_1_Command tdr1Command = new TDR_1_Command();
					tdr1Command.Send_TargetNo.Value = info.Id;
					tdr1Command.Send_MeasCondMode.Value = measMode;
					_serialCommandRunner.Execute(tdr1Command);
					CommandResponseValidate(tdr1Command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
					tdr1CommandList.Add(tdr1Command);
				}
				target = BuildTargetForReadTargetColorimetric(tprCommand, tdr1CommandList);
			} else {
				target = null;
			}
			// The target name is the TPR comment bytes decoded as ASCII.
			target.Name = new DataName(Encoding.ASCII.GetString(tprCommand.Recv_Comment.Value));
			return target;
		}
		private Target BuildTargetForReadTargetSpectrum(TPR_Command tprCommand, List<TDR_Command> tdrCommandList) {
			// The date is passed as six integers in year, month, day, hour, minute, second order,
			// taken straight from the TPR reply. The data is marked as Uploaded.
			TargetDataProperty targetDataProperty = new TargetDataProperty
			{
				MeasurementArea = GetMeasCondAreaToMeasurementArea(tprCommand.Recv_MeasCondArea.Value),
				Date = new [] {
					tprCommand.Recv_Year.Value,
					tprCommand.Recv_Month.Value,
					tprCommand.Recv_Day.Value,
					tprCommand.Recv_Hour.Value,
					tprCommand.Recv_Minute.Value,
					tprCommand.Recv_Second.Value
				},
				DataAttribute = (int)DataAttribute.Uploaded
			};
			List<DataPropertyData> dataPropertyList = new List<DataPropertyData>();
			foreach (TDR_Command tdrCommand in tdrCommandList) {
				// Any condition other than SCI is stored as SCE.
				CM700dSpecularComponentEnum specularComponent = (tdrCommand.Send_MeasCondMode.Value == TDR_MeasCondModeEnum.SCI) ? CM700dSpecularComponentEnum.SCI : CM700dSpecularComponentEnum.SCE;
				CM700dMeasurementReceiveData receiveData = new CM700dMeasurementReceiveData(CM700dVariables.SpectrumDataCount, specularComponent);
				receiveData.Errcode = tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
				receiveData.SetReflectanceValue(tdrCommand.Recv_ReflectanceData);
				// Stored target spectra are never range checked, unlike live measurements, so
				// isOutOfRange is always false here.
				dataPropertyList.Add(new DataPropertyData(specularComponent, receiveData.ReflectanceValueList, isOutOfRange: false));
			}
			MeasuredData measuredData = new CM700dDataPropertyCreator().CreateMeasuredDataForTarget(_info, _status, targetDataProperty, dataPropertyList);
			// The sample measurement condition is derived from the MeasuredData built just above,
			// so it reflects the same area and components.
			return new SensorTargetBuilder().MeasuredData(measuredData).SampleMeasurementCondition(GetMeasurementCondition(measuredData)).Build();
		}
	}
}
