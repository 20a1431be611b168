/*
 * Acts as the managed WiX bootstrapper application. It receives the engine's detect, plan, apply
 * and shutdown callbacks, and either drives the whole install without a window or hands control to
 * a WPF window. In quiet or passive mode, Run requests Detect, Plan and Apply itself. It then
 * blocks on a reset event until OnApplyComplete stores the apply status and signals; that status
 * becomes the exit code. In full UI mode, Run builds a dependency-injection container, requests
 * Detect and pumps the dispatcher, and OnDetectComplete picks the first page and opens the window.
 * Intent starts from the launch action in OnCreate, is refined by detect callbacks, and later
 * steers planning, variable loading and page choice.
 */
using evmeMex.Core.Licensing;
using evmeMex.Helper;
using evmeMex.Pages;
using evmeMex.UI;
using static evmeMex.UI.Messages;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.VisualStudio.Threading;
using Microsoft.Win32;
using Semver;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security.Principal;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using WixToolset.BootstrapperApplicationApi;

namespace evmeMex.Core
{
    /// <summary>
    /// Registers itself in its own container as IBootstrapperControl, so pages can reach the
    /// engine, the window, restart requests and package names through that interface.
    /// </summary>
    internal sealed class BA : BootstrapperApplication, IBootstrapperControl, INotifyPropertyChanged, IDisposable
    {
        private bool _isExpertMode = false;
        /// <summary>
        /// Static and created on the UI thread in OnDetectCompleteUIModeAsync; it stays null in
        /// silent mode and before detection completes.
        /// </summary>
        private static MainWindow? MainWindow;

        // Track restart request from engine (e.g. peconfig.exe /restart returning 3010)
        private bool _restartRequested = false;

        // Result of the silent apply, passed on as the bundle exit code.
        private int _applyStatus = 0;

        /// <summary>
        /// Created by Run just before Apply and disposed when that using block ends;
        /// OnApplyComplete signals it to release the blocked thread.
        /// </summary>
        private ManualResetEventSlim? SilentWaitHandle;

        /// <summary>
        /// Taken from the UI culture, e.g. "de"; OnPlanBegin compares it with the two-letter code
        /// of CurrentCulture to decide whether to fall back to English strings.
        /// </summary>
        public string CurrentLanguage { get; private set; } = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        /// <summary>
        /// Lazy, so the bundle data is only loaded the first time TryGetPackageName reads it.
        /// </summary>
        private Lazy<BootstrapperApplicationData> BootstrapperApplicationData = new(() =>
        {
            return new BootstrapperApplicationData();
        });

        public BA()
        {
            IsExpertMode = false;
        }

        public bool IsExpertMode
        {
            get => _isExpertMode;
            set
            {
                // PropertyChanged fires only on a real change, so assigning the current value
                // again raises nothing.
                if (value != _isExpertMode)
                {
                    _isExpertMode = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsExpertMode)));
                }
            }
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Runs the whole session on the calling thread and returns only after the silent apply has
        /// finished or the UI dispatcher has shut down; the engine is then told to quit with the
        /// stored status.
        /// </summary>
        protected override void Run()
        {
            try
            {
                // manually loading here is required because we set MsiPackage Compressed='yes' and OverridableMetadata='yes'
                // causing built-in WixStandardBootstrapperApplication to look in different directory
                Application.LoadComponent(new Uri("/evmeMex;component/App.xaml", UriKind.RelativeOrAbsolute));

                engine.SetVariableString("FQUser", $"{Environment.UserDomainName}\\{Environment.UserName}", false);
                // Translating the well-known Administrators SID yields the group name in the
                // system's own language, so the SQL sysadmin variable matches on non-English
                // Windows.
                var ntSa = (NTAccount)new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null).Translate(typeof(NTAccount));
                engine.SetVariableString("BundleVar_SqlSysAdminAccounts", ntSa.Value, false);

                // Covers every display mode other than Full.
                if (!Command.Display.Equals(Display.Full)) // Passive and Quiet mode
                {
                    engine.Log(LogLevel.Standard, "Starting bundle install silently...");
                    engine.Detect();
                    // Plans with the action from the command line, so no user choice is involved
                    // in this mode.
                    engine.Plan(Command.Action);
                    // execute bundle with main window handle as owner
                    var mainWindow = new Window();
                    var windowInteropHelper = new WindowInteropHelper(mainWindow);
                    // due to the window not being shown (not necessary since we're in quiet or passive mode)
                    // we need to create its window handle manually and on the dispatcher
                    // otherwise the apply would not be owned by a window and would not close when we exit.
                    var hWnd = mainWindow.Dispatcher.Invoke(() => windowInteropHelper.EnsureHandle());
                    // use a ResetEvent to block the waiting thread.
                    // once the apply completes we signal the event, and the thread waiting for it to exit
                    // to keep the bootstrapper from exiting in our main thread.
                    using (var resetEvent = SilentWaitHandle = new(false))
                    {
                        // Apply is owned by the hidden window handle created above.
                        engine.Apply(hWnd);
                        // Blocks until OnApplyComplete calls Set on this same handle; without that
                        // signal Run would not reach Quit.
                        SilentWaitHandle.Wait();
                    }
                    engine.Log(LogLevel.Standard, "Closing commandline bundle installer.");
                }
                else
                {
                    // log
                    this.engine.Log(LogLevel.Standard, "Launching a managed bootstrapper");
                    // show main window
                    StartUI();
                    // log
                    this.engine.Log(LogLevel.Standard, $"Closing bootstrapper");
                }
                // In full UI mode _applyStatus is never written and stays 0; in silent mode it
                // carries the apply status from OnApplyComplete.
                engine.Quit(_applyStatus);
            }
            catch (Exception ex)
            {
                engine.Log(LogLevel.Error, ex.ToString()); // Engine never seems to log this itself, so do it for any unhandled exception
                // Quits with -1 before rethrowing, so the bundle still exits with a failure code
                // while the exception propagates to the caller.
                engine.Quit(-1);
                throw;
            }
        }

        public IEngine Engine => engine;

        /// <summary>
        /// Assigned in OnCreate; members reading Command rely on that callback having run first.
        /// </summary>
        public IBootstrapperCommand Command { get; private set; }

        /// <summary>
        /// Compared case-insensitively in the detect and plan callbacks to single out the main MSI
        /// package.
        /// </summary>
        public string PrimaryPackageID => "BlueControlInstaller";

        /// <summary>
        /// Built only in StartUI, so it stays null in silent mode and every Services lookup here
        /// belongs to the full UI path.
        /// </summary>
        public ServiceProvider Services { get; private set; }

        IServiceProvider IBootstrapperControl.Services => Services;

        /// <summary>
        /// Builds the UI container. The JoinableTaskContext is a singleton created through the
        /// dispatcher, so it adopts the UI thread as its main thread, and every transient
        /// JoinableTaskFactory shares it. WindowHandleHolder resolves lazily and switches to the
        /// main thread to read Application.Current.MainWindow's handle, so it can only be resolved
        /// once a main window exists. Passing true to BuildServiceProvider turns on scope
        /// validation.
        /// </summary>
        private ServiceProvider ConfigureUIServices()
        {
            var services = new ServiceCollection();
            // Invoking on the dispatcher makes the context capture the UI thread as its main
            // thread, even when the container first resolves it from an engine callback thread.
            services.AddSingleton(_ => Application.Current.Dispatcher.Invoke(() => new JoinableTaskContext()));
            // could be needed later for greying out the parent with IBootstrapperControl
            services.AddSingleton(sp =>
            {
                JoinableTaskFactory joinableTaskFactory = sp.GetRequiredService<JoinableTaskFactory>();
                return new WindowHandleHolder(
                    joinableTaskFactory.Run(async () =>
                    {
                        await joinableTaskFactory.SwitchToMainThreadAsync();

                        return new WindowInteropHelper(Application.Current.MainWindow).EnsureHandle();
                    })
                );
            });
            services.AddTransient(sp => new JoinableTaskFactory(sp.GetRequiredService<JoinableTaskContext>()));
            // Uses the shared static messenger, so the unhandled-exception handler and pages talk
            // through the same instance.
            services.AddSingleton<IMessenger>(WeakReferenceMessenger.Default);
            services.AddSingleton<IBootstrapperControl>(this);
            services.AddSingleton<ILogCollector, LogCollector>();
            services.AddTransient<StringLocator>();
            services.AddLicensingServices();
            services.AddSingleton<MainWindowViewModel>();
            services.AddPages();
            return services.BuildServiceProvider(true);
        }

        /// <summary>
        /// The order matters. Services must exist before Detect, because the detect and error
        /// callbacks resolve from it. The handler is attached before the loop so UI exceptions
        /// reach it. Dispatcher.Run then blocks until the window's Closed handler shuts the
        /// dispatcher down.
        /// </summary>
        private void StartUI()
        {
            // setup ui threading
            Services = ConfigureUIServices();

            // subscribe error handler to application dispatcher
            Application.Current.Dispatcher.UnhandledException += CurrentDispatcher_UnhandledException;

            // setup logging so that we can put the logs onto the error screen if required
            var logCollector = Services.GetRequiredService<ILogCollector>();
            // Hands the engine's own log file path to the collector, so an error page can display
            // it.
            logCollector.RegisterLogFile(new System.IO.FileInfo(Engine.GetVariableString("WixBundleLog")));

            // Detection is only requested here; the window is built later from OnDetectComplete.
            engine.Detect();
            // giving up control to ui thread
            Dispatcher.Run();

            // it will unsubscribe when the dispatcher has been shut down already
            // meaning that it should have no effect
            Application.Current.Dispatcher.UnhandledException -= CurrentDispatcher_UnhandledException;
        }

        /// <summary>
        /// Marking the exception handled keeps the dispatcher and application running; instead of
        /// crashing, the UI navigates to an error page built from the exception.
        /// </summary>
        private void CurrentDispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            IErrorPageFactory errorPageFactory = Services.GetRequiredService<IErrorPageFactory>();
            // should show error screen with stacktrace and logs
            Services.GetRequiredService<IMessenger>().Send(new NavigationRequestedMessage(errorPageFactory.CreateErrorViewModel(e.Exception)));
        }

        /// <summary>
        /// Switches to the UI thread because the window and its view model must be touched there.
        /// The view model is disposed before Close. Closing then raises Closed, which shuts down
        /// the dispatcher and lets StartUI return.
        /// </summary>
        public async Task CloseMainWindowAsync()
        {
            await Services.GetRequiredService<JoinableTaskFactory>().SwitchToMainThreadAsync();

            if (MainWindow!.DataContext is IDisposable disposableViewModel)
            {
                disposableViewModel.Dispose();
            }

            MainWindow?.Close();
        }

        public void RequestAttention()
        {
            // Does nothing while no window has been created.
            MainWindow?.RequestAttention();
        }

        public void RequestRestart()
        {
            // Only raises the flag; OnShutdown turns it into a restart action when the engine
            // shuts down.
            _restartRequested = true;
            engine.Log(LogLevel.Standard, "Restart requested by user.");
        }

        /// <summary>
        /// When settings are being changed, the primary package is re-run as a Repair rather than
        /// left untouched because it is already present.
        /// </summary>
        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            base.OnPlanPackageBegin(args);

            // Intent.ChangeSettings comes from a Modify launch or from the detect callbacks that
            // find the same version installed.
            if (Intent == Intent.ChangeSettings && string.Equals(args.PackageId, PrimaryPackageID, StringComparison.InvariantCultureIgnoreCase))
            {
                args.State = RequestState.Repair; // resets configuration to default as well
            }
        }

        public Intent Intent { get; set; }
        /// <summary>
        /// Maps the launch action to an initial intent; both uninstall actions map to Uninstall and
        /// any other action gives Unknown, which later leads to the welcome page. VersionChange is
        /// never produced here, only by OnDetectRelatedMsiPackage.
        /// </summary>
        private static Intent FromLaunchAction(LaunchAction action)
        {
            return action switch
            {
                LaunchAction.Install => Intent.FirstInstall,
                LaunchAction.Modify => Intent.ChangeSettings,
                LaunchAction.Repair => Intent.Repair,
                LaunchAction.Uninstall => Intent.Uninstall,
                LaunchAction.UnsafeUninstall => Intent.Uninstall,
                _ => Intent.Unknown,
            };
        }

        public bool TryGetPackageName(string packageId, out string packageName)
        {
            // On a miss the out value is an empty string and the method returns false.
            packageName = string.Empty;

            if (BootstrapperApplicationData.Value.Bundle.Packages.TryGetValue(packageId, out var packageInfo))
            {
                packageName = packageInfo.DisplayName;
                return true;
            }

            return false;
        }

        /// <summary>Full Semantic version of this installer</summary>
        public SemVersion BundleDisplayVersion
        {
            get
            {
                // Recomputed on every read. The assembly's informational version is parsed
                // leniently and its build metadata dropped, e.g. "2.3.1-beta.2+abc123" becomes
                // "2.3.1-beta.2".
                var assembly = typeof(BA).Assembly;
                var versionString = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
                var bundleDisplayVersion = SemVersion.Parse(versionString, SemVersionStyles.Any).WithoutMetadata();
                return bundleDisplayVersion;
            }
        }

        /// <summary>
        /// Filled by OnDetectRelatedBundle from the registry; stays null when no related bundle is
        /// detected.
        /// </summary>
        public SemVersion? InstalledDisplayVersion { get; private set; } = null;

        public Version BundleVersion => System.Version.Parse(Engine.GetVariableVersion("WixBundleVersion"));

        public RelatedOperation PrimaryPackageOperation { get; private set; } = RelatedOperation.None;

        /// <summary>
        /// Stays null when no related primary MSI is detected, as on a fresh install; the version
        /// checks in DecideOnInitalPageAsync are then skipped.
        /// </summary>
        public Version? InstalledVersion { get; private set; } = null;

        /// <summary>
        /// Product code of the related bundle last reported; used as the source for reading its
        /// variables on a version change.
        /// </summary>
        public string? RelatedBundleProductCode { get; private set; } = null;

        /// <summary>
        /// A negative detect status, meaning a failure HRESULT, shows the detect error page instead
        /// of running the page decision. The window is then built on the dispatcher. InvokeAsync
        /// with an async lambda yields the inner Task, which is awaited so that navigation and Show
        /// have finished before continuing. After a reboot resume, planning starts automatically
        /// with the original action.
        /// </summary>
        private async Task OnDetectCompleteUIModeAsync(DetectCompleteEventArgs args)
        {
            MainWindowViewModel hostVM = Services.GetRequiredService<MainWindowViewModel>();
            var resolveInitialPageTask = args.Status >= 0
                ? DecideOnInitalPageAsync()
                : Task.FromResult((IPage)Services.GetRequiredService<IErrorPageFactory>().CreateDetectErrorVM());
            IPage initialPage = await resolveInitialPageTask;
            using Task windowSetupTask = await Application.Current.Dispatcher.InvokeAsync(async () =>
            {
                // setup UI components on main thread as some require the UI Dispatcher
                MainWindow = new MainWindow
                {
                    DataContext = hostVM,
                };
                // Closing the window shuts down the dispatcher, which ends Dispatcher.Run in
                // StartUI.
                MainWindow.Closed += (s, e) => Application.Current.Dispatcher.InvokeShutdown();
                await hostVM.NavigateToAsync(initialPage);
                MainWindow.Show();
            });
            await windowSetupTask;
            // Only after a reboot resume is planning started without waiting for user input.
            if (Command.Resume == ResumeType.Reboot)
            {
                Engine.Plan(Command.Action);
            }
        }

        /// <summary>
        /// jtf.Run blocks the engine's callback thread until the navigation message is sent. The
        /// error view model is built before switching to the UI thread. The current page is only
        /// inspected on that thread, so logs shown during progress can be carried over to the error
        /// page.
        /// </summary>
        private void HandleErrorInUIMode(ErrorEventArgs args)
        {
            JoinableTaskFactory jtf = Services.GetRequiredService<JoinableTaskFactory>();
            jtf.Run(async () =>
            {
                IErrorPageFactory pageFactory = Services.GetRequiredService<IErrorPageFactory>();
                IMessenger messenger = Services.GetRequiredService<IMessenger>();
                var errorPage = pageFactory.CreateErrorViewModel(args);

                await jtf.SwitchToMainThreadAsync();
                if (MainWindow!.DataContext is MainWindowViewModel mainWindowViewModel)
                {
                    if (mainWindowViewModel.CurrentPage is ProgressPage progressPage)
                    {
                        errorPage.Logs = new(progressPage.Logs);
                    }
                }

                messenger.Send(new NavigationRequestedMessage(errorPage));
            });
        }

        /// <summary>
        /// True only when the major or minor part rises; build and revision are ignored. E.g. 2.3.1
        /// to 2.4.0 gives true, 2.3.1 to 2.3.5 gives false, and 2.9 to 3.0 gives true.
        /// </summary>
        private static bool UpdateRequiresLicense(Version oldVersion, Version newVersion)
        {
            if (newVersion.Major > oldVersion.Major) return true;
            if (newVersion.Major == oldVersion.Major && newVersion.Minor > oldVersion.Minor) return true;
            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: reboot resume, then a license check on a licensed upgrade,
        /// then a downgrade block, then the browser check. After that, previous settings are loaded
        /// for an update, change or repair, and finally the page is chosen by intent. The license
        /// check only applies when the installed version is lower, so it never overlaps the
        /// downgrade block.
        /// </summary>
        private async Task<IPage> DecideOnInitalPageAsync()
        {
            if (Command.Resume == ResumeType.Reboot)
            {
                return Services.GetRequiredService<ResumeAfterRebootPage>();
            }

            if (InstalledVersion != null && InstalledVersion < BundleVersion && UpdateRequiresLicense(InstalledVersion, BundleVersion))
            {
                try
                {
                    // The check reads the installed appsettings.json under InstallFolder, so the
                    // installed bundle's folder is read first (it may differ from this bundle's default).
                    EnsureVariableWasSetPreviously("InstallFolder");
                    // Initial license check before showing license check page
                    var smaServiceProvider = Services.GetRequiredService<ISMAServiceFactory>();
                    // When no connection method succeeds, the result is null and the flow
                    // continues with the remaining checks.
                    ISMAService? initilSMAService = await smaServiceProvider.TryConnectFromAllMethodsAsync();
                    if (initilSMAService is not null && await initilSMAService.IsUnlicensedUpdateAsync())
                    {
                        return Services.GetRequiredService<UpdateLicenseMissingPageFactory>().CreateLicenseMissingPage(initilSMAService);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while reading the install folder or checking the license becomes
                    // an error page instead of an exception.
                    return Services.GetRequiredService<IErrorPageFactory>().CreateErrorViewModel(ex);
                }
            }

            var errorFactory = Services.GetRequiredService<IErrorPageFactory>();
            // An installed version higher than this bundle's blocks the install.
            if (InstalledVersion != null && InstalledVersion > BundleVersion)
            {
                return errorFactory.FromReason(CannotContinueReason.NewerVersionInstalled);
            }
            
            // BrowserInstalled also writes the BrowserPath variable as a side effect.
            if (!BrowserInstalled())
            {
                return errorFactory.FromReason(CannotContinueReason.ChromiumBrowserNotInstalled);
            }

            if(Intent == Intent.VersionChange || Intent == Intent.ChangeSettings || Intent == Intent.Repair)
            {
                // Exceptions from loading are logged inside and rethrown out of this method.
                LoadVariablesFromPreviousBundleInstalls();
            }

            // FirstInstall, VersionChange, Repair and Unknown all fall through to the welcome
            // page.
            return Intent switch
            {
                Intent.Uninstall => Services.GetRequiredService<UninstallPage>(),
                Intent.ChangeSettings => Services.GetRequiredService<ModifyPage>(),
                _ => Services.GetRequiredService<WelcomePage>()
            };
        }

        protected override void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args)
        {
            base.OnDetectRelatedMsiPackage(args);
            if (string.Equals(args.PackageId, PrimaryPackageID, StringComparison.InvariantCultureIgnoreCase))
            {
                PrimaryPackageOperation = args.Operation;
                // Version.Parse throws on a version string it cannot parse.
                InstalledVersion = System.Version.Parse(args.Version);
                if (Command.Action == LaunchAction.Install)
                {
                    if (InstalledVersion.Equals(BundleVersion))
                    {
                        Intent = Intent.ChangeSettings;
                    }
                    else
                    {
                        Intent = Intent.VersionChange;
                    }
                }
            }
        }

        protected override void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args)
        {
            // If several related bundles are reported, the last one's product code and version
            // remain.
            RelatedBundleProductCode = args.ProductCode;

            // Get Installed Version
            using var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            // Reads the 64-bit registry view even when the process is 32-bit; a missing key or
            // value ends in an exception from this callback.
            using var subKey = baseKey.OpenSubKey($@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{args.ProductCode}");
            var rawDisplayVersion = (string)subKey!.GetValue("DisplayVersion")!;

            // Build metadata is dropped the same way as in BundleDisplayVersion.
            InstalledDisplayVersion = SemVersion.Parse(rawDisplayVersion, SemVersionStyles.Any).WithoutMetadata();

            base.OnDetectRelatedBundle(args);
        }

        /// <summary>
        /// Only on a VersionChange is the value copied from the related bundle over the current
        /// one; a null previous value leaves the current value as it is. Only long and string are
        /// supported. Another type throws NotSupportedException, but only when a previous value
        /// exists; otherwise the final read check simply does nothing for it.
        /// </summary>
        private void EnsureVariableWasSetPreviously(string variableName, Type? type = null)
        {
            var expectedType = type ?? typeof(string);

            if (Intent == Intent.VersionChange) // We read a new value from the previous bundle location
            {
                string? previousValue = Engine.GetRelatedBundleVariable(RelatedBundleProductCode, variableName);
                if (previousValue != null)
                {
                    if (expectedType == typeof(long))
                    {
                        // long.Parse throws FormatException if the stored value is not an integer.
                        Engine.SetVariableNumeric(variableName, long.Parse(previousValue));
                    }
                    else if (expectedType == typeof(string))
                    {
                        Engine.SetVariableString(variableName, previousValue, false);
                    }
                    else
                    {
                        throw new NotSupportedException($"Cannot read type {expectedType} from previous data");
                    }
                }
            }

            // This will throw an exception if the variable doesnt exist after the previous step
            if (expectedType == typeof(long))
            {
                // The result is discarded; the call is made only so that a missing variable
                // throws.
                Engine.GetVariableNumeric(variableName);
            }
            else if (expectedType == typeof(string))
            {
                Engine.GetVariableString(variableName);
            }
        }

        /// <summary>
        /// Copies the stored settings and fills in a default service account when none can be read.
        /// It then reads appsettings.json from the install folder to derive the server flag,
        /// certificate settings and SQL connection string. Any failure is logged and rethrown.
        /// </summary>
        private void LoadVariablesFromPreviousBundleInstalls()
        {
            try
            {
                EnsureVariableWasSetPreviously("InstallFolder");
                EnsureVariableWasSetPreviously("ShortcutProtocol");
                EnsureVariableWasSetPreviously("BackendPort", typeof(long));
                EnsureVariableWasSetPreviously("ConfigureHttps", typeof(long));
                EnsureVariableWasSetPreviously("UseExistingSqlServer", typeof(long));
                try
                {
                    EnsureVariableWasSetPreviously("BundleVar_ServiceAccountUser", typeof(string));
                }
                catch
                {
                    // A failing read of the service account is replaced by a fixed default instead
                    // of aborting the load.
                    engine.SetVariableString("BundleVar_ServiceAccountUser", "NT SERVICE\\bluecontrol", false);
                }

                // FormatString expands variable references stored in the folder value before it is
                // used as a file path.
                var installFolder = engine.FormatString(engine.GetVariableString("InstallFolder"));
                using var stream = System.IO.File.OpenRead(System.IO.Path.Combine(installFolder, "appsettings.json"));
                // Lenient options, so that an appsettings.json edited with comments or trailing
                // commas still parses.
                var readerOptions = new JsonDocumentOptions
                {
                    AllowTrailingCommas = true,
                    CommentHandling = JsonCommentHandling.Skip
                };

                JsonNode documentRoot = JsonNode.Parse(stream, documentOptions: readerOptions)!;
                // The HTTPS endpoint is optional; when it is absent, certNode is null and only the
                // plain HTTP URL is used.
                var certNode = documentRoot["Kestrel"]?["Endpoints"]?["HttpsInlineCertFile"];
                string httpUri = documentRoot["Kestrel"]?["Endpoints"]?["Http"]?["Url"].GetValue<string>();

                // A URL on the HTTPS endpoint takes precedence over the HTTP one.
                var overwritingHttpUri = certNode?["Url"]?.GetValue<string>();
                if (overwritingHttpUri != null)
                {
                    httpUri = overwritingHttpUri;
                }

                engine.SetVariableNumeric("InstallOnServer", httpUri.Contains("localhost") ? 0 : 1);

                var certificateNode = certNode?["Certificate"];
                if (certificateNode != null)
                {
                    // A relative path is joined with the install folder, e.g. "certs\site.pfx"
                    // becomes "<InstallFolder>\certs\site.pfx"; Path.Combine returns an absolute
                    // path unchanged.
                    Engine.SetVariableString("CertificateFileLocation", System.IO.Path.Combine(installFolder, certificateNode?["Path"].GetValue<string>()!), false);
                    Engine.SetVariableString("CertificatePassword", certificateNode?["Password"].GetValue<string>()!, false);
                }

                var connectionStringIndNode = documentRoot["AppSettings"]?["ConnectionString"];
                // When the file has no connection string, the variable keeps its existing value.
                if (connectionStringIndNode != null)
                {
                    var connectionString = connectionStringIndNode.GetValue<string>();
                    Engine.SetVariableString("SqlUserConnectionString", connectionString, false);
                }
            }
            catch (Exception ex)
            {
                engine.Log(LogLevel.Error, $"Initialization failed during load of previous bundle values with exception: {ex}");
                throw;
            }
        }

        /// <summary>
        /// Looks up two browser App Paths registry entries in turn and uses the first one found.
        /// The path, or an empty string, is stored in BrowserPath, and the method returns true when
        /// either entry exists.
        /// </summary>
        public bool BrowserInstalled()
        {
            string? browserPath = RegistryHelper.GetRegistryValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\msedge.exe", "") ?? RegistryHelper.GetRegistryValue(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\chrome.exe", "");
            Engine.SetVariableString("BrowserPath", browserPath ?? "", false);
            return browserPath != null;
        }

        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            base.OnDetectPackageComplete(args);

            // In full UI, when the primary package is already present on an Install or Modify
            // launch, the intent becomes ChangeSettings so that planning repairs it.
            if (Command.Display is Display.Full && args.State is PackageState.Present && Command.Action is LaunchAction.Install or LaunchAction.Modify && args.PackageId.Equals(PrimaryPackageID, StringComparison.OrdinalIgnoreCase)) 
            {
                Intent = Intent.ChangeSettings; // Resets configuration to default as well, see OnPlanPackageBegin
            }
        }

        protected override void OnDetectComplete(DetectCompleteEventArgs args)
        {
            base.OnDetectComplete(args);
            if (Command.Display is Display.Full)
            {
                // Blocks the engine's callback thread until the window has been created and the
                // first page shown; in silent mode only the base handler runs.
                Services.GetRequiredService<JoinableTaskFactory>().Run(async () =>
                {
                    await OnDetectCompleteUIModeAsync(args); 
                });
            }
        }

        protected override void OnError(ErrorEventArgs args)
        {
            base.OnError(args);
            if (Command.Display is Display.Full)
            {
                // In silent mode only the base handler runs and no page is shown.
                HandleErrorInUIMode(args);
            }
        }

        /// <summary>
        /// Acts only outside full UI. Both the restart flag and the status are written before Set,
        /// so Run reads final values once its Wait returns and OnShutdown sees the flag.
        /// </summary>
        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            base.OnApplyComplete(args);
            if (!Command.Display.Equals(Display.Full))
            {
                // Engine sets the shutdown action when Engine.Apply returns, so check restart here
                // so the BA can register a payload for resume
                if (args.Restart == ApplyRestart.RestartRequired)
                {
                    _restartRequested = true;
                    this.engine.Log(LogLevel.Standard, "Silent mode: restart required after apply, will restart on shutdown.");
                }

                _applyStatus = args.Status;
                SilentWaitHandle?.Set();
            }
        }

        protected override void OnShutdown(ShutdownEventArgs args)
        {
            if (_restartRequested)
            {
                // The action is set before the base handler runs, so the engine receives the
                // restart request.
                args.Action = BOOTSTRAPPER_SHUTDOWN_ACTION.BOOTSTRAPPER_SHUTDOWN_ACTION_RESTART;
                engine.Log(LogLevel.Standard, "Shutdown action set to Restart. Engine will register RunOnce and initiate reboot.");
            }

            base.OnShutdown(args);
        }

        protected override void OnExecuteProgress(ExecuteProgressEventArgs args)
        {
            base.OnExecuteProgress(args);
            // In managed UI mode, progress is displayed by the BA UI.
            // This override remains for silent/passive commandline execution (Display != Full).
            if (!Command.Display.Equals(Display.Full))
            {
                // Prints lines such as "45% - Package X 80%" to the console.
                Console.WriteLine("{0}% - Package {1} {2}%", args.OverallPercentage, args.PackageId, args.ProgressPercentage);
            }
        }

        protected override void OnCreate(CreateEventArgs args)
        {
            base.OnCreate(args);
            // Command must be stored first because FromLaunchAction and the later callbacks read
            // it.
            Command = args.Command;
            Intent = FromLaunchAction(Command.Action);
        }

        protected override void OnPlanMsiPackage(PlanMsiPackageEventArgs args)
        {
            base.OnPlanMsiPackage(args);
            if (string.Equals(args.PackageId, "BlueControlInstaller", StringComparison.InvariantCultureIgnoreCase))
            {
                // Asks for all files of the primary MSI to be replaced regardless of their file
                // versions.
                args.FileVersioning = BOOTSTRAPPER_MSI_FILE_VERSIONING.BOOTSTRAPPER_MSI_FILE_VERSIONING_ALL;
            }
        }

        /// <summary>
        /// Reads two service descriptions from the application resources; FindResource throws if a
        /// key is missing. If the current culture's language differs from CurrentLanguage, the
        /// English dictionary is used instead, e.g. CurrentLanguage "de" with culture "en" gives
        /// the English texts. The chosen strings go into engine variables, and IsUpdating is set
        /// for a version change.
        /// </summary>
        protected override void OnPlanBegin(PlanBeginEventArgs args)
        {
            base.OnPlanBegin(args);
            string versionChange = Application.Current.FindResource("BlueControlBeServiceDescription") as string;
            string wh = Application.Current.FindResource("BlueControlWhCommServiceDescription") as string;

            var currentLanguage = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

            if (string.IsNullOrEmpty(CurrentLanguage))
            {
                var lastDictionary = Application.Current.Resources.MergedDictionaries.LastOrDefault();
                var source = lastDictionary?.Source.OriginalString;
                // Takes the segment after the first dot, e.g. ".../LanguageDictionary.de.xaml"
                // yields "de".
                CurrentLanguage = source?.Split('.')[1];
            }

            if (!currentLanguage.Equals(CurrentLanguage, StringComparison.OrdinalIgnoreCase))
            {
                ResourceDictionary enDictionary = new()
                {
                    Source = new Uri($"/evmeMex;component/Resources/i18n/LanguageDictionary.en.xaml", UriKind.RelativeOrAbsolute)
                };

                versionChange = enDictionary["BlueControlBeServiceDescription"] as string;
                wh = enDictionary["BlueControlWhCommServiceDescription"] as string;
            }

            Engine.SetVariableString("BlueControlBeServiceDescription", versionChange, false);
            Engine.SetVariableString("BlueControlWhCommServiceDescription", wh, false);
            if (Intent == Intent.VersionChange)
            {
                // Set only for a version change; for any other intent the variable is left as it
                // is.
                Engine.SetVariableNumeric("IsUpdating", 1);
            }
        }

        public void Dispose()
        {
            // Both members may be null, depending on which mode ran.
            SilentWaitHandle?.Dispose();
            Services?.Dispose();
        }
    }
}
