/*
 * Builds a bindable collection of user-admin plugins by scanning a folder for DLLs and creating an
 * instance of every non-abstract type that implements IWelrevelUserAdminPlugin. A built-in
 * DummyUserAdminPlugin always sits first, so Items is never empty and Current starts out non-null.
 * Changes to Current raise property-change notification through BindableBase.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DradeVio.Welrevel.Libs.Runtime
{
	using _ = IDF7bUHhwpNH74YDIV;
    
    // 指定フォルダ配下のDLLを読み込み、IWelrevelUserAdminPluginインターフェイスを実装している
    // インスタンスを生成し、保持する。
    public class UserAdminPluginCollection : BindableBase
	{
		#region field

		/// <summary>
		/// ユーザ管理プラグインコレクションを保持します。
		/// </summary>
		List<IWelrevelUserAdminPlugin> _items;

		/// <summary>
		/// 現在選択されているユーザ管理プラグインを保持します。
		/// </summary>
		IWelrevelUserAdminPlugin _current;
		#endregion

		#region constructor

		/// <summary>
		/// <see cref="UserAdminPluginCollection"/> クラスの新しいインスタンスを生成します。
		/// </summary>
		/// <param name="path">読み込むプラグインが存在するパスを格納します。</param>
		public UserAdminPluginCollection(string path)
		{
			_items = new List<IWelrevelUserAdminPlugin>();
			_items.Add(new DummyUserAdminPlugin()); //ユーザ管理プラグインを有効にしていない時はこれがCurrentになる
			// Plugins are appended after the dummy, so Last picks the final plugin loaded, or the
			// dummy when none load. Which plugin becomes Current depends on the order in which
			// files and types are enumerated.
			LoadPlugins(path); // プラグインを読み込んでいるので最後のプラグインを選択する
			_current = _items.Last();
		}
		#endregion // constructor
		
		#region public property

		/// <summary>
		/// プラグインコレクションを取得します。
		/// </summary>
		public IReadOnlyCollection<IWelrevelUserAdminPlugin> Items
		{
			get { return _items; }
		}

		/// <summary>
		/// 現在選択されているプラグインを設定・取得します。
		/// </summary>
		public IWelrevelUserAdminPlugin Current
		{
			get { return _current; }
			set
			{
				//同じだったら何もしない
				if (value == _current)
				{
					// Returning early when the value is unchanged skips both the assert and the
					// PropertyChanged event.
					return;
				}
				//こちらはnullになられてはいけない
				WelrevelAssert.Assert(_current != null, _.svIUPp2oSmEbJoULQV.C0g6cNfKm(1266), _.svIUPp2oSmEbJoULQV.C0g6cNfKm(1284), 58);
				SetProperty(ref _current, value);
			}
		}

		#endregion // public property

		#region private method

		/// <summary>
		/// 指定されたフォルダから、プラグインを読み込む。
		/// </summary>
		/// <param name="path">プラグインを格納しているフォルダへのフルパスを指定します。</param>
		void LoadPlugins(string path)
		{
			var info = new DirectoryInfo(path);
			// A missing folder makes this enumeration throw, and the constructor does not catch
			// it.
			foreach (var f in info.EnumerateFiles("*.dll"))
			{
				LoadPlugin(f.FullName);
			}
		}

		/// <summary>
		/// プラグイン読み込みが失敗した時は未サポート機能として通し
		/// IWelrevelUserAdminPluginを実装している型の場合は
		/// _items にインスタンスを追加します
		/// </summary>
		/// <param name="fullname">プラグイン読み込みが必要なDLLへのフルパスを格納します。</param>
		private void LoadPlugin(string fullname)
		{
			TheLogger.Info(
				string.Format(
					_.svIUPp2oSmEbJoULQV.C0g6cNfKm(926),
					fullname),
				_.svIUPp2oSmEbJoULQV.C0g6cNfKm(958),
				_.svIUPp2oSmEbJoULQV.C0g6cNfKm(1284),
				76);

			//プラグインを読んでそれらしいTypeを生成するんだ
			try
			{
				//IWelrevelUserAdminPluginを実装しているクラスを
				var types = Assembly.LoadFile(fullname).GetTypes()
					.Where(i => !i.IsAbstract && i.GetInterfaces().Any(t => t == typeof(IWelrevelUserAdminPlugin)));
				// Activator needs a public parameterless constructor, and a MissingMethodException
				// is not one of the ignored types, so it is rethrown. Interfaces are skipped
				// because they count as abstract.
				foreach (var t in types)
				{
					//インスタンスを生成
					var instance = Activator.CreateInstance(t) as IWelrevelUserAdminPlugin;
					//配列に追加
					_items.Add(instance);
					TheLogger.Info(
					string.Format(
										_.svIUPp2oSmEbJoULQV.C0g6cNfKm(1142),
										instance.PluginName, fullname),
										_.svIUPp2oSmEbJoULQV.C0g6cNfKm(958),
										_.svIUPp2oSmEbJoULQV.C0g6cNfKm(1284),
										90);
				}
			}
			catch (Exception ex)
			{
				//読み込みに失敗した時は無視する
				if (ex is System.IO.FileLoadException || ex is System.IO.FileNotFoundException || ex is BadImageFormatException)
				{
					//無視
				}
				else
				{
					// Only the three failure types above are swallowed, such as a DLL that is not
					// a .NET assembly, and any other exception propagates with its stack intact.
					// Either way, instances added from this DLL before the failure stay in _items.
					throw;
				}
			}
		}

		#endregion
	}
}
