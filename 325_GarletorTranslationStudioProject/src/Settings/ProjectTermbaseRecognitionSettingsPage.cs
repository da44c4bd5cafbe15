using Garletor.Desktop.Platform.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The term recognition options of a project or template's termbases (the termbase category's working copy), edited in
	/// the recognition control, which writes them as they change; saving saves the category's copy, cancelling drops it.
	/// </summary>
	internal class ProjectTermbaseRecognitionSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		private ProjectTermbaseRecognitionSettingsPageControl _control;

		public ISettingsPageSite Site { get; set; }

		private ProjectTermbaseSettingsCategory Category => (ProjectTermbaseSettingsCategory)Site.Category.SettingsPageCategory;

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new ProjectTermbaseRecognitionSettingsPageControl();
			}
			_control.Model = Category.TermbaseConfiguration.RecognitionOptions;
			return _control;
		}

		public override void OnDeactivate()
		{
			Category.ApplyChanges();
		}

		public override void Save()
		{
			Category.Save();
		}

		public override void Cancel()
		{
			Category.Cancel();
		}

		public override void Dispose()
		{
			_control?.Dispose();
			_control = null;
		}
	}
}
