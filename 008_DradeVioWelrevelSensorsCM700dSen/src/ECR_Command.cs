using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [ECR]Environment－Read Command
	/// 環境条件を読み出します。
    /// </summary>
    class ECR_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "ECR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ECR_Command() : base("ECR")
        {
            // The environment number is the only sent item.
            SendParams.Add(Send_EnvironmentNo);
            // The response code comes first in RecvParams; the twelve settings follow in the order
            // of the adds below.
            RecvParams.Add(Recv_ResponseCode);
            // This order matches the order ECS_Command sends the same settings, so a change to one
            // list usually goes with the same change to the other.
            RecvParams.Add(Recv_MeasCondMode);
            RecvParams.Add(Recv_WaitingTime);
            RecvParams.Add(Recv_MeasCondAutoAve);
            RecvParams.Add(Recv_MeasCondManuAve);
            RecvParams.Add(Recv_DispCondObs1);
            // Both illuminants use ECR_DispCondIllEnum, so swapping these two adds still compiles
            // but puts each value in the other property.
            RecvParams.Add(Recv_DispCondIll1);
            RecvParams.Add(Recv_DispCondIll2);
            // Unlike its enum neighbours, this is a plain integer with a fixed length of 2.
            RecvParams.Add(Recv_DispCondType);
            RecvParams.Add(Recv_DispCondColorSpace);
            RecvParams.Add(Recv_DispCondEquation);
            RecvParams.Add(Recv_DispCondColorIndex);
        }

        /// <summary>
        /// [ECR]ID値の取得
        /// </summary>
        public string Id => nameof(ECR_Command);

        /// <summary>
        /// [ECR]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 送信 Environment No. Status
        /// </summary>
        public EnumCommandParameter<ECR_KeyNumberEnum> Send_EnvironmentNo { get; } =
            EnumCommandParameter<ECR_KeyNumberEnum>.Create();

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 受信 Measurement condition mode: 
        /// </summary>
        public EnumCommandParameter<ECR_MeasCondModeEnum> Recv_MeasCondMode { get; } =
            EnumCommandParameter<ECR_MeasCondModeEnum>.Create();

        /// <summary>
        /// 受信 Waiting time:~占5桁 Format: xx.x
        /// </summary>
        public FixedPointNumberCommandParameter Recv_WaitingTime { get; } =
            FixedPointNumberCommandParameter.Create(1);

        /// <summary>
        /// 受信 Number of Auto measurement average:~占2桁 Range: 1~99
        /// </summary>
        public IntCommandParameter Recv_MeasCondAutoAve { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 受信 Number of Manual measurement average:~占2桁 Range: 0~99
        /// </summary>
        public IntCommandParameter Recv_MeasCondManuAve { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 受信 Observer angle(DispCondObs1): 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondObsEnum> Recv_DispCondObs1 { get; } =
            EnumCommandParameter<ECR_DispCondObsEnum>.Create();

        /// <summary>
        /// 受信 1st Illuminant(DispCondIll1): 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondIllEnum> Recv_DispCondIll1 { get; } =
            EnumCommandParameter<ECR_DispCondIllEnum>.Create();

        /// <summary>
        /// 受信 2nd Illuminant(DispCondIll2): 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondIllEnum> Recv_DispCondIll2 { get; } =
            EnumCommandParameter<ECR_DispCondIllEnum>.Create();

        /// <summary>
        /// 受信 Display condition type: 
        /// </summary>
        public IntCommandParameter Recv_DispCondType { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 受信 Display color space: 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondColorSpaceEnum> Recv_DispCondColorSpace { get; } =
            EnumCommandParameter<ECR_DispCondColorSpaceEnum>.Create();

        /// <summary>
        /// 受信 Display color equations: 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondEquationEnum> Recv_DispCondEquation { get; } =
            EnumCommandParameter<ECR_DispCondEquationEnum>.Create();

        /// <summary>
        /// 受信 Display color index: 
        /// </summary>
        public EnumCommandParameter<ECR_DispCondColorIndexEnum> Recv_DispCondColorIndex { get; } =
            EnumCommandParameter<ECR_DispCondColorIndexEnum>.Create();
    }
}
