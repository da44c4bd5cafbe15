/*
 * Wizard page that asks whether to back up user settings and where to put the backup. It applies
 * only when the chosen action is Change or Reset. Values are copied from the shared wizard data
 * into the control on forward visits. They are copied back only after the control validates its
 * input, on either Next or Finish.
 */
namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	using System.Windows.Forms;

	using Platform.Wizard;

	internal class BackupWizardPage : AbstractInternalWizardPage<IUserProfileWizardData>
	{
		private BackupWizardPageControl _control;

		public BackupWizardPage()
		{
		}

		protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
		{
			base.OnInit(site);
			_control = new BackupWizardPageControl();
		}

		public override bool Available
		{
			get
			{
				// Depends on the Action already stored in the shared data, so the action page must
				// have written it first.
				return Site.Data.Action == UserProfileAction.Change || Site.Data.Action == UserProfileAction.Reset;
			}
			set
			{
				throw new System.InvalidOperationException();
			}
		}

		public override bool Required
		{
			get
			{
				// Mirrors Available, so the page is mandatory exactly when it applies.
				return Available;
			}
			set
			{
				throw new System.InvalidOperationException();
			}
		}

		public override bool CanFinish
		{
			get
			{
				// Only Reset may finish here, while Change still enables the profile selection
				// page.
				return Site.Data.Action == UserProfileAction.Reset;
			}
			set
			{
				throw new System.InvalidOperationException();
			}
		}

		public override Control GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// Coming back via Back keeps the control's current values instead of reloading the
			// stored ones.
			if (back)
			{
				return;
			}

			_control.ShouldCreateBackup = Site.Data.ShouldCreateBackup;
			_control.BackupFilePath = Site.Data.BackupFilePath;
		}

		public override bool OnNext()
		{
			// On invalid input the page stays open and the shared data is left unchanged, and
			// OnFinish follows the same rule.
			if (!_control.ValidateInput())
				return false;
			
			Site.Data.ShouldCreateBackup = _control.ShouldCreateBackup;
			Site.Data.BackupFilePath = _control.BackupFilePath;
			return true;
		}

		public override bool OnFinish()
		{
			if (!_control.ValidateInput())
				return false;

			Site.Data.ShouldCreateBackup = _control.ShouldCreateBackup;
			Site.Data.BackupFilePath = _control.BackupFilePath;
			return true;
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
			}
		}
	}
}
