/*
 * Plain mutable holder for IMacroData: the constructor copies each argument into a matching
 * auto-property, with no checks or defaults.
 */
using System;
using System.Collections.ObjectModel;


namespace DradeVio.Welrevel.Libs.Infrastructure.Macros
{
	public class MacroData : IMacroData
	{
		/// <summary>
		/// No argument is validated, so null strings, modules or collections are stored as given.
		/// </summary>
		public MacroData(
			string macroName,
			string macroTagName,
			string macroDescription,
			DateTime createDate,
			DateTime lastAccessDate,
			IScannableWelrevelDataModuleBase startMacroModule,
			ObservableCollection<IScannableWelrevelDataModuleBase> dataModules,
			ObservableCollection<IScannableWelrevelDataModuleBase> measuredDataModules
		)
		{
			MacroName = macroName;
			MacroTagName = macroTagName;
			MacroDescription = macroDescription;
			CreateDate = createDate;
			LastAccessDate = lastAccessDate;
			StartMacroModule = startMacroModule;
			// The collections are stored by reference, so later changes made by the caller are
			// visible through these properties.
			DataModules = dataModules;
			MeasuredDataModules = measuredDataModules;
		}

		/// <summary>
		/// Every property has a public setter, so any value can be replaced after construction.
		/// </summary>
		public string MacroName { get; set; }

		public string MacroTagName { get; set; }

		public string MacroDescription { get; set; }

		public DateTime CreateDate { get; set; }

		public DateTime LastAccessDate { get; set; }
		public IScannableWelrevelDataModuleBase StartMacroModule { get; set; }

		public ObservableCollection<IScannableWelrevelDataModuleBase> DataModules { get; set; }
		public ObservableCollection<IScannableWelrevelDataModuleBase> MeasuredDataModules { get; set; }
	}
}
