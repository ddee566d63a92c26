/*
 * Runs a WPF application that allows one primary instance per machine and sends later launches'
 * command-line arguments to it. At startup a named semaphore decides the role. The first process
 * hosts a remoting IPC server exposing LaunchAppHandler, shows a splash screen and then the main
 * screen, and saves or restores the window layout. A later process connects as an IPC client,
 * passes its arguments, and shuts down. Process-wide handlers log failures and end the process for
 * domain and task errors. Dispatcher errors are ended only for COM and SEH exceptions.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core;
using DradeVio.NewCMSA.WPF;
using Prism.Ioc;
using Prism.Unity;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace NewCMSA.WPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Keeping a reference keeps the named semaphore's handle open while the app runs, so later
        /// launches get createdNew false.
        /// </summary>
        public Semaphore Semaphore { get; private set; }
        /// <summary>
        /// Static so the remoted LaunchAppHandler can raise it; Handle(args) waits until something
        /// subscribes.
        /// </summary>
        public static event ArgsReceivedEventHandler ArgsReceived;

        private WelrevelUser _welrevelUser;
        /// <summary>
        /// Used both as the semaphore name and as the IPC port name, so the client URL and the
        /// server channel agree.
        /// </summary>
        private readonly string appID = "CMSA2SemaphoreIdentifier";
        private LaunchAppHandler _launchAppHandler;
        private SplashWindow _splashWindow;
        public string InitialFilePath { get; private set; }
        private string _basePath;

        public App()
        {
            // Handlers are attached in the constructor so they are in place before startup code
            // runs.
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            this.DispatcherUnhandledException += App_DispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            _basePath = AppDomain.CurrentDomain.BaseDirectory;
            // An empty user and role are created here so RegisterTypes can register this one
            // instance.
            _welrevelUser = new WelrevelUser("", new WelrevelUserRole("", ""));           
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The finally block makes the process exit with code 1 even if logging or the dialog
            // throws.
            try
            {
                if (e.ExceptionObject is Exception exception)
                {
                    TheLogger.Error($"Current Domain Unhandled Exception: {exception.Message}");
                    TheLogger.Error(exception.StackTrace);
                    TheLogger.Error(exception.InnerException?.Message);
                }

                ShowExceptionDialogWithExit();
            }
            finally
            {
                Environment.Exit(1);
            }
        }

        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // COM and SEH exceptions, whether thrown directly or as the inner exception, are
            // logged and marked handled so the UI keeps running.
            if (e.Exception is System.Runtime.InteropServices.COMException || e.Exception is System.Runtime.InteropServices.SEHException)
            {
                TheLogger.Error(e.Exception.Message);
                e.Handled = true;
                return;
            }

            if (e.Exception != null && e.Exception.InnerException != null)
            {
                if (e.Exception.InnerException is System.Runtime.InteropServices.COMException ||
                    e.Exception.InnerException is System.Runtime.InteropServices.SEHException)
                {
                    TheLogger.Error(e.Exception.Message);
                    e.Handled = true;
                    return;
                }
                // Other exceptions that have an inner exception are only logged; they stay
                // unhandled. Exceptions with no inner exception get no logging here.
                TheLogger.Error(e.Exception.Message);
            }
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            // The exception is not marked observed; the process is ended after the dialog instead.
            TheLogger.Error($"Unobserved Task Exception: { e.Exception.Message}");
            TheLogger.Error(e.Exception.StackTrace);
            ShowExceptionDialogWithExit();
        }

        private void ShowExceptionDialogWithExit()
        {
            MessageBox.Show(
                TheGlobalization.Default.T((IDString)"IDS_GENERALQC_EXCEPTION_ERROR_OCCURED"),
                TheGlobalization.Default.T((IDString)"IDS_GENERALQCPLUGIN_ERROR"),
                MessageBoxButton.OK,
                MessageBoxImage.Hand);

            // Called on every path that shows the dialog, so closing the message box always ends
            // the process with code 1.
            Environment.Exit(1);
        }



        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // All resolutions of IWelrevelUser get this same instance; the repository is
            // registered as transient, so each resolution creates a new one.
            containerRegistry.RegisterInstance<IWelrevelUser>(_welrevelUser);
            containerRegistry.Register<ICalibrationHistoryRepository, CalibrationHistoryRepository>();
        }

        protected override Window CreateShell()
        {
            // Returning null stops Prism from creating a shell; the main window is built in
            // Application_Startup instead.
            return null;
        }

        public AppSetting AppSetting { get; private set; }
        /// <summary>
        /// Startup steps run in order: culture, working directory, logger, settings, resources,
        /// translator, then the single-instance check.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            HueConverter.OsCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            Environment.CurrentDirectory = GetCurrentAppDir();
            TheLogger.Info("Start Loading App Setting");
            SetupLogger();
            // The loaded settings are written straight back with SaveAs.
            AppSetting = AppSetting.Load("");
            TheLogger.Info("Start Saving App Setting");
            AppSetting.SaveAs("");
            // Both calls use the language code, so UI strings and resources come from the same
            // language.
            SetResourceDictionary(AppSetting.LanguageSetting.ToLanguageCode());
            SetTranslator(AppSetting.LanguageSetting.ToLanguageCode());
            TheLogger.Info("Start Loading App Setting");
            string executablePath = Assembly.GetExecutingAssembly().Location;
            FileVersionInfo productNameInfo = FileVersionInfo.GetVersionInfo(executablePath);
            bool createdNew;
            // The initial and maximum count are both 1. createdNew is true only when no semaphore
            // with this name existed, which marks this process as the first instance.
            this.Semaphore = new Semaphore(1, 1, this.appID, out createdNew);
            if (createdNew)
            {
                this._launchAppHandler = new LaunchAppHandler();
                // The handler is published under the object URI LaunchAppHandler, which matches
                // the path that client processes build.
                ChannelServices.RegisterChannel(this.CreateLaunchServerChannel(), ensureSecurity: true);
                RemotingServices.Marshal(this._launchAppHandler, "LaunchAppHandler", typeof(LaunchAppHandler));

                LayoutInfo layoutInfo = this.ReadLayoutInfo();
                this._splashWindow = SplashWindow.CreateSplashScreen(AppSetting.LanguageSetting.ToLanguageCode(), productNameInfo.ProductVersion, layoutInfo);

                // The settings are loaded a second time here.
                this.AppSetting = AppSetting.Load("");
                if (e.Args.Length > 0)
                {
                    this.InitialFilePath = e.Args[0];
                }
                var mainWindow = new SkinMainScreen();
                TheLogger.Info("Restore layout Setting");
                this.RestoreLayoutInfo(mainWindow, layoutInfo);
                // Application.Current.MainWindow, which WindowActivator uses, is set to the main
                // screen only when this callback runs.
                mainWindow.MainWindowLoaded = () =>
                 {
                     _splashWindow.Close();
                     _splashWindow = null;
                     Application.Current.MainWindow = mainWindow;
                 };

                mainWindow.Closing += (s, ev) =>
                   {
                       this.SaveLayoutInfo(mainWindow);
                   };

                mainWindow.DpiWindowChanged();
                mainWindow.Show();
                // Activating the splash after Show brings it back in front of the newly shown main
                // screen.
                _splashWindow.Activate();
            }
            else
            {
                // A second instance only forwards its arguments. With none, the first instance is
                // just brought to the front.
                ChannelServices.RegisterChannel(new IpcClientChannel(), ensureSecurity: true);

                try
                {
                    if (e.Args.Length > 0)
                    {
                        ((LaunchAppHandler)Activator.GetObject(typeof(LaunchAppHandler), "ipc://" + appID + "/LaunchAppHandler")).Handle(e.Args);
                    }
                    else
                    {
                        ((LaunchAppHandler)Activator.GetObject(typeof(LaunchAppHandler), "ipc://" + appID + "/LaunchAppHandler")).Handle();
                    }
                }
                catch (Exception ex)
                {
                    TheLogger.Error("IPC error in IsLoadedQCApp : " + ex.Message);
                    TheLogger.Error(ex.StackTrace);
                    TheLogger.Error(ex.InnerException?.Message);
                }
                // Called after a failed IPC call too, so a second process never stays open.
                Application.Current.Shutdown();
            }
        }

        private IpcServerChannel CreateLaunchServerChannel()
        {
            IDictionary properties = new Hashtable();
            properties["portName"] = this.appID;

            // TypeFilterLevel.Low limits which types the binary formatter deserializes from
            // incoming calls.
            var sinkProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Low };

            SecurityIdentifier currentUser = WindowsIdentity.GetCurrent().User;
            // The DACL has a single entry. Access mask -1 sets every bit, granting all rights to
            // the current user's SID and to no other account.
            var dacl = new DiscretionaryAcl(false, false, 1);
            dacl.AddAccess(AccessControlType.Allow, currentUser, -1, InheritanceFlags.None, PropagationFlags.None);
            var securityDescriptor = new CommonSecurityDescriptor(false, false,
                ControlFlags.DiscretionaryAclPresent | ControlFlags.OwnerDefaulted | ControlFlags.GroupDefaulted,
                null, null, null, dacl);

            return new IpcServerChannel(properties, sinkProvider, securityDescriptor);
        }

        private string GetCurrentAppDir()
        {
            // This is the folder of the executing assembly, which Application_Startup makes the
            // working directory.
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }

        private void RestoreLayoutInfo(SkinMainScreen window, LayoutInfo layoutInfo)
        {
            window.Width = layoutInfo.Width;
            window.Height = layoutInfo.Height;
            window.WindowState = layoutInfo.WindowState;
            window.Left = layoutInfo.Position.X;
            window.Top = layoutInfo.Position.Y;
            // The saved font size is applied to the list view's DataGrid, the same value
            // SaveLayoutInfo reads back.
            window.DisplayedSkinDataListView.SetInitialFontSize(layoutInfo.FontSize);
            
        }

        private void SaveLayoutInfo(SkinMainScreen window)
        {
            // When the window is minimized, Left/Top/Width/Height do not describe its normal size,
            // so RestoreBounds is used. Example: minimized with restore bounds (100, 50, 800×600)
            // saves 800×600 at (100, 50) with state Normal.
            bool minimized = window.WindowState == WindowState.Minimized;
            Rect bounds = minimized ? window.RestoreBounds : new Rect(window.Left, window.Top, window.Width, window.Height);
            LayoutInfo layoutInfo = new LayoutInfo()
            {
                Width = bounds.Width,
                Height = bounds.Height,
                WindowState = minimized ? WindowState.Normal : window.WindowState,
                Position = new Point(bounds.Left, bounds.Top),
                FontSize = window.DisplayedSkinDataListView.DataGrid.FontSize
            };
            layoutInfo.Save();
        }

        private void SetTranslator(string languageCode)
        {
            var translator = new CMSATranslator();
            // The translator is chosen before it is installed, so all later T(...) lookups use
            // this language.
            translator.Select(languageCode);
            TheGlobalization.Default.SetTranaslator(translator);
        }

        private LayoutInfo ReadLayoutInfo()
        {
            try
            {
                return LayoutInfo.Load();
            }
            catch (Exception ex)
            {
                TheLogger.Error(ex.ToString());
                // Any load failure falls back to a default LayoutInfo, so startup continues
                // without a saved layout.
                return new LayoutInfo();
            }
        }

        private void SetResourceDictionary(string languageCode)
        {
            // For a code such as ja, this builds BaseDirectory + Resource/ja.CMSA.Resource.xaml.
            var cmsaPath = AppDomain.CurrentDomain.BaseDirectory + @"Resource/" + $"{languageCode}.CMSA.Resource.xaml";
            ResourceDictionary resource = new ResourceDictionary() { Source = new Uri(cmsaPath, UriKind.Absolute) };
            Application.Current.Resources.MergedDictionaries.Add(resource);

            var nxPath = AppDomain.CurrentDomain.BaseDirectory + @"Resource/" + $"{languageCode}.Resource.xaml";
            ResourceDictionary nxResource = new ResourceDictionary() { Source = new Uri(nxPath, UriKind.Absolute) };
            // WPF looks up merged dictionaries from the last one added, so keys in this second
            // file take precedence over duplicates in the first.
            Application.Current.Resources.MergedDictionaries.Add(nxResource);

        }

        private void SetupLogger()
        {
            LoggerAggregate loggers = new LoggerAggregate();

            string homeDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The log4net configuration file is read from the application base directory.
            Log4NetLogger.Log4NetLogger log4NetLogger = new Log4NetLogger.Log4NetLogger(homeDirectory + "log4net.CMSA2.config.xml", false);
            loggers.Append(log4NetLogger);

            DebugOutputLogger debugLogger = new DebugOutputLogger();
            loggers.Append(debugLogger);

            // Both loggers receive every message sent through TheLogger from this point on.
            TheLogger.Register(loggers);

            WelrevelWpfTraceListener.Initialize(SourceLevels.Warning);
        }

        public delegate void ArgsReceivedEventHandler(string[] args);

        public class LaunchAppHandler : MarshalByRefObject 
        {
            /// <summary>
            /// Runs in the first instance on a remoting thread. It polls every 100 ms until
            /// ArgsReceived has a subscriber, so the client's call blocks until then. It then
            /// invokes the handlers on the UI thread.
            /// </summary>
            public void Handle(string[] args)
            {
                while (true)
                {
                    if (ArgsReceived != null)
                    {
                        // The window is activated both before the handlers run and again after
                        // they return.
                        using (new WindowActivator())
                        {
                            Application.Current.Dispatcher.Invoke(ArgsReceived, new object[] { args });
                        }
                        break;
                    }
                    Thread.Sleep(100);
                }
            }
            /// <summary>
            /// The empty using still runs the constructor and Dispose, activating the window twice.
            /// </summary>
            public void Handle()
            {
                using (new WindowActivator())
                {
                }
            }

            public override object InitializeLifetimeService()
            {
                // A null lease makes the marshalled handler live indefinitely, so clients can
                // reach it for the whole process lifetime.
                return null;
            }

            public class WindowActivator : IDisposable
            {
                public WindowActivator()
                {
                    // Dispatcher.Invoke marshals the activation onto the UI thread, because
                    // callers run on remoting threads.
                    Application.Current.Dispatcher.Invoke(ActivateWindow);
                }

                public void Dispose()
                {
                    Application.Current.Dispatcher.Invoke(ActivateWindow);
                }

                private void ActivateWindow()
                {
                    if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                    {
                        Application.Current.MainWindow.WindowState = WindowState.Normal;
                    }

                    // Setting Topmost on and then off brings the window above others without
                    // leaving it pinned on top.
                    Application.Current.MainWindow.Topmost = true;
                    Application.Current.MainWindow.Topmost = false;
                    Application.Current.MainWindow.Activate();
                }
            }
        }
    }
}
