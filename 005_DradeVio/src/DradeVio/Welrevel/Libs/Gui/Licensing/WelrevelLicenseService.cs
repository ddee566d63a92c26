/*
 * Decides the application's licence edition and maintenance status by probing protection keys for
 * a fixed list of feature codes, and formats key and product-key contents as tagged text for
 * display. Initialize builds one shared instance, and GetInstance throws until it has. The
 * constructor records the server host names and an optional DummyRuntime, then InitializeImpl
 * probes the warning feature and walks the edition features in priority order to set ProductState,
 * FeatureId, MaintenanceState and MaintenanceId; UpdateState repeats that probe later. When a
 * DummyRuntime is supplied, tryLogin and SearchFeatureID consult it instead of HaspRuntime. Other
 * members read or write key memory, keep only keys holding products in the 6000–6999 range, work
 * out maintenance expiry, and decide whether a new licence may be activated.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;
using DradeVio.Welrevel.Libs.Gui.Lang;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    /// <summary>
    /// Provides WelrevelLicenseService
    /// </summary>
    public class WelrevelLicenseService : ILicenseService
    {
        /// <summary>
        /// The license history file name.
        /// </summary>
        private static string _licenseHistoryFileName = WelrevelConfigFilepath.GetFilePath("LicenseHistory.csv", false);

        #region <Properties (Public)>
        /// <summary>
        /// Obtained from HaspRuntime.GetInstance in the constructor and never replaced, since the
        /// field is readonly; logins, memory access and key listing in this class all go through
        /// it.
        /// </summary>
        private readonly HaspRuntime _haspRuntime;
        public HaspRuntime HaspRuntime
        {
            get { return _haspRuntime; }
        }

        /// <summary>
        /// Passed to SentinelEmsService.CustomerLogin by EmsCustomerLogin, so it stays fixed for
        /// the lifetime of the instance.
        /// </summary>
        private readonly string _emsHostName;
        public string EmsHostName
        {
            get { return _emsHostName; }
        }

        private readonly string _lmsHostName;
        public string LmsHostName
        {
            get { return _lmsHostName; }
        }

        /// <summary>
        /// Set by Feature2ProductState to the edition feature found by the last probe, to
        /// SentinelWarning's code, or to -1 when nothing was found. ActivationChecker reads it as
        /// the installed feature.
        /// </summary>
        private int _featureId;
        public int FeatureId
        {
            get { return _featureId; }
            set { _featureId = value; }
        }

        /// <summary>
        /// Maintenance feature code chosen by UpdateMaintenanceStateFromDecidedFeature, stored
        /// whether that maintenance turned out valid or expired. GetMaintenanceFeatureLicenseTerm
        /// uses it to decide which features' terms count. The default branch of InitializeImpl does
        /// not touch it.
        /// </summary>
        public MAINTENANCE_CODE MaintenanceId;

        private bool _launchByLicense;
        public bool LaunchByLicense
        {
            get { return _launchByLicense; }
            set { _launchByLicense = value; }
        }
        #endregion

        #region <Fields (Private)>
        /// <summary>
        /// Singleton instance of WelrevelLicenseService.
        /// </summary>
        private static WelrevelLicenseService _welrevelLicenseService;

        /// <summary>
        /// Optional substitute for the hardware key. When it is not null, tryLogin asks its Login
        /// method instead of HaspRuntime, and InitializeImpl hands it to SearchFeatureID, so the
        /// maintenance lookup compares against its MaintenanceCode instead of listing keys.
        /// </summary>
        private DummyRuntime _dummyRuntime;
        #endregion

        #region <Constructor>
        /// <summary>
        /// Constructor </summary>
        private WelrevelLicenseService(string emshostname, string lmshostname, DummyRuntime runtime)
        {
            // Called from CreateInstanceInternal. It records the arguments but probes nothing, so
            // ProductState and MaintenanceState keep their unlicensed defaults until
            // InitializeImpl runs.
            _emsHostName = emshostname;
            _lmsHostName = lmshostname;
            _dummyRuntime = runtime;
            LaunchByLicense = true;
            _haspRuntime = HaspRuntime.GetInstance();
        }
        #endregion

        /// <summary>
        /// Get the WelrevelLicenseService instance
        /// </summary>
        static public WelrevelLicenseService GetInstance()
        {
            // Throws WelrevelLicenseException, after logging a warning, while Initialize has not
            // yet stored an instance, so Initialize must run first during start-up.
            if (_welrevelLicenseService == null)
            {
                TheLogger.Warning("WelrevelLicenseService", "GetInstance", "Not initialized", 256);
                throw new WelrevelLicenseException();
            }
            return _welrevelLicenseService;
        }

        #region <Implementation (Private) :: Initialization>

        /// <summary>
        /// Create WelrevelLicenseService instance.
        /// </summary>
        /// <param name="emshostname"></param>
        /// <param name="lmshostname"></param>
        /// <returns>The WelrevelLicenseService instance.</returns>
        static internal WelrevelLicenseService CreateInstanceInternal(string emshostname, string lmshostname, DummyRuntime dummy = null)
        {
            // Builds and probes a fresh instance but does not store it in the static field. An
            // instance made here is what GetInstance returns only when Initialize made it.
            WelrevelLicenseService service = new WelrevelLicenseService(emshostname, lmshostname, dummy);

            // Probing happens straight after construction, so FreeForced is still false here and
            // the first result is never forced to Invalid.
            service.InitializeImpl();

            return service;
        }

        public static WelrevelLicenseService Initialize(string emshostname, string lmshostname, DummyRuntime dummy = null)
        {
            // Only the first call constructs. Later calls ignore their arguments, a different
            // DummyRuntime included, and return the existing instance with its original host
            // names.
            if (_welrevelLicenseService == null)
            {
                _welrevelLicenseService = CreateInstanceInternal(emshostname, lmshostname, dummy);
            }
            else
            {
                // The field is already non-null on this branch, so GetInstance cannot throw and
                // simply hands back the same instance.
                _welrevelLicenseService = GetInstance();
            }

            return _welrevelLicenseService;
        }


        private void InitializeImpl()
        {
            // Count and keyCount must match the lengths of Feature and keys, because the loops
            // below index both arrays with them.
            int Count = 8;
            // Array order sets priority, since the first entry that logs in wins. WelrevelStandard
            // is tried before WelrevelPremium, and both are tried before the six application and
            // inspection codes.
            int[] Feature = new int[]
            {
                (int)FeatureCode.WelrevelStandard,   //Welrevel Standard License	6200
                (int)FeatureCode.WelrevelPremium,   //Welrevel Premium License	6201
                (int)FeatureCode.ApplicationSL,   //KM-1 SL License	6100
                (int)FeatureCode.InspectionSL,	//KM-1 BG Management SL License	6120
                (int)FeatureCode.SMPInspectionLicensing,	//KM-1 SMP Management SL license	6125
                (int)FeatureCode.SMPManagementLicensing,	//KM-1 SMP Management BG Management license	6126
                (int)FeatureCode.ApplicationHL,   //KM-1 HL License	6101
                (int)FeatureCode.InspectionHL   //KM-1 BG Management HL License	6121
            };

            int keyCount = 2;
            // Each feature is tried on the HL key first and then on the SL key before moving to
            // the next feature.
            HaspRuntime.HaspKeyType[] keys = new HaspRuntime.HaspKeyType[]
            {
                HaspRuntime.HaspKeyType.HASP_HL,
                HaspRuntime.HaspKeyType.HASP_SL
            };

            // Stays -1 when no feature logs in, which sends the maintenance switch below to its
            // default branch.
            int validFeature = -1;

            bool isSucceed;
            bool isSentinelWarningModeEnabled = false;
            
            // Confirm License file and check sentinel warning mode
            isSucceed = tryLogin((int)FeatureCode.SentinelWarning, HaspRuntime.HaspKeyType.HASP_SL);
            // A successful login on the warning feature is only remembered as a flag here. It
            // decides ProductState below only when no edition feature is found.
            if (isSucceed)
            {
                isSentinelWarningModeEnabled = true;
            }
            
            isSucceed = false;

            // Confirm WelrevelST/WelrevelPL
            for (int i = 0; i < Count; i++)
            {
                // Each attempt overwrites isSucceed. Example: if WelrevelStandard fails on both
                // keys and WelrevelPremium succeeds on HL, the inner break and then the outer
                // break stop at Premium, with isSucceed true and validFeature set to Premium's
                // code; later entries are never tried.
                for (int j = 0; j < keyCount; j++)
                {
                    isSucceed = tryLogin(Feature[i], keys[j]);
                    if (isSucceed)
                    {
                        // Sets ProductState and FeatureId for the winning feature before the loops
                        // exit.
                        Feature2ProductState(Feature[i]);
                        validFeature = Feature[i];
                        if (validFeature != -1)
                        {
                            break;
                        }
                    }
                }
                if (validFeature != -1)
                {
                    break;
                }
            }
            
            // Sentinel Warning Check
            if (!isSucceed & isSentinelWarningModeEnabled)
            {
                // No edition feature was found but the warning feature was, so ProductState
                // becomes Invalid and FeatureId takes SentinelWarning's code.
                Feature2ProductState((int)FeatureCode.SentinelWarning);
            }
            else if (!isSucceed && !isSentinelWarningModeEnabled)
            {
                // Neither was found, so ProductState becomes Invalid and FeatureId -1. When a
                // feature was found, neither branch runs and the state set inside the loop stands.
                Feature2ProductState(-1);
            }

            // Maintenance check
            switch (validFeature)
            {
                // validFeature can only be one of the eight array entries or -1, so these cases
                // cover every found feature. Each case passes the key type that the maintenance
                // login should use for that edition.
                case (int)FeatureCode.WelrevelStandard:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.WelrevelStandard, HaspRuntime.HaspKeyType.HASP_HL, _dummyRuntime);
                    break;
                case (int)FeatureCode.ApplicationSL:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.ApplicationSL, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                case (int)FeatureCode.InspectionSL:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.InspectionSL, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                case (int)FeatureCode.SMPInspectionLicensing:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.SMPInspectionLicensing, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                case (int)FeatureCode.SMPManagementLicensing:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.SMPManagementLicensing, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                case (int)FeatureCode.WelrevelPremium:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.WelrevelPremium, HaspRuntime.HaspKeyType.HASP_HL, _dummyRuntime);
                    break;
                case (int)FeatureCode.ApplicationHL:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.ApplicationHL, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                case (int)FeatureCode.InspectionHL:
                    UpdateMaintenanceStateFromDecidedFeature((int)FeatureCode.InspectionHL, HaspRuntime.HaspKeyType.HASP_SL, _dummyRuntime);
                    break;
                default:
                    // Reached only when validFeature is -1. MaintenanceId is not assigned here, so
                    // it keeps whatever value it already had.
                    this.MaintenanceState = WelrevelMaintenanceState.Expired;
                    break;
            }
        }

        /// <summary>
        /// Overridable probe that reports whether featureCode opens on the given key type. Without
        /// a DummyRuntime it defers to HaspRuntime.CheckLogin. With one, a non-null session from
        /// its Login counts as success, and keyType is passed along unchanged.
        /// </summary>
        protected virtual bool tryLogin(int featureCode, HaspRuntime.HaspKeyType keyType)
        {
            if (_dummyRuntime == null)
            {
                return HaspRuntime.CheckLogin(featureCode, keyType);
            }
            else
            {
                return _dummyRuntime.Login(featureCode, keyType) != null ? true : false;
            }
        }

        /// <summary>
        /// Maps a feature code to ProductState. The five SL-group codes, Standard among them, give
        /// Pro, and the three Premium/HL codes give Lite; anything else, SentinelWarning and -1
        /// included, gives Invalid. FreeForced turns Pro or Lite into Invalid as well. Every branch
        /// copies the code into FeatureId, so FeatureId still shows what was found when the state
        /// is forced.
        /// </summary>
        private void Feature2ProductState(int featureCode)
        {
            if (featureCode == (int)FeatureCode.WelrevelStandard
                || featureCode == (int)FeatureCode.ApplicationSL
                || featureCode == (int)FeatureCode.InspectionSL
                || featureCode == (int)FeatureCode.SMPInspectionLicensing
                || featureCode == (int)FeatureCode.SMPManagementLicensing)
            {
                if(FreeForced)
                {
                    this.ProductState = WelrevelProductState.Invalid;
                }
                else
                {
                    this.ProductState = WelrevelProductState.Pro;
                }
                this.FeatureId = featureCode;
            }
            else if (featureCode == (int)FeatureCode.WelrevelPremium
                || featureCode == (int)FeatureCode.ApplicationHL
                || featureCode == (int)FeatureCode.InspectionHL)
            {
                if(FreeForced)
                {
                    this.ProductState = WelrevelProductState.Invalid;
                }
                else
                {
                    this.ProductState = WelrevelProductState.Lite;
                }
                this.FeatureId = featureCode;
            }
            else if (featureCode == (int)FeatureCode.SentinelWarning)
            {
                this.ProductState = WelrevelProductState.Invalid;
                this.FeatureId = featureCode;
            }
            else
            {
                this.ProductState = WelrevelProductState.Invalid;
                this.FeatureId = featureCode;
            }
        }

        /// <summary>
        /// Picks the maintenance code that belongs to the decided edition, then logs in on it with
        /// keyType to set MaintenanceState to Valid or Expired. MaintenanceId receives the chosen
        /// code in both outcomes. The dummy argument only reaches SearchFeatureID, while the login
        /// goes through tryLogin and the instance's own _dummyRuntime.
        /// </summary>
        private void UpdateMaintenanceStateFromDecidedFeature(int featureCode, HaspRuntime.HaspKeyType keyType, DummyRuntime dummy = null)
        {
            // Stays 0 when none of an edition's three searched candidates is present. That 0 is
            // then what gets tried and stored as MaintenanceId.
            int valid_maintenance_feature = 0;

            switch (featureCode)
            {
                // The three searches are not exclusive: each later hit overwrites the earlier one,
                // so the last present code wins. With both WelrevelMaintenanceStandard and
                // WelrevelMaintenanceStandardFCM on the key, FCM is chosen.
                case (int)FeatureCode.WelrevelStandard:
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenanceStandard, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenanceStandard;
                    }
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenanceStandardGLS, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenanceStandardGLS;
                    }
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenanceStandardFCM, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenanceStandardFCM;
                    }
                    break;
                // Same last-hit-wins order: CS6 overrides KM1, which overrides KM1extended.
                case (int)FeatureCode.ApplicationSL:
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceKM1extended, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceKM1extended;
                    }
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceKM1, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceKM1;
                    }
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceCS6, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceCS6;
                    }
                    break;
                case (int)FeatureCode.WelrevelPremium:
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenancePremium, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenancePremium;
                    }
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenancePremiumGLS, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenancePremiumGLS;
                    }
                    if (SearchFeatureID((int)FeatureCode.WelrevelMaintenancePremiumFCM, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.WelrevelMaintenancePremiumFCM;
                    }
                    break;
                case (int)FeatureCode.ApplicationHL:
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL;
                    }
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceKM1HL, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceKM1HL;
                    }
                    if (SearchFeatureID((int)FeatureCode.ApplicationMaintenanceCS6HL, dummy))
                    {
                        valid_maintenance_feature = (int)FeatureCode.ApplicationMaintenanceCS6HL;
                    }
                    break;
                // These four editions are not searched on the key. Each takes one fixed
                // maintenance code, and the login below then decides whether it is valid.
                case (int)FeatureCode.InspectionSL:
                    valid_maintenance_feature = (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_3; //IL Fusion License
                    break;
                case (int)FeatureCode.SMPInspectionLicensing:
                    valid_maintenance_feature = (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_6; //IL SMP License
                    break;
                case (int)FeatureCode.SMPManagementLicensing:
                    valid_maintenance_feature = (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_12; //IL SMP BGM License
                    break;
                case (int)FeatureCode.InspectionHL:
                    valid_maintenance_feature = (int)MAINTENANCE_CODE.NX2_SMP_LITE_TimePeriod_SL; //IL HL License
                    break;
                default:
                    // Not reached from InitializeImpl, which only passes the eight codes handled
                    // above.
                    valid_maintenance_feature = -1;
                    break;
            }


            // The maintenance feature must open on the same key type that was passed in. With a
            // DummyRuntime, its Login decides instead.
            if (tryLogin(valid_maintenance_feature, keyType))
            {
                this.MaintenanceState = WelrevelMaintenanceState.Valid;
                this.MaintenanceId = (MAINTENANCE_CODE)valid_maintenance_feature;
            }
            else
            {
                this.MaintenanceState = WelrevelMaintenanceState.Expired;
                this.MaintenanceId = (MAINTENANCE_CODE)valid_maintenance_feature;
            }
        }
        #endregion

        #region <Public Methods>

        /// <summary>
        /// Search feature id.
        /// </summary>
        /// <param name="feature"></param>
        public bool SearchFeatureID(int feature, DummyRuntime dummy = null)
        {
            // With a dummy, the answer depends only on whether its MaintenanceCode equals feature,
            // whatever code is asked for. Without one, the method scans every feature of every
            // product on the keys GetKeyInfo keeps and returns true at the first ID match. Keys
            // with no product in the 6000–6999 range are never searched.
            if (dummy != null)
            {
                if (dummy.MaintenanceCode == feature)
                {
                    return true;
                }
                return false;
            }
            else
            {
                List<HaspProtectionKey> keyInfo = this.GetKeyInfo();
                foreach (var key in keyInfo)
                {
                    foreach (var product in key.products)
                    {
                        foreach (var item in product.Features)
                        {
                            if (item.ID == feature)
                            {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Get new key information.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="productKey"></param>
        /// <returns></returns>
        public string GetNewKeyInfo(SentinelEmsService service, string productKey)
        {
            //strings for lisence information(back_ground)
            string Info = string.Empty;
            // Builds display markup for the products a product key would grant. Each product adds
            // a LicenseInfo opener with its trimmed name, then one numbered entry per feature with
            // its translated name and expiry text. Numbering restarts for each product: a product
            // with two features yields entries 1 and 2, and the next product starts again at 1.
            string productName = string.Empty;
            string featureName = string.Empty;
            string LicenseTerm = string.Empty;

            //Acquisition of the product collection contained in the input product key
            byte[] Key = Encoding.UTF8.GetBytes(productKey);
            // The product key goes to FetchProductInfo as UTF-8 bytes, and any exception it raises
            // is not caught here.
            List<SentinelProduct> products = service.FetchProductInfo(Key);

            // The process is performed number of the product.
            foreach (SentinelProduct product in products)
            {
                // The product name is changed for display.
                productName = TranslateNewProductName(product);

                //Display formation(product name)
                Info += "<LicenseInfo>" + productName + ":";
                int number = 1;

                foreach (SentinelFeature feature in product.Features)
                {
                    // The feature name is changed for display.
                    featureName = TranslateFeatureName(feature.ID);

                    //Date convert
                    //Unlimited Term is 2500/12/31.
                    if (feature.LicenseTerm == new DateTime(RealApp.PERPETUAL_YEAR, 12, 31, 00, 0, 0, DateTimeKind.Utc))
                    {
                        // A term equal to the marker gets the perpetual text. DateTime equality
                        // compares ticks and ignores Kind, so the Utc kind on the marker does not
                        // prevent a match.
                        LicenseTerm = RealApp.PERPETUAL3;
                    }
                    else
                    {
                        // Any other term is formatted by the feature itself. This method passes
                        // true, while GetInstalledKeyInfo passes false.
                        LicenseTerm = feature.LicenseTermConvert2LocalTime(true);
                    }

                    //Display formation(maintenance name + Date information)
                    Info += "<LicenseNumberBar>" + number.ToString() + "</LicenseNumberBar><LicenseContents><LicenseName>" + featureName + ":</LicenseName><HyphenSeperate></HyphenSeperate><DateSet>" + LicenseTerm + "</DateSet></LicenseContents>";
                    number++;
                }
            }

            return Info;
        }

        /// <summary>
        /// Get installed key information.
        /// </summary>
        /// <param name="protectionKeyId"></param>
        /// <returns></returns>
        public string GetInstalledKeyInfo(string protectionKeyId, bool HL)
        {
            //strings for lisence information(back_ground)
            string Info = string.Empty;
            // Formats one installed key, found by matching protectionKeyId against the keys
            // GetKeyInfo keeps, using the same markup as GetNewKeyInfo. HL selects the naming
            // table in TranslateInstalledProductName, and products it names empty are left out
            // entirely. Returns an empty string when no kept key has that ID.
            string productName = string.Empty;
            string featureName = string.Empty;
            string LicenseTerm = string.Empty;

            List<HaspProtectionKey> protectionKeys = GetKeyInfo();
            if (protectionKeys != null)
            {
                foreach (HaspProtectionKey key in protectionKeys)
                {
                    // IDs are compared with ordinal string equality, so case and whitespace must
                    // match exactly.
                    if (key.ID == protectionKeyId)
                    {
                        //Acquisition of the product collection contained in key information
                        //Execute number of the product.
                        foreach (SentinelProduct product in key.products)
                        {
                            // The product name is changed for display.
                            productName = TranslateInstalledProductName(product, HL);

                            // An empty name means the product is hidden. In HL mode this happens
                            // for products whose ID is WelrevelStandard or WelrevelPremium.
                            if (!string.IsNullOrEmpty(productName)) //Check the product does displayed
                            {
                                //Display formation(product name)
                                Info += "<LicenseInfo>" + productName + ":";

                                // Numbering restarts for each product and advances only for
                                // entries actually written.
                                int number = 1;

                                //Check the product with time license or not
                                bool CheckTimeLic = false;

                                // This first pass only looks for an ApplicationSL feature. The
                                // flag it sets controls which features the second pass hides.
                                foreach (SentinelFeature feature in product.Features)
                                {
                                    //Change the boolean(CheckTimeLic)If Time License is existed
                                    if (feature.ID == (int)FeatureCode.ApplicationSL)
                                    {
                                        CheckTimeLic = true;
                                        break;
                                    }
                                }

                                foreach (SentinelFeature feature in product.Features)
                                {
                                    // The feature name is changed for display.
                                    featureName = TranslateFeatureName(feature.ID);
                                    // This marker is built without a Kind, unlike the one in
                                    // GetNewKeyInfo. Equality compares ticks only, so both markers
                                    // match the same term.
                                    if (feature.LicenseTerm == new DateTime(RealApp.PERPETUAL_YEAR, 12, 31))
                                    {
                                        LicenseTerm = RealApp.PERPETUAL3;
                                    }
                                    else
                                    {
                                        LicenseTerm = feature.LicenseTermConvert2LocalTime(false);
                                    }

                                    // When the product carries ApplicationSL, its ApplicationHL
                                    // and ApplicationMaintenanceKM1ExtendedHL features are not
                                    // listed; otherwise every feature is. For features
                                    // ApplicationSL, ApplicationHL and
                                    // WelrevelMaintenanceStandard, the first and third are written
                                    // as 1 and 2, with no gap in the numbers.
                                    if (!CheckTimeLic || (feature.ID != (int)FeatureCode.ApplicationHL && feature.ID != (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL))
                                    {
                                        //Display formation(maintenance name + Date information)
                                        Info += "<LicenseNumberBar>" + number.ToString() + "</LicenseNumberBar><LicenseContents><LicenseName>" + featureName + ":</LicenseName><HyphenSeperate></HyphenSeperate><DateSet>" + LicenseTerm + "</DateSet></LicenseContents>";
                                        number++;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return Info;
        }

        /// <summary>
        /// Translate new product name.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public string TranslateNewProductName(SentinelProduct product)
        {
            // Drops the first eight characters of Description and keeps the rest as the display
            // name. String.Remove throws ArgumentOutOfRangeException when Description is shorter
            // than eight characters.
            return product.Description.Remove(0, 8);
        }

        /// <summary>
        /// Translate installed product name.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public string TranslateInstalledProductName(SentinelProduct product, bool HL)
        {
            // Maps a product's Name to display text, with separate tables for HL and non-HL keys.
            // Several names share one text, such as an edition and its maintenance product. The
            // non-HL table never takes the early empty return, so GetInstalledKeyInfo lists every
            // product of a non-HL key.
            string productName = string.Empty;
            if (!HL)
            {
                // A switch needs each RealApp.NAME_ value to be a compile-time constant, and
                // duplicate case values would not compile, so each name maps to exactly one
                // display text per table.
                switch (product.Name)
                {
                    case RealApp.NAME_WELREVEL_STANDARD:
                    case RealApp.NAME_WELREVEL_STANDARD_MAINTENANCE:
                        productName = RealApp.DISPLAY_WELREVEL_STANDARD;
                        break;
                    case RealApp.NAME_QMSSYSTEMIF:
                        productName = RealApp.DISPLAY_QMSSYSTEMIF;
                        break;
                    case RealApp.NAME_CCREUSESERVICE:
                        productName = RealApp.DISPLAY_CCREUSESERVICE;
                        break;
                    case RealApp.NAME_STOCKCONTROL:
                        productName = RealApp.DISPLAY_STOCKCONTROL;
                        break;
                    case RealApp.NAME_SMPFUNCTION:
                        productName = RealApp.DISPLAY_SMPFUNCTION;
                        break;
                    case RealApp.NAME_RECONLYCAL:
                        productName = RealApp.DISPLAY_RECONLYCAL;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFDIRNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFDIRNR;
                        break;
                    case RealApp.NAME_CCREUSESERVICESMP:
                        productName = RealApp.DISPLAY_CCREUSESERVICESMP;
                        break;
                    case RealApp.NAME_MEDIACHANGE:
                        productName = RealApp.DISPLAY_MEDIACHANGE;
                        break;
                    case RealApp.NAME_WELREVEL_PREMIUM:
                    case RealApp.NAME_WELREVEL_PREMIUM_MAINTENANCE:
                        productName = RealApp.DISPLAY_WELREVEL_PREMIUM;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFDNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFDNR;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFADNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFADNR;
                        break;
                    case RealApp.NAME_REMOTEOUTPUTCONTROL:
                        productName = RealApp.DISPLAY_REMOTEOUTPUTCONTROL;
                        break;
                    case RealApp.NAME_CCREUSESERVICESMPADNR:
                        productName = RealApp.DISPLAY_CCREUSESERVICESMPADNR;
                        break;
                    case RealApp.NAME_QD:
                        productName = RealApp.DISPLAY_QD;
                        break;
                    case RealApp.NAME_NETWORKACTIVATION:
                        productName = RealApp.DISPLAY_NETWORKACTIVATION;
                        break;
                    case RealApp.NAME_SMPINSPECTION:
                        productName = RealApp.DISPLAY_SMPINSPECTION;
                        break;
                    case RealApp.NAME_INSPECTION:
                        productName = RealApp.DISPLAY_INSPECTION;
                        break;
                    case RealApp.NAME_REMOTE_OUTPUT_CONTROL:
                        productName = RealApp.DISPLAY_REMOTE_OUTPUT_CONTROL;
                        break;
                    case RealApp.NAME_HO:
                        productName = RealApp.DISPLAY_HO;
                        break;
                    case RealApp.NAME_QMS_INTERFACE:
                        productName = RealApp.DISPLAY_QMS_INTERFACE;
                        break;
                    case RealApp.NAME_POD_DEFINITION:
                        productName = RealApp.DISPLAY_POD_DEFINITION;
                        break;
                    case RealApp.NAME_POD_DEFINITION_SMP:
                        productName = RealApp.DISPLAY_POD_DEFINITION_SMP;
                        break;
                    case RealApp.NAME_AUTOREJECT:
                        productName = RealApp.DISPLAY_AUTOREJECT;
                        break;
                    case RealApp.NAME_COLORMONITOR:
                        productName = RealApp.DISPLAY_COLORMONITOR;
                        break;
                    case RealApp.NAME_FIERY_LINK:
                        productName = RealApp.DISPLAY_FIERY_LINK;
                        break;
                    case RealApp.NAME_SMPIR_CORRECTION:
                        productName = RealApp.DISPLAY_SMPIR_CORRECTION;
                        break;
                    case RealApp.NAME_FULLCOLORJOBMONITOR:
                        productName = RealApp.DISPLAY_FULLCOLORJOBMONITOR;
                        break;
                    case RealApp.NAME_CUTTINGLASSO:
                        productName = RealApp.DISPLAY_CUTTINGLASSO;
                        break;
                    default:
                        // Any name not listed above lands here, including one for a product newly
                        // added to a key.
                        productName = RealApp.DISPLAY_NO_LICENSE;
                        break;
                }
            }
            else if (HL)
            {
                // The HL list hides the Welrevel edition products themselves. The empty name
                // returned here is what makes the caller skip them.
                if (product.ID == (int)FeatureCode.WelrevelStandard || product.ID == (int)FeatureCode.WelrevelPremium)
                {
                    return productName;
                }
                // The HL table has no cases for the last six names of the non-HL table, from
                // NAME_AUTOREJECT to NAME_CUTTINGLASSO, so on HL keys those products get the HL
                // no-licence text.
                switch (product.Name)
                {
                    case RealApp.NAME_WELREVEL_STANDARD:
                    case RealApp.NAME_WELREVEL_STANDARD_MAINTENANCE:
                        productName = RealApp.DISPLAY_WELREVEL_STANDARD_HL;
                        break;
                    case RealApp.NAME_QMSSYSTEMIF:
                        productName = RealApp.DISPLAY_QMSSYSTEMIF_HL;
                        break;
                    case RealApp.NAME_CCREUSESERVICE:
                        productName = RealApp.DISPLAY_CCREUSESERVICE_HL;
                        break;
                    case RealApp.NAME_STOCKCONTROL:
                        productName = RealApp.DISPLAY_STOCKCONTROL_HL;
                        break;
                    case RealApp.NAME_SMPFUNCTION:
                        productName = RealApp.DISPLAY_SMPFUNCTION_HL;
                        break;
                    case RealApp.NAME_RECONLYCAL:
                        productName = RealApp.DISPLAY_RECONLYCAL_HL;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFDIRNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFDIRNR_HL;
                        break;
                    case RealApp.NAME_CCREUSESERVICESMP:
                        productName = RealApp.DISPLAY_CCREUSESERVICESMP_HL;
                        break;
                    case RealApp.NAME_MEDIACHANGE:
                        productName = RealApp.DISPLAY_MEDIACHANGE_HL;
                        break;
                    case RealApp.NAME_WELREVEL_PREMIUM:
                    case RealApp.NAME_WELREVEL_PREMIUM_MAINTENANCE:
                        productName = RealApp.DISPLAY_WELREVEL_PREMIUM_HL;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFDNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFDNR_HL;
                        break;
                    case RealApp.NAME_QMSSYSTEMIFADNR:
                        productName = RealApp.DISPLAY_QMSSYSTEMIFADNR_HL;
                        break;
                    case RealApp.NAME_REMOTEOUTPUTCONTROL:
                        productName = RealApp.DISPLAY_REMOTEOUTPUTCONTROL_HL;
                        break;
                    case RealApp.NAME_CCREUSESERVICESMPADNR:
                        productName = RealApp.DISPLAY_CCREUSESERVICESMPADNR_HL;
                        break;
                    case RealApp.NAME_QD:
                        productName = RealApp.DISPLAY_QD_HL;
                        break;
                    case RealApp.NAME_NETWORKACTIVATION:
                        productName = RealApp.DISPLAY_NETWORKACTIVATION_HL;
                        break;
                    case RealApp.NAME_SMPINSPECTION:
                        productName = RealApp.DISPLAY_SMPINSPECTION_HL;
                        break;
                    case RealApp.NAME_INSPECTION:
                        productName = RealApp.DISPLAY_INSPECTION_HL;
                        break;
                    case RealApp.NAME_REMOTE_OUTPUT_CONTROL:
                        productName = RealApp.DISPLAY_REMOTE_OUTPUT_CONTROL_HL;
                        break;
                    case RealApp.NAME_HO:
                        productName = RealApp.DISPLAY_HO_HL;
                        break;
                    case RealApp.NAME_QMS_INTERFACE:
                        productName = RealApp.DISPLAY_QMS_INTERFACE_HL;
                        break;
                    case RealApp.NAME_POD_DEFINITION:
                        productName = RealApp.DISPLAY_POD_DEFINITION_HL;
                        break;
                    case RealApp.NAME_POD_DEFINITION_SMP:
                        productName = RealApp.DISPLAY_POD_DEFINITION_SMP_HL;
                        break;
                    default:
                        productName = RealApp.DISPLAY_NO_LICENSE_HL;
                        break;
                }
            }
            return productName;
        }

        /// <summary>
        /// Translate feature name.
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public string TranslateFeatureName(int featureID)
        {
            // Maps a feature ID to its display label. Edition features get the edition maintenance
            // label, maintenance features get the standard or premium maintenance-feature label,
            // and a few bare IDs get labels of their own. Anything else returns
            // DISPLAY_NO_LICENSE, which the key-info methods then show as the feature name.
            string featureName = string.Empty;
            switch (featureID)
            {
                case (int)FeatureCode.ApplicationSL:
                case (int)FeatureCode.InspectionSL:
                case (int)FeatureCode.SMPInspectionLicensing:
                case (int)FeatureCode.SMPManagementLicensing:
                case (int)FeatureCode.WelrevelStandard:
                    featureName = RealApp.DISPLAY_WELREVEL_STANDARD_MAINTENANCE;
                    break;
                case (int)FeatureCode.ApplicationHL:
                case (int)FeatureCode.InspectionHL:
                case (int)FeatureCode.WelrevelPremium:
                    featureName = RealApp.DISPLAY_WELREVEL_PREMIUM_MAINTENANCE;
                    break;
                case (int)FeatureCode.ApplicationMaintenanceKM1extended:
                case (int)FeatureCode.ApplicationMaintenanceKM1:
                case (int)FeatureCode.ApplicationMaintenanceCS6:
                case (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_3:
                case (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_6:
                case (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_12:
                case (int)FeatureCode.WelrevelMaintenanceStandard:
                case (int)FeatureCode.WelrevelMaintenanceStandardGLS:
                case (int)FeatureCode.WelrevelMaintenanceStandardFCM:
                    featureName = RealApp.DISPLAY_MAINTENANCE_FEATURE_STANDARD;
                    break;
                case (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL:
                case (int)FeatureCode.ApplicationMaintenanceKM1HL:
                case (int)FeatureCode.ApplicationMaintenanceCS6HL:
                case (int)MAINTENANCE_CODE.NX2_SMP_LITE_TimePeriod_SL:
                case (int)FeatureCode.WelrevelMaintenancePremium:
                case (int)FeatureCode.WelrevelMaintenancePremiumGLS:
                case (int)FeatureCode.WelrevelMaintenancePremiumFCM:
                    featureName = RealApp.DISPLAY_MAINTENANCE_FEATURE_PREMIUM;
                    break;
                // These bare numbers have no FeatureCode member in this switch. A case equal to
                // one of the cast values above would not compile, so they are distinct from them.
                case 6900:
                case 6901:
                    featureName = RealApp.DISPLAY_FEATURE_M3_PRE_30D;
                    break;
                case 6905:
                case 6906:
                    featureName = RealApp.DISPLAY_FEATURE_M3_PLT_30D;
                    break;
                case 6907:
                case 6902:
                case 6908:
                    featureName = RealApp.DISPLAY_FEATURE_M3_30D_CTRL;
                    break;
                case 6911:
                case 6912:
                case 6913:
                    featureName = RealApp.DISPLAY_FEATURE_M3_30D_SMP;
                    break;
                default:
                    featureName = RealApp.DISPLAY_NO_LICENSE;
                    break;
            }
            return featureName;
        }

        /// <summary>
        /// Translate feature name for subset
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public string TranslatePlatformFeatureName(int featureID)
        {
            // Uses the same edition grouping as TranslateFeatureName but yields the edition name
            // itself. There is no default case, so any other ID returns an empty string.
            string featureName = string.Empty;
            switch (featureID)
            {
                case (int)FeatureCode.ApplicationSL:
                case (int)FeatureCode.InspectionSL:
                case (int)FeatureCode.SMPInspectionLicensing:
                case (int)FeatureCode.SMPManagementLicensing:
                case (int)FeatureCode.WelrevelStandard:
                    featureName = RealApp.DISPLAY_WELREVEL_STANDARD;
                    break;
                case (int)FeatureCode.ApplicationHL:
                case (int)FeatureCode.InspectionHL:
                case (int)FeatureCode.WelrevelPremium:
                    featureName = RealApp.DISPLAY_WELREVEL_PREMIUM;
                    break;
            }
            return featureName;
        }
        #endregion

        #region <Private Methods>

        /// <summary>
        /// Get EMS services.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public SentinelEmsService EmsCustomerLogin(byte[] key, string proxyusername, string proxypassword)
        {
            // Signs in to the licence server fixed at construction, forwarding the key bytes and
            // proxy credentials unchanged.
            return SentinelEmsService.CustomerLogin(EmsHostName, key, proxyusername, proxypassword);
        }

        /// <summary>
        /// Update state.
        /// </summary>
        public void UpdateState()
        {
            // Repeats the full probe on the instance stored by Initialize, overwriting
            // ProductState, FeatureId and MaintenanceState. This is how a change to FreeForced, or
            // a key inserted or removed after start-up, reaches the reported state. Initialize
            // must have run, because the static field is used directly.
            _welrevelLicenseService.InitializeImpl();
        }

        /// <summary>
        /// Write to memory with frinedly.
        /// </summary>
        /// <param name="featureID"></param>
        /// <param name="content"></param>
        public void WriteToMemory(int featureID, string content)
        {
            bool login = false;

            // Welrevel edition and maintenance features are accessed with login set, and every other
            // feature without it. The list must stay the same as the one in ReadMemory.
            if (featureID == (int)FeatureCode.WelrevelStandard 
                || featureID == (int)FeatureCode.WelrevelPremium 
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandard
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandardGLS
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandardFCM
                || featureID == (int)FeatureCode.WelrevelMaintenancePremium
                || featureID == (int)FeatureCode.WelrevelMaintenancePremiumGLS
                || featureID == (int)FeatureCode.WelrevelMaintenancePremiumFCM)
            {
                login = true;
            }
            // This method only chooses the login flag; HaspRuntime.WriteToMemory does the access.
            HaspRuntime.WriteToMemory(featureID, content, login);
        }


        /// <summary>
        /// Read from memory.
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public string ReadMemory(int featureID)
        {
            // Uses the same eight-code test as WriteToMemory. Any code outside it, including the
            // application and inspection edition codes, is read with login false.
            bool login = false;

            if (featureID == (int)FeatureCode.WelrevelStandard 
                || featureID == (int)FeatureCode.WelrevelPremium 
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandard
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandardGLS
                || featureID == (int)FeatureCode.WelrevelMaintenanceStandardFCM
                || featureID == (int)FeatureCode.WelrevelMaintenancePremium
                || featureID == (int)FeatureCode.WelrevelMaintenancePremiumGLS
                || featureID == (int)FeatureCode.WelrevelMaintenancePremiumFCM)
            {
                login = true;
            }

            return HaspRuntime.ReadMemory(featureID, login);
        }

        /// <summary>
        /// Get feature Objects.
        /// </summary>
        /// <returns></returns>
        public List<HaspProtectionKey> GetKeyInfo()
        {
            // Keeps each key from HaspRuntime.Keys that holds at least one product with an ID from
            // 6000 to 6999, in the order returned. A key with products 5000 and 6200 is kept once
            // the inner loop reaches 6200, while a key holding only 7100 is dropped. The result is
            // never null but may be empty.
            List<HaspProtectionKey> productKeys = new List<HaspProtectionKey>();
            bool exitRefresh = false;

            foreach (var key in HaspRuntime.Keys())
            {
                foreach (var product in key.products)
                {
                    if (product.ID >= 6000 && product.ID < 7000)
                    {
                        exitRefresh = true;
                        break;
                    }
                }
                if (exitRefresh)
                { 
                    productKeys.Add(key);
                }
                // Reset before the next key, so a qualifying key does not admit the keys after it.
                exitRefresh = false;
            }
            return productKeys;
        }
        #endregion

        #region <(Private) Implementation>
        // Both start unlicensed (017's enums put Pro and Valid first), so no path that skips the key probe reports a licence.
        public WelrevelProductState ProductState { get; private set; } = WelrevelProductState.Invalid;
        public WelrevelMaintenanceState MaintenanceState { get; private set; } = WelrevelMaintenanceState.Expired;

        /// <summary>
        /// When true, Feature2ProductState reports Invalid even for a found edition. It is read
        /// only during a probe, so setting it has no effect until UpdateState runs; the probe made
        /// by Initialize always sees it false.
        /// </summary>
        private bool _freeForced;
        public bool FreeForced
        {
            get { return _freeForced; }
            set { _freeForced = value; }
        }

        public DateTime GetMaintenanceFeatureLicenseTerm()
        {
            // Starts from this fixed early value and passes every feature of every kept key
            // through GetLicenseTermFromMaintenanceId, which can only move it later. The result is
            // the latest non-perpetual term among features in MaintenanceId's group, or this
            // starting value when none qualifies, such as when MaintenanceId is 0.
            DateTime outdate = new DateTime(1970, 1, 1, 0, 0, 0);
            foreach (var key in this.GetKeyInfo())
            {
                foreach (var product in key.products)
                {
                    foreach (var feature in product.Features)
                    {
                        // Feeding outdate back in makes key order irrelevant: a later matching
                        // term replaces an earlier one, never the reverse.
                        outdate = GetLicenseTermFromMaintenanceId(feature.ID, (int)MaintenanceId, feature.LicenseTerm, outdate);
                    }
                }
            }
            return outdate;
        }

        public DateTime GetLicenseTermFromMaintenanceId(int featureId, int maintenanceId, DateTime featureLicenseTerm, DateTime outdate)
        {
            // Returns featureLicenseTerm only when it is not the perpetual marker, is not earlier
            // than outdate, and featureId is in maintenanceId's group; otherwise it returns
            // outdate. Groups are three Standard, three Premium, three application and three
            // application-HL maintenance codes, plus four NX2 codes that match only themselves.
            // With maintenanceId WelrevelMaintenanceStandard, a later StandardFCM term is taken
            // and a Premium term is ignored.
            DateTime unlimited = new DateTime(RealApp.PERPETUAL_YEAR, 12, 31);

            // A term equal to outdate falls through to the group checks and, if matched, is
            // returned, leaving the value unchanged.
            if (featureLicenseTerm.Equals(unlimited) || featureLicenseTerm < outdate)
            {
                return outdate;
            }
            else if (featureLicenseTerm >= outdate)
            {
                if (maintenanceId == (int)FeatureCode.WelrevelMaintenanceStandard || maintenanceId == (int)FeatureCode.WelrevelMaintenanceStandardGLS || maintenanceId == (int)FeatureCode.WelrevelMaintenanceStandardFCM)
                {
                    if (featureId == (int)FeatureCode.WelrevelMaintenanceStandard || featureId == (int)FeatureCode.WelrevelMaintenanceStandardGLS || featureId == (int)FeatureCode.WelrevelMaintenanceStandardFCM)
                    {
                        return featureLicenseTerm;
                    }
                }

                if (maintenanceId == (int)FeatureCode.WelrevelMaintenancePremium || maintenanceId == (int)FeatureCode.WelrevelMaintenancePremiumGLS || maintenanceId == (int)FeatureCode.WelrevelMaintenancePremiumFCM)
                {
                    if (featureId == (int)FeatureCode.WelrevelMaintenancePremium || featureId == (int)FeatureCode.WelrevelMaintenancePremiumGLS || featureId == (int)FeatureCode.WelrevelMaintenancePremiumFCM)
                    {
                        return featureLicenseTerm;
                    }
                }

                if (maintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1 || maintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1extended || maintenanceId == (int)FeatureCode.ApplicationMaintenanceCS6)
                {
                    if (featureId == (int)FeatureCode.ApplicationMaintenanceKM1 || featureId == (int)FeatureCode.ApplicationMaintenanceKM1extended || featureId == (int)FeatureCode.ApplicationMaintenanceCS6)
                    {
                        return featureLicenseTerm;
                    }
                }

                if (maintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1HL || maintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL || maintenanceId == (int)FeatureCode.ApplicationMaintenanceCS6HL)
                {
                    if (featureId == (int)FeatureCode.ApplicationMaintenanceKM1HL || featureId == (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL || featureId == (int)FeatureCode.ApplicationMaintenanceCS6HL)
                    {
                        return featureLicenseTerm;
                    }
                }
                if (maintenanceId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_3 && featureId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_3)
                {
                    return featureLicenseTerm;
                }

                if (maintenanceId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_6 && featureId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_6)
                {
                    return featureLicenseTerm;
                }

                if (maintenanceId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_12 && featureId == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_12)
                {
                    return featureLicenseTerm;
                }

                if (maintenanceId == (int)MAINTENANCE_CODE.NX2_SMP_LITE_TimePeriod_SL && featureId == (int)MAINTENANCE_CODE.NX2_SMP_LITE_TimePeriod_SL)
                {
                    return featureLicenseTerm;
                }
                return outdate;
            }
            return outdate;
        }

        private bool IsMaintenanceCode(int featureId)
        {
            // True only when featureId equals the value of a named MAINTENANCE_CODE member.
            return Enum.IsDefined(typeof(MAINTENANCE_CODE), featureId);
        }

        public bool IsHLKey(SentinelEmsService service, string productKey)
        {
            //Acquisition of the product collection contained in the input product key
            byte[] Key = Encoding.UTF8.GetBytes(productKey);
            // Fetches the products a product key grants and returns true at the first feature
            // whose Name contains RealApp.FEATURE_IDENTIFICATION_HL, using string.Contains, which
            // is ordinal and case-sensitive. Returns false when no feature matches or the key
            // grants no products.
            List<SentinelProduct> products = service.FetchProductInfo(Key);

            // The process is performed number of the product.
            foreach (SentinelProduct product in products)
            {
                // Execute number of the feature.
                foreach (SentinelFeature feature in product.Features)
                {
                    // The product name is changed for display.
                    if (feature.Name.Contains(RealApp.FEATURE_IDENTIFICATION_HL))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool IsTimebasedLicense(int id)
        {
            // Fixed list of IDs treated as time-based licences; any other ID returns false.
            if (id == 6081
                || id == (int)MAINTENANCE_CODE.NX2_SMP_PRO_TimePeriod_SL_12
                || id == 6027
                || id == 6090
                || id == 6949
                || id == 6950)
            {
                return true;
            }
            return false;
        }

        public bool IsTimebasedFeature(int id)
        {
            // CheckDuplicateSL uses this list: when the installed feature is one of these IDs, any
            // further SL activation is refused as a duplicate.
            if (id == (int)FeatureCode.InspectionSL
                || id == (int)FeatureCode.SMPInspectionLicensing
                || id == (int)FeatureCode.SMPManagementLicensing
                || id == (int)FeatureCode.InspectionHL
                || id == 6901
                || id == 6906)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The licence server's URL, such as http://localhost:8080, from the emsHostname node of conf.xml;
        /// the API paths ("/ems/api/v5/...") are joined to it, so it ends without a slash.
        /// </summary>
        public static string GetEmsHostname()
        {
            // conf.xml is looked up in the process's current working directory, which may differ
            // from the executable's folder. A missing or malformed file gives the fallback; other
            // load errors, such as an access failure, are not caught.
            string hostname = Path.Combine(Directory.GetCurrentDirectory(), "conf.xml");
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(hostname);
            }
            catch (XmlException)
            {
                return "http://localhost";
            }
            catch (FileNotFoundException)
            {
                return "http://localhost";
            }

            XmlNodeList names = doc.SelectNodes("/configure/emsHostname");
            // Only the first emsHostname node is read, and only a URL on this machine (localhost,
            // 127.0.0.1, ::1) is returned. Any other configured host falls back to localhost.
            if (names.Count > 0 && Uri.TryCreate(names[0].InnerText, UriKind.Absolute, out Uri uri) && uri.IsLoopback)
            {
                // The configured text is returned rather than the parsed Uri, so scheme, port and
                // path stay as written. TrimEnd removes every trailing slash.
                return names[0].InnerText.TrimEnd('/');
            }

            return "http://localhost";
        }

        /// <summary>
        /// The user registration server's URL from the kmHostname node of conf.xml, read as GetEmsHostname
        /// reads its own; the registration path ("cgi-bin/...") is joined to it, so it ends with a slash.
        /// </summary>
        public static string GetLmsHostname()
        {
            // Uses the same lookup as GetEmsHostname on the kmHostname node, with its own
            // fallback, which already ends in a slash.
            string hostname = Path.Combine(Directory.GetCurrentDirectory(), "conf.xml");
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(hostname);
            }
            catch (XmlException)
            {
                return "http://127.0.0.1/";
            }
            catch (FileNotFoundException)
            {
                return "http://127.0.0.1/";
            }

            XmlNodeList names = doc.SelectNodes("/configure/kmHostname");
            // A value that is not an absolute URL, such as a host name without a scheme, fails
            // TryCreate and takes the fallback.
            if (names.Count > 0 && Uri.TryCreate(names[0].InnerText, UriKind.Absolute, out Uri uri) && uri.IsLoopback)
            {
                // All trailing slashes are removed and exactly one is added, so a value written
                // with none or several ends with one.
                return names[0].InnerText.TrimEnd('/') + "/";
            }

            return "http://127.0.0.1/";
        }

        public ActivationDisableReason ActivationChecker(bool newOrupdate, bool HLorSL, SentinelProduct product, WelrevelProductState productState, int featureId, bool initialPremiumExist, bool isSpot)
        {
            // Checks run in a fixed order, and the first reason found is returned. A product ID of
            // 6901 or higher, or a request that is not a new install or update, is enabled without
            // any further test.
            if (product.ID >= 6901)
            {
                return ActivationDisableReason.ENABLE;
            }
            if (!newOrupdate)
            {
                return ActivationDisableReason.ENABLE;
            }
            // HL path: the product must carry a maintenance feature matching the featureId
            // edition. A spot licence is then enabled at once; otherwise an existing initial
            // premium is required. Because of this order, a misaligned spot licence still reports
            // ALIGINMENT.
            if (HLorSL)
            {
                if (!CheckSMPAlignmentHL(product, featureId))
                {
                    return ActivationDisableReason.ALIGINMENT;
                }
                if (isSpot)
                {
                    return ActivationDisableReason.ENABLE;
                }
                if (!initialPremiumExist)
                {
                    return ActivationDisableReason.DOUBLEFREESMP;
                }
            }
            else if (!HLorSL)
            {
                // SL path compares against this instance's FeatureId from the last probe. It
                // splits the new product's features by whether their names carry the time marker,
                // and passes productState from the caller rather than this.ProductState.
                return ActivationCheckerForNewSL(this.FeatureId, product.ID, this.SearchFeatureId(product), this.SearchMaintenanceId(product), productState);
            }
            // Reached by the HL path when alignment holds, the licence is not spot, and
            // initialPremiumExist is true.
            return ActivationDisableReason.ENABLE;
        }

        public ActivationDisableReason ActivationCheckerForNewSL(int installedFeatureId, int newProductId, int newFeatureId, int newMaintenanceId, WelrevelProductState productState)
        {
            // Rejects when neither the installed nor the new feature ID is in the enabled range,
            // then applies the duplicate test, then checks alignment only when an enabled feature
            // is installed. Installed -1 with new 0 (a product with only time features) gives
            // ONLYUPDATELICENSE. Installed SentinelWarning with a new in-range feature passes the
            // duplicate test and skips alignment, giving ENABLE.
            if (!EnableFeatureId(installedFeatureId) && !EnableFeatureId(newFeatureId))
            {
                return ActivationDisableReason.ONLYUPDATELICENSE;
            }
            if (!CheckDuplicateSL(installedFeatureId, newProductId))
            {
                return ActivationDisableReason.DUPLICATION;
            }
            if (EnableFeatureId(installedFeatureId) && !CheckSMPAlignmentSL(newMaintenanceId, productState, newProductId))
            {
                return ActivationDisableReason.ALIGINMENT;
            }
            return ActivationDisableReason.ENABLE;
        }

        private bool CheckSMPAlignmentHL(SentinelProduct product, int featureId)
        {
            // True when any feature of the product is one of the three maintenance codes for
            // featureId's edition: Standard maintenance for WelrevelStandard, Premium maintenance
            // for WelrevelPremium. && binds tighter than ||, so each line is one complete pair.
            // Any other featureId, or a product without such a feature, gives false.
            foreach (SentinelFeature feature in product.Features)
            {
                if (featureId == (int)FeatureCode.WelrevelStandard && feature.ID == (int)FeatureCode.WelrevelMaintenanceStandard
                    || featureId == (int)FeatureCode.WelrevelStandard && feature.ID == (int)FeatureCode.WelrevelMaintenanceStandardGLS
                    || featureId == (int)FeatureCode.WelrevelStandard && feature.ID == (int)FeatureCode.WelrevelMaintenanceStandardFCM
                    || featureId == (int)FeatureCode.WelrevelPremium && feature.ID == (int)FeatureCode.WelrevelMaintenancePremium
                    || featureId == (int)FeatureCode.WelrevelPremium && feature.ID == (int)FeatureCode.WelrevelMaintenancePremiumGLS
                    || featureId == (int)FeatureCode.WelrevelPremium && feature.ID == (int)FeatureCode.WelrevelMaintenancePremiumFCM)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckDuplicateSL(int installedFeatureID, int newProductId)
        {
            // Returns true when activation may go ahead. Installed ApplicationHL with product
            // 6108, 6109 or 6110, or an installed SentinelWarning, is always allowed. An installed
            // time-based feature always blocks. Any other installed in-range feature allows only
            // spot licences, and with nothing in range installed anything is allowed.
            if (installedFeatureID == (int)FeatureCode.ApplicationHL && newProductId == 6108
                || installedFeatureID == (int)FeatureCode.ApplicationHL && newProductId == 6109
                || installedFeatureID == (int)FeatureCode.ApplicationHL && newProductId == 6110
                || installedFeatureID == (int)FeatureCode.SentinelWarning)
            {
                return true;
            }
            if (IsTimebasedFeature(installedFeatureID))
            {
                return false;
            }
            if (EnableFeatureId(installedFeatureID) && !IsSpotLicense(newProductId))
            {
                return false;
            }
            return true;
        }

        public bool CheckExistSMP(int productId)
        {
            bool CheckSmp = false;
            // Returns false only when productId is in this first list and some key of
            // RealApp.LICENSE_TYPE already holds a product from the second list, which also
            // includes 6093. For any other productId, CheckSmp stays false and the result is true,
            // although the keys are still scanned.
            if (productId == 6084 || productId == 6087
                    || productId == 6092 || productId == 6085
                    || productId == 6095 || productId == 6096
                    || productId == 6502)
            {
                CheckSmp = true;
            }
            foreach (var key in GetKeyInfo())
            {
                if (key.keyType == RealApp.LICENSE_TYPE)
                {
                    // The loop variable named feature walks products, and their product IDs are
                    // what gets compared.
                    foreach (var feature in key.products)
                    {
                        if ((feature.ID == 6084 || feature.ID == 6087
                            || feature.ID == 6092 || feature.ID == 6093
                            || feature.ID == 6085 || feature.ID == 6095
                            || feature.ID == 6096 || feature.ID == 6502) && CheckSmp)
                            return false;
                    }
                }
            }
            return true;
        }

        private bool CheckSMPAlignmentSL(int newMaintenanceId, WelrevelProductState state, int newProductId)
        {
            // to Standard Product
            if (state == WelrevelProductState.Pro)
            {
                // For a Pro state, only the three standard application maintenance codes align. A
                // newMaintenanceId of 0, from a product without time features, fails here.
                if (newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1extended
                    || newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1
                    || newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceCS6)
                { return true; }
            }
            // to Premium Product
            else if (state == WelrevelProductState.Lite)
            {
                // For a Lite state, products 6108–6110 align whatever their maintenance. Otherwise
                // one of the three HL application maintenance codes is required.
                if (newProductId == 6108
                    || newProductId == 6109
                    || newProductId == 6110)
                { return true; }
                if (newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1ExtendedHL
                    || newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceKM1HL
                    || newMaintenanceId == (int)FeatureCode.ApplicationMaintenanceCS6HL)
                { return true; }
            }
            // Any other state, Invalid included, never aligns.
            return false;
        }

        public bool IsSpotLicense(int productId)
        {
            // Fixed set of product IDs treated as spot licences. CheckDuplicateSL lets these
            // through onto an installed in-range edition.
            if (productId == 6093
                || productId == 6094
                || productId == 6097
                || productId == 6098
                || productId == 6521
                || productId == 6522)
            {
                return true;
            }
            return false;
        }

        private bool CheckFeatureId(int featureID, HaspRuntime.HaspKeyType keytype)
        {
            bool isCorrectID = false;
            // Opens a real session and logs out straight away, so no session stays open. Unlike
            // tryLogin, it never consults the DummyRuntime.
            HaspSession session = HaspRuntime.Login(featureID, keytype);
            if (session != null)
            {
                isCorrectID = true;
                HaspRuntime.Logout(session);
            }
            return isCorrectID;
        }

        private int SearchFeatureId(SentinelProduct product)
        {
            // Returns the ID of the last feature whose Name does not contain the time marker, or 0
            // when every feature has it. With features A (plain), B (time) and C (plain) in that
            // order, this returns C and SearchMaintenanceId returns B.
            int featureId = 0;
            foreach (var item in product.Features)
            {
                if (!item.Name.Contains(RealApp.FEATURE_IDENTIFICATION_TIME))
                {
                    featureId = item.ID;
                }
            }
            return featureId;
        }

        private int SearchMaintenanceId(SentinelProduct product)
        {
            // Returns the ID of the last feature whose Name does contain the time marker, or 0
            // when none does.
            int featureId = 0;
            foreach (var item in product.Features)
            {
                if (item.Name.Contains(RealApp.FEATURE_IDENTIFICATION_TIME))
                {
                    featureId = item.ID;
                }
            }
            return featureId;
        }

        public bool CheckPerpetual(DateTime? licenseterm)
        {
            // A null term makes the lifted comparison false, so null is not perpetual. Anything
            // after the start of the day before the perpetual marker counts, so the marker itself
            // and any time on the preceding day pass.
            if (licenseterm > new DateTime(RealApp.PERPETUAL_YEAR, 12, 30))
            {
                return true;
            }
            return false;
        }

        public string GetSMPLicenseString()
        {
            // Picks localized text from ProductState as the last probe left it. Invalid, including
            // a forced Invalid, gives the none text.
            switch (ProductState)
            {
                case WelrevelProductState.Pro:
                    return TheGlobalization.Default.T(LangResHelperGui.Text.Id.SmpApplicationLicense_Standard);
                case WelrevelProductState.Lite:
                    return TheGlobalization.Default.T(LangResHelperGui.Text.Id.SmpApplicationLicense_Premium);
                default:
                    return TheGlobalization.Default.T(LangResHelperGui.Text.Id.SmpApplicationLicense_None);
            }
        }

        private bool EnableFeatureId(int featureId)
        {
            // True for 6000 to 6999 except SentinelWarning's code. Both -1 from a failed probe and
            // 0 from an empty feature search give false.
            if (featureId == (int)FeatureCode.SentinelWarning)
            {
                return false;
            }
            if (featureId >= 6000 && featureId < 7000)
            {
                return true;
            }
            return false;
        }

        public string GetHLKeyInfo()
        {
            string Info = string.Empty;

            // Returns the ID of the first kept key whose keyType equals RealApp.LICENSE_TYPE, in
            // GetKeyInfo's order, or an empty string when no key matches.
            List<HaspProtectionKey> keyInfo = GetKeyInfo();
            for (int i = 0; i < keyInfo.Count; i++)
            {
                if (keyInfo[i].keyType == RealApp.LICENSE_TYPE)
                {
                    Info = keyInfo[i].ID;
                    return Info;
                }
            }
            return Info;
        }

        /// <summary>
        /// Alternative source of login results, supplied through Initialize. tryLogin treats a
        /// non-null session from Login as success, and SearchFeatureID compares MaintenanceCode
        /// against the requested code.
        /// </summary>
        public interface DummyRuntime
        {
            HaspSession Login(int featureCode, HaspRuntime.HaspKeyType keyType);

            int FeatureCode { get; set; }
            int MaintenanceCode { get; set; }
        }
        #endregion
    }
}
