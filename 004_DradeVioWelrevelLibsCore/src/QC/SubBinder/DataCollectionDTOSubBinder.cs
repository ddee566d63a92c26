/*
 * Maps a serialized type name to the DataCollection DTO class during deserialization. The assembly
 * name must equal this assembly's simple name, captured once in the constructor. The type name is
 * then cut down to a bare class name that must begin with BaseTypeName.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class DataCollectionDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public DataCollectionDTOSubBinder()
		{
			_assemblyName = typeof(DataCollectionDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "DataCollectionDTO";

		public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
		{
			t = null;

			if (assemblyName != _assemblyName)
			{
				return false;
			}

			// Templateによるインスタンスは除外して、クラス名だけ取り出す。
			var classFullName = typeFullName;
			if (typeFullName.Contains('+'))
			{
				classFullName = typeFullName.Split('+')[1];
			}
			else
			{
				classFullName = typeFullName.Split('.').Last();
			}

			if (!classFullName.StartsWith(this.BaseTypeName))
			{
				return false;
			}

			// Every accepted name resolves to V1 whatever its suffix, so "DataCollectionDTO_V2"
			// also yields DataCollectionDTO_V1.
			t = typeof(DataCollectionDTO_V1);
			return true;
		}
	}
}
