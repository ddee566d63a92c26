/*
 * Holds the parameters for the GGR exchange as two ordered lists. The constructor registers two
 * enum values to send, and a response code plus seven fixed-point values to receive. It keeps a
 * field for each registered parameter. Callers reach the outgoing values through the Send_
 * properties and the reply values through the Recv_ properties.
 */
namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

    /// <summary>
    /// SCI/SCEのデータを受信するコマンド。
    /// </summary>
    internal class GGR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal GGR_Command()
            : base("GGR")
        {
            // Assigning inside the Add call keeps a field for each registered parameter. The send
            // order is measurement area first, then specular mode.
            SendParams.Add(measCondArea = EnumCommandParameter<GGR_MeasCondAreaEnum>.Create());
            SendParams.Add(specularComponent = EnumCommandParameter<GGR_SpecularComponentEnum>.Create());
            // The response code is registered first among the reply fields, ahead of the seven
            // values.
            RecvParams.Add(responseCode = new ResponseCommandParameter(4));
            // The array length fixes how many value fields the loop registers; here it is seven.
            ganzParameterArray = new FixedPointNumberCommandParameter[7];
            for (var i = 0; i < ganzParameterArray.Length; i++)
            {
                // Counting the response code as reply field 0, element i lands at field i + 1, so
                // element 6 is field 7. Every element uses the same Create argument, 2.
                RecvParams.Add(ganzParameterArray[i] = FixedPointNumberCommandParameter.Create(2));
            }
        }

        private readonly EnumCommandParameter<GGR_MeasCondAreaEnum> measCondArea;  // メジャリングコンディションエリア

        private readonly EnumCommandParameter<GGR_SpecularComponentEnum> specularComponent; // 正反射光のモード

        private readonly ResponseCommandParameter responseCode;

        /// <summary>
        /// Unlike the other fields this one is not readonly, because the Recv_GanzParameterArray
        /// setter can replace it.
        /// </summary>
        private FixedPointNumberCommandParameter[] ganzParameterArray;

        /// <summary>
        /// コマンドのIDを取得する。
        /// </summary>
        internal string Id
        {
            // Returns the same literal passed to the base constructor, so a change to one should
            // be made to both.
            get { return "GGR"; }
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
        internal EnumCommandParameter<GGR_MeasCondAreaEnum> Send_MeasCondArea
        {
            // There is only a getter, so the parameter object can't be replaced and callers work
            // with the returned object.
            get { return this.measCondArea; }
        }

        /// <summary>
        /// 正反射光のモードを取得または設定する。
        /// </summary>
        internal EnumCommandParameter<GGR_SpecularComponentEnum> Send_SpecularComponent
        {
            get { return this.specularComponent; }
        }

        /// <summary>
        /// レスポンスコードを取得する。
        /// </summary>
        internal ResponseCommandParameter Recv_ResponseCode
        {
            // Read this after the exchange to get the first reply field.
            get { return this.responseCode; }
        }

        /// <summary>
        /// SCI/SCE値の配列を取得または設定する。
        /// </summary>
        internal FixedPointNumberCommandParameter[] Recv_GanzParameterArray
        {
            get
            {
                return this.ganzParameterArray;
            }

            set
            {
                this.ganzParameterArray = value;
            }
        }
    }
}
