/*
 * Declares an application plugin that is both an IPlugin and a Prism IModule; SensorPlugins is
 * write-only, so the sensor plugin collection is handed in from outside.
 */
using Prism.Modularity;

namespace DradeVio.Welrevel.Libs.Runtime
{
	public interface IApplicationPlugin : IPlugin, IModule
	{      
		string Description { get; }
		IAppWindowFactory WindowFactory { get; }
		SensorPluginCollection SensorPlugins { set; }

		/// <summary>
		/// 外部アプリケーションの実行が必要かの判定を取得します。
		/// </summary>
		bool IsExecuteExternalFile { get; }

        /// <summary>
        /// 起動抑止したいときに表示するメッセージのリソースIDを取得します
        /// アプリ起動プラグインから呼び出し時に利用します
        /// </summary>
        string NotStartMessageId { get; }
	}
}
