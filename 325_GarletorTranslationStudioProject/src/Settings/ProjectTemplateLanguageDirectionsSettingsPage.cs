/*
 * Presents a lazily created language-directions control for a project template as a settings page.
 * When the control raises GotoLanguageDirection, the page forwards the direction to the owning
 * LanguageDirectionsSettingsCategory, which it reaches through its Site. Save and ResetToDefaults
 * do nothing here.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	class ProjectTemplateLanguageDirectionsSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		private readonly IProjectTemplate _projectTemplate;
		private readonly IMessageService _messageService;
		private ProjectTemplateLanguageDirectionsSettingsPageControl _control;
		
		public ProjectTemplateLanguageDirectionsSettingsPage(IProjectTemplate projectTemplate, IMessageService messageService)
		{
			_projectTemplate = projectTemplate;	
			_messageService = messageService;
		}

		private void _control_GotoLanguageDirection(object sender, LanguageDirectionEventArgs e)
		{
			// The cast throws InvalidCastException if the page sits under any other category type,
			// and Site must be set before the event fires.
			var settingsCategory = (LanguageDirectionsSettingsCategory) Site.Category.SettingsPageCategory;
			settingsCategory.GotoLanguageDirection(e.LanguageDirection);  
		}

		public override object GetControl()
		{
			// Creating the control only once keeps one control and one event subscription per page
			// until Dispose clears it.
			if (_control == null)
			{
				_control = new ProjectTemplateLanguageDirectionsSettingsPageControl(_messageService)
					{
						ProjectConfiguration = _projectTemplate
					};
				
				_control.GotoLanguageDirection += _control_GotoLanguageDirection;
			}

			return _control;
		}

		public override void ResetToDefaults()
		{
		}

		public override void Save()
		{
		}

		public ISettingsPageSite Site { get; set; }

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
