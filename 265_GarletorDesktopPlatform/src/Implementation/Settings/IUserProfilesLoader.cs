/*
 * Loads a settings bundle from a file path under a parent bundle, logging through the given
 * ILogger.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Implementation.Settings
{
	public interface IUserProfilesLoader
	{
		ISettingsBundle LoadSettings(string filePath, ISettingsBundle parent, ILogger log);
	}
}
