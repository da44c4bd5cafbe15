/*
 * Final page for the Change action, showing the profile list and the current profile. Both are
 * loaded from the shared data on the page's first showing only. On Finish both are written back
 * without any validation.
 */
namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	using System.Windows.Forms;

	using Platform.Wizard;

	internal class SelectUserProfileWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
	{
		private SelectUserProfileWizardPageControl _control;

		public SelectUserProfileWizardPage()
		{
		}

		protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
		{
			base.OnInit(site);
			_control = new SelectUserProfileWizardPageControl();
		}

		public override bool Available
		{
			get
			{
				// Only Change makes this page available, and Required follows the same test.
				return Site.Data.Action == UserProfileAction.Change;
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
				return Available;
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
			if (!first)
			{
				return;
			}

			// The list is set before the selection, so the current profile is assigned once the
			// list is in place.
			_control.UserProfiles = Site.Data.UserProfiles;
			_control.UserProfile = Site.Data.CurrentUserProfile;
		}

		public override bool OnFinish()
		{
			Site.Data.CurrentUserProfile = _control.UserProfile;
			// The list is written back too, not only the selected profile.
			Site.Data.UserProfiles = _control.UserProfiles;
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
