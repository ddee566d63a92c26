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
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_EnvironmentNo);
            SendParams.Add(Send_MeasCondMode);
            SendParams.Add(Send_WaitingTime);
            SendParams.Add(Send_MeasCondAutoAve);
            SendParams.Add(Send_MeasCondManuAve);
            SendParams.Add(Send_DispCondObs1);
            SendParams.Add(Send_DispCondIll1);
            SendParams.Add(Send_DispCondIll2);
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
            new ResponseCommandParameter()
            {
                Key = 1,
            };

        /// <summary>
        /// 送信 Environment No.: 
        /// </summary>
        public EnumCommandParameter<ECS_KeyNumberEnum> Send_EnvironmentNo { get; } =
            new EnumCommandParameter<ECS_KeyNumberEnum>()
            {
                Key = 2,
                ValueFormat = "{0:yyy}",
                ValueParser =
                    (value) => sbyte.Parse(value).ToString(),
            };

        /// <summary>
        /// 送信 Measurement condition mode: 
        /// </summary>
        public EnumCommandParameter<ECS_MeasCondModeEnum> Send_MeasCondMode { get; } =
            new EnumCommandParameter<ECS_MeasCondModeEnum>()
            {
                Key = 3,
            };

        /// <summary>
        /// 送信 Waiting time:~占5桁 Format: xx.x Range: 0~99.9
        /// </summary>
        public PoweredFloatCommandParameter Send_WaitingTime { get; } =
            new PoweredFloatCommandParameter()
            {
                Key = 4,
                ValueFormat = "{0:0.0}",
            };

        /// <summary>
        /// 送信 Number of Auto measurement average:~占2桁 Range: 1~99
        /// </summary>
        public IntCommandParameter Send_MeasCondAutoAve { get; } =
            new IntCommandParameter()
            {
                Key = 5,
                ValueFormat = "{0:00}",
                ValueParser =
                    (value) => value,
            };

        /// <summary>
        /// 送信 Number of Manual measurement average:~占2桁 Range: 0~99
        /// </summary>
        public IntCommandParameter Send_MeasCondManuAve { get; } =
            new IntCommandParameter()
            {
                Key = 6,
                ValueFormat = "{0:00}",
                ValueParser =
                    (value) => value,
            };

        /// <summary>
        /// 送信 Observer angle(DispCondObs1): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondObsEnum> Send_DispCondObs1 { get; } =
            new EnumCommandParameter<ECS_DispCondObsEnum>()
            {
                Key = 7,
            };

        /// <summary>
        /// 送信 1st Illuminant(DispCondIll1): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll1 { get; } =
            new EnumCommandParameter<ECS_DispCondIllEnum>()
            {
                Key = 8,
            };

        /// <summary>
        /// 送信 2nd Illuminant(DispCondIll2): 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondIllEnum> Send_DispCondIll2 { get; } =
            new EnumCommandParameter<ECS_DispCondIllEnum>()
            {
                Key = 9,
            };

        /// <summary>
        /// 送信 Display condition type: 
        /// </summary>
        public IntCommandParameter Send_DispCondType { get; } =
            new IntCommandParameter()
            {
                Key = 10,
                ValueFormat = "{0:00}",
                ValueParser =
                    (value) => value,
            };

        /// <summary>
        /// 送信 Display color space: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondColorSpaceEnum> Send_DispCondColorSpace { get; } =
            new EnumCommandParameter<ECS_DispCondColorSpaceEnum>()
            {
                Key = 11,
            };

        /// <summary>
        /// 送信 Display color equations: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondEquationEnum> Send_DispCondEquation { get; } =
            new EnumCommandParameter<ECS_DispCondEquationEnum>()
            {
                Key = 12,
            };

        /// <summary>
        /// 送信 Display color index: 
        /// </summary>
        public EnumCommandParameter<ECS_DispCondColorIndexEnum> Send_DispCondColorIndex { get; } =
            new EnumCommandParameter<ECS_DispCondColorIndexEnum>()
            {
                Key = 13,
            };
    }
}
