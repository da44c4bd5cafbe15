/*
 * Defines an NLog file target, registered under its class name, that writes UTF-16 logs to a
 * "logs" folder under the user app data path. Each process gets its own file, named from a fixed
 * prefix and the process id.
 */
namespace Garletor.Desktop.Platform.Logging
{
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[NLog.Targets.Target(nameof(LocalUserAppDataFileAppender))]
	public sealed class LocalUserAppDataFileAppender : NLog.Targets.FileTarget
	{
		public static string LogFilePath =>
			System.IO.Path.Combine(Garletor.Versioning.VersionedPaths.UserAppDataPath, "logs", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}_{1}.log", "MideLix", System.Diagnostics.Process.GetCurrentProcess().Id));

		public LocalUserAppDataFileAppender()
		{
			Name = "RollingFile";
			Encoding = System.Text.Encoding.Unicode;
			FileName = LogFilePath;
			// For process 1234 the archives are named "MideLix_1234.{#}.log" beside the live file.
			ArchiveFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(LogFilePath) ?? string.Empty, System.IO.Path.GetFileNameWithoutExtension(LogFilePath) + ".{#}.log");
			// The file rolls over past 8 MiB, and at most five archives are kept.
			ArchiveAboveSize = 8388608;
			MaxArchiveFiles = 5;
			KeepFileOpen = false;
		}
	}
}
