/*
 * Defines the "mes" serial exchange: one integer specular-component value is sent, and the reply
 * carries 36 reflectance values followed by a response code. Each instance creates its own
 * parameter objects, and the Recv_ and Send_ properties expose the same objects the constructor
 * registers.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class mes_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "mes" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public mes_Command() : base("mes")
		{
			// The 36 reflectance parameters are registered before the response code, so the code
			// is read last.
			foreach (var parameter in Recv_Ref)
			{
				RecvParams.Add(parameter);
			}
			SendParams.Add(Send_SpecularComponent);
			RecvParams.Add(Recv_ResponseCode);
		}

		private readonly PoweredFloatCommandParameter[] reflectance = Enumerable.Range(0, 36).Select(_ => new PoweredFloatCommandParameter(5, 3)).ToArray();

		private readonly IntCommandParameter specularComponent = IntCommandParameter.Create();

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter();

		public string Id => "mes";

		public string Info => string.Empty;

		internal PoweredFloatCommandParameter[] Recv_Ref => reflectance;

		public IntCommandParameter Send_SpecularComponent => specularComponent;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;
	}
}
