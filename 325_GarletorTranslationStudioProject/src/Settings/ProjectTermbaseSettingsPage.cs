using Garletor.Desktop.Platform.Settings;
using Garletor.TranslationStudio.ProjectManagement.Terminology;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
	/// <summary>
	/// The termbases of a project or template, in the project termbases control over the termbase category's working copy of
	/// its termbase configuration; saving saves the category's copy into the project or template, cancelling drops it.
	/// </summary>
	internal class ProjectTermbaseSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsPageSiteAware
	{
		private ProjectTermbasesControl _control;

		public ISettingsPageSite Site { get; set; }

		private ProjectTermbaseSettingsCategory Category => (ProjectTermbaseSettingsCategory)Site.Category.SettingsPageCategory;

		public override object GetControl()
		{
			if (_control == null)
			{
				_control = new ProjectTermbasesControl { Model = Category.TermbaseConfiguration };
			}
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
