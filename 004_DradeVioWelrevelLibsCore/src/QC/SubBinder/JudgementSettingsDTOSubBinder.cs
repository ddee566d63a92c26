/*
 * Resolves serialized JudgementSettings type names to one of four DTO versions. The assembly must
 * match this one exactly, and the bare class name must start with BaseTypeName. Exact names V1 to
 * V3 map to their own classes; any other accepted name maps to V4.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.SubBinder
{
	using System;
	using System.Linq;
	using DradeVio.Welrevel.Libs.Core.QC.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;

	public class JudgementSettingsDTOSubBinder : IWelrevelSerializationSubBinder
	{
		private string _assemblyName;

		public JudgementSettingsDTOSubBinder()
		{
			_assemblyName = typeof(JudgementSettingsDTOSubBinder).Assembly.GetName().Name;
		}

		public string BaseTypeName => "JudgementSettingsDTO";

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

			if (!classFullName.StartsWith(BaseTypeName))
			{
				return false;
			}

			// Comparisons are exact and ordinal, so "JudgementSettingsDTO_v2" with a lowercase v
			// matches none of these and falls through to V4.
			if (classFullName == nameof(JudgementSettingsDTO_V1))
			{
				t = typeof(JudgementSettingsDTO_V1);
				return true;
			}
			else if (classFullName == nameof(JudgementSettingsDTO_V2))
			{
				t = typeof(JudgementSettingsDTO_V2);
				return true;
			}
			else if (classFullName == nameof(JudgementSettingsDTO_V3))
			{
				t = typeof(JudgementSettingsDTO_V3);
				return true;
			}

			// The fallback also catches the unsuffixed "JudgementSettingsDTO" and unknown later
			// suffixes such as "_V7".
			t = typeof(JudgementSettingsDTO_V4);
			return true;
		}
	}
}
