using System;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ライセンスサービスのダミー。ライセンスは常に無い。
    /// </summary>
    public class DummyLicenseService : ILicenseService
    {
        /// <summary>
        /// The argument only sets LaunchByLicense; the product state stays Invalid whatever it is.
        /// </summary>
        /// <param name="launchByLicense">ライセンスプラグインによる起動かどうか</param>
        public DummyLicenseService(bool launchByLicense)
        {
            LaunchByLicense = launchByLicense;
        }

        public WelrevelProductState ProductState => WelrevelProductState.Invalid;

        public WelrevelMaintenanceState MaintenanceState => WelrevelMaintenanceState.Expired;

        /// <summary>
        /// There is no licence memory, so this throws LicenseServiceFeatureNotfoundException.
        /// </summary>
        public void WriteToMemory(int featureID, string content)
        {
            throw new LicenseServiceFeatureNotfoundException();
        }

        /// <summary>
        /// There is no licence memory, so this throws LicenseServiceFeatureNotfoundException.
        /// </summary>
        public string ReadMemory(int featureID)
        {
            throw new LicenseServiceFeatureNotfoundException();
        }

        public void UpdateState()
        {
        }

        public DateTime GetMaintenanceFeatureLicenseTerm()
        {
            return DateTime.MinValue;
        }

        public string GetSMPLicenseString()
        {
            return string.Empty;
        }

        public bool FreeForced { get; set; }

        public int FeatureId { get; set; }

        public bool LaunchByLicense { get; set; }
    }
}
