using Garletor.Desktop.Platform.Settings;
using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The term recognition options of a project or template's termbases (the termbase category's working copy), edited in
	/// the recognition control, which writes them as they change; saving saves the category's copy (and the repetition
	/// threshold into the term recognition settings), cancelling drops it.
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
			_control.RepetitionThreshold = RecognitionSettings.RepetitionThreshold.Value;
			return _control;
		}

		public override void OnDeactivate()
		{
			Category.ApplyChanges();
		}

		public override void Save()
		{
			Category.Save();
			if (_control != null)
			{
				RecognitionSettings.RepetitionThreshold.Value = _control.RepetitionThreshold;
			}
		}

		/// <summary>
		/// The term recognition settings of the project's or template's settings, which keep the repetition threshold.
		/// </summary>
		private TermRecognitionSettings RecognitionSettings => SettingsBundle.GetSettingsGroup<TermRecognitionSettings>();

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
