/*
 * Builds the list of COM port names offered in the instrument communication settings.
 * GetComPortList fetches names through GetPortNames, orders them by port number with one of the
 * SortPortNames overloads, and puts the caller's own port first when it is missing from the
 * result.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Sensor.Model
{
    public partial class InstrumentCommunicationSettingsOptionModel
    {
        public InstrumentCommunicationSettingsOptionModel()
        {
        }

        /// <summary>
        /// COMポートリストを取得します。
        /// </summary>
        /// <param name="ownComPortNumber">表示する初期値のポート番号が未接続の場合に商精度で変更するポート番号</param>
        /// <returns>COMポートリスト</returns>
        public List<string> GetComPortList(string ownComPortNumber = null)
        {
            List<string> comPortList = new List<string>();

            SerialPort.GetPortNames();

            comPortList = SortPortNames(GetPortNames());
            // The own port is matched by exact string and inserted only when non-empty; e.g. a
            // list COM1, COM3 with own port COM5 gives COM5, COM1, COM3.
            if (!string.IsNullOrEmpty(ownComPortNumber) && !comPortList.Any(x => x == ownComPortNumber))
            {
                comPortList.Insert(0, ownComPortNumber);
            }


            return comPortList;
        }

        /// <summary>
        /// COMポートリストを昇順（数値順）にして返します。
        /// </summary>
        /// <param name="ports">COMポート名リスト</param>
        /// <returns>昇順にしたCOMポート名リスト</returns>
        private List<string> SortPortNames(string[] ports)
        {
            WelrevelAssert.Assert(ports != null, nameof(ports), $"'{nameof(ports)}' must NOT be null.", 39);

            // The key is the run of digits at the end of each name, and when two names share a
            // number only the first is kept, so COM10, COM3 come back as COM3, COM10.
            Regex regex = new Regex(@"([0-9]*)$");
            Dictionary<int, string> pairs = new Dictionary<int, string>();

            foreach (string portName in ports)
            {
                Match match = regex.Match(portName);

                if (!match.Success)
                {
                    continue;
                }

                int key = int.Parse(match.Groups[0].Value);
                if (!pairs.ContainsKey(key))
                {
                    pairs.Add(key, portName);
                }
            }

            return pairs.OrderBy(x => x.Key).Select(x => x.Value).ToList();
        }

        /// <summary>
        ///  COMポートリストを昇順（数値順）にして返します。
        /// </summary>
        /// <param name="names">COMポート名リスト</param>
        /// <returns>昇順にしたCOMポート名リスト</returns>
        private List<string> SortPortNames(List<string> names)
        {
            // Null input yields an empty list.
            if (names == null)
            {
                return new List<string>();
            }

            // Only entries ending in "COM" plus digits, optionally followed by a closing parenthesis,
            // match; anything else is skipped rather than failing.
            Regex regex = new Regex(@"(COM[0-9]*)(?=\)?$)");
            Dictionary<int, string> pairs = new Dictionary<int, string>();

            foreach (string name in names)
            {
                Match match = regex.Match(name);

                if (!match.Success)
                {
                    continue;
                }

                // Trimming C, O and M from both ends leaves the digits; e.g. "USB Serial Port
                // (COM3)" matches COM3, gets key 3 and is returned as "COM3 : USB Serial Port
                // (COM3)". The first name per number wins, and the results are ordered by number.
                int key = int.Parse(match.Value.Trim('C', 'O', 'M'));
                if (!pairs.ContainsKey(key))
                {
                    string value = match.Value.Trim('(', ')');
                    pairs.Add(key, match.Value + " : " + name);
                }
            }

            return pairs.OrderBy(x => x.Key).Select(x => x.Value).ToList();
        }
    }
}
