/*
 * Binds serialized ListItemCollection type names from this assembly to the single collection DTO
 * class. It keeps only the bare class name, requires the BaseTypeName prefix, and otherwise
 * returns false with t null.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class ListItemCollectionDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public ListItemCollectionDTOSubBinder()
		{
			_assemblyName = typeof(ListItemCollectionDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "ListItemCollectionDTO";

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

			// This is a prefix test, so "ListItemCollectionDTO_V5" and "ListItemCollectionDTOX"
			// both pass and both become V1 below.
			if (!classFullName.StartsWith(this.BaseTypeName))
			{
				return false;
			}

			t = typeof(ListItemCollectionDTO_V1);
			return true;
		}
	}
}
