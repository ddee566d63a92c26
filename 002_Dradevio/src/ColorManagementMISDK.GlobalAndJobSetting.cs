/*
 * Forwards instrument settings, job definitions, factory reset and finder operations to the native
 * CMMISDK_API calls, with one public method per native function. Every method first maps comPort
 * to an instrument number through InstrumentNumberFromComPort. When that returns null, no native
 * call is made and the code comes from ErrorCodeFromComPort. Either code becomes a ReturnMessage
 * through ReturnMessageFromErrorCode, and any exception becomes one through
 * ReturnMessageFromException. Setters convert managed values into API shapes (enums cast to int,
 * strings and lists into fixed-size arrays, job images through unmanaged pointers), and getters
 * convert them back only when ErrorDefine.IsNormalCode accepts the returned code.
 */
using System;
using System.Linq;
using Dradevio.Util;
using Dradevio.CMMISDK.API;

namespace Dradevio
{
	public partial class ColorManagementMISDK
	{
		#region Global Setting

		//////////////////////////////////////////////////////////////
		/// 本体設定
		//////////////////////////////////////////////////////////////

		/// <summary>
		/// 本体の設定状態を取得する。 
		/// </summary>
		/// <param name="mode">[out] 設定状態</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetInstrumentMode(out InstrumentMode mode, int comPort = 0)
		{
			// The out value is assigned before the try because the catch also returns, and C#
			// needs an out parameter set on every return path. Whenever the port is unresolved,
			// the native call fails or anything throws, the caller receives NORMAL, so the
			// ReturnMessage, not this value, says whether the read worked.
			mode = InstrumentMode.INSTRUMENTMODE_NORMAL;
			try
			{
				int returnCode;
				// A null result means comPort maps to no instrument number, and the code then
				// takes the else branch without touching the native API.
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The native call writes into a plain int rather than into the out parameter,
					// so a failing call cannot leave a partial value in mode.
					int mode_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetInstrumentMode(instNum.Value, ref mode_rtn);

					// The cast runs only on a normal code. Casting an int that no InstrumentMode
					// member defines does not throw in C#; it yields an enum holding that raw
					// number.
					if (ErrorDefine.IsNormalCode(returnCode))
						mode = (InstrumentMode)mode_rtn;
				}
				else
				{
					// Without an instrument number, the error code is derived from the port
					// itself, so both branches leave returnCode assigned before the shared return
					// below.
					returnCode = ErrorCodeFromComPort(comPort);
				}
				// instNum is passed even when it is null, so the message builder receives the
				// port-failure code together with a null instrument number.
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				// Exceptions raised anywhere in the try, including during interop marshaling, are
				// turned into a ReturnMessage here instead of propagating to the caller.
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ユーザータイプを設定する。
		/// </summary>
		/// <param name="userType">ユーザータイプ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetUserType(UserType userType, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The enum is cast straight to int with no range check, so any value the
					// UserType variable holds is passed to the native setter.
					returnCode = CMMISDK_API.CMMISDK_SetUserType(instNum.Value, (int)userType);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ユーザータイプを獲得する。
		/// </summary>
		/// <param name="userType">[out] ユーザータイプ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetUserType(out UserType userType, int comPort = 0)
		{
			// As with the other getters, this default is what the caller sees on every non-normal
			// path. An ADMIN result therefore means nothing unless the returned message reports
			// success.
			userType = UserType.USERTYPE_ADMIN;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int userType_rtn = 0;
					// The native getter fills userType_rtn by reference. Only a normal code copies
					// it into the out parameter.
					returnCode = CMMISDK_API.CMMISDK_GetUserType(instNum.Value, ref userType_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						userType = (UserType)userType_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 管理者パスワードを設定する。
		/// 変更時には事前にGetAdminPasswordが必要。
		/// </summary>
		/// <param name="adminPass">管理者パスワード</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetAdminPassword(string adminPass, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The API struct starts from its default value, and only its password field is
					// filled before it is passed by ref.
					var p = new CMMISDK_AdminPass();
					// 8 is the length requested for the password byte array. The job and step
					// setters below ask for 32, 64 and 128 for their own name and comment fields.
					p.password = ByteArrayFromString(adminPass, 8, isErrCheck: true);

					// The struct goes by ref, so the native side reads the password bytes directly
					// from p.
					returnCode = CMMISDK_API.CMMISDK_SetAdminPassword(instNum.Value, ref p);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 管理者パスワードを取得する
		/// </summary>
		/// <param name="adminPass">[out]管理者パスワード</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetAdminPassword(out string adminPass, int comPort = 0)
		{
			// Null is the result on every failing path, so callers must check the ReturnMessage
			// before using adminPass.
			adminPass = null;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// An empty struct is handed over for the native call to fill its password
					// field.
					var adminPass_rtn = new CMMISDK_AdminPass();
					returnCode = CMMISDK_API.CMMISDK_GetAdminPassword(instNum.Value, ref adminPass_rtn);

					// The byte array is turned back into a string only on a normal code. Otherwise
					// adminPass keeps the null assigned above.
					if (ErrorDefine.IsNormalCode(returnCode))
						adminPass = StringFromByteArray(adminPass_rtn.password);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 自動印刷の有無を設定する。
		/// </summary>
		/// <param name="autoPrint">自動印刷の有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetAutoPrint(OnOff autoPrint, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// OnOff is sent as its integer value, and no mapping table sits between the
					// enum and the native argument.
					returnCode = CMMISDK_API.CMMISDK_SetAutoPrint(instNum.Value, (int)autoPrint);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 自動印刷の有無を取得する。
		/// </summary>
		/// <param name="autoPrint">[out] 自動印刷の有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetAutoPrint(out OnOff autoPrint, int comPort = 0)
		{
			// OFF is the fallback on every failure path, so an OFF result alone does not show that
			// auto print is off on the instrument.
			autoPrint = OnOff.OFF;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int autoPrint_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetAutoPrint(instNum.Value, ref autoPrint_rtn);

					// Only a normal code overwrites the fallback.
					if (ErrorDefine.IsNormalCode(returnCode))
						autoPrint = (OnOff)autoPrint_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ディスプレイの明るさを設定する。
		/// </summary>
		/// <param name="brightness">明るさ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetBrightness(int brightness, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// brightness is forwarded unchanged. Any range limit is left to the native
					// function, since nothing here clamps or rejects the value.
					returnCode = CMMISDK_API.CMMISDK_SetBrightness(instNum.Value, brightness);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ディスプレイの明るさを取得する。
		/// </summary>
		/// <param name="brightness">[out] 明るさ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetBrightness(out int brightness, int comPort = 0)
		{
			// Zero is set before the try so the out parameter is assigned even when the catch
			// returns.
			brightness = 0;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Unlike the enum getters, the out parameter itself is passed by ref with no
					// IsNormalCode gate. After a non-normal code, brightness holds whatever the
					// native call left there, which is 0 if it wrote nothing.
					returnCode = CMMISDK_API.CMMISDK_GetBrightness(instNum.Value, ref brightness);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ディスプレイの表示方向を設定する。
		/// </summary>
		/// <param name="direction">ディスプレイの表示方向</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetScreenDirection(ScreenDirection direction, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The direction enum travels as its raw integer, the same convention the
					// getter below reverses.
					returnCode = CMMISDK_API.CMMISDK_SetScreenDirection(instNum.Value, (int)direction);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ディスプレイの表示方向を取得する。
		/// </summary>
		/// <param name="direction">[out] ディスプレイの表示方向</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetScreenDirection(out ScreenDirection direction, int comPort = 0)
		{
			// SCREENDIR_0 is the fallback reported on every failure path.
			direction = ScreenDirection.SCREENDIR_0;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int direction_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetScreenDirection(instNum.Value, ref direction_rtn);
					// The integer is cast back to ScreenDirection only on success. An undefined
					// value still casts without throwing.
					if (ErrorDefine.IsNormalCode(returnCode))
						direction = (ScreenDirection)direction_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 測定音を設定する。
		/// </summary>
		/// <param name="sound">測定音</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetSound(OnOff sound, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Same pattern as SetAutoPrint: the OnOff value is sent as an int to its own
					// native setter.
					returnCode = CMMISDK_API.CMMISDK_SetSound(instNum.Value, (int)sound);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 測定音を取得する。
		/// </summary>
		/// <param name="sound">[out] 測定音</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetSound(out OnOff sound, int comPort = 0)
		{
			// OFF is the fallback when the port is unresolved, the native call fails or an
			// exception occurs.
			sound = OnOff.OFF;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int sound_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetSound(instNum.Value, ref sound_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						sound = (OnOff)sound_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// キャリブレーション間隔を設定する。
		/// </summary>
		/// <param name="calInterval">キャリブレーション間隔</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetCalibrationInterval(int calInterval, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The interval is passed as a raw int with no validation on the managed side.
					returnCode = CMMISDK_API.CMMISDK_SetCalibrationInterval(instNum.Value, calInterval);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// キャリブレーション間隔を取得する。
		/// </summary>
		/// <param name="calInterval">[out] キャリブレーション間隔</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetCalibrationInterval(out int calInterval, int comPort = 0)
		{
			calInterval = 0;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// As in GetBrightness, the out variable is passed directly by ref. Its value
					// after a non-normal code is whatever the native call left, starting from the
					// 0 assigned above.
					returnCode = CMMISDK_API.CMMISDK_GetCalibrationInterval(instNum.Value, ref calInterval);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 年間キャリブレーションの有無を設定する。
		/// </summary>
		/// <param name="annualCal">年間キャリブレーションの有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetAnnualCalibration(OnOff annualCal, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Same int-cast pattern as the other on/off setters.
					returnCode = CMMISDK_API.CMMISDK_SetAnnualCalibration(instNum.Value, (int)annualCal);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 年間キャリブレーションの有無を取得する。
		/// </summary>
		/// <param name="annualCal">[out] 年間キャリブレーションの有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetAnnualCalibration(out OnOff annualCal, int comPort = 0)
		{
			// Default OFF. The real state is copied in only after a normal return code.
			annualCal = OnOff.OFF;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int annualCal_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetAnnualCalibration(instNum.Value, ref annualCal_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						annualCal = (OnOff)annualCal_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ゼロ校正のスキップの有無を設定する。
		/// </summary>
		/// <param name="skip">ゼロ校正のスキップの有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetZeroCalibrationSkip(OnOff skip, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The skip flag is sent as the integer value of OnOff.
					returnCode = CMMISDK_API.CMMISDK_SetZeroCalibrationSkip(instNum.Value, (int)skip);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ゼロ校正のスキップの有無を取得する。
		/// </summary>
		/// <param name="skip">[out] ゼロ校正のスキップの有無</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetZeroCalibrationSkip(out OnOff skip, int comPort = 0)
		{
			// Default OFF on every failure path.
			skip = OnOff.OFF;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int skip_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetZeroCalibrationSkip(instNum.Value, ref skip_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						skip = (OnOff)skip_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 日時を設定する。
		/// 設定時にはTzは無視される。
		/// </summary>
		/// <param name="date"></param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetDateTime(DateTime date, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// ToApiDateTime builds the API date struct, with false as its second argument.
					// The struct is then passed by ref to the native setter.
					var d = ToApiDateTime(date, false);
					returnCode = CMMISDK_API.CMMISDK_SetDateTime(instNum.Value, ref d);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 日付フォーマットを設定する。
		/// </summary>
		/// <param name="dateFormat">日付フォーマット</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetDateFormat(DateFormat dateFormat, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The DateFormat value is cast to int and forwarded unchecked.
					returnCode = CMMISDK_API.CMMISDK_SetDateFormat(instNum.Value, (int)dateFormat);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 日付フォーマットを取得する。
		/// </summary>
		/// <param name="dateFormat">[out] 日付フォーマット</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetDateFormat(out DateFormat dateFormat, int comPort = 0)
		{
			// YYMMDD is the fallback reported whenever the read does not succeed.
			dateFormat = DateFormat.YYMMDD;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int dateFormat_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetDateFormat(instNum.Value, ref dateFormat_rtn);

					// Only a normal code replaces the fallback with the value the instrument
					// returned.
					if (ErrorDefine.IsNormalCode(returnCode))
						dateFormat = (DateFormat)dateFormat_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 言語を設定する。
		/// </summary>
		/// <param name="language">言語</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetLanguage(Language language, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Language is forwarded as its integer value.
					returnCode = CMMISDK_API.CMMISDK_SetLanguage(instNum.Value, (int)language);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 言語を取得する。
		/// </summary>
		/// <param name="language">[out] 言語</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetLanguage(out Language language, int comPort = 0)
		{
			// English is the fallback value on every failing path.
			language = Language.LANGUAGE_ENGLISH;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int language_rtn = 0;
					returnCode = CMMISDK_API.CMMISDK_GetLanguage(instNum.Value, ref language_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						language = (Language)language_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 節電移行時間を設定する。
		/// </summary>
		/// <param name="time">節電移行時間[s]</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetAutoPowerOff(int time, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The public name says AutoPowerOff, but the call forwarded to is
					// CMMISDK_SetPowerSaving, so trace it by that native name. time goes through
					// unchanged.
					returnCode = CMMISDK_API.CMMISDK_SetPowerSaving(instNum.Value, time);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 節電移行時間を取得する。
		/// </summary>
		/// <param name="time">[out] 節電移行時間[s]</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetAutoPowerOff(out int time, int comPort = 0)
		{
			time = 0;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// time is filled by reference without a success check, matching GetBrightness
					// and GetCalibrationInterval.
					returnCode = CMMISDK_API.CMMISDK_GetPowerSaving(instNum.Value, ref time);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		#endregion

		#region Job Setting

		//////////////////////////////////////////////////////////////
		/// ジョブ設定
		//////////////////////////////////////////////////////////////

		/// <summary>
		/// ジョブの情報を削除する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage ClearJobInfo(int jobNum, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// jobNum is forwarded unchecked. Any bounds on job numbers are left to the
					// native side.
					returnCode = CMMISDK_API.CMMISDK_ClearJobInfo(instNum.Value, jobNum);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの情報を設定する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="info">ジョブ情報</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetJobInfo(int jobNum, JobInfo info, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The name length is checked in characters before any marshaling. For example,
					// a 33-character name yields KmErInvalidParameter without calling native code.
					// A null info or info.name throws NullReferenceException here, which the catch
					// turns into a ReturnMessage.
					if (info.name.Length > 32)
					{
						// This locally produced code still flows through
						// ReturnMessageFromErrorCode with the resolved instNum, so callers receive
						// it in the same form as a native error.
						returnCode = ErrorDefine.KmErInvalidParameter;
					}
					else
					{
						var p = new CMMISDK_JobInfo();
						p.step_count = info.step_count;
						// step_loop is an OnOff on the managed side and an int in the API struct.
						// GetJobInfo casts it back.
						p.step_loop = (int)info.step_loop;
						// 32 matches the character limit checked above and is the length requested
						// for the byte field in the native struct.
						p.name = ByteArrayFromString(info.name, 32, isErrCheck: true);

						// Both the job number and the filled struct go to the native setter, the
						// struct by ref.
						returnCode = CMMISDK_API.CMMISDK_SetJobInfo(instNum.Value, jobNum, ref p);
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの情報を取得する。
		/// </summary>
		/// <param name="jobNum">[in] ジョブ番号</param>
		/// <param name="info">[out] ジョブ情報</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetJobInfo(int jobNum, out JobInfo info, int comPort = 0)
		{
			// info stays null unless the native read succeeds, so a non-null info implies a normal
			// code.
			info = null;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					var p = new CMMISDK_JobInfo();
					returnCode = CMMISDK_API.CMMISDK_GetJobInfo(instNum.Value, jobNum, ref p);

					if (ErrorDefine.IsNormalCode(returnCode))
					{
						// A new JobInfo is built from the struct, with step_loop cast back to
						// OnOff and name converted from its byte array.
						info = new JobInfo() { step_count = p.step_count, step_loop = (OnOff)p.step_loop, name = StringFromByteArray(p.name) };
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブのステップの種類を取得する。
		/// </summary>
		/// <param name="jobNum">[in] ジョブ番号</param>
		/// <param name="stepNum">[in] ステップ番号</param>
		/// <param name="stepType">[in] ステップの種類</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetJobStepType(int jobNum, int stepNum, out JobStepType stepType, int comPort = 0)
		{
			// OPERATION is only a fallback. On failure it does not say what kind of step stepNum
			// is.
			stepType = JobStepType.JOB_STEPTYPE_OPERATION;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					int stepType_rtn = 0;
					// The step type is looked up by both job and step number. The same pair
					// addresses SetJobStepForOperation and SetJobStepForResult.
					returnCode = CMMISDK_API.CMMISDK_GetJobStepType(instNum.Value, jobNum, stepNum, ref stepType_rtn);

					if (ErrorDefine.IsNormalCode(returnCode))
						stepType = (JobStepType)stepType_rtn;
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの操作ステップの情報を設定する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="stepNum">ステップ番号</param>
		/// <param name="jobStep">操作ステップ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetJobStepForOperation(int jobNum, int stepNum, JobStepOperation jobStep, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Every field is copied one by one from the managed step into the API struct.
					// Any API field left unassigned goes to native code at its default value, so a
					// field added to both types must also be copied here.
					var p = new CMMISDK_JobStepOperation();
					p.image_num = jobStep.image_num;
					// Each measurement enum is narrowed to int with no check that the value is
					// defined for its enum type.
					p.meas_type = (int)jobStep.meas_type;
					p.meas_mode = (int)jobStep.meas_mode;
					p.meas_area = (int)jobStep.meas_area;
					p.meas_angle = (int)jobStep.meas_angle;
					p.meas_ldirection = (int)jobStep.meas_ldirection;
					p.meas_scie = (int)jobStep.meas_scie;
					p.meas_uv = (int)jobStep.meas_uv;
					p.auto_ave_times = jobStep.auto_ave_times;
					p.manu_ave_times = jobStep.manu_ave_times;
					p.relation_target = jobStep.relation_target;
					p.enable_meas = (int)jobStep.enable_meas;
					p.enable_prev = (int)jobStep.enable_prev;
					p.enable_next = (int)jobStep.enable_next;
					p.enable_end = (int)jobStep.enable_end;
					// name and comment get fixed lengths of 64 and 128 for their byte arrays.
					// Unlike SetJobInfo, no managed length check comes before them.
					p.name = ByteArrayFromString(jobStep.name, 64, isErrCheck: true);
					p.comment = ByteArrayFromString(jobStep.comment, 128, isErrCheck: true);

					// jobNum and stepNum choose which step of which job receives the struct.
					returnCode = CMMISDK_API.CMMISDK_SetJobStepForOperation(instNum.Value, jobNum, stepNum, ref p);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの操作ステップの情報を取得する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="stepNum">ステップ番号</param>
		/// <param name="jobStep">操作ステップ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetJobStepForOperation(int jobNum, int stepNum, out JobStepOperation jobStep, int comPort = 0)
		{
			// Null on every failing path. It is replaced only by a fully built JobStepOperation.
			jobStep = null;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					var p = new CMMISDK_JobStepOperation();
					returnCode = CMMISDK_API.CMMISDK_GetJobStepForOperation(instNum.Value, jobNum, stepNum, ref p);

					if (ErrorDefine.IsNormalCode(returnCode))
					{
						// This mapping mirrors SetJobStepForOperation field for field, casting
						// each int back to its enum. A change to one side must be made to the
						// other, or values will not round-trip.
						jobStep = new JobStepOperation
						{
							image_num = p.image_num,
							meas_type = (MeasType)p.meas_type,
							meas_mode = (MeasCondMode)p.meas_mode,
							meas_area = (MeasArea)p.meas_area,
							meas_angle = (MeasAngle)p.meas_angle,
							meas_ldirection = (LightDirection)p.meas_ldirection,
							meas_scie = (MeasCondScie)p.meas_scie,
							meas_uv = (MeasCondUv)p.meas_uv,
							auto_ave_times = p.auto_ave_times,
							manu_ave_times = p.manu_ave_times,
							relation_target = p.relation_target,
							enable_meas = (OnOff)p.enable_meas,
							enable_prev = (OnOff)p.enable_prev,
							enable_next = (OnOff)p.enable_next,
							enable_end = (OnOff)p.enable_end,
							name = StringFromByteArray(p.name),
							comment = StringFromByteArray(p.comment)
						};
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの解析ステップの情報を設定する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="stepNum">ステップ番号</param>
		/// <param name="jobStep">解析ステップ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetJobStepForResult(int jobNum, int stepNum, JobStepResult jobStep, int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The result-step struct starts empty and is filled with the observer,
					// illuminant and custom-item selections plus the four enable flags.
					var p = new CMMISDK_JobStepResult();
					p.meas_scie = (int)jobStep.meas_scie;
					p.obs1 = (int)jobStep.obs1;
					p.obs2 = (int)jobStep.obs2;
					p.ill1 = (int)jobStep.ill1;
					p.ill2 = (int)jobStep.ill2;
					// The CustomItem list is cast element-wise to int and turned into an array of
					// target length 7 for the index field. A null custom_item throws
					// ArgumentNullException from Cast, which the catch reports.
					p.index = ArrayFromList(jobStep.custom_item.Cast<int>().ToList(), 7);
					p.enable_meas = (int)jobStep.enable_meas;
					p.enable_prev = (int)jobStep.enable_prev;
					p.enable_next = (int)jobStep.enable_next;
					p.enable_end = (int)jobStep.enable_end;

					// The struct is passed by ref, like the operation-step setter.
					returnCode = CMMISDK_API.CMMISDK_SetJobStepForResult(instNum.Value, jobNum, stepNum, ref p);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの解析ステップの情報を取得する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="stepNum">ステップ番号</param>
		/// <param name="jobStep">解析ステップ</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetJobStepForResult(int jobNum, int stepNum, out JobStepResult jobStep, int comPort = 0)
		{
			// Null on failure. It is set only when the native call returns a normal code.
			jobStep = null;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					var p = new CMMISDK_JobStepResult();
					returnCode = CMMISDK_API.CMMISDK_GetJobStepForResult(instNum.Value, jobNum, stepNum, ref p);

					if (ErrorDefine.IsNormalCode(returnCode))
					{
						// custom_item is rebuilt from every element of p.index. Its count
						// therefore follows the length of that array, not the number of items the
						// setter was given.
						jobStep = new JobStepResult
						{
							meas_scie = (MeasCondScie)p.meas_scie,
							obs1 = (Observer)p.obs1,
							obs2 = (Observer)p.obs2,
							ill1 = (Illuminant)p.ill1,
							ill2 = (Illuminant)p.ill2,
							custom_item = p.index.Select(e => (CustomItem)e).ToList(),
							enable_meas = (OnOff)p.enable_meas,
							enable_prev = (OnOff)p.enable_prev,
							enable_next = (OnOff)p.enable_next,
							enable_end = (OnOff)p.enable_end
						};
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの画像の情報を設定する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="imageNum">画像番号</param>
		/// <param name="jobImage">画像情報</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetJobImage(int jobNum, int imageNum, JobImage jobImage, int comPort = 0)
		{
			try
			{
				// 320 * 480 = 153,600 is the element count requested from ArrayFromList for the
				// image data. width and height are copied separately and are not checked against
				// this count.
				const int dataLength = 320 * 480;
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					CMMISDK_JobImage pStruct = new CMMISDK_JobImage();	// CMMISDK_JobImage型の構造体を作成
					pStruct.width = jobImage.width;
					pStruct.height = jobImage.height;
					// The data list is converted into an array of the fixed length dataLength
					// before it is placed in the struct.
					pStruct.data = ArrayFromList(jobImage.data, dataLength);
					// The image name uses the same 32-length byte conversion as the job name.
					pStruct.name = ByteArrayFromString(jobImage.name, 32, isErrCheck: true);

					// The struct is handed over through a SafeUnmanagedPtr built from it rather
					// than by ref. The using block disposes p when it exits, including when the
					// native call throws.
					using (SafeUnmanagedPtr p = SafeUnmanagedPtr.FromStructure(pStruct))
					{
						// p.Ptr is valid only inside the using block, so the native call must
						// finish there.
						returnCode = CMMISDK_API.CMMISDK_SetJobImage(instNum.Value, jobNum, imageNum, p.Ptr);
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ジョブの画像の情報を取得する。
		/// </summary>
		/// <param name="jobNum">ジョブ番号</param>
		/// <param name="imageNum">[in]画像番号</param>
		/// <param name="jobImage">[out] 画像情報</param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetJobImage(int jobNum, int imageNum, out JobImage jobImage, int comPort = 0)
		{
			// Null unless the image read succeeds.
			jobImage = null;
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The buffer is created from the CMMISDK_JobImage type for the native call to
					// fill through its pointer.
					using (SafeUnmanagedPtr p = new SafeUnmanagedPtr(typeof(CMMISDK_JobImage)))
					{
						// imageNum selects which image of job jobNum is read into the buffer.
						returnCode = CMMISDK_API.CMMISDK_GetJobImage(instNum.Value, jobNum, imageNum, p.Ptr);

						if (ErrorDefine.IsNormalCode(returnCode))
						{
							// The buffer is copied back into a managed struct inside the using
							// block, before p is disposed. Moving this read after the block would
							// read from a disposed pointer.
							CMMISDK_JobImage pStruct = p.ToStructure<CMMISDK_JobImage>();
							// data is copied into a new List with ToList, and name is converted
							// from its byte array.
							jobImage = new JobImage
							{
								width = pStruct.width,
								height = pStruct.height,
								data = pStruct.data.ToList(),
								name = StringFromByteArray(pStruct.name)
							};
						}
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}
		#endregion

		//////////////////////////////////////////////////////////////
		/// その他設定
		//////////////////////////////////////////////////////////////

		/// <summary>
		/// 工場出荷時の設定に戻す。
		/// </summary>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage ResetToFactorySetting(int comPort = 0)
		{
			try
			{
				int returnCode;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The factory reset calls the native ResetSettingAndData function for the
					// resolved instrument. No other argument is passed.
					returnCode = CMMISDK_API.CMMISDK_ResetSettingAndData(instNum.Value);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// ファインダーの測定チェックの有効無効を切り替える。
		/// </summary>
		/// <param name="enable"></param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage SetFinderEnable(OnOff enable, int comPort = 0)
		{
			try
			{
				// returnCode is initialized to 0 here, but both branches below assign it before it
				// is read.
				int returnCode = 0;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// The finder-check flag is sent as the integer value of OnOff.
					returnCode = CMMISDK_API.CMMISDK_SetFinderEnable(instNum.Value, (int)enable);
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

		/// <summary>
		/// 	ファインダの画像情報を取得する。
		/// </summary>
		/// <param name="image"></param>
		/// <param name="comPort">[in] comポート番号</param>
		/// <returns></returns>
		public ReturnMessage GetFinderImage(ImageInfo image, int comPort = 0) 
		{
			try
			{
				int returnCode = 0;
				int? instNum = InstrumentNumberFromComPort(comPort);
				if (instNum != null)
				{
					// Unlike GetJobImage, this method has no out parameter and writes into the
					// ImageInfo the caller supplies. A buffer sized for CMMISDK_FinderImage
					// receives the native data.
					using (SafeUnmanagedPtr p = new SafeUnmanagedPtr(typeof(CMMISDK_FinderImage))) 
					{
						// The native call fills the finder image through the unmanaged pointer.
						returnCode = CMMISDK_API.CMMISDK_GetFinderImage(instNum.Value, p.Ptr);
						
						if (ErrorDefine.IsNormalCode(returnCode)) 
						{
							// The struct is read back while p is still alive, inside the using
							// block.
							CMMISDK_FinderImage pStruct = p.ToStructure<CMMISDK_FinderImage>();
							// image is dereferenced only after a normal code. A null image passes
							// unnoticed on failure and throws NullReferenceException only on
							// success, which the catch then reports.
							image.width = pStruct.width;
							image.height = pStruct.height;
							// The pixel array is copied into a new List, replacing whatever list
							// image.data held before.
							image.data = pStruct.data.ToList();
						}
					}
				}
				else
				{
					returnCode = ErrorCodeFromComPort(comPort);
				}
				// After a failing native code, the caller's ImageInfo is left untouched, and the
				// ReturnMessage carries the error.
				return ReturnMessageFromErrorCode(returnCode, instNum);
			}
			catch (Exception e)
			{
				return ReturnMessageFromException(e);
			}
		}

	}
}
