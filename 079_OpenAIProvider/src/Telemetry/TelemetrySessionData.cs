/*
 * Collects user, machine and plugin details and writes them into an Application Insights
 * TelemetryContext in one FillTelemetryContext call. The user id comes from the shared
 * CustomerExperienceSettings, the operating system name and processor from WMI queries, memory
 * from ComputerInfo, screen sizes from Windows Forms, languages from the current cultures and the
 * runtime version from Environment. Plugin name and version are read from the manifest through
 * ManifestReader when its file exists, otherwise from the assembly loader or plugin resources.
 * Processor and operating system name fall back to defaults when WMI returns nothing.
 */
namespace OpenAI.Provider.Telemetry
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Management;
    using System.Text;
    using System.Windows.Forms;

    using Microsoft.ApplicationInsights.DataContracts;
    using Microsoft.ApplicationInsights.Extensibility;
    using Microsoft.VisualBasic.Devices;

    using Interfaces;

    using Plugin;

    using Models;

    class TelemetrySessionData : ITelemetrySessionData
    {
        /// <summary>
        /// Returned by GetProcessorType when WMI yields no processor name.
        /// </summary>
        private const string UnavailableItem  = "Unavailable";
        /// <summary>
        /// Total and Available select which ComputerInfo figure GetPhysicalMemory reports.
        /// </summary>
        private const string Total            = "Total";
        private const string Available        = "Available";
        private const string ProcessorSearcher       = "SELECT * FROM Win32_Processor";
        private const string OperatingSystemSearcher = "SELECT Caption FROM Win32_OperatingSystem";
        /// <summary>
        /// Keys under which machine details are added to the context's global properties; they are
        /// internal, so visible across the assembly.
        /// </summary>
        internal const string ClrVersion              = "CLR Version";
        internal const string ScreenResolution        = "Screen Resolution";
        internal const string OperatingSystemLanguage = "Operating System Language";
        internal const string UserInterfaceLanguage   = "User Interface Language";
        internal const string AvailablePhysicalMemory = "Physical Memory(Available)";
        internal const string TotalPhysicalMemory     = "Physical Memory(Total)";
        internal const string ProcessorType           = "Processor Type";
        internal const string Application             = "Application";
        internal const string PluginVersion           = "Plugin Version";
        internal const string PluginName              = "Plugin Name";
        private readonly CustomerExperienceSettings _settings;
        private readonly IAssemblyLoader _assemblyLoader;
        private readonly ManifestReader _manifestReader;

        public TelemetrySessionData(CustomerExperienceSettings settings, IAssemblyLoader assemblyLoader, ManifestReader manifestReader)
        {
            _settings = settings;
            _assemblyLoader = assemblyLoader;
            _manifestReader = manifestReader;
        }

        public void FillTelemetryContext(TelemetryContext telemetryContext)
        {
            telemetryContext.User.Id         = GetClientUid();
            // A new session id is generated on every call, while the user id stays the same as
            // long as the settings keep their ClientUid.
            telemetryContext.Session.Id      = Guid.NewGuid().ToString();
            telemetryContext.Device.OperatingSystem = GetWindowsFriendlyName();
            telemetryContext.Component.Version = $"v. {_assemblyLoader.DrarovexAssemblyVersion}";
            // Plugin version and name prefer the manifest's package data; see the helpers below
            // for their fallbacks.
            telemetryContext.GlobalProperties.Add(PluginVersion,         $"v. {GetAssemblyFileVersion()}");
            telemetryContext.GlobalProperties.Add(PluginName,            GetAssemblyFileName());
            telemetryContext.GlobalProperties.Add(Application,           _assemblyLoader.DrarovexAssemblyName);
            telemetryContext.GlobalProperties.Add(OperatingSystemLanguage, CultureInfo.CurrentCulture.Name);
            telemetryContext.GlobalProperties.Add(UserInterfaceLanguage, CultureInfo.CurrentUICulture.Name);
            telemetryContext.GlobalProperties.Add(ScreenResolution, GetScreenResolutionData());
            telemetryContext.GlobalProperties.Add(ClrVersion, Environment.Version.ToString());
            telemetryContext.GlobalProperties.Add(ProcessorType, GetProcessorType());
            telemetryContext.GlobalProperties.Add(TotalPhysicalMemory, GetPhysicalMemory(Total));
            telemetryContext.GlobalProperties.Add(AvailablePhysicalMemory, GetPhysicalMemory(Available));
        }

        /// <summary>
        /// Returns the manifest's package version when the manifest file exists and yields a
        /// package, otherwise the loaded plugin assembly's version.
        /// </summary>
        private string GetAssemblyFileVersion()
        {
            var manifestFullPath = _manifestReader.GetManifestFullPath();

            if (System.IO.File.Exists(manifestFullPath))
            {
                var pluginPackage = _manifestReader.GetPluginPackage(manifestFullPath);
                if (pluginPackage != null)
                {
                    return pluginPackage.Version;
                }
            }

            return _assemblyLoader.PluginAssemblyVersion;
        }

        /// <summary>
        /// Same manifest-first lookup as GetAssemblyFileVersion, falling back to the plugin name
        /// held in resources.
        /// </summary>
        private string GetAssemblyFileName()
        {
            var manifestFullPath = _manifestReader.GetManifestFullPath();
            if (System.IO.File.Exists(manifestFullPath))
            {            
                var pluginPackage = _manifestReader.GetPluginPackage(manifestFullPath);
                if (pluginPackage != null)
                {
                    return pluginPackage.PlugInName;
                }
            }

            return PluginResources.Plugin_Name;
        }

        /// <summary>
        /// Reads the Name of the first Win32_Processor instance WMI returns, so on a machine with
        /// several processors only that first one is reported.
        /// </summary>
        private string GetProcessorType()
        {
            var processor = new ManagementObjectSearcher(ProcessorSearcher)
                            .Get()
                            .OfType<ManagementObject>()
                            .Select(x => x.GetPropertyValue("Name"))
                            .FirstOrDefault();

            return processor != null ? processor.ToString() : UnavailableItem;
        }

        private string GetPhysicalMemory(string memory)
        {
            var info = new ComputerInfo();
            // Any argument other than Total selects available memory.
            ulong mem = memory == Total ? info.TotalPhysicalMemory : info.AvailablePhysicalMemory;

            // Integer division by 1048576 (1024 × 1024) turns bytes into whole megabytes, rounding
            // down: 17,179,869,184 bytes gives 16384 MB, and 1,500,000 bytes gives 1 MB.
            return (mem / 1048576).ToString() + " MB";
        }

        private string GetClientUid()
        {
            // A blank or whitespace id is replaced by a new GUID written back into the shared
            // settings object, so later calls on the same settings return that same id.
            bool isEmptyClientId = string.IsNullOrWhiteSpace(_settings.ClientUid);
            if (isEmptyClientId)
            {
                _settings.ClientUid = Guid.NewGuid().ToString();
            }

            return _settings.ClientUid;
        }

        private string GetWindowsFriendlyName()
        {
            var productName = new ManagementObjectSearcher(OperatingSystemSearcher)
                            .Get()
                            .OfType<ManagementObject>()
                            .Select(x => x.GetPropertyValue("Caption"))
                            .FirstOrDefault();

            // Falls back to the Environment.OSVersion text when WMI returns no caption.
            return productName != null ? productName.ToString() : Environment.OSVersion.ToString();
        }

        private string GetScreenResolutionData()
        {
            // With one screen the result is a bare width-by-height pair such as 1920x1080.
            if (Screen.AllScreens.Length <= 1)
            {
                return $"{Screen.PrimaryScreen.Bounds.Width}x{Screen.PrimaryScreen.Bounds.Height}";
            }

            // With several screens each gets its own line prefixed by its index, for example [0]
            // 1920x1080 and then [1] 1280x1024, and AppendLine leaves a trailing newline in the
            // result.
            var resolutions = new StringBuilder();
            for (var i = 0; i < Screen.AllScreens.Length; i++)
            {
                var screen = Screen.AllScreens[i];
                resolutions.AppendLine($"[{i}] {screen.Bounds.Width}x{screen.Bounds.Height}");
            }
            return resolutions.ToString();
        }
    }
}
