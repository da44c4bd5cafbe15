/*
 * Loads the subsegment matches window settings from the user settings service on first read and
 * keeps them for later reads.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Subsegment.Settings;

namespace Garletor.TranslationStudio.Editor.Settings
{
	class SubSegmentMatchesSettingsProvider : ISubsegmentMatchesSettingsProvider
	{
		private readonly IUserSettingsService _userSettingsService;
		private ISubsegmentMatchesWindowSettings _lazySettings;
	
		public SubSegmentMatchesSettingsProvider(IUserSettingsService userSettingsService)
		{
			_userSettingsService = userSettingsService;
		}

		public ISubsegmentMatchesWindowSettings Settings
		{
			get 
			{
				// The group is fetched once by its fixed group name; a null result is not cached,
				// so a later read fetches it again.
				return _lazySettings ?? 
				       (_lazySettings = 
				        _userSettingsService.UserSettings.GetSettingsGroup<SubsegmentMatchesWindowSettings>("SubsegmentMatchesWindowSettings"));
			}
		}
	}
}
