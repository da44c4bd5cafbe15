/*
 * Gathers machine details as display strings for the telemetry session. WMI queries supply the
 * processor and OS names, the Visual Basic ComputerInfo class supplies memory figures, and Windows
 * Forms supplies screen bounds. Each getter builds its data fresh on every call and keeps no
 * state. The processor lookup falls back to a fixed placeholder, and the OS lookup falls back to
 * the runtime's OS version string.
 */
using Microsoft.VisualBasic.Devices;
using Garletor.Desktop.Telemetry.Interfaces;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace Garletor.Desktop.Telemetry
{
	[ExcludeFromCodeCoverage]
	internal class MachineInfoProvider : IMachineInfoProvider
	{
		private const string UnavailableItem = "Unavailable";

		private const string Total = "Total";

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

		public string GetProcessorType()
		{
			// Only the first processor instance's Name is used, so a multi-socket machine reports
			// a single processor.
			object obj = new ManagementObjectSearcher(ProcessorSearcher).Get().OfType<ManagementObject>()
				.Select((ManagementObject x) => x.GetPropertyValue("Name"))
				.FirstOrDefault();
			return obj?.ToString() ?? UnavailableItem;
		}

		public string GetPhysicalMemory(string memory)
		{
			ComputerInfo computerInfo = new ComputerInfo();
			// Any argument other than exactly "Total", including null, selects available memory.
			// Dividing by 1024*1024 converts bytes to whole megabytes, truncating: 8589934592
			// bytes gives "8192 MB".
			ulong num = ((!(memory == Total)) ? computerInfo.AvailablePhysicalMemory : computerInfo.TotalPhysicalMemory);
			return (num / 1048576uL).ToString() + " MB";
		}

		public string GetWindowsFriendlyName()
		{
			object obj = new ManagementObjectSearcher(OperatingSystemSearcher).Get().OfType<ManagementObject>()
				.Select((ManagementObject x) => x.GetPropertyValue("Caption"))
				.FirstOrDefault();
			return obj?.ToString() ?? Environment.OSVersion.ToString();
		}

		public string GetScreenResolutionData()
		{
			// With several screens, each gets its own line with its index, such as "[0]
			// 1920x1080", and the text ends with a newline. A single screen gives just
			// "1920x1080", with no index.
			if (Screen.AllScreens.Length > 1)
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < Screen.AllScreens.Length; i++)
				{
					Screen screen = Screen.AllScreens[i];
					stringBuilder.AppendLine(string.Format("[{0}] {1}x{2}", i, screen.Bounds.Width, screen.Bounds.Height));
				}
				return stringBuilder.ToString();
			}
			return Screen.PrimaryScreen.Bounds.Width + "x" + Screen.PrimaryScreen.Bounds.Height;
		}
	}
}
