using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.DI;
using Garletor.Desktop.Platform.Implementation.Services;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.UI;
using Garletor.Platform.UI.UserAccount;

namespace Garletor.Tests.PlatformUI
{
    /// <summary>
    /// The platform as the Windows Forms layer finds it at start-up: a container with the
    /// services the UI factory takes, the factory as WinFormsModule registers it, and the global
    /// services the forms read.
    /// </summary>
    internal static class UiPlatform
    {
        public static readonly InMemoryUserSettings UserSettings = new InMemoryUserSettings();

        public static SimpleInjectorContainerWrapper Start()
        {
            var container = new SimpleInjectorContainerWrapper();
            container.Register<IWinFormsMessageBox, WinFormsMessageBoxWrapper>(Lifestyle.Singleton);
            container.Register<IMessageService, MessageService>(Lifestyle.Singleton);
            container.Register<IEventAggregator, EventAggregator>(Lifestyle.Singleton);
            container.Register<IUserSettingsService>(() => UserSettings, Lifestyle.Singleton);
            container.Register<IExceptionHandlingService, ExceptionRecorder>(Lifestyle.Singleton);
            container.Register<IFunctionalityFilter, Garletor.Desktop.Platform.Implementation.DefaultFunctionalityFilter>(Lifestyle.Singleton);
            // WinFormsModule registers these two, but also scans its assembly for windows, which
            // loads its WPF types; Mono has no WPF, so the registrations are made here as it makes
            // them. The factory's action service and account menu serve command bars only.
            container.Register<IInternalUIFactory>(() => new WinFormsUIFactory(null,
                container.GetInstance<IMessageService>(), container.GetInstance<IEventAggregator>(),
                UserSettings, container.GetInstance<IFunctionalityFilter>(), null), Lifestyle.Singleton);
            container.Register<IApplicationLookAndFeel>(() => ApplicationLookAndFeel.Instance, Lifestyle.Singleton);
            StudioPluginManager.SetContainerAtStudioStart(container);

            GlobalServices.Context.RegisterService(container.GetInstance<IMessageService>());
            GlobalServices.Context.RegisterService(container.GetInstance<IExceptionHandlingService>());
            GlobalServices.Context.RegisterService(UserSettings);
            GlobalServices.Context.RegisterService(container.GetInstance<IEventAggregator>());
            return container;
        }
    }

    /// <summary>User settings held in memory, counting the times they were saved.</summary>
    internal class InMemoryUserSettings : IUserSettingsService
    {
        public int Saves { get; private set; }

        public ISettingsBundle UserSettings { get; } = SettingsUtil.CreateSettingsBundle();

        public ISettingsBundle BaseSettings { get; } = SettingsUtil.CreateSettingsBundle();

        public IUserProfile CurrentUserProfile => null;

        public event EventHandler CurrentUserProfileChanged { add { } remove { } }

        public event EventHandler FlushingUserSettings { add { } remove { } }

        public IList<IUserProfile> UserProfiles => new IUserProfile[0];

        public UserProfileCollection BuiltinUserProfiles => null;

        public UserProfileCollection CustomUserProfiles => null;

        public bool IsManagerViewEnabled { get; set; }

        public bool IsStarted => true;

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void UpdateUserProfiles(IEnumerable<IUserProfile> userProfiles, IUserProfile currentUserProfile)
        {
        }

        public void ExportUserSettings(string profileName, string profileDescription, string filePath)
        {
        }

        public void FlushUserSettings()
        {
        }

        public void SaveBaseAndUserSettings()
        {
            Saves++;
        }
    }

    /// <summary>Keeps the exceptions the forms hand over.</summary>
    internal class ExceptionRecorder : IExceptionHandlingService
    {
        public List<Exception> Exceptions { get; } = new List<Exception>();

        public bool IsStarted => true;

        public void Start()
        {
        }

        public void Stop()
        {
        }

        public void HandleException(Exception ex)
        {
            Exceptions.Add(ex);
        }

        public void HandleException(Exception ex, string message)
        {
            Exceptions.Add(ex);
        }

        public void HandleException(Exception ex, System.Windows.Forms.IWin32Window owner, string message)
        {
            Exceptions.Add(ex);
        }
    }

    /// <summary>Runs an action once the modal loop has started.</summary>
    internal static class Later
    {
        public static void Run(int milliseconds, Action action)
        {
            var timer = new Timer { Interval = milliseconds };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                timer.Dispose();
                action();
            };
            timer.Start();
        }
    }
}

namespace Garletor.Tests.PlatformUI
{
    /// <summary>Saves the screen as a picture in the temporary folder, for a person to look at; does nothing without a display.</summary>
    internal static class Screen
    {
        public static void Shot(string name)
        {
            var display = System.Environment.GetEnvironmentVariable("DISPLAY");
            if (string.IsNullOrEmpty(display))
            {
                return;
            }

            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name + ".png");
            var start = new System.Diagnostics.ProcessStartInfo("sh", $"-c \"xwd -root -display {display} | convert xwd:- png:{file}\"") { UseShellExecute = false };
            System.Diagnostics.Process.Start(start)?.WaitForExit(10000);
        }
    }
}
