/*
 * Keeps one shared license service that works out which product tier and maintenance status the
 * attached protection keys grant, and turns license data into display text and activation
 * decisions. Initialize builds the single instance and, when a HaspRuntime is available, runs
 * InitializeImpl, which probes feature logins in a fixed order to set ProductState and
 * MaintenanceState. GetInstance only hands back that instance. GetNewKeyInfo and
 * GetInstalledKeyInfo read products from an EMS service or from installed keys and format them
 * through the Translate methods. ActivationChecker and its helpers judge a product from its IDs,
 * the installed features and ProductState, and host names come from an XML file beside the
 * assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

using System.Xml;

using Sentinel;

using Runtime;

namespace Licensing
{
    /// <summary>
    /// SPA-7417
    /// ライセンスを一元管理するクラス。
    /// 内部でプロテクションキーや、Haspランタイム、EMS,LMSのホスト名をもたせる。
    /// 更新機能もここで実装する
    /// </summary>
    public class WelrevelLicenseService: ILicenseService
    {
        /// <summary>
        /// Process-wide instance, set by the first Initialize call. GetInstance throws until it is
        /// set, and UpdateState re-runs detection on this object rather than on the instance it is
        /// called on.
        /// </summary>
        private static WelrevelLicenseService _welrevelLicenseService;

        /// <summary>
        /// Optional login source read only by tryLogin; when null, tryLogin asks
        /// HaspRuntime.CheckLogin. The other probes in this class (SearchFeatureID, CheckFeatureId,
        /// Keys) still go to HaspRuntime directly even when this is set.
        /// </summary>
        private DummyRuntime _dummyRuntime;

        /// <summary>
        /// Taken from HaspRuntime.GetInstance in the constructor. When it is null,
        /// CreateInstanceInternal skips all detection, so ProductState and MaintenanceState keep
        /// their default enum values.
        /// </summary>
        public HaspRuntime HaspRuntime { get; }
        /// <summary>
        /// Host handed to SentinelEmsService.CustomerLogin by EmsCustomerLogin; it is fixed for the
        /// life of the instance because the property has no setter.
        /// </summary>
        public string EmsHostName { get; }
        public string LmsHostName { get; }
        private WelrevelLicenseService()
        {
        }

        /// <summary>
        /// Stores the host names and the optional dummy login source but probes no key, so a new
        /// instance has no meaningful ProductState until InitializeImpl runs.
        /// </summary>
        private WelrevelLicenseService(string emshostname, string lmshostname, DummyRuntime runtime)
        {
            EmsHostName = emshostname;
            LmsHostName = lmshostname;
            _dummyRuntime = runtime;
            HaspRuntime = HaspRuntime.GetInstance();
        }
        /// <summary>
        /// インスタンスを返す。初期化してない場合は例外。
        /// 初期化されていない場合、ライセンスハードのトライが出来ない。
        /// </summary>
        /// <returns></returns>
        public static WelrevelLicenseService GetInstance()
        {
            // Throws instead of creating, because building an instance needs the host names that
            // only Initialize receives.
            if (_welrevelLicenseService == null)
            {
                throw new HathorlLicenseException();
            }

            return _welrevelLicenseService;
        }
        /// <summary>
        /// Builds a fresh instance without touching the static field, so code in the same assembly
        /// can obtain an independent object, for example one backed by a DummyRuntime. Detection
        /// runs only when a HaspRuntime instance exists.
        /// </summary>
        internal static WelrevelLicenseService CreateInstanceInternal(string emshostname, string lmshostname, DummyRuntime dummy = null)
        {
            WelrevelLicenseService welrevelLicenseService = new WelrevelLicenseService(emshostname, lmshostname, dummy);
            if (welrevelLicenseService.HaspRuntime != null)
            {
                // Fills ProductState and MaintenanceState before the instance is handed out, so
                // callers never see a half-probed object.
                welrevelLicenseService.InitializeImpl();
            }

            return welrevelLicenseService;
        }
        /// <summary>
        /// シングルトンの初期化
        /// 初期化だけはしておく。
        /// </summary>
        /// <param name="emshostname"></param>
        /// <param name="lmshostname"></param>
        /// <returns></returns>
        public static WelrevelLicenseService Initialize(string emshostname, string lmshostname, DummyRuntime dummy = null)
        {
            //インスタンス生成は1度でいいと思う
            if (_welrevelLicenseService == null)
            {
                // Only the first call's host names and dummy are kept; every later call takes the
                // else branch and returns the existing instance, ignoring its arguments.
                _welrevelLicenseService = CreateInstanceInternal(emshostname, lmshostname, dummy);
            }
            else
            {
                
                _welrevelLicenseService = GetInstance();
            }

            return _welrevelLicenseService;
        }
        /// <summary>
        /// Works out ProductState and MaintenanceState from which features can be logged into.
        /// Example: if only 6100 on SL works, 6300 fails, 6200 and 6201 fail on both key types,
        /// 6100 fails on HL and succeeds on SL, so currentPt becomes 6100, ProductState becomes
        /// WelrevelPro and maintenance is checked with 6010 on SL.
        /// </summary>
        private void InitializeImpl()
        {
            //6300 6200 6201 6100 6120 6125 6126 6101 6121  の順番でトライする
            int max = 8;
            // Search order for the tier feature. The loop bound max must equal this array's
            // length, because j indexes the array directly.
            int[] codes = { 6200, 6201, 6100, 6120, 6125, 6126, 6101, 6121 };
            int max2 = 2;
            // Each code is tried with HL first and SL second; max2 matches these two entries.
            HaspRuntime.HaspKeyType[] keytypes = { HaspRuntime.HaspKeyType.HL, HaspRuntime.HaspKeyType.SL};

            //いま使ってる製品のptを覚えておいて、後に6300の用途を決める。
            int currentPt = -1;

            // 6300 is probed on its own, before the tier loop, and only with the SL key type.
            int featureCode = 6300;
            HaspRuntime.HaspKeyType keyType = HaspRuntime.HaspKeyType.SL;
            bool fnd;
            bool cs600 = false;
		
		    // A 6300 login sets nothing yet. It only decides later whether the tier found by the
		    // loop is replaced by SmpBundlePro.
		    fnd = tryLogin(featureCode, keyType);
            if (fnd) { cs600 = true; }
            // Reset so that, after the loop, fnd reflects only the tier search.
            fnd = false;
		
            // Outer loop over codes, inner loop over key types. The break in the inner loop leaves
            // only that loop, so the outer check repeats it to end the whole search at the first
            // success.
            for (int j = 0; j < max; j++)
            {
                for (int i = 0; i < max2; i++)
                {
				    // A successful login sets ProductState at once through Feature2ProductState;
				    // the checks after the loop may overwrite it.
				    fnd = tryLogin(codes[j],keytypes[i]);
		    
				    if (fnd) {
					    //6200とかが見つかったとき
					    Feature2ProductState(codes[j]);
					    currentPt = codes[j];
					    if (currentPt != -1) { break; }
				    }

                }
			    if (currentPt != -1) { break; }
            }
		
		    // After the loop, fnd is true only if some tier code logged in, since the search stops
		    // right after that success; when every try fails, fnd holds the last failed try.
		    // Example: the loop finds 6200 and 6300 also worked, so ProductState is overwritten
		    // with SmpBundlePro while currentPt stays 6200. If neither worked,
		    // Feature2ProductState(-1) yields InvalidProduct.
		    if (fnd && cs600 )
            {
			    //6200が見つかったときに、かつ、cs600もあるとき。cs600に切り替える
			    Feature2ProductState(featureCode);
		    }
            else if (!fnd && !cs600 )
            {
			    //fetureCode取得失敗した場合　と　cs600もない場合
			    Feature2ProductState(-1);
		    }

		    // Maintenance follows the tier code found by the loop, not 6300. Each tier code has
		    // its own maintenance code, checked with HL for the 62xx codes and SL for the rest.
		    // Example: currentPt 6125 checks 6025 on SL. With no tier found, currentPt stays -1
		    // and the default sets Expired, even if 6300 logged in.
		    switch (currentPt)
		    {
		    //もし、6200、6100だったら、新型メンテナンスコードを適用、メンテナンスを解除するなら早めに消す、、、
		    case 6200:
			    UpdateMaintenanceStateFromDecidedFeature(6000, HaspRuntime.HaspKeyType.HL);
			    break;
		    case 6100:
			    UpdateMaintenanceStateFromDecidedFeature(6010, HaspRuntime.HaspKeyType.SL);
			    break;
		    case 6120:
			    UpdateMaintenanceStateFromDecidedFeature(6020, HaspRuntime.HaspKeyType.SL);
			    break;
		    case 6125:
			    UpdateMaintenanceStateFromDecidedFeature(6025, HaspRuntime.HaspKeyType.SL);
			    break;
		    case 6126:
			    UpdateMaintenanceStateFromDecidedFeature(6026, HaspRuntime.HaspKeyType.SL);
			    break;
		    case 6201:
			    UpdateMaintenanceStateFromDecidedFeature(6001, HaspRuntime.HaspKeyType.HL);
			    break;
		    case 6101:
			    UpdateMaintenanceStateFromDecidedFeature(6011, HaspRuntime.HaspKeyType.SL);
			    break;
		    case 6121:
			    UpdateMaintenanceStateFromDecidedFeature(6021, HaspRuntime.HaspKeyType.SL);
			    break;
		    default:
			    MaintenanceState = WelrevelMaintenanceState.Expired;
			    break;
		    }
		
        }
        /// <summary>
        /// ログイン可能かどうかのチェック
        /// 
        /// </summary>
        /// <param name="featureCode"></param>
        /// <param name="keyType"></param>
        /// <returns></returns>
        protected virtual bool tryLogin(int featureCode,HaspRuntime.HaspKeyType keyType)
        {
            // Virtual so a subclass can replace the probe. Without a dummy, the answer comes from
            // HaspRuntime.CheckLogin; with one, any non-null HaspSession from its Login counts as
            // success.
            if (_dummyRuntime == null)
            {
                return HaspRuntime.CheckLogin(featureCode, keyType); 
            }
            else
            {
                if(_dummyRuntime.Login(featureCode, keyType) != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// featureCodeからプロダクトステートを返す
        /// </summary>
        /// <param name="featureCode"></param>
        private void Feature2ProductState(int featureCode)
        {
            // Groups the tier codes exactly as TranslateFeatureName does. The codes labelled QC
            // (PRO) give WelrevelPro and the QC (LITE) codes give WelrevelLite. 6300 gives
            // SmpBundlePro, and anything else, including the -1 passed by InitializeImpl, gives
            // InvalidProduct.
            if (featureCode == 6200 ||
                featureCode == 6100 ||
                featureCode == 6120 ||
                featureCode == 6125 ||
                featureCode == 6126)
            {
                ProductState = WelrevelProductState.WelrevelPro;
            }
            else if (featureCode == 6201 ||
                    featureCode == 6101 ||
                    featureCode == 6121)
            {
                ProductState = WelrevelProductState.WelrevelLite;
            }
            else if (featureCode == 6300 )
            {
                ProductState = WelrevelProductState.SmpBundlePro;
            }
            else
            {
                ProductState = WelrevelProductState.InvalidProduct;
            }
        }
        /// <summary>
        /// FEATURE_CODE MAINTENANCE_CODEを指定して、メンテナンス状態を保持
        /// </summary>
        /// <param name="maintenanceCode"></param>
        /// <param name="keyType"></param>
        private void UpdateMaintenanceStateFromDecidedFeature(int maintenanceCode, HaspRuntime.HaspKeyType keyType)
        {
            // There are three outcomes. If the maintenance feature is absent, the state is
            // Undefined; if it is present but login fails, Expired; if it is present and login
            // succeeds, UpToDate. The presence check always uses HaspRuntime, even when a
            // DummyRuntime handles the login.
            if (HaspRuntime.SearchFeatureID(maintenanceCode))
            {
                if (tryLogin(maintenanceCode, keyType))
                {
                    MaintenanceState = WelrevelMaintenanceState.UpToDate;
                }
                else
                {
                    MaintenanceState = WelrevelMaintenanceState.Expired;
                }
            }
            else
            {
                MaintenanceState = WelrevelMaintenanceState.Undefined;
            }
        }



        /// <summary>
        /// Asks the EMS service for the products behind a product key. For each product it writes
        /// one "Product:" line, then numbered feature lines restarting at Feature1. Example: one
        /// product with features 6100 and 6010 gives a Product line, then "Feature1: QC (PRO)" and
        /// "Feature2: Support &amp; Maintenance (PRO)", each with its license term. No products
        /// gives an empty string.
        /// </summary>
        public string GetNewKeyInfo(SentinelEmsService service, string productKey, bool HL, bool checkNewOrUpdate)
        {
            string emsKeyInfo = string.Empty;
            string productName = string.Empty;
            string featureName = string.Empty;
            string licenseTerm = string.Empty;

            // The key text is sent as UTF-8 bytes. TranslateNewProductName encodes it the same way
            // for its own login, so both calls see identical bytes.
            var products = service.FetchProductInfo(Encoding.UTF8.GetBytes(productKey));
            foreach (SentinelProduct product in products)
            {
                // Called once per product. Each call performs its own EMS customer login, and in
                // update mode it can throw SentinelNoUpdateKeyException, which aborts the whole
                // listing.
                productName = TranslateNewProductName(product, checkNewOrUpdate, productKey, HL);
                emsKeyInfo = emsKeyInfo + "Product: " + productName + "\n";
                int i = 1;
                foreach (SentinelFeature feature in product.Features)
                {
                    featureName = TranslateFeatureName(feature.ID);
                    // A term equal to this fixed date is shown as Perpetual instead of a converted
                    // time. LicenseTermConvert2LocalTime gets true here and false in
                    // GetInstalledKeyInfo.
                    if (feature.LicenseTerm == new DateTime(2500, 12, 31, 0, 0, 0, DateTimeKind.Utc))
                    {
                        licenseTerm = "Perpetual";
                    }
                    else
                    {
                        licenseTerm = feature.LicenseTermConvert2LocalTime(true);
                    }
                    emsKeyInfo = emsKeyInfo + "  Feature" + i + ": " + featureName + "  (License Term: " + licenseTerm + ")\n";
                    i++;
                }
            }

            return emsKeyInfo;
        }
        /// <summary>
        /// Builds the same text layout as GetNewKeyInfo, but from keys already known to
        /// HaspRuntime. A null key list or no key whose ID equals protectionKeyId gives an empty
        /// string.
        /// </summary>
        public string GetInstalledKeyInfo(string protectionKeyId, bool HL)
        {
            string emsKeyInfo = string.Empty;
            string productName = string.Empty;
            string featureName = string.Empty;
            string licenseTerm = string.Empty;




            // Keys come from the runtime on every call, so the result reflects the keys attached
            // at that moment.
            var keys = HaspRuntime.Keys();
            if (keys != null)
            {
                foreach (HaspProtectionKey key in keys)
                {
                    if (key.ID == protectionKeyId)
                    {
                        // Every product on the matching key gets its own Product line and its own
                        // feature numbering.
                        foreach (SentinelProduct product in key.products)
                        {
                            // The name depends only on the key ID and HL, not on the current
                            // product, so a key with several products repeats the same Product
                            // line for each.
                            productName = TranslateInstalledProductName(protectionKeyId, HL);
                            emsKeyInfo = emsKeyInfo + "Product: " + productName + "\n";
                            int i = 1;

                            // to show first feature only when dongleless key
                            bool dongleless = false;
                            // First pass: a 6100 feature anywhere in the product marks it
                            // dongleless, which hides its 6101 and 6011 features in the second
                            // pass. A separate pass is needed because 6100 may come after the
                            // features it hides.
                            foreach (SentinelFeature feature in product.Features)
                            {
                                if (feature.ID == 6100)
                                {
                                    dongleless = true;
                                }
                            }

                            // Second pass prints the features in key order, applying the
                            // dongleless filter.
                            foreach (SentinelFeature feature in product.Features)
                            {
                                featureName = TranslateFeatureName(feature.ID);

                                // Same Perpetual check as in GetNewKeyInfo, here with a date built
                                // without a Kind. DateTime equality compares ticks only, so both
                                // forms match the same stored values.
                                if (feature.LicenseTerm == new DateTime(2500, 12, 31))
                                {
                                    licenseTerm = "Perpetual";
                                }
                                else
                                {
                                    licenseTerm = feature.LicenseTermConvert2LocalTime(false);
                                }

                                // Skipped features do not advance i, so the numbering has no gaps.
                                // Example: features 6100, 6101 and 6011 in that order print only
                                // Feature1 for 6100.
                                if (dongleless && (feature.ID == 6101 || feature.ID == 6011))
                                {
                                    continue;
                                }

                                emsKeyInfo = emsKeyInfo + "  Feature" + i + ": " + featureName + "  (License Term: " + licenseTerm + ")\n";
                                i++;
                            }
                        }
                    }
                }
            }

            return emsKeyInfo;
        }

        /// <summary>
        /// get product name from product name about New
        /// </summary>
        /// <param name="product"></param>
        /// <param name="productKey"></param>
        /// <returns></returns>
        public string TranslateNewProductName(SentinelProduct product, bool NewOrUpdate, string ProductKey, bool HL)
        {
            // There are two modes. With NewOrUpdate true, the label comes from product.ID. With
            // false, the EMS service must return an update key for ProductKey that converts into
            // at least one product, and the label then comes from product.Name.
            string emsKeyInfo = string.Empty;

            // Opens an EMS session with the product key on EmsHostName. The update branch uses it
            // for GetUpdateKey.
            var EmsService = EmsCustomerLogin(Encoding.UTF8.GetBytes(ProductKey));

            if (NewOrUpdate)//new
            {
                // Several labels have two IDs, for example 6080 and 6519, so a new ID for an
                // existing label only needs another case line. Unlisted IDs give "Unknown
                // Product", which GetNewKeyInfo prints unchanged.
                switch (product.ID)
                {
                    // Dongle Based New Purchase
                    case 6200:
                        // 6200 and 6201 also act as tier feature codes in InitializeImpl and as
                        // dongle product IDs in IsHLKey.
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongle)";
                        break;
                    case 6201:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongle)";
                        break;

                    // Dongleless New Purchase 
                    case 6080:
                    case 6519:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates";
                        break;
                    case 6089:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates";
                        break;
                    case 6081:
                        // The plan IDs in this group and in the Chinese-certificate group (6081,
                        // 6026, 6027, 6090, 6028, 6029, 6032, 6033), together with the dummy plans
                        // 6949 and 6950, are exactly the IDs IsTimebasedLicense accepts.
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless)";
                        break;
                    case 6026:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan (Dongleless)";
                        break;
                    case 6027:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan (Dongleless)";
                        break;
                    case 6090:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless)";
                        break;

                    // Dongleless New Purchase with Chinese Cert
                    case 6082:
                    case 6520:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates and Chinese certificate";
                        break;
                    case 6091:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates and Chinese certificate";
                        break;
                    case 6028:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless) with Chinese certificate";
                        break;
                    case 6029:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan (Dongleless) with Chinese certificate";
                        break;
                    case 6032:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan (Dongleless) with Chinese certificate";
                        break;
                    case 6033:
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless) with Chinese certificate";
                        break;

                    // Dongle Base Update (installed srial key has dongle)
                    case 6084:
                    case 6502:
                        // The "for dongle" IDs of the update groups, together with 6084, 6085 and
                        // 6502, are the IDs IsHLKey treats as HL products. IsHLKey also accepts
                        // 6200, 6201 and the dummy dongle IDs 6948 and 6915.
                        emsKeyInfo = "NX2 Pro 1 year free Update License for initial purchase dongle";
                        break;
                    case 6085:
                        emsKeyInfo = "NX2 Lite 1 year free Update License for initial purchase dongle";
                        break;
                    case 6072:
                    case 6503:
                        // The "Version up" update IDs, from here through the Chinese-certificate
                        // group, are the ones IsSpotLicense accepts, in both dongle and dongleless
                        // forms.
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) for dongle";
                        break;
                    case 6086:
                    case 6504:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) for dongleless";
                        break;
                    case 6042:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) for dongle";
                        break;
                    case 6043:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) for dongleless";
                        break;
                    case 6073:
                    case 6505:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) for dongle";
                        break;
                    case 6045:
                    case 6506:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) for dongleless";
                        break;
                    case 6074:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) for dongle";
                        break;
                    case 6075:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) for dongleless";
                        break;
                    case 6048:
                    case 6507:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) for dongle";
                        break;
                    case 6049:
                    case 6508:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) for dongleless";
                        break;
                    case 6076:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) for dongle";
                        break;
                    case 6077:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) for dongleless";
                        break;
                    case 6052:
                    case 6509:
                        emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) for dongle";
                        break;
                    case 6053:
                    case 6510:
                        emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) for dongleless";
                        break;
                    case 6078:
                        emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) for dongle";
                        break;
                    case 6079:
                        emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) for dongleless";
                        break;

                    // Dongle Base Update with Chinese Cert
                    case 6056:
                    case 6511:
                        // Chinese-certificate variants follow the same pairing as the plain update
                        // IDs: Pro versions have two IDs, Lite versions one.
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) with Chinese certificate for dongle";
                        break;
                    case 6057:
                    case 6512:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) with Chinese certificate for dongleless";
                        break;
                    case 6058:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) with Chinese certificate for dongle";
                        break;
                    case 6059:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) with Chinese certificate for dongleless";
                        break;
                    case 6060:
                    case 6513:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) with Chinese certificate for dongle";
                        break;
                    case 6061:
                    case 6514:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) with Chinese certificate for dongleless";
                        break;
                    case 6062:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) with Chinese certificate for dongle";
                        break;
                    case 6087:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) with Chinese certificate for dongleless";
                        break;
                    case 6064:
                    case 6515:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) with Chinese certificate for dongle";
                        break;
                    case 6065:
                    case 6516:
                        emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) with Chinese certificate for dongleless";
                        break;
                    case 6066:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) with Chinese certificate for dongle";
                        break;
                    case 6067:
                        emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) with Chinese certificate for dongleless";
                        break;
                    case 6068:
                    case 6517:
                        emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) with Chinese certificate for dongle";
                        break;
                    case 6069:
                    case 6518:
                        emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) with Chinese certificate for dongleless";
                        break;
                    case 6070:
                        emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) with Chinese certificate for dongle";
                        break;
                    case 6071:
                        emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) with Chinese certificate for dongleless";
                        break;

                    // Dummy Key
                    case 6901:
                        // Every dummy ID here is at or above 6901, which ActivationChecker lets
                        // through before applying any other rule.
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates";
                        break;
                    case 6949:
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless)";
                        break;
                    case 6902:
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates";
                        break;
                    case 6950:
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless)";
                        break;
                    case 6948:
                        emsKeyInfo = "[Dummy]NX2 Pro 1 year free Update License for initial purchase dongle";
                        break;
                    case 6915:
                        emsKeyInfo = "[Dummy]NX2 Lite 1 year free Update License for initial purchase dongle";
                        break;
                    default:
                        emsKeyInfo = "Unknown Product";
                        break;
                }
            }
            else//update
            {
                // The update key returned for the product key is loaded as a HaspProtectionKey
                // only to confirm that it holds products; the label still comes from the product
                // argument.
                string productKeyString = EmsService.GetUpdateKey(Encoding.UTF8.GetBytes(ProductKey));
                string keytype = string.Empty;
                // HL selects the hardware-key type string, otherwise the SL admin-mode string;
                // TranslateInstalledProductName uses the same pair.
                if (HL)
                {
                    keytype = "HASP_HL";
                }
                else
                {
                    keytype = "HASP_SL_ADMIN_MODE";
                }
                HaspProtectionKey convertProductKey = new HaspProtectionKey(productKeyString, keytype);
                // An update key that converts to no products ends the call with
                // SentinelNoUpdateKeyException, so GetNewKeyInfo stops instead of listing the key.
                if (0 == convertProductKey.products.Count())
                {
                    // If convert failed, raise exception
                    throw new SentinelNoUpdateKeyException();
                }
                // Names are matched with ordinal, case-sensitive equality, top to bottom, and the
                // first match wins. A NullReferenceException raised inside the chain becomes
                // "Unknown Product".
                try
                {
                    // create Update Key flow --> Name = "AE3X702" or "AE3X072" ... Update License for SpectraMagic NX2 Pro (1 year extension) for dongleless
                    if (product.Name == "AE3X702" || product.Name == "AE3X072")
                    {
                        // Each pair such as AE3X702 and AE3X072 shares one label, so both
                        // spellings must be kept in step when a label changes.
                        emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) for dongleless";
                    }
                    else if (product.Name == "AE3X102")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless)";
                    }
                    // create Update Key flow --> Name = "AE3X752" ... Update License for SpectraMagic NX2 Lite (1 year extension) for dongleless
                    else if (product.Name == "AE3X752")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) for dongleless";
                    }

                    // create Update Key flow --> Name = "AE3X106" ...  Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless)
                    else if (product.Name == "AE3X106")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless)";
                    }
                    else if (product.Name == "AE3X107")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan extension (Dongleless)";
                    }
                    else if (product.Name == "AE3X108")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan extension (Dongleless)";
                    }

                    // create Update Key flow with Chinese Certifications --> Name = "AE3X802" or "AE3X082" ... Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongleless
                    else if (product.Name == "AE3X802" || product.Name == "AE3X082")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongleless";
                    }
                    else if (product.Name == "AE3X302")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless) with Chinese certificate";
                    }

                    // create Update Key flow --> Name = "AE3X851" ... Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongle
                    else if (product.Name == "AE3X851")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongle";
                    }

                    // create Update Key flow with Chinese Certifications --> Name = "AE3X306" ...  Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless) with Chinese
                    else if (product.Name == "AE3X306")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless) with Chinese certificate";
                    }
                    else if (product.Name == "AE3X307")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan extension (Dongleless) with Chinese certificate";
                    }
                    else if (product.Name == "AE3X308")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan extension (Dongleless) with Chinese certificate";
                    }

                    // create Update Key flow --> Name = "AE3X701" or "AE3X071" ... Update License for SpectraMagic NX2 Pro (1 year extension) for dongle
                    else if (product.Name == "AE3X701" || product.Name == "AE3X071")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) for dongle";
                    }
                    // create Update Key flow --> Name = "AE3X751" ... Update License for SpectraMagic NX2 Lite (1 year extension) for dongle
                    else if (product.Name == "AE3X751")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) for dongle";
                    }

                    // create Update Key flow with Chinese Certifications --> Name = "AE3X801" or "AE3X081" ... Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongle
                    else if (product.Name == "AE3X801" || product.Name == "AE3X081")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongle";
                    }
                    // create Update Key flow with Chinese Certifications --> Name = "AE3X852" ... Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongleless
                    else if (product.Name == "AE3X852")
                    {
                        emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongleless";
                    }
                    // create Update Key flow --> Name = "AE3X158" ...  Update License for SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless)
                    else if (product.Name == "AE3X158")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless)";
                    }
                    // create Update Key flow with Chinese Certifications --> Name = "AE3X358" ... Update License for SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless) with Chinese certificate
                    else if (product.Name == "AE3X358")
                    {
                        emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless) with Chinese certificate";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X702" ... Dummy Key to Extend SMP Pro 1 year plan from dongle based license
                    else if (product.Name == "Dummy_AE3X702")
                    {
                        emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Pro (1 year extension) for dongleless";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X752" ... Dummy Key to Extend SMP Lite 1 year plan from dongle based license
                    else if (product.Name == "Dummy_AE3X752")
                    {
                        emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Lite (1 year extension) for dongleless";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X102" ... Dummy Key to Upgrate from SMP Lite to Pro
                    else if (product.Name == "Dummy_AE3X102")
                    {
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless)";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X106" ... Dummy Key to extends 3month plan of SMP PRO
                    else if (product.Name == "Dummy_AE3X106")
                    {
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless)";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X158" ... Dummy Key to extends 1year plan of SMP Lite
                    else if (product.Name == "Dummy_AE3X158")
                    {
                        emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless)";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X701" ... Dummy Key to Extend SMP Pro 1 year plan from dongle based license with serial key
                    else if (product.Name == "Dummy_AE3X701")
                    {
                        emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Pro (1 year extension) for dongle";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X750" ... Dummy Key to Extend SMP Lite 1 year plan from dongle based license with serial key
                    else if (product.Name == "Dummy_AE3X750")
                    {
                        emsKeyInfo = "[Dummy]NX2 Lite 1 year free Update License for initial purchase dongle";
                    }
                    // create Update Key flow --> Name = "Dummy_AE3X751" ... Dummy Key to Extend SMP Lite 1 year plan from dongle based license with serial key
                    else if (product.Name == "Dummy_AE3X751")
                    {
                        emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Lite (1 year extension) for dongle";
                    }
                    else
                    {
                        // Any name not listed, including new-purchase product names, gives
                        // "Unknown Product" in update mode.
                        emsKeyInfo = "Unknown Product";
                    }
                }
                catch (NullReferenceException)
                {
                    emsKeyInfo = "Unknown Product";
                }
            }

            return emsKeyInfo;
        }
        /// <summary>
        /// get product name from product name about install
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public string TranslateInstalledProductName(string protectionKeyId, bool HL)
        {
            // Reopens the installed key by ID as a HaspProtectionKey of the type picked by HL and
            // labels it by product name. The SL branch looks only at the first product, while the
            // HL branch scans all of them. Unmatched names fall back to "Unknown License" in the
            // SL branch and "Unknown Product" in the HL branch.
            string emsKeyInfo = string.Empty;
            string keytype = string.Empty;
            if (HL)
            {
                keytype = "HASP_HL";
            }
            else
            {
                keytype = "HASP_SL_ADMIN_MODE";
            }
            var key = new HaspProtectionKey(protectionKeyId, keytype);
            if (HL == false) //search serial
            {
                // Only the first product's name is read, so the key is expected to hold at least
                // one product.
                string productName = key.products.FirstOrDefault().Name;
                if (productName == "AE3X101" || productName == "AE3X011")
                {
                    // Matches are exact and case-sensitive, checked top to bottom; paired names
                    // such as AE3X101 and AE3X011 share a label.
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates";

                }
                else if (productName == "AE3X151")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates";

                }
                else if (productName == "AE3X102")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless)";

                }
                else if (productName == "AE3X103")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless)";

                }
                else if (productName == "AE3X104")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan (Dongleless)";

                }
                else if (productName == "AE3X105")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan (Dongleless)";
                }
                else if (productName == "AE3X155")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless)";
                }
                else if (productName == "AE3X106")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless)";
                }
                else if (productName == "AE3X107")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan extension (Dongleless)";
                }
                else if (productName == "AE3X108")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan extension (Dongleless)";
                }
                else if (productName == "AE3X158")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless)";
                }
                else if (productName == "AE3X301" || productName == "AE3X031")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates and Chinese certificate";
                }
                else if (productName == "AE3X351")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates and Chinese certificate";
                }
                else if (productName == "AE3X302")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X303")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X304")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X305")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan (Dongleless) with Chinese certificate";
                }
                else if (productName == "AE3X355")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X306")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X307")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 6 Months Plan extension (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X308")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Pro 1 Year Plan extension (Dongleless) with Chinese certificate";

                }
                else if (productName == "AE3X358")
                {
                    emsKeyInfo = "Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless) with Chinese certificate";
                }
                else if (productName == "AE3X702" || productName == "AE3X072")
                {
                    // From here on, the SL names label update licenses; the pairs again follow the
                    // pattern 70x/07x for Pro and 75x for Lite.
                    emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) for dongleless";

                }
                else if (productName == "AE3X752")
                {
                    emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) for dongleless";

                }
                else if (productName == "AE3X704" || productName == "AE3X074")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) for dongleless";

                }
                else if (productName == "AE3X754")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) for dongleless";

                }
                else if (productName == "AE3X706" || productName == "AE3X076")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) for dongleless";

                }
                else if (productName == "AE3X756")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) for dongleless";

                }
                else if (productName == "AE3X708" || productName == "AE3X078")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) for dongleless";

                }
                else if (productName == "AE3X758")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) for dongleless";

                }
                else if (productName == "AE3X710" || productName == "AE3X080")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) for dongleless";

                }
                else if (productName == "AE3X760")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) for dongleless";

                }
                else if (productName == "AE3X802" || productName == "AE3X082")
                {
                    emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X852")
                {
                    emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongleless";
                }
                else if (productName == "AE3X804" || productName == "AE3X084")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X854")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X806" || productName == "AE3X086")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X856")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X808" || productName == "AE3X088")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X858")
                {
                    emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X810" || productName == "AE3X090")
                {
                    emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) with Chinese certificate for dongleless";

                }
                else if (productName == "AE3X860")
                {
                    emsKeyInfo = "NX2 Lite Update License(Version up more than 0.4) with Chinese certificate for dongleless";

                }
                // Dummy Keyfile
                else if (productName == "Dummy_AE3X101")
                {
                    // Each Dummy_ name maps to the "[Dummy]"-prefixed form of the label its name
                    // without the prefix gets above.
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro Perpetual License (Dongleless) with 1 year free updates";

                }
                else if (productName == "Dummy_AE3X151")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite Perpetual License (Dongleless) with 1 year free updates";

                }
                else if (productName == "Dummy_AE3X103")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro 3 Months Plan (Dongleless)";

                }
                else if (productName == "Dummy_AE3X155")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite 1 Year Plan (Dongleless)";

                }
                else if (productName == "Dummy_AE3X702")
                {
                    emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Pro (1 year extension) for dongleless";

                }
                else if (productName == "Dummy_AE3X752")
                {
                    emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Lite (1 year extension) for dongleless";

                }
                else if (productName == "Dummy_AE3X102")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Upgrade from Lite to Pro (Dongleless)";

                }
                else if (productName == "Dummy_AE3X106")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Pro 3 Months Plan extension (Dongleless)";

                }
                else if (productName == "Dummy_AE3X158")
                {
                    emsKeyInfo = "[Dummy]Color Data Software SpectraMagic NX2 Lite 1 Year Plan extension (Dongleless)";
                }
                else
                {
                    emsKeyInfo = "Unknown License";
                }

            }
            else //search normal
                 // not consider chinese certification lock here. because if dongle based license issued, it's not required even if user lives in china.(confirmed 2020/6/22)
            {
                foreach (SentinelProduct product in key.products)
                {
                    // Every product other than 6200 and 6201 overwrites emsKeyInfo, and the loop
                    // does not stop at a match, so the result is the label of the last such
                    // product. A key holding only 6200/6201 products returns an empty string.
                    // Example: products 6200 and then AE3X701 give the Pro 1 year extension for
                    // dongle label.
                    if (product.ID != 6200 && product.ID != 6201)
                    {
                        if (product.Name == "AE3X700" || product.Name == "AE3X070")
                        {
                            // Each Pro name has two spellings (70x and 07x) mapped to one label,
                            // as in the SL branch.
                            emsKeyInfo = "NX2 Pro 1 year free Update License for initial purchase dongle";

                        }
                        else if (product.Name == "AE3X750")
                        {
                            emsKeyInfo = "NX2 Lite 1 year free Update License for initial purchase dongle";
                        }
                        else if (product.Name == "AE3X701" || product.Name == "AE3X071")
                        {
                            emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) for dongle";

                        }
                        else if (product.Name == "AE3X751")
                        {
                            emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) for dongle";
                        }
                        else if (product.Name == "AE3X703" || product.Name == "AE3X073")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) for dongle";

                        }
                        else if (product.Name == "AE3X753")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) for dongle";

                        }
                        else if (product.Name == "AE3X705" || product.Name == "AE3X075")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) for dongle";

                        }
                        else if (product.Name == "AE3X755")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) for dongle";

                        }
                        else if (product.Name == "AE3X707" || product.Name == "AE3X077")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) for dongle";

                        }
                        else if (product.Name == "AE3X757")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) for dongle";

                        }
                        else if (product.Name == "AE3X709" || product.Name == "AE3X079")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) for dongle";

                        }
                        else if (product.Name == "AE3X759")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) for dongle";

                        }
                        else if (product.Name == "AE3X801" || product.Name == "AE3X081")
                        {
                            emsKeyInfo = "Update License for SpectraMagic NX2 Pro (1 year extension) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X851")
                        {
                            emsKeyInfo = "Update License for SpectraMagic NX2 Lite (1 year extension) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X803" || product.Name == "AE3X083")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.1 or less) with Chinese certificate for dongle";
                        }
                        else if (product.Name == "AE3X853")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.1 or less) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X805" || product.Name == "AE3X085")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.2 or less) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X855")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.2 or less) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X807" || product.Name == "AE3X087")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up 0.3 or less) with Chinese certificate for dongle";

                        }
                        else if (product.Name == "AE3X857")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up 0.3 or less) with Chinese certificate for dongle";
                        }
                        else if (product.Name == "AE3X809" || product.Name == "AE3X089")
                        {
                            emsKeyInfo = "NX2 Pro Update License (Version up more than 0.4) with Chinese certificate for dongle";
                        }
                        else if (product.Name == "AE3X859")
                        {
                            emsKeyInfo = "NX2 Lite Update License (Version up more than 0.4) with Chinese certificate for dongle";
                        }
                        // Dummy Key
                        else if (product.Name == "Dummy_AE3X700")
                        {
                            emsKeyInfo = "[Dummy]NX2 Pro 1 year free Update License for initial purchase dongle";

                        }
                        else if (product.Name == "Dummy_AE3X750")
                        {
                            emsKeyInfo = "[Dummy]NX2 Lite 1 year free Update License for initial purchase dongle";

                        }
                        else if (product.Name == "Dummy_AE3X701")
                        {
                            emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Pro (1 year extension) for dongle";

                        }
                        else if (product.Name == "Dummy_AE3X751")
                        {
                            emsKeyInfo = "[Dummy]Update License for SpectraMagic NX2 Lite (1 year extension) for dongle";
                        }
                        else
                        {
                            emsKeyInfo = "Unknown Product";
                        }
                    }
                }
            }

            return emsKeyInfo;
        }
        /// <summary>
        /// FEATURE_CODEの数値とその翻訳を返すメソッド
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public string TranslateFeatureName(int featureID)
        {
            string emsFeatureInfo = string.Empty;
            // Maps feature IDs to tier or maintenance labels. Each tier code checked in
            // InitializeImpl has its maintenance code here under the same tier, for example 6125
            // with 6025. Unlisted IDs, 6300 among them, give "Unknown License".
            switch (featureID)
            {
                case 6100:
                case 6120:
                case 6125:
                case 6126:
                case 6200:
                    emsFeatureInfo = "QC (PRO)";
                    break;
                case 6101:
                case 6121:
                case 6201:
                    emsFeatureInfo = "QC (LITE)";
                    break;
                
                case 6010:
                case 6020:
                case 6025:
                case 6026:
                case 6000:
                emsFeatureInfo = "Support & Maintenance (PRO)";
                break;
                case 6011:
                case 6021:
                case 6001:
                emsFeatureInfo = "Support & Maintenance (LITE)";
                break;
                
                
                // Dummy feature IDs get the same labels with a "[Dummy]" prefix. Product and
                // feature IDs share a number range: 6902 is a dummy maintenance feature here but a
                // dummy product in TranslateNewProductName.
                case 6900:
                case 6901:
                    emsFeatureInfo = "[Dummy]QC (PRO)";
                    break;
                case 6905:
                case 6906:
                    emsFeatureInfo = "[Dummy]QC (LITE)";
                    break;
                case 6907:
                case 6902:
                case 6908:
                    emsFeatureInfo = "[Dummy]Support & Maintenance (PRO)";
                    break;
                case 6911:
                case 6912:
                case 6913:
                    emsFeatureInfo = "[Dummy]Support & Maintenance (LITE)";
                    break;
                default:
                    emsFeatureInfo = "Unknown License";
                    break;
            }

            return emsFeatureInfo;
        }

        /// <summary>
        /// Opens an EMS customer session on EmsHostName with the raw key bytes; callers in this
        /// class pass the product key as UTF-8.
        /// </summary>
        public SentinelEmsService EmsCustomerLogin(byte[] key)
        {
            return SentinelEmsService.CustomerLogin(EmsHostName, key);
        }

        /// <summary>
        /// ライセンス状態を更新する。
        /// </summary>
        public void UpdateState()
        {
            // Re-runs the full probe on the static instance, so ProductState and MaintenanceState
            // reflect keys added or removed since Initialize. Initialize must have run first.
            _welrevelLicenseService.InitializeImpl();
        }
        /// <summary>
        /// featureIdと、文字列を引数として受け取り、ライセンスハードに記録する。
        /// </summary>
        /// <param name="featureID"></param>
        /// <param name="content"></param>
        public void WriteToMemory(int featureID, string content)
        {
            bool isMaintenanceFeature = false;
            // 6200, 6201, 6000 and 6001 are passed to HaspRuntime with the maintenance flag set.
            // ReadMemory computes the flag from the same four IDs; keep both lists identical so a
            // feature is written and read with the same flag.
            if (featureID == 6200 || featureID == 6201 || featureID == 6000 || featureID == 6001)
            {
                isMaintenanceFeature = true;
            }
            // The flag and the feature ID are passed through unchanged; what is stored is up to
            // HaspRuntime.
            HaspRuntime.WriteToMemory(featureID, content, isMaintenanceFeature);
        }

        /// <summary>
        /// featureIdを引数として受け取り、ライセンスハードに記録された文字列を返す。
        /// </summary>
        /// <param name="featureID"></param>
        /// <returns></returns>
        public string ReadMemory(int featureID)
        {
            bool isMaintenanceFeature = false;
            if (featureID == 6200 || featureID == 6201 || featureID == 6000 || featureID == 6001)
            {
                isMaintenanceFeature = true;
            }
            // Returns whatever HaspRuntime reads for the feature under the same flag rule as
            // WriteToMemory.
            return HaspRuntime.ReadMemory(featureID, isMaintenanceFeature);

        }

        /// <summary>
        /// Set by Feature2ProductState during InitializeImpl. CheckValidLicense, ActivationChecker
        /// and the alignment helpers read it.
        /// </summary>
        public WelrevelProductState ProductState { get; private set; }
        /// <summary>
        /// Set to UpToDate, Expired or Undefined by InitializeImpl and
        /// UpdateMaintenanceStateFromDecidedFeature; it keeps its default until detection runs.
        /// </summary>
        public WelrevelMaintenanceState MaintenanceState { get; private set; }


        /// <summary>
        /// Scans every product of every installed key for features whose ID is a MAINTENANCE_CODE
        /// member. It returns the term of the last non-perpetual one met in iteration order,
        /// without comparing the terms with each other. Perpetual maintenance terms are ignored,
        /// and when none qualify the fixed default date is returned.
        /// </summary>
        public DateTime GetMaintenanceFeatureLicenseTerm()
        {
            var defaultDate = new DateTime(1970, 1, 1);
            DateTime foundMaintenance = defaultDate;
            DateTime maxDate = new DateTime(2500, 12, 31);
            foreach (HaspProtectionKey key in HaspRuntime.Keys())
            {
                foreach (SentinelProduct product in key.products)
                {
                    foreach (SentinelFeature feature in product.Features)
                    {
                        if (IsMaintenanceCode(feature.ID))
                        {
                            // DateTime.Equals compares ticks, so the perpetual marker matches
                            // whatever Kind the stored term has.
                            if (!feature.LicenseTerm.Equals(maxDate))
                            {
                                foundMaintenance = feature.LicenseTerm;
                            }

                        }
                    }
                }
            }
            // With features on several keys, the key order of HaspRuntime.Keys decides which term
            // wins.
            return foundMaintenance;
        }

        /// <summary>
        /// True when the ID equals the value of a declared MAINTENANCE_CODE member, so adding a
        /// maintenance code means adding an enum member.
        /// </summary>
        private bool IsMaintenanceCode(int featureId)
        {
            return Enum.IsDefined(typeof(MAINTENANCE_CODE), featureId);
        }

        /// <summary>
        /// Fetches the key's products from the EMS service and returns true at the first product
        /// whose ID is in the dongle list: the IDs whose labels in TranslateNewProductName mention
        /// a dongle, dummy ones included. An empty product list returns false.
        /// </summary>
        public bool IsHLKey(SentinelEmsService service, string productKey)
        {
            
            var products = service.FetchProductInfo(Encoding.UTF8.GetBytes(productKey));
            foreach (SentinelProduct product in products)
            {
                if (product.ID == 6200 
                    || product.ID == 6201 
                    || product.ID == 6084 
                    || product.ID == 6085
                    || product.ID == 6072
                    || product.ID == 6042
                    || product.ID == 6073
                    || product.ID == 6074
                    || product.ID == 6048
                    || product.ID == 6076
                    || product.ID == 6052
                    || product.ID == 6078
                    || product.ID == 6056
                    || product.ID == 6058
                    || product.ID == 6060
                    || product.ID == 6062
                    || product.ID == 6064
                    || product.ID == 6066
                    || product.ID == 6068
                    || product.ID == 6070
                    || product.ID == 6502
                    || product.ID == 6503
                    || product.ID == 6505
                    || product.ID == 6507
                    || product.ID == 6509
                    || product.ID == 6511
                    || product.ID == 6513
                    || product.ID == 6515
                    || product.ID == 6517
                    || product.ID == 6948
                    || product.ID == 6915)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes a product ID, not a feature ID: the list equals the Months/Year Plan IDs of
        /// TranslateNewProductName's new branch. 6026 is also a maintenance feature ID in
        /// TranslateFeatureName, so the caller must pass the product's own ID.
        /// </summary>
        public bool IsTimebasedLicense(int id)
        {
            if (id == 6081
                || id == 6026
                || id == 6027
                || id == 6090

                || id == 6028
                || id == 6029
                || id == 6032
                || id == 6033
                || id == 6949
                || id == 6950
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Checks an installed tier feature: 6120, 6125 and 6126 (Pro) and 6121 (Lite) per
        /// Feature2ProductState, plus the dummy IDs 6901 and 6906. 6100, 6101, 6200 and 6201 count
        /// as not time-based.
        /// </summary>
        public bool IsTimebasedFeature(int id)
        {
            if (id == 6120
                || id == 6125
                || id == 6126
                || id == 6121
                || id == 6901
                || id == 6906
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads hostname/emshostname from hostName.xml in the executing assembly's directory and
        /// accepts it only if it equals one of two known hosts. A missing file or any other value
        /// gives the built-in default host.
        /// </summary>
        public static string GetEmsHostname()
        {
            var xmlPath = @"/hostName.xml";
            // The file name is appended with a forward slash to the string form of the assembly's
            // parent directory.
            string config = Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + xmlPath;

            string emsUrl = "https://ems.example";

            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(config);
            }
            catch (FileNotFoundException)
            {
                return emsUrl;
            }

            // Only the first matching node is read; further emshostname elements are ignored.
            XmlNodeList nodeList = doc.SelectNodes("hostname/emshostname");

            // Only the listed hosts are honoured, so the XML can switch between the known hosts
            // but cannot point anywhere else.
            if (nodeList[0].InnerText == emsUrl
                || nodeList[0].InnerText == "https://ems-dev.example"
                )
            {
                return nodeList[0].InnerText;
            }
            else
            {
                return emsUrl;
            }
        }

        /// <summary>
        /// Same pattern as GetEmsHostname for hostname/lmshostname, with its own default and
        /// alternative host. Here a malformed file also falls back to the default.
        /// </summary>
        public static string GetLmsHostname()
        {
            var xmlPath = @"/hostName.xml";
            string config = Directory.GetParent(Assembly.GetExecutingAssembly().Location)?.ToString() + xmlPath;

            string lmsUrl = "https://lms.example";

            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(config);
            }
            catch (XmlException)
            {
                return lmsUrl;
            }
            catch (FileNotFoundException)
            {
                return lmsUrl;
            }

            // The first lmshostname node decides; its text must match one of the two accepted
            // hosts exactly, including scheme and case.
            XmlNodeList nodeList = doc.SelectNodes("hostname/lmshostname");
            if (nodeList[0].InnerText == lmsUrl
                || nodeList[0].InnerText == "https://lms-preview.example"
                )
            {
                return nodeList[0].InnerText;
            }
            else
            {
                return lmsUrl;
            }
        }

        /// <summary>
        /// Decides whether a product may be activated. Updates pass on HL and, on SL, unless
        /// IsDowngrade returns false. New HL products need CheckExistSMP and a maintenance feature
        /// matching the tier; new SL products go through ActivationCheckerForNewSL. Example: a new
        /// HL product with a 6000 feature while ProductState is WelrevelPro, and not a repeat of
        /// 6084/6085/6502, returns true.
        /// </summary>
        public bool ActivationChecker(bool newOrupdate, bool HLorSL, SentinelProduct product)
        {
            // The test is numeric, so any product ID at or above 6901 skips all rules, not just
            // the dummy IDs listed elsewhere.
            if (product.ID >= 6901)//dummy either new or update
            {
                return true;
            }

            if (newOrupdate == false)//update
            {
                if (HLorSL)//HL
                {
                    return true;
                }
                else//SL
                {
                    // On SL, an update is refused only when it would bring the Lite feature onto a
                    // Pro installation.
                    return IsDowngrade(product);
                }
            }
            else//new
            {
                if (HLorSL)//HL
                {
                    // Both conditions must hold: the product is not a repeated first-year
                    // maintenance product already on an HL key, and its maintenance feature
                    // matches the current tier.
                    return CheckExistSMP(product.ID) && CheckSMPAlignmentHL(product);
                }
                else//SL
                {
                    // Argument order matters: the installed SL tier feature (0 when none), the new
                    // product's ID, its non-SMP feature ID, its SMP feature ID, then the current
                    // tier.
                    return ActivationCheckerForNewSL(GetInstalledFeatureIdForSL(),
                                                     product.ID, //productId of dongleless
                                                     SearchFeatureId(product),
                                                     SearchMaintenanceId(product),
                                                     ProductState);
                }
            }
        }

        /// <summary>
        /// With nothing installed, the product only needs both a tier feature and a maintenance
        /// feature. With a tier installed, only a spot maintenance license passes, and only when
        /// neither side is time-based and the maintenance ID matches the tier. Example: installed
        /// 6100 with product 6504, maintenance 6010 and WelrevelPro gives true; installed 6120
        /// gives false because it is time-based.
        /// </summary>
        public bool ActivationCheckerForNewSL(int installedFeatureId, int newProductId, int newFeatureId, int newMaintenanceId, WelrevelProductState productState)
        {
            if (installedFeatureId == 0)//no installed
            {
                // A first installation is judged only by the product's own contents, not by
                // ProductState.
                return CheckSetProduct(newFeatureId, newMaintenanceId);
            }
            else if (installedFeatureId != 0
                    && IsTimebasedFeature(installedFeatureId) == false //exclude Time based Pro/Lite feature
                    && IsTimebasedLicense(newProductId) == false //exclude Time based Pro/Lite license
                    && IsSpotLicense(newProductId)
                    && CheckSMPAlignmentSL(newMaintenanceId, productState))//spot smp
            {
                return true;
            }
            return false;
        }

        private bool CheckSMPAlignmentHL(SentinelProduct product)
        {
            foreach (var productFeature in product.Features)
            {
                // Requires 6000 for WelrevelPro or 6001 for WelrevelLite. SmpBundlePro,
                // InvalidProduct or an empty feature list give false.
                if ((ProductState == WelrevelProductState.WelrevelPro && productFeature.ID == 6000)
                   || (ProductState == WelrevelProductState.WelrevelLite && productFeature.ID == 6001))
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckExistSMP(int productId)
        {
            foreach (var key in HaspRuntime.Keys())
            {
                // Only keys whose keyType string equals "HASP-HL" are examined; products on other
                // keys never block.
                if (key.keyType == "HASP-HL")
                {
                    foreach (var p3 in key.products)
                    {
                        // Returns false only when productId is 6084, 6085 or 6502 and a product
                        // with that same ID is already on an HL key. Example: activating 6084
                        // while an HL key holds 6084 gives false, while activating 6072 always
                        // passes this check.
                        if ((p3.ID == 6084 ||
                            p3.ID == 6085 ||
                            p3.ID == 6502)  //for apply 1 year or more
                        &&
                            p3.ID == productId)
                        {
                            return false;
                        }
                    }
                }
            }
            // No blocking match on any key, so the product may proceed.
            return true;
        }

        private bool CheckSMPAlignmentSL(int newMaintenanceId, WelrevelProductState state)
        {
            if (state == WelrevelProductState.WelrevelPro)
            {
                // SL counterpart of CheckSMPAlignmentHL working on an ID: Pro needs 6010 and Lite
                // needs 6011, the maintenance codes InitializeImpl uses for 6100 and 6101. Any
                // other state fails.
                return newMaintenanceId == 6010;
            }
            else if (state == WelrevelProductState.WelrevelLite)
            {
                return newMaintenanceId == 6011;
            }
            return false;
        }

        private bool IsDowngrade(SentinelProduct product)
        {
            foreach (var productFeature in product.Features)
            {
                // Allow downgrade only pro to pro lite SPA-4003
                if (ProductState == WelrevelProductState.WelrevelPro && productFeature.ID == 6101)
                {
                    // Returning false here blocks the update; any other combination of tier and
                    // features returns true.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Zero is the "not found" value of SearchFeatureId and SearchMaintenanceId, so this passes
        /// only when the product has both a tier feature and an SMP-named feature.
        /// </summary>
        private bool CheckSetProduct(int featureId, int maintenanceId)
        {
            if (featureId != 0 && maintenanceId != 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts exactly the "Version up" update license product IDs labelled in
        /// TranslateNewProductName, for dongle and dongleless and with or without Chinese
        /// certificate. The first-year update IDs 6084, 6085 and 6502 are not included.
        /// </summary>
        private bool IsSpotLicense(int productId)
        {
            switch (productId)
            {
                //SMP related product only
                case 6042:
                case 6043:
                case 6045:
                case 6048:
                case 6049:
                case 6052:
                case 6053:
                case 6056:
                case 6057:
                case 6058:
                case 6059:
                case 6060:
                case 6061:
                case 6062:
                case 6064:
                case 6065:
                case 6066:
                case 6067:
                case 6068:
                case 6069:
                case 6070:
                case 6071:
                case 6072:
                case 6073:
                case 6074:
                case 6075:
                case 6076:
                case 6077:
                case 6078:
                case 6079:
                case 6086:
                case 6087:
                case 6503:
                case 6504:
                case 6505:
                case 6506:
                case 6507:
                case 6508:
                case 6509:
                case 6510:
                case 6511:
                case 6512:
                case 6513:
                case 6514:
                case 6515:
                case 6516:
                case 6517:
                case 6518:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Probes SL tier features in a fixed order, Pro codes before Lite, and returns the first
        /// that logs in, or 0 if none does. With both 6100 and 6101 present, 6100 is reported.
        /// Unlike tryLogin, it always uses HaspRuntime, so a DummyRuntime has no effect here.
        /// </summary>
        private int GetInstalledFeatureIdForSL()
        {
            if (CheckFeatureId(6100, HaspRuntime.HaspKeyType.SL))
            {
                return 6100;
            }
            else if (CheckFeatureId(6120, HaspRuntime.HaspKeyType.SL))
            {
                return 6120;
            }
            else if (CheckFeatureId(6125, HaspRuntime.HaspKeyType.SL))
            {
                return 6125;
            }
            else if (CheckFeatureId(6126, HaspRuntime.HaspKeyType.SL))
            {
                return 6126;
            }
            else if (CheckFeatureId(6101, HaspRuntime.HaspKeyType.SL))
            {
                return 6101;
            }
            else if (CheckFeatureId(6121, HaspRuntime.HaspKeyType.SL))
            {
                return 6121;
            }
            else
            {
                return 0;//no installed product
            }
        }

        private bool CheckFeatureId(int featureID, HaspRuntime.HaspKeyType keytype)
        {
            bool foundflag = false;
            // A non-null session means the feature is usable; it is logged out right away, so the
            // probe leaves no session open.
            var session = HaspRuntime.Login(featureID, keytype);
            if (session != null)
            {
                foundflag = true;
                HaspRuntime.Logout(session);
            }
            return foundflag;
        }

        private int SearchFeatureId(SentinelProduct product)
        {
            int featureId = 0;
            foreach (var feature in product.Features)
            {
                // Returns the ID of the last feature whose Name lacks "SMP" (case-sensitive), or 0
                // when the list is empty or all names contain it. Example: features 6100 named "A"
                // and 6010 named "SMP A" give 6100 here and 6010 from SearchMaintenanceId.
                if (!feature.Name.Contains("SMP"))//not contain SMP--> Pro/Lite
                {
                    featureId = feature.ID;
                }
            }
            return featureId;
        }

        private int SearchMaintenanceId(SentinelProduct product)
        {
            int maintenanceId = 0;
            foreach (var feature in product.Features)
            {
                // Mirror of SearchFeatureId: the last feature whose Name contains "SMP", or 0.
                // Together the two split a product's features into tier and maintenance.
                if (feature.Name.Contains("SMP"))//contain SMP--> maintenance
                {
                    maintenanceId = feature.ID;
                }
            }
            return maintenanceId;
        }

        /// <summary>
        /// Any of the three usable tiers counts, including SmpBundlePro set through the 6300 path;
        /// InvalidProduct returns false.
        /// </summary>
        public bool CheckValidLicense()
        {
            if (ProductState == WelrevelProductState.WelrevelPro ||
                ProductState == WelrevelProductState.WelrevelLite ||
                ProductState == WelrevelProductState.SmpBundlePro)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Substitute login source for tryLogin: a null return means the login failed, and any
        /// non-null HaspSession means success.
        /// </summary>
        public interface DummyRuntime
        {
            HaspSession Login(int featureCode, HaspRuntime.HaspKeyType keyType);
        }
    }
}
