using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
	/// <summary>
	/// インスタて存在するセンサーの機能を表すクラス。
	/// </summary>
	public class CM16dCapabilityOnDeviceCondition : ISensorCapabilityOnDeviceCondition
	{
		/// <summary>
		/// CM16dCapabilityOnDeviceConditionクラスのインスタンスを初期化します。
		/// </summary>
		public CM16dCapabilityOnDeviceCondition()
		{
		}

		/// <summary>
		/// センサー本体にジョブを書き込めるか否かを返します。
		/// </summary>
		/// <returns>書き込めるならtrue。書き込めないならfalseを返す。</returns>
		public bool CanWriteJob() => true;

		/// <summary>
		/// カメラデバイスが存在するか否かを返します。
		/// </summary>
		/// <returns>存在するならtrue。存在しなければfalseを返す。</returns>
		public bool ExistsCameraDevice() => false;

		/// <summary>
		/// センサー本体のLEDを点灯できるか否かを返します。
		/// </summary>
		/// <returns>点灯できるならtrue。点灯できないならfalseを返す。</returns>
		public bool CanTurnOnLed() => false;
	}
}
