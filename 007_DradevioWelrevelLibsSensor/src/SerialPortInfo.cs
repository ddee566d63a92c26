namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// シリアルポート情報
    /// </summary>
    public class SerialPortInfo
    {
        /// <summary>
        /// シリアルナンバー。
        /// </summary>
        private readonly string _serialNumber;

        /// <summary>
        /// ポートナンバー。
        /// </summary>
        private readonly int _portNumber;

        /// <summary>
        /// 製品名。
        /// </summary>
        private readonly string _instName;

        /// <summary>
        /// SDK使用実機フラグ。
        /// </summary>
        private readonly bool _isUseSDK;

        /// <summary>
        /// 複数接続可能実機フラグ。
        /// </summary>
        private readonly bool _canMultiConnect;

        /// <summary>
        /// クラス初期化
        /// </summary>
        /// <param name="instName"></param>
        /// <param name="serialNumber"></param>
        /// <param name="portNumber"></param>
        public SerialPortInfo ( string instName, string serialNumber, int portNumber, bool isUseSDK, bool canMultiConnect )
        {
            // 引数の入力
            _instName = instName;
            // Values are stored once and exposed only through getters, so a port entry cannot
            // change after it is built.
            _serialNumber = serialNumber;
            // The port number is kept as an int, apart from the serial number and the instrument
            // name strings.
            _portNumber = portNumber;
            // Flag that the instrument is driven through the SDK; the class only stores it and
            // does not act on it.
            _isUseSDK = isUseSDK;
            // Flag that this instrument allows more than one connection at a time; stored as
            // given.
            _canMultiConnect = canMultiConnect;
        }

        /// <summary>
        /// シリアルナンバー
        /// </summary>
        public string SerialNumber { get { return _serialNumber; } }

        /// <summary>
        /// ポートナンバー
        /// </summary>
        public int PortNumber { get { return _portNumber; } }

        /// <summary>
        /// 製品名
        /// </summary>
        public string InstrumentName { get { return _instName; } }

        /// <summary>
        /// SDK使用フラグ
        /// </summary>
        public bool IsUseSDK { get { return _isUseSDK; } }

        /// <summary>
        /// 複数接続フラグ
        /// </summary>
        public bool CanMultiConnect { get { return _canMultiConnect; } }
    }
}
