/*
 * Defines the settable shape MacroData implements: descriptive text, two timestamps, a start
 * module and two module collections.
 */
using DradeVio.Welrevel.Libs.Infrastructure.DTO;
using System;
using System.Collections.ObjectModel;

namespace DradeVio.Welrevel.Libs.Infrastructure.Macros
{
	/// <summary>
	/// マクロ生成時に一時利用（Save時に必要な情報が収まる）
	/// </summary>
	public interface IMacroData
	{
		// 設定
		string MacroName { get; set; }

		// タグ名
		string MacroTagName { get; set; }

		// 説明
		string MacroDescription { get; set; }
		/// <summary>
		/// Creation and last-access timestamps; the interface sets no ordering between them.
		/// </summary>
		DateTime CreateDate { get; set; }
		DateTime LastAccessDate { get; set; }
		/// <summary>
		/// Nothing here requires this module to appear in DataModules.
		/// </summary>
		IScannableWelrevelDataModuleBase StartMacroModule { get; set; }

		// データモジュール一覧
		ObservableCollection<IScannableWelrevelDataModuleBase> DataModules { get; set; }

		// 測定データモジュール一覧
		ObservableCollection<IScannableWelrevelDataModuleBase> MeasuredDataModules { get; set; }
	}
}
