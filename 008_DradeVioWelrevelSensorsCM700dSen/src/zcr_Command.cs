/*
 * Defines the "zcr" serial exchange, which sends one integer specular-component value and reads 36
 * reflectance values followed by a response code. The parameter objects belong to each instance,
 * and the properties return the very objects registered in the constructor.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	internal class zcr_Command : SerialCommandBase
	{
		/// <summary>
		/// Sends "zcr" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
		/// </summary>
		public zcr_Command() : base("zcr")
		{
			// Reflectance entries are added in array order and ahead of the response code, so the
			// code is the final reply field.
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

		public string Id => "zcr";

		public string Info => string.Empty;

		internal PoweredFloatCommandParameter[] Recv_Ref => reflectance;

		public IntCommandParameter Send_SpecularComponent => specularComponent;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;
	}
}
