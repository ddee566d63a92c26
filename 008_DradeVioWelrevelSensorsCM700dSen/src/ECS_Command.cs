using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// [ECS]Environment－Set Command
	/// 環境条件を設定します。
    /// </summary>
    class ECS_Command
         : SerialCommandBase
    {
        /// <summary>
        /// Sends "ECS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public ECS_Command() : base("ECS")
        {
            // The response code is the only receive item; the environment number and twelve
            // settings are sent in the order added below.
            RecvParams.Add(Recv_ResponseCode);
            // Sent first, ahead of the twelve settings.
            SendParams.Add(Send_EnvironmentNo);
            // From here on, the settings are sent in the same order ECR_Command receives them.
            SendParams.Add(Send_MeasCondMode);
            SendParams.Add(Send_WaitingTime);
            SendParams.Add(Send_MeasCondAutoAve);
            SendParams.Add(Send_MeasCondManuAve);
            SendParams.Add(Send_DispCondObs1);
            // Both illuminants use ECS_DispCondIllEnum, so swapping these two adds still compiles
            // but sends the values in each other's places.
            SendParams.Add(Send_DispCondIll1);
            SendParams.Add(Send_DispCondIll2);
            // Unlike its enum neighbours, this is a plain integer with a fixed length of 2.
            SendParams.Add(Send_DispCondType);
            SendParams.Add(Send_DispCondColorSpace);
            SendParams.Add(Send_DispCondEquation);
            SendParams.Add(Send_DispCondColorIndex);
        }

        /// <summary>
        /// [ECS]ID値の取得
        /// </summary>
        public string Id => nameof(ECS_Command);

        /// <summary>
        /// [ECS]情報値の取得
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信 The response code.
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; } =
            new ResponseCommandParameter();

        /// <summary>
        /// 送信 Environment No.: 
        /// </summary>
        public EnumCommandParameter<ECS_KeyNumberEnum> Send_EnvironmentNo { get; } =
            EnumCommandParameter<ECS_KeyNumberEnum>.Create();

        /// <summary>
        /// 送信 Measurement condition mode: 
        /// </summary>
        public EnumCommandParameter<ECS_MeasCondModeEnum> Send_MeasCondMode { get; } =
            EnumCommandParameter<ECS_MeasCondModeEnum>.Create();

        /// <summary>
        /// 送信 Waiting time:~占5桁 Format: xx.x Range: 0~99.9
        /// </summary>
        public FixedPointNumberCommandParameter Send_WaitingTime { get; } =
            FixedPointNumberCommandParameter.Create(1);

        /// <summary>
        /// 送信 Number of Auto measurement average:~占2桁 Range: 1~99
        /// </summary>
        public IntCommandParameter Send_MeasCondAutoAve { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 送信 Number of Manual measurement average:~占2桁 Range: 0~99
        /// </summary>
        public IntCommandParameter Send_MeasCondManuAve { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 送信 Observer angle(DispCondObs1): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondObsEnum> Send_DispCondObs1 { get; } =
            EnumCommandParameter<ECS_DispCondObsEnum>.Create();

        /// <summary>
        /// 送信 1st Illuminant(DispCondIll1): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll1 { get; } =
            EnumCommandParameter<ECS_DispCondIllEnum>.Create();

        /// <summary>
        /// 送信 2nd Illuminant(DispCondIll2): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll2 { get; } =
            EnumCommandParameter<ECS_DispCondIllEnum>.Create();

        /// <summary>
        /// 送信 Display condition type: 
        /// </summary>
        public IntCommandParameter Send_DispCondType { get; } =
            IntCommandParameter.CreateFixedLength(2);

        /// <summary>
        /// 送信 Display color space: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondColorSpaceEnum> Send_DispCondColorSpace { get; } =
            EnumCommandParameter<ECS_DispCondColorSpaceEnum>.Create();

        /// <summary>
        /// 送信 Display color equations: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondEquationEnum> Send_DispCondEquation { get; } =
            EnumCommandParameter<ECS_DispCondEquationEnum>.Create();

        /// <summary>
        /// 送信 Display color index: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondColorIndexEnum> Send_DispCondColorIndex { get; } =
            EnumCommandParameter<ECS_DispCondColorIndexEnum>.Create();
    }
}
