using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Licensing.Subscription;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The general page of a project's language directions: lists them (opening one goes to its category) and adds
	/// target languages to the project, as many as the licence allows.
	/// </summary>
	class ProjectLanguageDirectionsSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		private readonly IProject _project;
		private readonly ILicensingService _licensingService;
		private readonly ISubscriptionLicense _subscriptionLicense;
		private ProjectTemplateLanguageDirectionsSettingsPageControl _control;

		public ProjectLanguageDirectionsSettingsPage(IProject project, ILicensingService licensingService, ISubscriptionLicense subscriptionLicense)
		{
			_project = project;
			_licensingService = licensingService;
			_subscriptionLicense = subscriptionLicense;
		}

		public ISettingsPageSite Site { get; set; }

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new ProjectTemplateLanguageDirectionsSettingsPageControl(GlobalServices.MessageService)
				{
					ProjectConfiguration = _project,
					CanAddTargetLanguages = true
				};
				_control.GotoLanguageDirection += (sender, e) => ((LanguageDirectionsSettingsCategory)Site.Category.SettingsPageCategory).GotoLanguageDirection(e.LanguageDirection);
				_control.AddTargetLanguage += language => AddTargetLanguage(language);
			}
			return _control;
		}

		/// <summary>
		/// Adds the project's direction from its source language into <paramref name="targetLanguage"/>, unless the
		/// licence's number of target languages is reached.
		/// </summary>
		internal bool AddTargetLanguage(Language targetLanguage)
		{
			var maxTargetLanguages = _licensingService?.MaxTargetLanguages;
			if (maxTargetLanguages.HasValue && _project.TargetLanguages.Length >= maxTargetLanguages.Value)
			{
				GlobalServices.MessageService.ShowWarning(string.Format(StringResources.LanguageDirectionsGeneralSettingsPage_MaxTargetLanguages,
					_subscriptionLicense?.ActiveSubscriptionDisplayName ?? _licensingService.LicenseName, maxTargetLanguages.Value));
				return false;
			}
			_project.AddLanguageDirection(_project.SourceLanguage, targetLanguage);
			return true;
		}

		/// <summary>
		/// The directions are added to the project as the user adds them; the project is saved with the dialog.
		/// </summary>
		public override void ResetToDefaults()
		{
		}

		public override void Save()
		{
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
				_control = null;
			}
		}
	}
}
