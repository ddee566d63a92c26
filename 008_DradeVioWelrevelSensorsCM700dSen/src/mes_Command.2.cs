using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
	/// <summary>
	/// Command "mes" takes a measurement; the specular component is sent, and reflectance values
	/// plus a response code are received.
	/// </summary>
	internal class mes_Command : SerialCommandBase
	{
		/// <summary>
		/// The reflectance array comes from one shared generator call, so every element uses the
		/// same limits and scaling.
		/// </summary>
		private readonly PoweredFloatCommandParameter[] reflectance = PoweredFloatCommandParameter.generate_PowerArray(-5m, 5m, 0.001m, 36, 1m);

		private readonly IntCommandParameter specularComponent = new IntCommandParameter(0m, 2uL, 1uL);

		private readonly ResponseCommandParameter responseCode = new ResponseCommandParameter();

		public string Id => "mes";

		public string Info => string.Empty;

		internal PoweredFloatCommandParameter[] Recv_Ref => reflectance;

		public IntCommandParameter Send_SpecularComponent => specularComponent;

		public ResponseCommandParameter Recv_ResponseCode => responseCode;
	}
}
