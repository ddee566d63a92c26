using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Gui.Licensing;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;

namespace DradeVio.NewCMSA.Licensing
{
    /// <summary>
    /// The licence of the program: the product state found on the protection keys (the ENABLE feature,
    /// else the TRIAL one, else none) and the key information the licence windows show. One instance per
    /// process, made by Initialize; it starts DISABLE, so a key that can't be reached leaves it unlicensed.
    /// </summary>
    public class CMSALicenseService
    {
        private static CMSALicenseService _cmsaLicenseService;

        private readonly WelrevelLicenseService.DummyRuntime _dummyRuntime;

        private CMSALicenseService(string emshostname, string lmshostname, WelrevelLicenseService.DummyRuntime dummy)
        {
            EmsHostName = emshostname;
            LmsHostName = lmshostname;
            _dummyRuntime = dummy;
            HaspRuntime = HaspRuntime.GetInstance();
        }

        public HaspRuntime HaspRuntime { get; }
        public string EmsHostName { get; }
        public string LmsHostName { get; }

        public NewCMSA_ProductState ProductState { get; private set; } = NewCMSA_ProductState.DISABLE;

        /// <summary>
        /// Makes the instance and reads the product state on the first call; later calls return it unchanged.
        /// </summary>
        public static CMSALicenseService Initialize(string emshostname, string lmshostname, WelrevelLicenseService.DummyRuntime dummy = null)
        {
            if (_cmsaLicenseService == null)
            {
                var service = new CMSALicenseService(emshostname, lmshostname, dummy);
                service.UpdateState();
                _cmsaLicenseService = service;
            }
            return _cmsaLicenseService;
        }

        /// <summary>
        /// The instance Initialize made; throws until then.
        /// </summary>
        public static CMSALicenseService GetInstance()
        {
            if (_cmsaLicenseService == null)
            {
                throw new WelrevelLicenseException();
            }
            return _cmsaLicenseService;
        }

        public static string GetEmsHostname()
        {
            return WelrevelLicenseService.GetEmsHostname();
        }

        public static string GetLmsHostname()
        {
            return WelrevelLicenseService.GetLmsHostname();
        }

        /// <summary>
        /// Reads the product state again from the keys.
        /// </summary>
        public void UpdateState()
        {
            if (tryLogin((int)NewCMSA_FEATURE_CODE.ENABLE))
            {
                ProductState = NewCMSA_ProductState.ENABLE;
            }
            else if (tryLogin((int)NewCMSA_FEATURE_CODE.TRIAL))
            {
                ProductState = NewCMSA_ProductState.TRIAL;
            }
            else
            {
                ProductState = NewCMSA_ProductState.DISABLE;
            }
        }

        /// <summary>
        /// Tries the feature on a dongle, then as a software licence.
        /// </summary>
        private bool tryLogin(int featureCode)
        {
            foreach (var keyType in new[] { HaspRuntime.HaspKeyType.HASP_HL, HaspRuntime.HaspKeyType.HASP_SL })
            {
                bool found = _dummyRuntime == null
                    ? HaspRuntime.CheckLogin(featureCode, keyType)
                    : _dummyRuntime.Login(featureCode, keyType) != null;
                if (found)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The protection keys with their trial products taken out; a key that held only a trial is left
        /// without products.
        /// </summary>
        public List<HaspProtectionKey> GetKeyInfoWithoutTrial()
        {
            List<HaspProtectionKey> keys = HaspRuntime.Keys();
            foreach (var key in keys)
            {
                key.products?.RemoveAll(p => p.ID == (int)NewCMSA_PRODUCT_CODE.TRIAL);
            }
            return keys;
        }

        /// <summary>
        /// The products and feature terms of the installed key with this ID; empty for an unknown ID.
        /// </summary>
        public string GetInstalledKeyInfo(string protectionKeyId)
        {
            string info = string.Empty;
            foreach (var key in HaspRuntime.Keys().Where(k => k.ID == protectionKeyId && k.products != null))
            {
                foreach (SentinelProduct product in key.products)
                {
                    info += product.Name + ":" + Environment.NewLine;
                    foreach (SentinelFeature feature in product.Features)
                    {
                        info += feature.Name + ": " + feature.LicenseTermConvert2LocalTime(false) + Environment.NewLine;
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// The latest term of the trial feature on the keys; DateTime.MinValue when there is none.
        /// </summary>
        public DateTime GetTrialLicenseTerm()
        {
            DateTime term = DateTime.MinValue;
            foreach (var key in HaspRuntime.Keys().Where(k => k.products != null))
            {
                foreach (var feature in key.products.SelectMany(p => p.Features))
                {
                    if (feature.ID == (int)NewCMSA_FEATURE_CODE.TRIAL && feature.LicenseTerm > term)
                    {
                        term = feature.LicenseTerm;
                    }
                }
            }
            return term;
        }

        /// <summary>
        /// Whether the last licence install finished.
        /// </summary>
        public bool GetLicenseInstallComplete()
        {
            return HaspRuntime.GetInstallComplete();
        }

        /// <summary>
        /// Logs out every open key session.
        /// </summary>
        public void DisposeAllHaspSession()
        {
            foreach (var session in HaspRuntime.Sessions.ToList())
            {
                HaspRuntime.Logout(session);
            }
        }
    }
}
