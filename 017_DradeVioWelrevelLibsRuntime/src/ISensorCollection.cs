using DradeVio.Welrevel.Libs.Sensor;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// センサー取得インターフェイス
	/// </summary>
	public interface ISensorCollection
	{
		/// <summary>
		/// 対応したセンサー種類取得
		/// </summary>
		IReadOnlyCollection<int> GetSupportedSensorTypes();

		/// <summary>
		/// 見つけられるセンサーを取得し、センサーを初期化する。
		/// </summary>
		/// <param name="sensorType">センサーの種類</param>
		/// <param name="arg">測色機硬件組态信息</param>
		ISensor Connect(int sensorType, ISensorArg arg);

		/// <summary>
		/// デモモードで見つけられるセンサーを取得し、センサーを初期化する。
		/// </summary>
		/// <param name="sensorType">センサーの種類</param>
		/// <param name="sensorMode">デモモード</param>
		ISensor ConnectDemo(int sensorType, ISensorMode sensorMode);
    }
}
