/*
 * Chooses the JudgeListItem DTO class named by a serialized type. It rejects names from other
 * assemblies and names whose bare class name lacks the BaseTypeName prefix. It returns V1 only on
 * an exact V1 match and V2 for everything else accepted.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class JudgeListItemDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public JudgeListItemDTOSubBinder()
		{
			_assemblyName = typeof(JudgeListItemDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "JudgeListItemDTO";

		public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
		{
			t = null;

			if (assemblyName != _assemblyName)
			{
				return false;
			}

			// Templateによるインスタンスは除外して、クラス名だけ取り出す。
			var classFullName = typeFullName;
			// A nested name keeps only the segment after the first '+', so
			// "Ns.Outer+JudgeListItemDTO_V1" gives "JudgeListItemDTO_V1". Without '+', the last
			// dot segment of "Ns.JudgeListItemDTO_V2" gives "JudgeListItemDTO_V2".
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

			if (classFullName == nameof(JudgeListItemDTO_V1))
			{
				t = typeof(JudgeListItemDTO_V1);
				return true;
			}

			t = typeof(JudgeListItemDTO_V2);
			return true;
		}
	}
}
