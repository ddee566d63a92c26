/*
 * Holds static helpers for the CMMISDK adaptor: text dumps of SDK structs, building comparable
 * firmware versions, thin WLAN wrappers and a routine that turns off instrument shutdown. Each
 * WLAN wrapper calls the JIG API, passes the native return code to
 * ThrowExceptionIfCommandIsFailed, and then returns that code cast to ResultCodeEnum. Device
 * discovery takes two steps: SearchWLANDevice reports how many devices were found, then
 * GetWLANDevice reads one of them by its index in that search result. ShutDownDisable checks the
 * capability list first and falls back to checking the instrument name and firmware version when
 * the capability check raises CommandInvalidSensorException.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Linq;
using System.Text;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    public partial class CmmisdkAdaptor : IDisposable
    {
        #region Utils

        /// <summary>
        /// Builds a firmware version that compares by major, minor and free number, through the
        /// version's DTO, which is the one public way to set those numbers.
        /// </summary>
        private static DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion CreateDeviceFirmwareVersion(int major, int minor, int free)
        {
            // The padded text and the numeric SemanticVersionDTO_V1 are built from the same three
            // numbers, so the text and the compared values always match.
            var version = string.Format(DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion.FORMAT_MAJOR_MINOR_FREE_ZERO_PADDING, major, minor, free);
            return DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion.FromDTO(
                new DradeVio.Welrevel.Libs.Core.Property.DTO.DeviceFirmwareVersionDTO_V1(
                    DradeVio.Welrevel.Libs.Core.Property.PropertyCode.FirmwareVersion,
                    DradeVio.Welrevel.Libs.Core.Property.PropertyScope.Component,
                    new DradeVio.Welrevel.Libs.Core.Property.DTO.SemanticVersionDTO_V1(major, minor, free),
                    version));
        }

        /// <summary>
        /// Builds a multi-line text dump of a target property, starting with a newline so it begins
        /// on its own line after any prefix.
        /// </summary>
        private static string ToString(CMMISDK_TargetPropertyAll property)
        {
            var sb = new StringBuilder().AppendLine();
            sb.AppendLine("[TargetPropertyAll Start]");
            // Drops every zero byte, not only the trailing padding; for example, bytes 'A','B',0,0
            // become "AB".
            var name = property.name != null ? System.Text.Encoding.ASCII.GetString(property.name.Where(c => c > 0).ToArray()) : null;
            sb.Append("name: ").Append(name).AppendLine();
            // BitConverter gives dash-separated hex such as "0A-1B"; the loop below prints the
            // same bytes without dashes, as "0A1B".
            sb.Append("uuid: ").Append(property.uuid != null ? BitConverter.ToString(property.uuid) : null).AppendLine();
            sb.Append("uuid: ");
            if (property.uuid != null)
            {
                foreach (var i in property.uuid)
                {
                    sb.Append($"{i:X2}");
                }
            }
            else
            {
                sb.Append("null");
            }

            sb.AppendLine();
            sb.Append("date: ");
            var date = property.date;
            if (date != null)
            {
                // Reads indexes 0 to 5, so the date array needs at least six elements or this line
                // throws IndexOutOfRangeException.
                sb.Append($"{date[0]}/{date[1]}/{date[2]} {date[3]}:{date[4]}:{date[5]}").AppendLine();
            }
            else
            {
                sb.Append("null");
            }

            // Casting the raw integers to the SDK enums prints member names; a value with no
            // matching member prints as its number.
            sb.Append("meas_mode: ").Append((_CMMISDK_MeasMode)property.meas_mode).AppendLine();
            sb.Append("meas_area: ").Append((_CMMISDK_MeasArea)property.meas_area).AppendLine();
            sb.Append("data_attr: ").Append((_CMMISDK_DataAttr)property.data_attr).AppendLine();
            sb.Append("meas_uv: ").Append((_CMMISDK_Uv)property.meas_uv).AppendLine();
            sb.Append("meas_scie: ").Append((_CMMISDK_SpecularComponent)property.meas_scie);
            return sb.ToString();
        }

        private static string ToString(CMMISDK_ToleranceData toleranceData)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[toleranceData]");
            sb.Append($"upper_enable:{toleranceData.upper_enable}, upper_value:{toleranceData.upper_value}, lower_enable:{toleranceData.lower_enable}, lower_value:{toleranceData.lower_value}");
            return sb.ToString();
        }

        private static string ToString(CMMISDK_ColorCond colorCond)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[colorCond]");
            sb.Append($"colorSpace:{colorCond.colorSpace}, obs:{colorCond.obs}, ill:{colorCond.ill}");
            return sb.ToString();
        }

        private static string ToString(CMMISDK_Data data)
        {
            var sb = new StringBuilder();
            sb.AppendLine("[Data]");
            if (data.data != null)
            {
                // Prints one element per line with its index, for example "0: 12.5".
                for (var i = 0; i < data.data.Length; i++)
                {
                    sb.AppendLine($"{i}: {data.data[i]}");
                }
            }
            else
            {
                sb.Append("null");
            }

            return sb.ToString();
        }

        #endregion

        /// <summary>
        /// WLANブロードキャストアドレス設定
        /// </summary>
        /// <param name="ipAddress">指定IFのIPアドレスを指定</param>
        /// <returns>処理結果</returns>
        public static ResultCodeEnum SetWLANBroadcast(int[] ipAddress)
        {
            // The caller's array is placed in the struct that is passed by ref to the native
            // setter.
            var h = new CMMISDK_IP { IpAddress = ipAddress };
            var ret = CMMISDK_JIG_API.CMMISDK_SetWLANBroadcast(ref h);
            ThrowExceptionIfCommandIsFailed(ret, "CMMISDK_SetWLANBroadcast");
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// WLANブロードキャストアドレス取得
        /// </summary>
        /// <returns>処理結果</returns>
        public static ResultCodeEnum GetWLANBroadcast(int[] ipAddress)
        {
            var h = new CMMISDK_IP { IpAddress = ipAddress };
            var ret = CMMISDK_JIG_API.CMMISDK_GetWLANBroadcast(ref h);
            ThrowExceptionIfCommandIsFailed(ret, "CMMISDK_GetWLANBroadcast");
            // Only the shorter length is copied back; for example, a 4-element native result and a
            // 6-element caller array overwrite just the first 4 slots. With a null caller array
            // nothing is copied, and only the return code comes back.
            if (ipAddress != null && h.IpAddress != null)
            {
                Array.Copy(h.IpAddress, ipAddress, Math.Min(h.IpAddress.Length, ipAddress.Length));
            }
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// WLAN対象機器の検索
        /// </summary>
        /// <param name="outCount">検出数</param>
        /// <returns>処理結果</returns>
        public static ResultCodeEnum SearchWLANDevice(ref int outCount)
        {
            // The native call writes the number of found devices straight into outCount; this
            // count bounds the indexes used with GetWLANDevice.
            var ret = CMMISDK_JIG_API.CMMISDK_SearchWLANDevice(ref outCount);
            ThrowExceptionIfCommandIsFailed(ret, "CMMISDK_SearchWLANDevice");
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// 機器情報の取得
        /// </summary>
        /// <param name="index">検出結果のインデックス</param>
        /// <param name="ipAddress">機器のIPアドレス</param>
        /// <param name="serialNo">機器のシリアル番号</param>
        /// <param name="instrumentName">製品名</param>
        /// <returns>処理結果</returns>
        public static ResultCodeEnum GetWLANDevice(int index, ref int[] ipAddress, ref int serialNo,ref string instrumentName)
        {
            var deviceInfo = new CMMISDK_DeviceInfo();
            var ret = CMMISDK_JIG_API.CMMISDK_GetWLANDevice(index, ref deviceInfo);
            ThrowExceptionIfCommandIsFailed(ret, "CMMISDK_GetWLANDevice");
            // The ref parameter is replaced with the struct's array reference instead of being
            // filled in place, so the caller's old array is left as it was.
            ipAddress = deviceInfo.IpAddress;
            serialNo = deviceInfo.SerialNo;
            // The fixed-size byte field is turned into a string by StringFromByteArray.
            instrumentName = StringFromByteArray(deviceInfo.InstrumentName);
            return (ResultCodeEnum) ret;
        }

        /// <summary>
        /// シャットダウン禁止設定
        /// </summary>
        /// <param name="instrumentNumber"></param>
        private static void ShutDownDisable(int instrumentNumber)
        {
            // FN=29のサポート判定
            // サポートしていない機種ではコマンドエラーが返ってくる。
            try
            {
                // If the capability query fails, the failure check throws; a
                // CommandInvalidSensorException moves control to the catch below, and any other
                // exception leaves this method.
                var fn = new CMMISDK_Capability();
                ThrowExceptionIfCommandIsFailed(CMMISDK_JIG_API.CMMISDK_GetCapabilityOfFunction(instrumentNumber, ref fn), "CMMISDK_GetCapabilityOfFunction");
                // サポートしていたら無効化実施
                if (fn.list.Any(c => c == (int)DradeVio.Welrevel.Libs.Core.Property.SensorCommandType.SetShutdownDisable))
                {
                    // Passing 0 as the enable flag is what turns shutdown off on instruments that
                    // list the shutdown-disable command among their capabilities.
                    var result = CMMISDK_JIG_API.CMMISDK_SetShutdownEnable(instrumentNumber, 0);
                }
                // FN=29はサポートしているが、バージョンが古いため無効化できない機種がある。
                // 機種ごとの判定。XP300のバージョン1.20以上はサポートしているが世代違いでサポートしていない機種との見分けがつかない。
                // 仕方ないので現在サポートしている機種の判定後、バージョンの判定を行う。
            }
            catch (CommandInvalidSensorException)
            {
                // This fallback runs only for instruments that reject the capability query; it
                // decides by instrument name and firmware version instead.
                var infoData = new CMMISDK_InstrumentInfo();
                CMMISDK_API.CMMISDK_GetInstrumentInfo(instrumentNumber, ref infoData);
                // Compared as major, minor, free: version 1.21.0 against 1.20.0 gives a positive
                // result, so shutdown is turned off, while 1.20.0 itself compares as 0 and is left
                // unchanged.
                var afterVersion = CreateDeviceFirmwareVersion(infoData.VersionMajor, infoData.VersionMinor, infoData.VersionFree);
                // XP300とバージョン1.20以上の判定
                if (StringFromByteArray(infoData.InstrumentName) == "CM-XP300" && afterVersion.CompareTo(CreateDeviceFirmwareVersion(1, 20, 0)) > 0)
                {
                    CMMISDK_JIG_API.CMMISDK_SetShutdownEnable(instrumentNumber, 0);
                }
            }
        }
    }
}
