/*
 * Contract that exposes the user settings bundle along with the default source and target
 * languages.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
	public interface IStudioSettingsService
	{
		ISettingsBundle GetUserSettings();
		Language GetDefaultSourceLanguage();
		Language GetDefaultTargetLanguage();
	}
}
