using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure.DTO;


namespace DradeVio.Welrevel.Libs.Infrastructure.DTO.SubBinder
{
	/// <summary>
	/// Maps a saved font type name from this class's assembly onto WelrevelFontDTO_V1 when
	/// deserializing.
	/// </summary>
	public class WelrevelFontDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public WelrevelFontDTOSubBinder()
		{
			// Compares by simple assembly name, so saves from other assembly versions still match.
			_assemblyName = typeof(WelrevelFontDTO_V1).Assembly.GetName().Name;
		}

		public string BaseTypeName => typeof(WelrevelFontDTO_V1).Name;


		/// <summary>
		/// アセンブリを指定し、デシリアライズするクラスを変更するやつ
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="typeFullName"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
		{


			// Any false return leaves t null.
			t = null;
			// 今回バインディングを行うアセンブリではない場合は何もしない
			if (assemblyName != _assemblyName) return false;

			string codeName = typeFullName;
			// もしネストクラスとかならサクっとバイバイする(今回使わなそうだし)
			//DradeVio.Welrevel.Views.UI.Modules.Log.DataModules.DataGUIDDTO_Log_V1 その１
			if (codeName.Contains("+"))
			{
				// Nested name "Outer+Inner" yields "Inner"; a third segment would be dropped.
				codeName = codeName.Split('+')[1];
			}
			else
			{
				// その２
				codeName = codeName.Split('.').Last();
			}

			// バージョンの部分以外が記述されているか確認する
			if (!codeName.StartsWith(BaseTypeName)) return false;

			// 連続バージョンチェンジする場合は、バージョンアップ毎に処理をかませる。
			t = typeof(WelrevelFontDTO_V1);
			// なんかいいように修正した型を返す
			return true;
		}
	}
}
