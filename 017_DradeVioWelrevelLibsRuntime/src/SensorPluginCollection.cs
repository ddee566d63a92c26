/*
 * Loads sensor plugins at construction by scanning one folder's top-level DLLs, creating each
 * non-abstract type that implements ISensorPlugin, and storing it by PluginId after handing it the
 * licence service. Connect and ConnectDemo look a plugin up by ID and pass the call on to it,
 * while GetSensorPlugin searches by instrument name. The dictionary is written only during
 * construction and exposed read-only through Items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// コンポジットによる分光光度計プラグインコント
    /// </summary>
    public class SensorPluginCollection : ISensorCollection
    {
        /// <summary>
        /// プラグインの辞書
        /// </summary>
        private Dictionary<int, ISensorPlugin> plugins_;

        /// <summary>
        /// License管理クラス
        /// </summary>
        private ILicenseService licenseService_;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">プラグインが配置されているパス</param>
        public SensorPluginCollection(string path) : this(path , null){}

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">プラグインが配置されているパス</param>
        public SensorPluginCollection(string path , ILicenseService licenseService )
        {
            // The dictionary and licence service must be set before LoadPlugins, because each
            // loaded plugin is stored here and given that service during loading.
            this.plugins_ = new Dictionary<int, ISensorPlugin>();
            this.licenseService_ = licenseService;

            this.LoadPlugins(path);
        }

        /// <summary>
        /// プラグイン辞書(キー：プラグインID、値：プラグイン)。
        /// </summary>
        public IReadOnlyDictionary<int, ISensorPlugin> Items => this.plugins_;

        /// <summary>
        /// 対応している分光光度計機種を取得する。
        /// </summary>
        /// <returns> 対応している分光光度計機種のプラグインID
        /// </returns>
        public IReadOnlyCollection<int> GetSupportedSensorTypes()
        {
            // Returns the dictionary's live key collection, not a copy.
            return this.plugins_.Keys;
        }

        /// <summary>
        /// 分光光度計と接続する.
        /// </summary>
        /// <param name="sensorType">分光光度計の機種</param>
        /// <returns>接続した分光光度計</returns>
        public DradeVio.Welrevel.Libs.Sensor.ISensor Connect(int sensorType , DradeVio.Welrevel.Libs.Sensor.ISensorArg arg)
        {
            // An ID with no loaded plugin, for example one whose DLL was skipped, throws
            // NotSupportedException instead of KeyNotFoundException.
            if (!this.plugins_.ContainsKey(sensorType)) throw new NotSupportedException("センサのプラグインが見つかりません。");
            return this.plugins_[sensorType].Connect(arg);
        }

        /// <summary>
        /// デモモードで分光光度計と接続する.
        /// </summary>
        /// <param name="sensorType">センサのプラグインID</param>
        /// <param name="sensorMode">測定可能かなどのモード</param>
        /// <returns>接続した分光光度計</returns>
        public DradeVio.Welrevel.Libs.Sensor.ISensor ConnectDemo(int sensorType, DradeVio.Welrevel.Libs.Sensor.ISensorMode sensorMode )
        {
            if (!this.plugins_.ContainsKey(sensorType)) throw new NotSupportedException("センサのプラグインが見つかりません。");
            return this.plugins_[sensorType].ConnectDemo(sensorMode);
        }

        /// <summary>
        /// プラグイン辞書から機器名でプラグインを検索する。
        /// </summary>
        /// <param name="instrumentName">機器名 (InstrumentName)</param>
        /// <returns>分光光度計のインターフェイス</returns>
        public ISensorPlugin GetSensorPlugin(string instrumentName)
        {
            // Where is deferred, so the filter runs for both Any and First; when several plugins
            // share a name, the first in dictionary enumeration order wins, and null is returned
            // when none match.
            var instruments = this.Items.Where(x => x.Value.InstrumentName == instrumentName).Select(x => x.Value);
            return instruments.Any() ? instruments.First() : null;
        }

        /// <summary>
        /// プラグインのロード
        /// </summary>
        /// <param name="path">プラグインの場所のパス</param>
        private void LoadPlugins(string path)
        {
            // EnumerateFiles without a SearchOption looks only at the top level; a missing folder
            // throws here, outside LoadPlugin's catch, so it escapes the constructor.
            DirectoryInfo folder = new DirectoryInfo(path);

            // フォルダ内の全ファイルを検索
            foreach (FileInfo file in folder.EnumerateFiles("*.dll"))
            {
                this.LoadPlugin(file.FullName);
            }
        }

        /// <summary>
        /// プラグインのロード
        /// </summary>
        /// <param name="fullname">プラグインのファイルのパス</param>
        private void LoadPlugin(string fullname)
        {
            DradeVio.Welrevel.Libs.Infrastructure.TheLogger.Info($@"{fullname}をロード中");

            // Skipping is per file and after partial work: plugins from the same DLL registered
            // before a caught failure stay in the dictionary, while that file's remaining types
            // are not loaded.
            try
            {
                // アセンブリの読み込みに失敗した時の例外を防ぐ
                var pluginTypes = DradeVio.Welrevel.Libs.Infrastructure.WelrevelSerializationBinder.LoadableTypes(Assembly.LoadFile(fullname)).Where(i => !i.IsAbstract && i.GetInterfaces().Any(t => t == typeof(ISensorPlugin)));
                foreach (var pluginType in pluginTypes)
                {
                    // CreateInstance needs a public parameterless constructor; a type without one
                    // throws MissingMethodException, which the catch rethrows, aborting the whole
                    // collection.
                    var plugin = Activator.CreateInstance(pluginType) as ISensorPlugin;
                    if (plugin.InstrumentName == "InstrumentName" || plugin.InstrumentName == "XXXXXXXXXXXXXXXX") // プラグイン設計仕様書記載のダミーインスタンス名と一致するので除外する
                        continue;

                    // A later plugin with the same PluginId overwrites the earlier one, so the
                    // last loaded wins.
                    this.plugins_[plugin.PluginId] = plugin;

                    // ライセンスキーの検証など
                    plugin.LicenceService = this.licenseService_; 

                    DradeVio.Welrevel.Libs.Infrastructure.TheLogger.Info($@"{plugin.PluginName}を{fullname}からロードしました。");
                }
            }
            catch (Exception e)
            {
                // Only these assembly-load failures skip a file. Any other error propagates to
                // the constructor.
                if (e is FileLoadException || e is FileNotFoundException || e is BadImageFormatException)
                    return;
                // Rethrows with the original stack trace.
                throw;
            }
        }
    }
}
