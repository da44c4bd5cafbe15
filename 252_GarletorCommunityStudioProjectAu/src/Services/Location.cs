using System;
using System.IO;
using Garletor.Community.Studio.Project.Automation.Service.Infrastructure;
using Garletor.Community.Studio.Project.Automation.Service.Interfaces;

namespace Garletor.Community.Studio.Project.Automation.Service.Services
{
	/// <summary>
	/// Where the service keeps its files: its own folder in the user's application data (settings, analysis log,
	/// analysis projects), the studio's files in the studio's data folder of <see cref="UserContext"/>, and temporary
	/// folders for received files (one for each instance, removed on reset) and for reports.
	/// </summary>
	public class Location : ILocation
	{
		private readonly string _downloadFolderName = Guid.NewGuid().ToString("N");

		private static string TemporaryFolder => Path.Combine(Path.GetTempPath(), AssemblyVersionInformation.AssemblyProduct);

		public string GetAppFolder()
		{
			return Ensure(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AssemblyVersionInformation.AssemblyProduct));
		}

		public string GetLocalProjectFolder(string tempProjectName)
		{
			return Path.Combine(GetAppFolder(), "Projects", tempProjectName);
		}

		public string GetStudioProjectSettings()
		{
			return Path.Combine(UserContext.RoamingFolder, "ProjectApi.xml");
		}

		public string GetStudioUserSettings()
		{
			return Path.Combine(UserContext.RoamingFolder, "UserSettings.xml");
		}

		public string GetFileDownloadLocation()
		{
			return Ensure(Path.Combine(TemporaryFolder, "Downloads", _downloadFolderName));
		}

		public string GetLocalReportsTempFolder()
		{
			return Ensure(Path.Combine(TemporaryFolder, "Reports"));
		}

		public void ResetFileDownloadLocation()
		{
			var downloadFolder = Path.Combine(TemporaryFolder, "Downloads", _downloadFolderName);
			if (Directory.Exists(downloadFolder))
			{
				Directory.Delete(downloadFolder, true);
			}
		}

		public void Dispose()
		{
			ResetFileDownloadLocation();
		}

		private static string Ensure(string folder)
		{
			Directory.CreateDirectory(folder);
			return folder;
		}
	}
}
