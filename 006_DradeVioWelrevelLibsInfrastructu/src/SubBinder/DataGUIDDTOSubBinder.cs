/*
 * Redirects stored type names to DataGUIDDTO_V1 when deserializing: TryBindToType rejects other
 * assemblies, shortens the type name and accepts it when it starts with BaseTypeName.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure.DTO;
namespace DradeVio.Welrevel.Libs.Infrastructure.SubBinder
{
	public class DataGUIDDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public DataGUIDDTOSubBinder()
		{
			// Captured once here and compared by exact, case-sensitive equality in TryBindToType.
			_assemblyName = typeof(DataGUIDDTO_V1).Assembly.GetName().Name;
		}

		public string BaseTypeName => typeof(DataGUIDDTO_V1).Name;


		/// <summary>
		/// アセンブリを指定し、デシリアライズするクラスを変更するやつ
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="typeFullName"></param>
		/// <param name="t"></param>
		/// <returns></returns>
		public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
		{


			// t stays null on every false return.
			t = null;
			// 今回バインディングを行うアセンブリではない場合は何もしない
			if (assemblyName != _assemblyName) return false;

			string codeName = typeFullName;
			// もしネストクラスとかならサクっとバイバイする(今回使わなそうだし)
			//DradeVio.Welrevel.Views.UI.Modules.Log.DataModules.DataGUIDDTO_Log_V1 その１
			if (codeName.Contains("+"))
			{
				// For a nested name such as Outer+Inner the part after the first plus is kept;
				// otherwise the segment after the last dot, so Ns.DataGUIDDTO_V1 gives
				// DataGUIDDTO_V1.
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
			t = typeof(DataGUIDDTO_V1);
			// なんかいいように修正した型を返す
			return true;
		}
	}
}
