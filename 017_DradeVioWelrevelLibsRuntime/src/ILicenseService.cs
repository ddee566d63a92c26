/*
 * Exposes product and maintenance license state, string storage read and written per int feature
 * ID, a maintenance term date, and flags for forced free use and license launch.
 */
using System;

namespace DradeVio.Welrevel.Libs.Runtime
{
	public interface ILicenseService
	{
		WelrevelProductState ProductState { get; }

		WelrevelMaintenanceState MaintenanceState { get; }

		void WriteToMemory(int featureID, string content);

		string ReadMemory(int featureID);

		void UpdateState();

		DateTime GetMaintenanceFeatureLicenseTerm();

		string GetSMPLicenseString();

		bool FreeForced { get; set; }
		/// <summary>
		/// 機能IDを取得します。
		/// </summary>
		int FeatureId { get; set; }

		/// <summary>
		/// ライセンスプラグインによる起動かどうか
		/// </summary>
		bool LaunchByLicense { get; set; }
	}
}
