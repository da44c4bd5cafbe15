/*
 * Keeps an in-memory list of installed third-party plugin packages and resolves, writes and
 * deletes plugin package files. The constructor fills the list from the static plugin registry
 * through RefreshService, and RemoveInstalledPluginInfo shrinks it in place. Path methods reload
 * settings on every call and join a base directory with the package path of the injected studio
 * version. Failures in refresh, copy and save are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.AppStoreIntegration.Model;
using Garletor.AppStoreIntegration.Service.Interface;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.Interfaces.SystemIO;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Versioning;

namespace Garletor.AppStoreIntegration.Service.LocalPlugins
{
	public class PluginManagementService : IPluginManagementService
	{
		private readonly ILogger _log;

		private readonly IFile _file;
		private readonly ISettingsService _settingsService;
		private readonly StudioVersion _currentStudioVersion;
		public List<PluginPackageInfo> InstalledPluginsPackageInfo { get; set; } = [];

		public PluginManagementService(IFile file, ILoggerFactory logger, StudioVersion studioVersion, ISettingsService settingsService)
		{
			_file = file;
			_settingsService = settingsService;
			_currentStudioVersion = studioVersion;
			_log = logger.CreateLogger<PluginManagementService>();

			RefreshService();
		}

		public void RefreshService()
		{
			try
			{
				// Returning here keeps whatever list was there before. The list is replaced only
				// after this check, so a later failure leaves it empty or partly filled.
				if (StudioPluginManager.PluginRegistry == null) return;

				InstalledPluginsPackageInfo = new List<PluginPackageInfo>();
				var pluginRegistry = StudioPluginManager.PluginRegistry;
				// If the locator is not an IValidatingPluginLocator, the cast yields null, the
				// next line throws, and the catch below logs it.
				var locator = pluginRegistry.PluginLocator as IValidatingPluginLocator;
				var pluginPackages = locator.GetPluginDescriptors();
				var invalidPlugins = locator.InvalidDescriptors;

				foreach (var desc in pluginPackages)
				{
					if (desc is not IThirdPartyPluginDescriptor thirdPartyDescriptor)
						continue;
					// The package is named after the folder holding its manifest: a manifest at
					// C:\p\Foo\x.xml gives Foo.
					var fileName = Directory.GetParent(thirdPartyDescriptor.ThirdPartyManifestFilePath).Name;
					var info = new PluginPackageInfo(thirdPartyDescriptor)
					{
						PluginFilePath = LocatePluginFilePath(fileName), IsSigned = invalidPlugins?.Contains(desc) == false
					};
					InstalledPluginsPackageInfo.Add(info);
				}
			}
			catch (Exception e)
			{
				_log.LogError(e, MethodBase.GetCurrentMethod().Name);
			}
		}

		public string BuildPluginFilePath(bool isPlugin, string pluginName, string fileName)
		{
			var settings = _settingsService.LoadSettings();
			var directoryInfo = settings.PluginDirectoryInfo;
			var basePath = directoryInfo.BasePath;
			var packagePath = _currentStudioVersion.PluginPackagePath;
			var path = Path.Combine(basePath, packagePath);

			// Non-plugin files go to the external apps download folder under their own file name,
			// and pluginName is not used.
			if (!isPlugin)
			{
				return Path.Combine(settings.ExternalAppsDownloadFolder, fileName);
			}
			return Path.Combine(path, $"{pluginName}.sdlplugin");
		}

		public string LocatePluginFilePath(string pluginFileName)
		{
			var packagePath = _currentStudioVersion.PluginPackagePath;
			// Tries each PluginDirectory value in enum order and returns the first package file
			// that exists, checked with System.IO.File rather than IFile. If none is found, it
			// returns the package directory under the settings base path, with no file name.
			foreach (PluginDirectory pluginDirectory in Enum.GetValues(typeof(PluginDirectory)))
			{
				var directoryInfo = new PluginDirectoryInfo(pluginDirectory);
				var basePath = directoryInfo.BasePath;
				var manifest = $"{pluginFileName}.sdlplugin";
				var path = Path.Combine(basePath, packagePath, manifest);
				if (File.Exists(path))
				{
					return path;
				}
			}

			var settings = _settingsService.LoadSettings();
			var locatedPath = Path.Combine(settings.PluginDirectoryInfo.BasePath, packagePath);
			return locatedPath;
		}

		public void RemoveInstalledPluginInfo(string pluginName)
		{
			var packageToRemove = InstalledPluginsPackageInfo.FirstOrDefault(p => p.PluginName.Equals(pluginName));
			if (packageToRemove == null) return;
			InstalledPluginsPackageInfo.Remove(packageToRemove);
		}

		public string GetNormalizedFileName(string fileName)
		{
			var invalids = System.IO.Path.GetInvalidPathChars();

			foreach (var invalid in invalids)
			{
				fileName = fileName?.Replace(invalid.ToString(), string.Empty);
			}
			return fileName;
		}

		/// <summary>
		/// Returns the part after the first "Garletor.Community." marker; a name without the
		/// marker, or any error, returns the input unchanged.
		/// </summary>
		public string NormalizeName(string pluginName)
		{
			try
			{
				// Example: "X.Garletor.Community.Foo" splits into ["X.", "Foo"] and returns "Foo".
				// When the marker appears twice, only the text between the first and second
				// occurrence is returned. A null name throws here, is logged, and is returned as
				// null.
				var garletorCommunityPos = pluginName.IndexOf("Garletor.Community.", StringComparison.Ordinal);
				if (garletorCommunityPos != -1)
				{
					var normalizedName = pluginName.Split(new[] { "Garletor.Community." }, StringSplitOptions.None);
					if (normalizedName.Any())
					{
						return normalizedName[1];
					}
				}
			}
			catch (Exception e)
			{
				_log.LogError(e, $"Error at normalizing plugin name: {pluginName}");
			}

			return pluginName; //return the initial name
		}

		public async Task SavePrivatePluginFromLocalFilePathAsync(string networkFilePath, string localPath)
		{
			try
			{
				// The copy runs as a separate task and overwrites localPath; an exception from it
				// surfaces through await and is logged.
				await Task.Factory.StartNew(() => { _file.Copy(networkFilePath, localPath, true); });
			}
			catch (Exception e)
			{
				_log.LogError(e, $"{MethodBase.GetCurrentMethod()?.Name}");
			}
		}

		public void DeletePlugin(string pluginPath)
		{
			if (_file.Exists(pluginPath))
			{
				_file.Delete(pluginPath);
			}
		}

		public async Task SavePluginAsync(string localPath, byte[] pluginContent)
		{
			try
			{
				// Any existing file is removed first, then the bytes are written from a memory
				// stream. A failure is only logged, so callers cannot see it.
				DeletePlugin(localPath);
				await _file.CopyToAsync(new MemoryStream(pluginContent), localPath);
			}
			catch (Exception e)
			{
				_log.LogError(e, "SavePlugin");
			}
		}
	}
}
