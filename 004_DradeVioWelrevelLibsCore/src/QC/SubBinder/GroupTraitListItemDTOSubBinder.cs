/*
 * Picks the GroupTraitListItem DTO class for a serialized type name. It accepts only names from
 * this assembly whose bare class name starts with BaseTypeName. An exact
 * "GroupTraitListItemDTO_V1" gets V1.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class GroupTraitListItemDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public GroupTraitListItemDTOSubBinder()
		{
			_assemblyName = typeof(GroupTraitListItemDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "GroupTraitListItemDTO";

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

			if (classFullName == nameof(GroupTraitListItemDTO_V1))
			{
				t = typeof(GroupTraitListItemDTO_V1);
				return true;
			}

			// Any other accepted name falls through to V2, for example "GroupTraitListItemDTO_V2",
			// the unsuffixed "GroupTraitListItemDTO" or "GroupTraitListItemDTO_V9".
			t = typeof(GroupTraitListItemDTO_V2);
			return true;
		}
	}
}
