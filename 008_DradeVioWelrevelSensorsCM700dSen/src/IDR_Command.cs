/*
 * Defines the serial command that reads the device's identity and spectral range. It sends no
 * parameters and parses a reply of eight fields: response code, product number, ROM version,
 * serial number, geometry, and the lower limit, upper limit and pitch of the supported
 * wavelengths. Each value is held by a readonly parameter object created once per command instance
 * and is read through its Recv_ property.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [2.2.1] 读出本体信息
    /// </summary>
    internal class IDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "IDR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public IDR_Command() : base("IDR")
        {
            // Reading follows this list, so the fields must stay in this order, with the response
            // code first and the three wavelength values last.
            RecvParams.Add(Recv_ResponseCode);
            RecvParams.Add(Recv_ProductName);
            RecvParams.Add(Recv_ROMVersion);
            RecvParams.Add(Recv_SerialNo);
            RecvParams.Add(Recv_Geometry);
            RecvParams.Add(Recv_WavelengthLower);
            RecvParams.Add(Recv_WavelengthUpper);
            RecvParams.Add(Recv_WavelengthPitch);
        }


        #region SerialCommand + Source Generatorによる自動生成

        private readonly ResponseCommandParameter _recv_ResponseCode_ = new ResponseCommandParameter();

        /// <summary>
        /// Product number, ROM version and serial number are all held as integer parameters.
        /// </summary>
        private readonly IntCommandParameter _recv_ProductName_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_ROMVersion_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_SerialNo_ = IntCommandParameter.Create();

        /// <summary>
        /// Geometry is the only enum field in this reply, and it is parsed into IDR_GeometryEnum.
        /// </summary>
        private readonly EnumCommandParameter<IDR_GeometryEnum> _recv_Geometry_ =
            EnumCommandParameter<IDR_GeometryEnum>.Create();

        /// <summary>
        /// Lower limit, upper limit and pitch together describe the range of supported wavelengths,
        /// each as an integer.
        /// </summary>
        private readonly IntCommandParameter _recv_WavelengthLower_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_WavelengthUpper_ = IntCommandParameter.Create();

        private readonly IntCommandParameter _recv_WavelengthPitch_ = IntCommandParameter.Create();

        /// <summary>
        /// Returns the same code that the constructor passes to the base class, so the two must be
        /// kept in step.
        /// </summary>
        public string Id => "IDR";

        // コマンドの説明
        public string Info => string.Empty;

        /// <summary>
        /// [Recv]応答符号
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode => _recv_ResponseCode_;

        /// <summary>
        /// [Recv]品番(Hex)
        /// </summary>
        public IntCommandParameter Recv_ProductName => _recv_ProductName_;

        /// <summary>
        /// [Recv]ROMバージョン(10進)
        /// </summary>
        public IntCommandParameter Recv_ROMVersion => _recv_ROMVersion_;

        /// <summary>
        /// [Recv]製造番号(ASCII)
        /// </summary>
        public IntCommandParameter Recv_SerialNo => _recv_SerialNo_;

        /// <summary>
        /// [Recv]幾何条件
        /// </summary>
        public EnumCommandParameter<IDR_GeometryEnum> Recv_Geometry => _recv_Geometry_;

        /// <summary>
        /// [Recv]対応波長下限(nm)
        /// </summary>
        public IntCommandParameter Recv_WavelengthLower => _recv_WavelengthLower_;

        /// <summary>
        /// [Recv]対応波長上限(nm)
        /// </summary>
        public IntCommandParameter Recv_WavelengthUpper => _recv_WavelengthUpper_;

        /// <summary>
        /// [Recv]対応波長ピッチ(nm)
        /// </summary>
        public IntCommandParameter Recv_WavelengthPitch => _recv_WavelengthPitch_;

        #endregion
    }
}
