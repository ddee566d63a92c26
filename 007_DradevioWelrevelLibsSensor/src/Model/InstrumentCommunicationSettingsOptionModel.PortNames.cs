/*
 * Lists serial ports as WMI device display names. It falls back to bare port names from SerialPort
 * when WMI is unavailable.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;

namespace DradeVio.Welrevel.Libs.Sensor.Model
{
    public partial class InstrumentCommunicationSettingsOptionModel
    {
        /// <summary>
        /// 接続されているシリアルデバイスの表示名 (例: "USB Serial Port (COM3)") を取得します。
        /// WMIが使えない環境ではポート名 (例: "COM3") を返します。
        /// </summary>
        /// <returns>シリアルデバイスの表示名リスト</returns>
        private List<string> GetPortNames()
        {
            try
            {
                // The LIKE pattern matches names containing "(COM", as in "USB Serial Port
                // (COM3)". The searcher is disposed when the block exits.
                using (var searcher = new ManagementObjectSearcher("SELECT Name FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
                {
                    // Devices whose Name is not a string are dropped. An empty WMI result is
                    // returned as is, because only the listed exceptions trigger the fallback.
                    return searcher.Get()
                        .Cast<ManagementBaseObject>()
                        .Select(device => device["Name"] as string)
                        .Where(name => name != null)
                        .ToList();
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is PlatformNotSupportedException || ex is TypeInitializationException || ex is NotImplementedException)
            {
                // These strings lack the device description, e.g. "COM3". Exceptions of other
                // types propagate.
                return SerialPort.GetPortNames().ToList();
            }
        }
    }
}
