/*
 * Backs a version-and-license screen. It shows the product version reformatted from the assembly's
 * file version, the license state as a resource key and, for trial licenses only, the trial end
 * date. Its commands start the activation wizard, launch a separate license-transfer program, and
 * open the third-party license folder or the EULA PDF for the chosen language. The license service
 * is set up once in the constructor, and state and term are read then and again after activation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Contexts;
using System.Security.Policy;
using System.Windows;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.Licensing;
using Prism.Commands;
using Prism.Mvvm;


namespace DradeVio.NewCMSA.WPF
{
    public class VersionInfoViewModel : BindableBase
    {
        public VersionInfoViewModel(LanguageSettingEnum language)
        {
            // All four commands report themselves as always executable.
            ActivateCommand = new DelegateCommand(Activate, () => true);
            TransferCommand = new DelegateCommand(Transfer, () => true);
            ShowOSSCommand = new DelegateCommand(ShowOss, () => true);
            ShowEULACommand = new DelegateCommand(ShowEula, () => true);

            // The service must exist before the two lookups below, since both read its product
            // state.
            _licenseService = CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname(), null);
            _licenseState = GetLicenseState();
            _licenseTerm = GetLicenseTerm();
            _languageSetting = language;
        }

        public string VersionInfo => GetProductVersion();

        public string LicenseState 
        {
            get => _licenseState;
            set
            {
                // SetProperty stores the value and raises PropertyChanged only when it differs, so
                // bound text refreshes after Activate.
                SetProperty(ref _licenseState, value);
            } 
        }

        public string LicenseTerm 
        {
            get => _licenseTerm;
            set
            {
                SetProperty(ref _licenseTerm, value);
            } 
        }


        public ICommand ActivateCommand { get; }
        public ICommand TransferCommand { get; }
        public ICommand CloseCommand { get; }
        public ICommand ShowOSSCommand { get; }
        public ICommand ShowEULACommand { get; }


        public void Activate()
        {
            var dialog = new CMSALicenseActivationWizard();
            // The wizard's result is ignored. State and term are re-read in every case, so the
            // screen shows whatever the service now reports.
            var ret = dialog.ShowDialog();
            LicenseState = GetLicenseState();
            LicenseTerm = GetLicenseTerm();
        }

        public void Transfer()
        {
            
            var currentprocessFolder = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            // The tool is expected beside the running assembly. If it is missing, an error message
            // is shown instead.
            var appool =  $@"{currentprocessFolder}\CMSALicenseTransferTool.exe";

            if (File.Exists(appool))
            {
                var proc = new Process();
                // パス
                proc.StartInfo.FileName = appool;
                // シェルからの起動を許可するかどうかを決める
                proc.StartInfo.UseShellExecute = true;

                try
                {
                    // License sessions are released before the tool starts, and WaitForExit blocks
                    // this call until the tool closes. A Win32Exception from starting it is
                    // swallowed.
                    _licenseService.DisposeAllHaspSession();
                    proc.Start();
                    proc.WaitForExit();
                }
                catch (Win32Exception)
                {
                }
            }
            else
            {
                MessageWindowFactory.ShowErrorMessage(
                "IDS_LICENSE_TRANSFER_APP_NOTFOUND_ERROR",
                Application.Current.MainWindow,
                "IDS_COMMON_ERROR");
            }
        }

        /// <summary>
        /// Maps a language code to the EULA PDF name, which is looked up inside the EULA folder
        /// next to the assembly.
        /// </summary>
        static readonly Dictionary<string, string> _languageToEulaFileNameTable = new Dictionary<string, string>{
            { "en-US", "EULA_en.pdf" },
            { "ja-JP", "EULA_ja.pdf" },
            { "zh-CN", "EULA_zh-CN.pdf" },
            { "zh-TW", "EULA_zh-TW.pdf" },
            { "ko-KR", "EULA_ko.pdf" },
        };


        void ShowOss()
        {
            var ossFolderName = @"\OSS_License";
            var currentprocessFolder = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            var ossFolderPath = $@"{currentprocessFolder}{ossFolderName}";
            
            if (System.IO.Directory.Exists(ossFolderPath))
            {
                // Passing a folder path to Process.Start lets the shell open the folder.
                Process.Start(ossFolderPath);
            }
            else
            {
                MessageWindowFactory.ShowErrorMessage(
                "IDS_LICENSE_AND_INFO_FOLDER_NOTFOUND_ERROR",
                Application.Current.MainWindow,
                "IDS_COMMON_ERROR");
            }
        }
        void ShowEula()
        {
            // The language code is used directly as a key, so a code not in the table throws
            // KeyNotFoundException here.
            var eulaName = "EULA\\" + _languageToEulaFileNameTable[_languageSetting.ToLanguageCode()];
            
            var currentprocessFolder = Directory.GetParent(Assembly.GetExecutingAssembly().Location);
            var eulaPath = $@"{currentprocessFolder}\{eulaName}";

            if (File.Exists(eulaPath))
            {
                var proc = new Process();
                proc.StartInfo.FileName = eulaPath;
                proc.StartInfo.UseShellExecute = true;
                proc.Start();
            }
            else
            {
                MessageWindowFactory.ShowErrorMessage(
                "IDS_LICENSE_AND_INFO_FILE_NOTFOUND_ERROR",
                Application.Current.MainWindow,
                "IDS_COMMON_ERROR");
            }
        }

        public string GetProductVersion()
        {
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();

            FileVersionInfo info =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
            // ProductVersion comes from the file's version resource, not from the assembly
            // version.
            return ConvertVersionInfoForRALLELOR(info.ProductVersion);
        }

        private string ConvertVersionInfoForRALLELOR(string win_version)
        {
            try
            {
                string conv_version = string.Empty;

                string[] conv_version_elements = win_version.Split('.');

                //先頭から「メジャー」「マイナー」「ビルド番号」として扱う
                conv_version = conv_version + conv_version_elements[0] + ".";
                conv_version = conv_version + conv_version_elements[1] + conv_version_elements[2] + ".";
                conv_version += conv_version_elements[3].PadLeft(4, '0');
                return conv_version;
            }
            catch (Exception e)
            {
                TheLogger.Error(e.Message);
                return win_version;
            }
        }

        #region Private

        /// <summary>
        /// Returns a resource key, not display text: one key for ENABLE, one for TRIAL, and the
        /// disabled key for every other state.
        /// </summary>
        public string GetLicenseState() 
        {
            var licenseStateString = string.Empty;
            switch(_licenseService.ProductState)
            {   
                // 有効
                case NewCMSA_ProductState.ENABLE:
                    licenseStateString = "IDS_CMSA_WPF_VERSION_VIEW_LICENSE_STATE_ENABLED";
                    break;
                // トライアル
                case NewCMSA_ProductState.TRIAL:
                    licenseStateString = "IDS_CMSA_WPF_VERSION_VIEW_LICENSE_STATE_TRIAL";
                    break;
                // 無効
                default:
                    licenseStateString = "IDS_CMSA_WPF_VERSION_VIEW_LICENSE_STATE_DISABLE";
                    break;
            }
            return licenseStateString;
        }

        private string GetLicenseTerm() 
        {
            string licenseTerm = string.Empty;

            // トライアルじゃなければなにも返さない
            if(_licenseService.ProductState != NewCMSA_ProductState.TRIAL)
            {
                return licenseTerm;
            }

            // Only trial licenses get a term. The trial end date is formatted as a short date in
            // the current culture.
            licenseTerm = _licenseService.GetTrialLicenseTerm().ToShortDateString().ToString();
            return licenseTerm;
        }
        #endregion

        private CMSALicenseService _licenseService;
        private string _language;
        private string _licenseState;
        private string _licenseTerm;
        private LanguageSettingEnum _languageSetting;
        

    }
}
