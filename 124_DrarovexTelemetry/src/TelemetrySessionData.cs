/*
 * Gathers user, session, machine and plugin details and writes them into a TelemetryContext, so
 * every item sent through that client carries them. Plugin name and version come from the manifest
 * beside this assembly, and the host application name and version come from the entry assembly.
 * Machine details come from WMI queries, WinForms screen data and VisualBasic ComputerInfo. The
 * constants are the property keys.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.VisualBasic.Devices;
using Drarovex.Telemetry.Interfaces;
using Drarovex.Telemetry.Models;
using Drarovex.Telemetry.Plugin;

namespace Drarovex.Telemetry
{
    internal class TelemetrySessionData : ITelemetrySessionData
    {
        private const string UnavailableItem = "Unavailable";
        private const string Total = "Total";
        private const string Available = "Available";
        private const string ProcessorSearcher = "SELECT * FROM Win32_Processor";
        private const string OperatingSystemSearcher = "SELECT Caption FROM Win32_OperatingSystem";
        internal const string ClrVersion = "CLR Version";
        internal const string ScreenResolution = "Screen Resolution";
        internal const string OperatingSystemLanguage = "Operating System Language";
        internal const string UserInterfaceLanguage = "User Interface Language";
        internal const string AvailablePhysicalMemory = "Physical Memory(Available)";
        internal const string TotalPhysicalMemory = "Physical Memory(Total)";
        internal const string ProcessorType = "Processor Type";
        internal const string Application = "Application";
        internal const string PluginVersion = "Plugin Version";
        internal const string PluginName = "Plugin Name";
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
            // GetClientUid may write a new id back onto the settings object, so later calls with
            // that object reuse the generated id.
            telemetryContext.User.Id = GetClientUid();
            // A new session id is generated on each call, so each filled context is its own
            // session.
            telemetryContext.Session.Id = Guid.NewGuid().ToString();
            telemetryContext.Device.OperatingSystem = GetWindowsFriendlyName();

            telemetryContext.Component.Version = $"v. {_assemblyLoader.DrarovexAssemblyVersion}";

            // GlobalProperties.Add rejects a key that is already present, so a given context can
            // be filled only once.
            telemetryContext.GlobalProperties.Add(PluginVersion, $"v. {GetAssemblyFileVersion()}");
            telemetryContext.GlobalProperties.Add(PluginName, GetAssemblyFileName());
            telemetryContext.GlobalProperties.Add(Application, _assemblyLoader.DrarovexAssemblyName);

            telemetryContext.GlobalProperties.Add(OperatingSystemLanguage, CultureInfo.CurrentCulture.Name);
            telemetryContext.GlobalProperties.Add(UserInterfaceLanguage, CultureInfo.CurrentUICulture.Name);
            telemetryContext.GlobalProperties.Add(ScreenResolution, GetScreenResolutionData());
            telemetryContext.GlobalProperties.Add(ClrVersion, Environment.Version.ToString());
            telemetryContext.GlobalProperties.Add(ProcessorType, GetProcessorType());
            telemetryContext.GlobalProperties.Add(TotalPhysicalMemory, GetPhysicalMemory(Total));
            telemetryContext.GlobalProperties.Add(AvailablePhysicalMemory, GetPhysicalMemory(Available));
        }

        private string GetAssemblyFileVersion()
        {
            // The manifest version wins. The executing assembly's file version is the fallback
            // when the file is absent or deserializes to null.
            var manifestPath = _manifestReader.GetManifestFullPath();
            if (File.Exists(manifestPath))
            {
                var package = _manifestReader.GetPluginPackage(manifestPath);
                if (package != null)
                    return package.Version;
            }

            return _assemblyLoader.PluginAssemblyVersion;
        }

        private string GetAssemblyFileName()
        {
            // Unlike the version, the name has no fallback. Without a readable manifest this
            // throws, which stops FillTelemetryContext before the remaining properties are added.
            var manifestPath = _manifestReader.GetManifestFullPath();
            if (File.Exists(manifestPath))
            {
                var package = _manifestReader.GetPluginPackage(manifestPath);
                if (package != null)
                    return package.PlugInName;
            }

            throw new Exception($"Unable to get assembly name from the manifest file '{manifestPath}'");
        }

        private string GetProcessorType()
        {
            // Takes the Name of the first processor WMI reports; with none, Unavailable is
            // returned.
            var processorName = new ManagementObjectSearcher(ProcessorSearcher)
                .Get()
                .OfType<ManagementObject>()
                .Select(x=>x.GetPropertyValue("Name"))
                .FirstOrDefault();

            return processorName != null ? processorName.ToString() : UnavailableItem;
        }

        private string GetPhysicalMemory(string memory)
        {
            var computerInfo = new ComputerInfo();
            // Any argument other than Total selects available memory. Bytes are divided by 1048576
            // in integer arithmetic, so 17179869184 becomes 16384 MB and any remainder is dropped.
            var memoryValue = memory == Total ? computerInfo.TotalPhysicalMemory : computerInfo.AvailablePhysicalMemory;
            // convert to megabytes
            return (memoryValue / (1024 * 1024)) + " MB";
        }

        private string GetClientUid()
        {
            // The flag is true when the stored id is blank, and only then is a GUID created.
            var userExists = string.IsNullOrWhiteSpace(_settings.ClientUid);

            if (userExists)
            {
                _settings.ClientUid = Guid.NewGuid().ToString();
            }

            return _settings.ClientUid;
        }

        private string GetWindowsFriendlyName()
        {
            var osName = new ManagementObjectSearcher(OperatingSystemSearcher)
                .Get()
                .OfType<ManagementObject>()
                .Select(x=>x.GetPropertyValue("Caption"))
                .FirstOrDefault();

            // Falls back to the Environment.OSVersion text when WMI returns no Caption.
            return osName != null ? osName.ToString() : Environment.OSVersion.ToString();
        }

        private string GetScreenResolutionData()
        {
            // With several monitors, each gets a line like [0] 1920x1080 ending in a line break. A
            // single monitor gives just 1920x1080.
            if (Screen.AllScreens.Length > 1)
            {
                var sb = new StringBuilder();
                for (var i = 0; i < Screen.AllScreens.Length; i++)
                {
                    var screen = Screen.AllScreens[i];
                    sb.AppendLine($"[{i}] {screen.Bounds.Width}x{screen.Bounds.Height}");
                }

                return sb.ToString();
            }

            return Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;
        }
    }
}
