/*
 * Starts the desktop application. It configures WinForms rendering, prepares a WPF Application
 * object and sets the UI culture. It then shows a splash screen and builds the DI container
 * through Bootstrapper.RegisterTypes, which receives the splash. Next it resolves the studio and
 * its startup services, hands them to studio.Run, and enters the WinForms message loop. The splash
 * must subscribe to the event aggregator before the studio is resolved. Any exception after the
 * container exists goes to the container's exception handling service, and the studio is closed if
 * it was created.
 */
namespace Garletor.TranslationStudio.Application
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows;

    using Garletor.Core.Settings;
    using Garletor.Platform.Interfaces;
    using Garletor.Platform.Interfaces.DI;
    using Garletor.Desktop.Platform;
    using Garletor.Desktop.Platform.Implementation;
    using Garletor.Desktop.Platform.Implementation.Services;
    using Garletor.Desktop.Platform.Implementation.Services.Updater;
    using Garletor.Desktop.Platform.PluginManagement;
    using Garletor.Desktop.Platform.Services;
    using Garletor.Desktop.Telemetry;
    using Garletor.TranslationStudio.Api.ProjectManagement;
    using Garletor.TranslationStudio.Application.Utils;
    using Garletor.TranslationStudio.UI;
    using Garletor.TranslationStudio.Api;
    using Garletor.Platform.UI;
    using Garletor.TranslationStudio.Application.DI;

    [ExcludeFromCodeCoverage]
    public class Launcher
    {
        /// <summary>
        /// WinForms and WPF windows both require a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            DpiAwareUtil.FixDefaultFontSize();
            // These two calls must precede the creation of any WinForms window;
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            SetupWpfApplication();

            // Set on the main thread before any UI is built, so resources loaded afterwards use
            // the configured language.
            Thread.CurrentThread.CurrentUICulture = UserInterfaceOptions.UILanguage;

            // Called before RunApplication so the setting is in place before any browser-hosting
            // UI is created.
            RegistryUtil.SetBrowserEmulation();
            RunApplication();
        }

        private static void SetupWpfApplication()
        {
            var wpfApp = System.Windows.Application.Current;
            // Only one WPF Application may exist per AppDomain, so an existing instance is reused
            // rather than constructing a second one, which would throw.
            if (wpfApp == null)
            {
                wpfApp = new System.Windows.Application();
            }
            // With the default OnLastWindowClose, closing the last WPF window would shut the WPF
            // application down. Explicit shutdown leaves process lifetime to the WinForms message
            // loop.
            wpfApp.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
        }

        /// <summary>
        /// HandleProcessCorruptedStateExceptions lets the catch block below receive corrupted-state
        /// exceptions such as access violations on .NET Framework. NoInlining keeps this method a
        /// separate frame so the attribute applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [HandleProcessCorruptedStateExceptions]
        private static void RunApplication()
        {
            // Declared outside the try so the catch can close it. It stays null if the failure
            // happens before the studio is resolved.
            IStudio studio = null;
            var splash = new Garletor.TranslationStudio.UI.SplashScreen
            {
                Icon = ImageResources.ApplicationIcon,
                Image = DpiAwareUtil.GetImageForCurrentDpi(ImageResources.ResourceManager, ImageResources.Culture, "splash")
            };
            splash.StartSplashScreen();

            var bootstrapper = new Bootstrapper();
            // Runs outside the try, so a failure while building the container is not routed to the
            // container's exception handler.
            var container = bootstrapper.RegisterTypes(splash);

            try
            {
                // the splash screen subscribes for events from the event aggregator
#pragma warning disable S1481 // Unused local variables should be removed
                var eventAggregator = container.GetInstance<IEventAggregator>();
                // Subscribed before IStudio is resolved so the splash receives events published
                // while the studio and its dependencies are created.
                splash.RegisterEvents(eventAggregator);
#pragma warning restore S1481 // Unused local variables should be removed

                studio = container.GetInstance<IStudio>();
                // Published statically so code without container access can reach the running
                // studio.
                StudioPlatform.Studio = studio;

                // Register the new studio icons one time when the application launch.
                StudioIconSelector.SetIcons(ImageResources.ApplicationIcon, ImageResources.ApplicationSecureIcon);

                var connectivity = container.GetInstance<IConnectivityWatcher>();
                connectivity.CheckConnectivity();

                var pluginLoaderService = container.GetInstance<IPluginLoaderService>();
                var commandLineParsingService = container.GetInstance<ICommandLineParsingService>();
                var userSettingsService = container.GetInstance<IUserSettingsService>();
                var startupActions = container.GetAllInstancesFor<IStudioStartupAction>();
                var licensingService = container.GetInstance<ILicensingService>();

                studio.Run(splash, pluginLoaderService, commandLineParsingService, userSettingsService, startupActions, licensingService);

                // If the splash close was already triggered during Run, no update check runs and
                // no message loop starts, so the method simply returns.
                if (!splash.CloseTriggered)
                {
                    splash.Close();
#pragma warning disable S1481 // Unused local variables should be removed
                    var updateService = container.GetInstance<IUpdateService>();
#pragma warning restore S1481 // Unused local variables should be removed
                    updateService.AutomaticUpdateCheck();
                    // Blocks until the ApplicationContext ends its message loop.
                    System.Windows.Forms.Application.Run(studio as System.Windows.Forms.ApplicationContext);
                }
            }
            catch (System.Exception ex)
            {
                container.GetInstance<IExceptionHandlingService>().HandleException(ex);
                
                // Null-conditional because the studio is still null when the failure happened
                // before it was resolved.
                studio?.Close();
            }
        }
    }
}
