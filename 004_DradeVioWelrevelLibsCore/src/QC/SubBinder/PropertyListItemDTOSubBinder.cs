/*
 * Resolves serialized PropertyListItem type names from this assembly to a DTO class. After
 * trimming to the bare class name and checking the BaseTypeName prefix, an exact V1 name gets V1
 * and every other accepted name gets V2.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class PropertyListItemDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public PropertyListItemDTOSubBinder()
		{
			_assemblyName = typeof(PropertyListItemDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "PropertyListItemDTO";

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

			if (classFullName == nameof(PropertyListItemDTO_V1))
			{
				t = typeof(PropertyListItemDTO_V1);
				return true;
			}

			// For example, "PropertyListItemDTO_V2" and the unsuffixed "PropertyListItemDTO" both
			// land here.
			t = typeof(PropertyListItemDTO_V2);
			return true;
		}
	}
}
