/*
 * Picks one of four MeasurementOptionCondition DTO versions for a serialized type name. Only names
 * from this assembly are considered, and the class name is stripped of its namespace or outer type
 * before checking the BaseTypeName prefix. Exact V1 to V3 names map to their own classes; anything
 * else accepted maps to V4.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class MeasurementOptionConditionDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public MeasurementOptionConditionDTOSubBinder()
		{
			_assemblyName = typeof(MeasurementOptionConditionDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "MeasurementOptionConditionDTO";

		public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
		{
			t = null;

			if (assemblyName != _assemblyName)
			{
				return false;
			}

			// Templateによるインスタンスは除外して、クラス名だけ取り出す。
			var classFullName = typeFullName;
			// For "Ns.MeasurementOptionConditionDTO_V3" the dot split yields
			// "MeasurementOptionConditionDTO_V3", which the V3 branch below matches.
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

			if (classFullName == nameof(MeasurementOptionConditionDTO_V1))
			{
				t = typeof(MeasurementOptionConditionDTO_V1);
				return true;
			}
			else if (classFullName == nameof(MeasurementOptionConditionDTO_V2))
			{
				t = typeof(MeasurementOptionConditionDTO_V2);
				return true;
			}
			else if (classFullName == nameof(MeasurementOptionConditionDTO_V3))
			{
				t = typeof(MeasurementOptionConditionDTO_V3);
				return true;
			}

			// Reached by any accepted name not exactly V1 to V3, such as
			// "MeasurementOptionConditionDTO" or "MeasurementOptionConditionDTO_V4".
			t = typeof(MeasurementOptionConditionDTO_V4);
			return true;
		}
	}
}
