using System;
using System.Collections.Generic;

namespace GARLETOR.ApiClientSDK.GS.Models.ProjectTemplates
{
    /// <summary>
    /// The settings bundle a template uses for one target language.
    /// </summary>
    public class TargetLanguageSettingsBundle
    {
        public Guid SettingsBundleGuid { get; set; }
        public string TargetLanguageCode { get; set; }
    }
}
