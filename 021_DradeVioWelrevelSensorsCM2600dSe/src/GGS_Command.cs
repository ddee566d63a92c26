/*
 * Holds the parameters for the GGS exchange, which is the sending mirror of GGR. The constructor
 * registers two enum values and seven fixed-point values to send, and a single response code to
 * receive. It keeps a field for each registered parameter. Callers fill the outgoing values
 * through the Send_ properties and read the reply through Recv_ResponseCode.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// SCI/SCEのデータを設定するコマンド。
    /// </summary>
    internal class GGS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal GGS_Command()
            : base("GGS")
        {
            // The send order is measurement area, then specular mode, then the seven values from
            // the loop below.
            SendParams.Add(measCondArea = EnumCommandParameter<GGS_MeasCondAreaEnum>.Create());
            SendParams.Add(specularComponent = EnumCommandParameter<GGS_SpecularComponentEnum>.Create());
            // Seven entries, the same count the GGR command registers as reply values.
            ganzParameterArray = new FixedPointNumberCommandParameter[7];
            for (var i = 0; i < ganzParameterArray.Length; i++)
            {
                // Counting the measurement area as send position 0, element i goes at position i +
                // 2, so element 6 is position 8.
                SendParams.Add(ganzParameterArray[i] = FixedPointNumberCommandParameter.Create(2));
            }
            // This is the only reply field, registered after all nine send fields.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
        }

        private readonly EnumCommandParameter<GGS_MeasCondAreaEnum> measCondArea; // メジャリングコンディションエリア

        private readonly EnumCommandParameter<GGS_SpecularComponentEnum> specularComponent; // メジャリングコンディションの正反射光モード

        /// <summary>
        /// Not readonly, because Send_GanzParameterArray has a setter.
        /// </summary>
        private FixedPointNumberCommandParameter[] ganzParameterArray;

        private readonly ResponseCommandParameter responseCode;

        /// <summary>
        /// コマンドのIDを取得する。
        /// </summary>
        internal string Id
        {
            // Matches the literal given to the base constructor; change both together.
            get { return "GGS"; }
        }

        /// <summary>
        /// コマンドの詳細仕様を取得する。
        /// </summary>
        internal string Info
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// メジャリングコンディションエリアを取得または設定する。
        /// </summary>
        internal EnumCommandParameter<GGS_MeasCondAreaEnum> Send_MeasCondArea
        {
            // There is only a getter, so callers work with the returned parameter object rather
            // than replacing it.
            get { return this.measCondArea; }
        }

        /// <summary>
        /// メジャリングコンディションの正反射光のモードを取得または設定する。
        /// </summary>
        internal EnumCommandParameter<GGS_SpecularComponentEnum> Send_SpecularComponent
        {
            get { return this.specularComponent; }
        }

        /// <summary>
        /// 送信するSCI/SCE値の配列を取得または設定する。
        /// </summary>
        internal FixedPointNumberCommandParameter[] Send_GanzParameterArray
        {
            get { return this.ganzParameterArray; }
            set { this.ganzParameterArray = value; }
        }

        /// <summary>
        /// レスポンスコードを取得する。
        /// </summary>
        internal ResponseCommandParameter Recv_ResponseCode
        {
            get { return this.responseCode; }
        }
    }
}
