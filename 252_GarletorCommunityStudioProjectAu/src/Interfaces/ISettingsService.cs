/*
 * Contract behind the settings endpoints: reading and saving Settings, and listing languages as
 * LanguageInfo entries.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface ISettingsService
    {
		Settings GetSettings();
        List<LanguageInfo> GetLanguages();
        void SaveSettings(Settings settings);
    }
}
