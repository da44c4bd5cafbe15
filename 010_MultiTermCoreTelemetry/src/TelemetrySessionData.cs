/*
 * Gathers machine and session facts once, when a telemetry client starts, and stores them on the
 * client's context so they travel with every item that client sends. User, session, operating
 * system and component fields go into the standard context slots. Culture names, screen layout,
 * runtime version, processor and memory go into GlobalProperties under the constant keys declared
 * here. Processor and operating system names come from WMI queries, memory from ComputerInfo and
 * screens from Windows Forms.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.ApplicationInsights;
using System.Globalization;
using System.Management;
using Microsoft.VisualBasic.Devices;
using System.Windows.Forms;

namespace MultiTerm.Core.Telemetry
{
    internal class TelemetrySessionData
    {
        internal const string ClrVersion = "CLR Version";
        internal const string ScreenResolution = "Screen Resolution";
        internal const string OperatingSystemLanguage = "Operating System Language";
        internal const string UserInterfaceLanguage = "User Interface Language";
        internal const string AvailablePhysicalMemory = "Physical Memory (Available) MB";
        internal const string TotalPhysicalMemory = "Physical Memory (Total) MB";
        internal const string ProcessorType = "Processor Type";
        internal const string Application = "Application";
        private const string Total = "Total";
        private const string Available = "Available";
        private const string ProcessorSearcher = @"SELECT * FROM Win32_Processor";
        private const string OperatingSystemSearcher = @"SELECT Caption FROM Win32_OperatingSystem";
        private const string UnavailableItem = "Unavailable";

        internal void FillTelemetryContext(TelemetryClient client, TelemetrySettings settings)
        {
            var context = client.Context;

            context.User.Id = settings.ClientUID;
            // A fresh GUID on each call, so each client start counts as a new session.
            context.Session.Id = Guid.NewGuid().ToString();
            context.Device.OperatingSystem = GetWindowsFriendlyName();
            context.Component.Version = settings.ApplicationVersion;
            context.GlobalProperties[Application] = settings.ApplicationName;
            context.GlobalProperties[OperatingSystemLanguage] = CultureInfo.CurrentCulture.Name;
            context.GlobalProperties[UserInterfaceLanguage] = CultureInfo.CurrentUICulture.Name;
            context.GlobalProperties[ScreenResolution] = GetScreenResolutionData();
            context.GlobalProperties[ClrVersion] = Environment.Version.ToString();
            context.GlobalProperties[ProcessorType] = GetProcessorType();
            context.GlobalProperties[TotalPhysicalMemory] = GetPhysicalMemory(Total);
            context.GlobalProperties[AvailablePhysicalMemory] = GetPhysicalMemory(Available);
        }

        private string GetProcessorType()
        {
            using (var processorSearcher = new ManagementObjectSearcher(ProcessorSearcher))
            {
                // Takes the Name of the first processor row WMI returns; when there is none, the
                // result is "Unavailable".
                var processor = processorSearcher.Get().OfType<ManagementObject>().Select(x => x.GetPropertyValue("Name")).FirstOrDefault();
                if (processor == null)
                {
                    return UnavailableItem;
                }

                return processor.ToString();
            }
        }

        private string GetPhysicalMemory(string memory)
        {
            var computerInfo = new ComputerInfo();
            // Any argument other than Total selects available memory.
            var memoryValue = (memory == Total) ? computerInfo.TotalPhysicalMemory : computerInfo.AvailablePhysicalMemory;
            // Memory is in bytes, convert to megabytes
            var inMegs = memoryValue / 1048576;
            return inMegs.ToString();
        }

        private string GetWindowsFriendlyName()
        {
            using (var operatingSystemSearcher = new ManagementObjectSearcher(OperatingSystemSearcher))
            {
                // When WMI returns no Caption, the runtime's OS version string is used instead.
                var operatingSystem = operatingSystemSearcher.Get().OfType<ManagementObject>().Select(x => x.GetPropertyValue("Caption")).FirstOrDefault();
                if (operatingSystem == null)
                {
                    return Environment.OSVersion.ToString();
                }
                return operatingSystem.ToString();
            }
        }

        private string GetScreenResolutionData()
        {
            // A single screen yields a bare value such as "1920x1080". With several screens, each
            // gets its own line such as "[0] 1920x1080", numbered in AllScreens order, and
            // AppendLine leaves a trailing line break.
            if (Screen.AllScreens.Length <= 1)
            {
                var sb = new StringBuilder();
                var bounds = Screen.PrimaryScreen.Bounds;
                sb.Append(bounds.Width);
                sb.Append("x");
                sb.Append(bounds.Height);
                return sb.ToString();
            }
            else
            {
                var sb = new StringBuilder();
                for(var i = 0; i < Screen.AllScreens.Length; i++)
                {
                    var screen = Screen.AllScreens[i];
                    sb.AppendLine(string.Format("[{0}] {1}x{2}", i, screen.Bounds.Width, screen.Bounds.Height));
                }

                return sb.ToString();
            }
        }
    }
}
