/*
 * Builds the instrument-condition settings panel for a measurement plugin by looking its type up
 * by name. GetActiveUserControl derives a type name from the plugin's class name through
 * GenerateClassName. CreateInstance then resolves that type and constructs it with the measurement
 * area and the save-images flag, and the result is returned as a ContentControl. A null plugin, an
 * unknown type name or a type of the wrong kind yields null.
 */
using DradeVio.Welrevel.Libs.Runtime;
using System;
using System.Reflection;
using System.Windows.Controls;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.WPF.InstrumentConditionSettingView;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// 機器設定の動的表示を提供するためのファクトリクラス．
    /// </summary>
    internal class InstrumentConditionSettingViewFactory
    {
        /// <summary>
        /// プラグインに応じたUserControlのインスタンスを生成し、設定を適用する。
        /// 対応するUserControlが見つからない場合はnullを返す。
        /// </summary>
        /// <param name="mode">対象モードを表す列挙型</param>
        /// <param name="plugin">測色プラグインを表すインターフェース型</param>
        /// <returns>該当するUserControlが存在しないか、対象外のプラグインだった場合はnullを返す</returns>
        public static ContentControl GetActiveUserControl(
            InstrumentMeasurementParameters mode, IPlugin plugin)
        {
            // The view is found by naming convention. For a plugin class named SamplePlugin, the
            // type looked up is
            // DradeVio.NewCMSA.WPF.InstrumentConditionSettingView.SampleInstrumentConditionSettingView.
            if (plugin == null)
            {
                return null;
            }

            var typeName = GenerateClassName(plugin.GetType().Name);
            // The type must implement IInstrumentSettingConditionView and also derive from
            // ContentControl; if it only implements the interface, the final cast still returns
            // null.
            if (!(CreateInstance(typeName, mode) is IInstrumentSettingConditionView instance))
            {
                return null;
            }

            return instance as ContentControl;
        }

        /// <summary>
        /// 指定された型名とmodeを使用してインスタンスを作成し、絞扱口を設定する。
        /// </summary>
        private static IInstrumentSettingConditionView CreateInstance(string typeName, InstrumentMeasurementParameters parameter)
        {
            // Type.GetType with a namespace-qualified name searches only the calling assembly and
            // mscorlib, so the executing assembly is searched as a fallback.
            Type type = Type.GetType(typeName) ?? Assembly.GetExecutingAssembly().GetType(typeName);

            if (type == null)
            {
                return null;
            }

            // The type needs a public constructor that takes the measurement area and the
            // save-images flag in this order; without one, Activator throws instead of returning
            // null.
            return Activator.CreateInstance(type, parameter.MeasurementArea, parameter.IsSavedImages)
                as IInstrumentSettingConditionView;
        }

        /// <summary>
        /// SensorPluginの名称から対応するUserControlのクラス名を生成する。
        /// </summary>
        /// <remarks>
        /// 指定されたプラグイン名から、対応するUserControlのクラス名を生成します。
        /// NameSpaceを明確にする理由から、名前空間を加えた完全なクラス名を生成する。
        /// </remarks>
        /// <param name="sensorPluginName">SensorPluginの名前。</param>
        /// <returns>生成されたUserControlのクラス名。</returns>
        private static string GenerateClassName(string sensorPluginName)
        {
            // Replace removes every case-sensitive occurrence of "Plugin", not just a suffix:
            // "PluginAPlugin" becomes "A", which gives AInstrumentConditionSettingView.
            string typeName = sensorPluginName.Replace("Plugin", "");
            return $"DradeVio.NewCMSA.WPF.InstrumentConditionSettingView.{typeName}InstrumentConditionSettingView";
        }
    }
}
