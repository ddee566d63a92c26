/*
 * Drives a WPF license activation wizard from one view model, whose CurrentViewModel property
 * names the page being shown. The constructor builds seven page view models, each wired to a
 * handler in this class, and Reset starts the wizard on the product-key page. The product-key
 * handler logs in to the Sentinel EMS service, checks user registration and the product, and then
 * picks the software, dongle or update confirmation page. Each confirmation handler logs in again,
 * builds a C2V, downloads a V2C and installs it. ProductKey and the proxy credentials are shared
 * by every step, and failures are logged and shown as error dialogs while the current page stays
 * put.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Input;

using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sentinel;

using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
	/// <summary>
	/// WelrevelLicenseActivationWizardの機能と表示を提供するクラスです。
	/// </summary>
	/// <remarks>
	/// WelrevelLicenseActivationWizardモデルクラスです。
	/// </remarks>
	public class WelrevelLicenseActivationWizardViewModel : BindableBase
	{
        #region Fields.

        // プロダクトキー, 初期値は空文字
        private string _productKey = string.Empty;

        // User Registration URL.
        private string _userRegistrationURL;

        // プロダクトの状態
		private string _productInfoBefore = string.Empty;

        // 切り替え後プロダクトの状態
        private string _productInfoAfter = string.Empty;

        // Proxyユーザー名
		private string _proxyUsername = string.Empty;

        // Proxyパスワード
        private string _proxyPassword = string.Empty;

        // 表示中のHathorLicenseActivationWizard
        private ActivationPageViewModel _currentViewModel;

        // windowのタイトル
        private string _WindowTitle = TheGlobalization.Default.T(StringId.Licensing.WELREVEL_INPUT_PRODUCT_KEY);

        // バージョン情報(文字列)
        private string _version = string.Empty;

        // ドングル(文字列)
        private ObservableCollection<WelrevelComboBoxItem<string>> _dongleKeys;

        // ドングル情報(文字列)
        private WelrevelComboBoxItem<string> _installDongleKey = new WelrevelComboBoxItem<string>(string.Empty, string.Empty);

        // キー情報入力ページ
        private ActivationPageViewModel _inputProductKeyPage;

        // ユーザー登録案内ビューモデル
        private ActivationPageViewModel _navigateUserRegistrationPage;

        // ソフト認証確認ページ
        private ActivationPageViewModel _softwareLicenseActivationConfirmPage;

        // ドングル認証確認ページ
        private ActivationPageViewModel _dongleLicenseActivationConfirmPage;

        // クラウドモデル変更確認ページ
        private ActivationPageViewModel _licenseUpdateConfirmPage;

        // 認証完了ページ
        private ActivationPageViewModel _activationCompletePage;

        // Proxy情報入力ページ
        private ActivationPageViewModel _inputProxyInfoPage;

        /// <summary>
        /// 詳細画面でのユーザー登録のためコマンド(テスト用)
        /// </summary>
        private ICommand _testCommand;

        // アップデート対象のドングル
        private readonly IReadOnlyCollection<string> _dongleToUpdate = new List<string>();

		#endregion
		#region Constractors, Destractors.
		/// <summary>
		/// WelrevelLicenseActivationWizardViewModelクラスのインスタンスを初期化します。
		/// </summary>
		public WelrevelLicenseActivationWizardViewModel()
		{
			// Each page view model pairs an ActivationPageID with the commands its buttons run;
			// next on the input page runs the full key check in OnNext_InputProductKeyPage.
			_inputProductKeyPage = new ActivationPageViewModel(
				id: ActivationPageID.InputProductKey,
				onNext: new DelegateCommand(() => OnNext_InputProductKeyPage()),
				onCancel: new DelegateCommand(() => OnCancel_General()));

			// Next on this page reruns the same key check as the input page, so once the user has
			// registered in the browser, pressing next moves on; the last command opens
			// UserRegistrationURL.
			_navigateUserRegistrationPage = new ActivationPageViewModel(
				ActivationPageID.NavigateUserRegistration,
				null,
				new DelegateCommand(() => OnNext_InputProductKeyPage()),
				new DelegateCommand(() => OnCancel_General()),
				null,
				null,
				new DelegateCommand(() => OnOpen_UserRegistrationURL())
				);

			// Shown for a new key that is not a dongle key; next downloads and installs a
			// fingerprint-based license.
			_softwareLicenseActivationConfirmPage = new ActivationPageViewModel(
				id: ActivationPageID.SoftwareLicenseActivationConfirm,
				onNext: new DelegateCommand(() => OnNext_SoftwareLicenseActivationConfirm()),
				onCancel: new DelegateCommand(() => OnCancel_General()));


			// Shown for a new dongle key once at least one installed HL dongle has been listed in
			// DongleKeys.
			_dongleLicenseActivationConfirmPage = new ActivationPageViewModel(
				id: ActivationPageID.DongleLicenseActivationConfirm,
				onNext: new DelegateCommand(() => OnNext_DongleLicenseActivationConfirm()),
				onCancel: new DelegateCommand(() => OnCancel_General()));


			// Shown when the key is not new, meaning an installed license is updated;
			// ProductInfoBefore and ProductInfoAfter are filled in before it appears.
			_licenseUpdateConfirmPage = new ActivationPageViewModel(
				id: ActivationPageID.LicenseUpdateConfirm,
				onNext: new DelegateCommand(() => OnNext_LicenseUpdateConfirm()),
				onCancel: new DelegateCommand(() => OnCancel_General())
				);

			// The completion page has only a finish command, which refreshes the service state and
			// ends the wizard.
			_activationCompletePage = new ActivationPageViewModel(
				id: ActivationPageID.ActivationComplete,
				onFinish: new DelegateCommand(() => OnFinish_ActivationComplete()));


			// Entered when the EMS login fails for want of a value; its next reruns the key check,
			// now with ProxyUsername and ProxyPassword filled in.
			_inputProxyInfoPage = new ActivationPageViewModel(
				id: ActivationPageID.InputProxyInfo,
				onNext: new DelegateCommand(() => OnNext_InputProductKeyPage()),
				onCancel: new DelegateCommand(() => OnCancel_General())
				);

            // Version is filled in only when GetInstance throws WelrevelLicenseException; when the
            // service already exists, the version text stays empty.
            try
			{
				var result = WelrevelLicenseService.GetInstance();
			}
			catch (WelrevelLicenseException welrevelLicenseException)
			{
				SetVersionInfo();
			}

			// The dongle list must exist before any key check runs, because the dongle branch adds
			// to it.
			_dongleKeys = new ObservableCollection<WelrevelComboBoxItem<string>>();

			// Reset clears the key and product texts and shows the input page, so the wizard
			// always opens on key entry.
			Reset();
		}

		#endregion
		/// <summary>
		/// 表示中のHathorLicenseActivationWizardを取得、設定します。
		/// </summary>
		public ActivationPageViewModel CurrentViewModel
		{
			get { return _currentViewModel; }
			private set
			{
				// Prism's BindableBase SetProperty raises PropertyChanged only when the value
				// differs, which is how the view learns to swap pages; null is what cancel and
				// finish set.
				SetProperty(ref _currentViewModel, value);
			}
		}

        /// <summary>
        /// 詳細画面でのユーザー登録のためコマンドを取得、設定します。(テストのみ)
        /// </summary>
        public ICommand TestCommand
		{
			get
			{
				return _testCommand;
			}
			set
			{
				_testCommand = value;
			}
		}

		#region プロパティ

		/// <summary>
		/// プロダクトキーを取得、設定します。
		/// </summary>
		public string ProductKey
		{
			get { return _productKey; }
			set
			{
				// Every later step re-encodes this string as UTF-8 bytes, so changing it after the
				// check makes the confirmation steps act on the new key.
				SetProperty(ref _productKey, value);
			}
		}

        /// <summary>
        /// User Registration URLを取得、設定します。
        /// </summary>
        public string UserRegistrationURL
		{
			get { return _userRegistrationURL; }
			private set
			{
				SetProperty(ref _userRegistrationURL, value);
			}
		}

        /// <summary>
        /// 変更前プロダクトの状態を取得、設定します。
        /// </summary>
        public string ProductInfoBefore
        {
            get { return _productInfoBefore; }
            private set
            {
                SetProperty(ref _productInfoBefore, value);
            }
        }

        /// <summary>
        /// 変更後プロダクトの状態を取得、設定します。
        /// </summary>
        public string ProductInfoAfter
		{
			get { return _productInfoAfter; }
			private set
			{
				SetProperty(ref _productInfoAfter, value);
			}
		}

		/// <summary>
		/// Proxyユーザー名を取得、設定します。
		/// </summary>
		public string ProxyUsername
		{
			get { return _proxyUsername; }
			set
			{
				// The proxy values are passed unchanged to every EMS login; they stay empty
				// strings unless the user fills in the proxy page.
				SetProperty(ref _proxyUsername, value);
			}
		}

		/// <summary>
		/// Proxyパスワードを取得、設定します。
		/// </summary>
		public string ProxyPassword
		{
			get { return _proxyPassword; }
			set
			{
				SetProperty(ref _proxyPassword, value);
			}
		}

        /// <summary>
        /// ウインドウタイトルを取得、設定します。
        /// </summary>
		public string WindowTitle
		{
			get { return _WindowTitle; }
			set
			{
				SetProperty(ref _WindowTitle, value);
			}
		}

        /// <summary>
        /// プロダクトキー管理のドングルを取得、設定します。
		/// </summary>
		public ObservableCollection<WelrevelComboBoxItem<string>> DongleKeys
		{
			get { return _dongleKeys; }
			private set
			{
				SetProperty(ref _dongleKeys, value);
			}
		}

        /// <summary>
        /// 選択したドングル情報を取得、設定します。
        /// </summary>
		public WelrevelComboBoxItem<string> InstallDongleKey
		{
			get { return _installDongleKey; }
			set
			{
				// Starts as an item with empty text and is set to the first HL dongle by the key
				// check; the user may then pick another entry from DongleKeys.
				SetProperty(ref _installDongleKey, value);
			}
		}

        /// <summary>
        /// バージョンを取得、設定します。
        /// </summary>
		public string Version
		{
			get { return _version; }
			private set
			{
				SetProperty(ref _version, value);
			}
		}

        /// <summary>
        /// アップデート対象のドングルを取得、設定します。
        /// </summary>
        public IReadOnlyCollection<string> DongleToUpdate => _dongleToUpdate;

        #endregion

        #region Commandハンドラ

        /// <summary>
        /// キー情報入力ページの「 承認 」ボタンを押した際の判断処理。
        /// </summary>
        /// <remarks>
        /// ユーザー登録状態を判断し、それぞれページに遷移します。
        /// ユーザー登録がまだの場合は、承認できないエラーメッセージを表示されます。
        /// </remarks>
        private void OnNext_InputProductKeyPage()
		{
			// All work runs inside one try, so each listed exception type ends as a logged error
			// dialog while the wizard stays on its current page.
			try
			{
				// WaitCursor is disposed when the using block ends, including on an early return
				// or a throw.
				using (new WaitCursor())
				{
					WelrevelLicenseService welrevelLicenseService;
					try
					{
						welrevelLicenseService = WelrevelLicenseService.GetInstance();
					}
					catch (WelrevelLicenseException welrevelLicenseException)
					{
						// If no instance exists yet, one is created from the configured EMS and
						// LMS host names with a null third argument, and the rest of the method
						// uses it.
						welrevelLicenseService = WelrevelLicenseService.Initialize(WelrevelLicenseService.GetEmsHostname(), WelrevelLicenseService.GetLmsHostname(), null);
					}

					SentinelEmsService onlineSentinel = null;
					try
					{
						// Logs in with the typed proxy credentials and no custom handler; failures
						// arrive wrapped in an AggregateException.
						onlineSentinel = SentinelEmsService.Login(welrevelLicenseService.EmsHostName, ProxyUsername, ProxyPassword, (HttpClientHandler)null);
					}
                    //プロキシ情報を入力するページに遷移
                    catch (AggregateException aggregateExceptions)
					{
						foreach (var ex in aggregateExceptions.InnerExceptions)
						{
							// An inner failure whose own inner exception text contains the
							// null-argument message is taken as a need for proxy details, so the
							// proxy page is shown instead of an error.
							if (ex.InnerException.ToString().Contains("Value cannot be null.\r\n"))
							{
								CurrentViewModel = _inputProxyInfoPage;
								return;
							}
						}
						// Any other login failure is rethrown as a network-disconnected error,
						// which the catch below reports.
						throw new SentinelEmsNetworkDisconnectedExeption();
					}

                    //ユーザー登録の状態を確認
                    KeyState keyState = QueryKeyState(onlineSentinel);

					// The URL is built before the registration check so the registration page's
					// open command has it; see ConvertKeyBlockForUserRegistration for the key
					// format this requires.
					UserRegistrationURL = GenerateURLforUserRegistration(ProductKey);

                    //ユーザー登録ページに遷移
                    if (keyState != KeyState.Enabled)
					{
						// Unregistered keys stop here, and no customer login or product lookup
						// happens until the user retries.
						CurrentViewModel = _navigateUserRegistrationPage;
						return;
					}

                    // エルセントラルのクラウドサービス.
					var sentinel2site = welrevelLicenseService.EmsCustomerLogin(System.Text.Encoding.UTF8.GetBytes(ProductKey), ProxyUsername, ProxyPassword);

                    //インストールしてあるドングル
                    IList<HaspProtectionKey> dongleInstalled = null;
					// Installed protection keys are read now but used only by the dongle branch.
					dongleInstalled = welrevelLicenseService.GetKeyInfo();

                    // ドングル認証の状態を確認.
                    bool isHLKey = welrevelLicenseService.IsHLKey(sentinel2site, ProductKey);

                    // A dongle product for which the service returns no HL key info cannot go on,
                    // so it is reported as a missing HL key before any further server calls.
                    if (isHLKey && string.IsNullOrEmpty(welrevelLicenseService.GetHLKeyInfo()))
					{
						throw new SentinelEmsNotFoundHLKeyException();
					}

                    //変更前後のクラウドモデルを比較
                    bool isNewLicenseKey = sentinel2site.QueryIfNewLicenseKey(System.Text.Encoding.UTF8.GetBytes(ProductKey));

					ProductInfoAfter = welrevelLicenseService.GetNewKeyInfo(sentinel2site, ProductKey);

					// FirstOrDefault yields null when no product comes back; product.ID then
					// throws NullReferenceException, which the catch below reports as the missing
					// HL key error.
					var product = sentinel2site.FetchProductInfo(System.Text.Encoding.UTF8.GetBytes(ProductKey)).FirstOrDefault();

					bool hasUpdateKeyForFeatureId = welrevelLicenseService.CheckExistSMP(product.ID);
					bool isSpotLicense = welrevelLicenseService.IsSpotLicense(product.ID);

                    // エルセントラルに保存されている製品情報をもとに、条件を満たすかどうかを確認します。
                    var disableReasonOrDefault = welrevelLicenseService.ActivationChecker(isNewLicenseKey, isHLKey, product, welrevelLicenseService.ProductState, welrevelLicenseService.FeatureId, hasUpdateKeyForFeatureId, isSpotLicense);

					// ActivationChecker returns the enum default when activation is allowed, and
					// any other value names the reason it is not.
					if (disableReasonOrDefault != default(ActivationDisableReason))
					{
						throw new SentinelActivationDisableException(disableReasonOrDefault);
					}

					// isNewLicenseKey and isHLKey pick the page: a new software key, a new dongle
					// key, or otherwise an update of an installed license.
					if (isNewLicenseKey && !isHLKey) //ソフトウェアライセンス
					{
						CurrentViewModel = _softwareLicenseActivationConfirmPage;
					}
					else if (isNewLicenseKey && isHLKey) //ドングルライセンス
					{
						foreach (HaspProtectionKey haspKey in dongleInstalled)
						{
							if (haspKey.keyType == "HL")
							{
								// Only protection keys whose keyType is "HL" are offered, and each
								// item uses the key ID as both its text and its value.
								DongleKeys.Add(new WelrevelComboBoxItem<string>(haspKey.ID, haspKey.ID));
							}
						}

						// First throws InvalidOperationException when no HL dongle was added, and
						// the catch below reports that as the missing HL key error.
						InstallDongleKey = DongleKeys.First();

                        CurrentViewModel = _dongleLicenseActivationConfirmPage;

					}
					else //アップデート
					{
						// The update page shows the installed license state for this key's update
						// key alongside ProductInfoAfter.
						ProductInfoBefore = welrevelLicenseService.GetInstalledKeyInfo(sentinel2site.GetUpdateKey(System.Text.Encoding.UTF8.GetBytes(ProductKey)), isHLKey);
						CurrentViewModel = _licenseUpdateConfirmPage;
                    }
                }
            }
			catch (SentinelEmsNetworkDisconnectedExeption ex)
			{
				// Each handler logs the full exception and shows its errorMessage with the main
				// window as owner; CurrentViewModel is left unchanged so the user can correct the
				// input and retry.
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsProductKeyInvaridException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelInvalidNumProductFound ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsActivationNumberInsuffucientException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsOtherException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelNoUpdateKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (NullReferenceException ex)
			{
				// Null references here are reported as the missing HL key error, and the logged
				// text is that of the new exception rather than the caught one.
				var exception = new SentinelEmsNotFoundHLKeyException();
				TheLogger.Error(exception.ToString());
				MessageWindowFactory.ShowErrorMessage(exception.errorMessage, Application.Current.MainWindow);
			}
			catch (InvalidOperationException ex)
			{
				var exception = new SentinelEmsNotFoundHLKeyException();
				TheLogger.Error(exception.ToString());
				MessageWindowFactory.ShowErrorMessage(exception.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelActivationDisableException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseExpiredException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseBeforeStartDate ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsNotFoundHLKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
		}

		private void OnCancel_General()
		{
			// Cancel and finish both end by setting CurrentViewModel to null; only finish calls
			// UpdateState first.
			CurrentViewModel = null;
		}

		private void OnNext_SoftwareLicenseActivationConfirm()
		{
			try
			{
				using (new WaitCursor())
				{
					// Unlike the key check, this step calls GetInstance directly and logs in to
					// EMS again with the same key and proxy values instead of reusing the earlier
					// session.
					var welrevelLicenseService = WelrevelLicenseService.GetInstance();

					var sentinel2site = welrevelLicenseService.EmsCustomerLogin(System.Text.Encoding.UTF8.GetBytes(ProductKey), ProxyUsername, ProxyPassword);

					// For a software license, the C2V is the machine fingerprint from the HASP
					// runtime.
					string c2vString = welrevelLicenseService.HaspRuntime.GenerateFingerprint();

					// The product key and C2V are sent as UTF-8 bytes, and the returned V2C bytes
					// are decoded as UTF-8 before installation.
					string v2cString = System.Text.Encoding.UTF8.GetString(
						sentinel2site.ActivationAndDownloadV2C(
						System.Text.Encoding.UTF8.GetBytes(ProductKey),
						System.Text.Encoding.UTF8.GetBytes(c2vString)));

					welrevelLicenseService.HaspRuntime.InstallV2C(v2cString);

					// Reached only when the install returns without throwing; any listed failure
					// leaves the confirmation page in place.
					CurrentViewModel = _activationCompletePage;
				}
			}
			catch (SentinelEmsProductKeyInvaridException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsNetworkDisconnectedExeption ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsOtherException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsActivationNumberInsuffucientException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseExpiredException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseBeforeStartDate ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
		}


		private void OnNext_DongleLicenseActivationConfirm()
		{
			try
			{
				using (new WaitCursor())
				{
					var welrevelLicenseService = WelrevelLicenseService.GetInstance();

					var sentinel2site = welrevelLicenseService.EmsCustomerLogin(System.Text.Encoding.UTF8.GetBytes(ProductKey), ProxyUsername, ProxyPassword);

					// For a dongle, the HASP runtime generates the C2V from the HL key info
					// string, and the HL-specific download takes that C2V as a string.
					string c2vString = welrevelLicenseService.GetHLKeyInfo();

					string haspRuntimeC2V = welrevelLicenseService.HaspRuntime.GenerateC2V(c2vString);

					byte[] v2c = sentinel2site.ActivationAndDownloadV2CforHL(System.Text.Encoding.UTF8.GetBytes(ProductKey), haspRuntimeC2V);

					// The V2C bytes from the HL download are decoded as UTF-8 and installed in the
					// same way as on the software path.
					welrevelLicenseService.HaspRuntime.InstallV2C(System.Text.Encoding.UTF8.GetString(v2c));

					CurrentViewModel = _activationCompletePage;
				}
			}
			catch (SentinelEmsProductKeyInvaridException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsNetworkDisconnectedExeption ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsOtherException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsNotFoundHLKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeNotFoundHLKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseExpiredException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseBeforeStartDate ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
		}

		private void OnNext_LicenseUpdateConfirm()
		{
			try
			{
                using (new WaitCursor())
                {
                    WelrevelLicenseService welrevelLicenseService = WelrevelLicenseService.GetInstance();

                    var sentinel2site = welrevelLicenseService.EmsCustomerLogin(System.Text.Encoding.UTF8.GetBytes(ProductKey), ProxyUsername, ProxyPassword);

                    // The update key that EMS returns for this product key is the input for the
                    // runtime's C2V.
                    string c2vString = sentinel2site.GetUpdateKey(System.Text.Encoding.UTF8.GetBytes(ProductKey));

                    string haspRuntimeC2V = welrevelLicenseService.HaspRuntime.GenerateC2V(c2vString);

                    // Unlike the dongle path, the runtime C2V is sent as UTF-8 bytes through the
                    // same download call used for software activation.
                    string v2cString = System.Text.Encoding.UTF8.GetString(
                        sentinel2site.ActivationAndDownloadV2C(
                        System.Text.Encoding.UTF8.GetBytes(ProductKey),
                        System.Text.Encoding.UTF8.GetBytes(haspRuntimeC2V)));

                    welrevelLicenseService.HaspRuntime.InstallV2C(v2cString);


                    CurrentViewModel = _activationCompletePage;
                }
            }
			catch (SentinelEmsProductKeyInvaridException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsNetworkDisconnectedExeption ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsOtherException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelNoUpdateKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeNoUpdateKeyException ex)
			{
				// The update path also reports the HASP runtime's update-key, target-key,
				// empty-scope, HL-key and other errors, each handled in the same way.
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeNotFoundTargetKey ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeEmptyScopeResults ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeNotFoundHLKeyException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (HaspRuntimeOtherException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsActivationNumberInsuffucientException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseExpiredException ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
			catch (SentinelEmsLicenseBeforeStartDate ex)
			{
				TheLogger.Error(ex.ToString());
				MessageWindowFactory.ShowErrorMessage(ex.errorMessage, Application.Current.MainWindow);
			}
		}

		private void OnFinish_ActivationComplete()
		{
			var welrevelLicenseService = WelrevelLicenseService.GetInstance();
			// Calls UpdateState on the shared service before the wizard ends.
			welrevelLicenseService.UpdateState();
			CurrentViewModel = null;
		}

		private void OnOpen_UserRegistrationURL()
		{
			// UserRegistrationURL is set during the key check before the registration page can be
			// shown, so when this command runs it has been built from the current key.
			Process.Start(UserRegistrationURL);
		}
		#endregion

		#region Workerメソッド

		private void Reset()
		{
			ProductKey = string.Empty;
			ProductInfoBefore = string.Empty;
			ProductInfoAfter = string.Empty;

			CurrentViewModel = _inputProductKeyPage;
		}

		private KeyState QueryKeyState(SentinelEmsService sentinel)
		{
			// A registered key maps to Enabled and every other answer to Disabled.
			if (sentinel.QueryIfUserRegistered(System.Text.Encoding.UTF8.GetBytes(ProductKey)))
			{
				return KeyState.Enabled;
			}

			return KeyState.Disabled;
		}
		private string GenerateURLforUserRegistration(string key)
		{
			var welrevelLicenseService = WelrevelLicenseService.GetInstance();

			// The path and query marker are appended directly to LmsHostName, so any slash before
			// cgi-bin has to come from the host name string itself.
			string url = welrevelLicenseService.LmsHostName + "cgi-bin/hathorlink.pl?";

			// The rearranged key is UTF-8 encoded and then Base64 encoded, and the result is the
			// whole query string.
			string linkURL = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(ConvertKeyBlockForUserRegistration(key)));

			return url + linkURL;
		}
		private string ConvertKeyBlockForUserRegistration(string key)
		{
			// The key needs at least five dash-separated blocks, or the indexing below throws
			// IndexOutOfRangeException; any blocks after the fifth are dropped.
			string[] strArray = key.Split('-');

			// Blocks four and five move to the front: the key AAAA-BBBB-CCCC-DDDD-EEEE becomes
			// DDDD:EEEE:AAAA:BBBB:CCCC.
			return strArray[3] + ":" + strArray[4] + ":" + strArray[0] + ":" + strArray[1] + ":" + strArray[2];
		}
		/// <summary>
		/// バージョンを設定する関数
		/// </summary>
		private void SetVersionInfo()
		{
			// Reads the file version from the entry assembly's file on disk.
			FileVersionInfo ver = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);
			string verA = ver.FileMajorPart.ToString();
			string verM = ver.FileMinorPart.ToString() + ver.FileBuildPart.ToString();
			string verB = ver.FilePrivatePart.ToString("0000");
			this.Version = "Version " + verA + "." + verM + "." + verB;
		}
		#endregion

	}
}
