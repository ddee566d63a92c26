/*
 * Turns a CalcColorParameterEnum value into its display text by looking up a resource string and
 * passing it through TheGlobalization.Default.T.
 */
namespace DradeVio.Welrevel.Libs.Core
{
	using DradeVio.Welrevel.Libs.Infrastructure;
	using static DradeVio.Welrevel.Libs.Core.CalcColorParameterEnum;

	/// <summary>
	///  色差計算で使用するCalcColorParameterEnumの列挙型を拡張するクラスです。
	/// </summary>
	public static class CalcColorParameterEnumExtension
	{
		/// <summary>
		/// CalcColorParameterEnumの列挙型の表示用名称を置き換えます
		/// </summary>
		/// <param name="e">色評価指標の列挙型</param>
		/// <returns>画面に表示する文字列を返します。</returns>
		public static string DispString(this CalcColorParameterEnum e)
		{
			// Starts empty, so UserWavelength and any value that reaches the default case return
			// an empty string.
			string result = string.Empty;

			switch (e)
			{
				case L:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_L);
					break;

				case C:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_C);
					break;
				case H:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_H);
					break;

				case BlockSize_Diff_L:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_Block_DiffL);
					break;

				case BlockSize_Diff_a:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_Block_Diffa);
					break;

				case BlockSize_Diff_b:
					result = TheGlobalization.Default.T(Resources.CalcColorParameterEnumExtension_DispString_Block_Diffb);
					break;

				// UserWavelength gets no text here and is not treated as an error.
				case CalcColorParameterEnum.UserWavelength:
					break;

				default:
					// Values without a case are reported through the assert rather than thrown, so
					// the caller still gets a string back.
					WelrevelAssert.Assert(false, Resources.CalcColorParameterEnumExtension_DispString_Unimplemented_element, "CalcColorParameterEnumEquipmentType.cs", 76);
					break;
			}

			return result;
		}
	}
}
