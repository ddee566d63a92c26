using System;
using System.Collections.Generic;

namespace Dradevio
{
    /// <summary>
    /// CMMSDK_ComIP クラス
    /// </summary>
    public class ComIP
    {
        /// <summary>IP アドレス</summary>
        public List<int> IpAddress { get; set; }

        /// <summary>COM IPコンストラクタ</summary>
        public ComIP()
        {
            // The list starts empty rather than with four zeros. Code that reads IpAddress[0]
            // through [3] must first check that four octets are present, for example 192, 168, 0,
            // 2.
            IpAddress = new List<int>();
        }
    }

    /// <summary>
    /// CMMSDK_WirelessDeviceInfo クラス
    /// </summary>
    public class WirelessDeviceInfo
    {
        /// <summary>IPアドレス</summary>
        /// <remarks>4byte ("192"|"168"|"0"|"2")</remarks>
        public ComIP IpAddress { get; set; }
        /// <summary>製造番号</summary>
        public int SerialNum { get; set; }
        /// <summary>機器名</summary>
        public string InstrumentName { get; set; }

        /// <summary>Wireless機器情報コンストラクタ</summary>
        public WirelessDeviceInfo()
        {
            // A ComIP is created so that IpAddress.IpAddress can be used straight away. Its octet
            // list is still empty until it is filled.
            IpAddress = new ComIP();
        }
    }

    /// <summary>
    /// CMMSDK_AdHocInfo クラス
    /// </summary>
    public class AdHocInfo
    {
        /// <summary>IPアドレス</summary>
        /// <remarks>4byte ("192"|"168"|"0"|"2")</remarks>
        public ComIP IpAddress { get; set; }
        /// <summary>サブネットマスク</summary>
        /// <remarks>4byte ("255"|"255"|"255"|"0")</remarks>
        public ComIP SubnetMask { get; set; }
        /// <summary>無線LANセキュリティ</summary>
        public WLANSecurity SecurityType { get; set; }
        /// <summary>キー</summary>
        public string PassKey { get; set; }

        /// <summary>AdHoc情報コンストラクタ</summary>
        public AdHocInfo()
        {
            // Each address gets its own ComIP instance. Sharing one object between IpAddress and
            // SubnetMask would make a change to one show up in the other.
            IpAddress = new ComIP();
            SubnetMask = new ComIP();
        }
    }

    /// <summary>
    /// CMMSDK_InfrastructureInfo クラス
    /// </summary>
    public class InfrastructureInfo
    {
        /// <summary>DHCP O or X</summary>
        public OnOff DHCP { get; set; }
        /// <summary>無線LANセキュリティ</summary>
        public WLANSecurity SecurityType { get; set; }
        /// <summary>IPアドレス</summary>
        /// <remarks>4byte (DHCP="O" -> Read only, DHCP="X" -> Write Read)("192"|"168"|"0"|"2")</remarks>
        public ComIP IpAddress { get; set; }
        /// <summary>サブネットマスク</summary>
        /// <remarks>4byte (DHCP="O" -> Read only, DHCP="X" -> Write Read)("255"|"255"|"255"|"0")</remarks>
        public ComIP SubnetMask { get; set; }
        /// <summary>デフォルトゲートウェイ</summary>
        /// <remarks>4byte (DHCP="O" -> Read only, DHCP="X" -> Write Read)("0"|"0"|"0"|"0")</remarks>
        public ComIP DefaultGateway { get; set; }
        /// <summary>無線LAN SSID</summary>
        public string Ssid { get; set; }
        /// <summary>キー</summary>
        public string PassKey { get; set; }

        /// <summary>Infrastructure情報コンストラクタ</summary>
        public InfrastructureInfo()
        {
            // All three addresses start as separate, empty ComIP objects. According to the remarks
            // they are read-only when DHCP is on, but that rule is not enforced by this class.
            IpAddress = new ComIP();
            SubnetMask = new ComIP();
            DefaultGateway = new ComIP();
        }
    }

    /// <summary>
    /// CMMSDK_BluetoothInfo クラス
    /// </summary>
    public class BluetoothInfo
    {
        /// <summary>MACアドレス</summary>
        public string Addr { get; set; }
        /// <summary>PIN CODE</summary>
        public string Pin { get; set; }
    }

    /// <summary>
    /// CMMSDK Inst Info クラス
    /// </summary>
    public class InstInfoEx
    {
        /// <summary>製造番号</summary>
        public int SerialNum { get; set; }
        /// <summary>波長最小値</summary>
        public int WaveLengthStart { get; set; }
        /// <summary>波長最大値</summary>
        public int WaveLengthEnd { get; set; }
        /// <summary>波長刻み</summary>
        public int WaveLengthPitch { get; set; }
        /// <summary>データ配列数</summary>
        public int DataSize { get; set; }
        /// <summary>機器バリエーションコード (機器非依存)</summary>
        public int VariationCode { get; set; }
        /// <summary>バージョン文字列 (4byte)</summary>
        public string Version { get; set; }
        /// <summary>機器名 (50byte)</summary>
        public string Name { get; set; }
        /// <summary>機器型式コード (20byte)</summary>
        public string ProductCode { get; set; }
        /// <summary>機器型式コード (4byte)</summary>
        public string CustomCode { get; set; }
    }

}
