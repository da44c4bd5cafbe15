using System;

namespace Garletor.ProjectApi.Server.Model.ProjectTemplates
{
	/// <summary>
	/// The settings bundle a template keeps for one target language.
	/// </summary>
	public class TargetLanguageSettingsBundle
	{
		public Guid SettingsBundleGuid { get; set; }

		public string TargetLanguageCode { get; set; }
	}
}
