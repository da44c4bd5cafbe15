using System;

using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Desktop.Platform.Common.UserProfile
{
	/// <summary>
	/// Final page where the user picks the profile to switch to; it takes part only when the chosen
	/// action is Change.
	/// </summary>
	internal class SelectUserProfileWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
	{
		private SelectUserProfileWizardPageControl _control;

		public SelectUserProfileWizardPage()
			: base()
		{
		}

		/// <summary>
		/// Called when a wizard page has been created.
		/// Provides the page with information and interfaces so that it can interact with the wizard.
		/// </summary>
		protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
		{
			base.OnInit(site);
			// The control is created once here and reused by GetControl, so its selection survives
			// moving back and forth between pages.
			_control = new SelectUserProfileWizardPageControl();
		}

		/// <summary>
		/// Whether or not the wizard page is available.
		/// For pages that are available only when special circumstances are met.
		/// For example, a page that lets a user input an email address could be made available only
		/// when the user has chosen to be notified via email.
		/// If not available, DefaultFilePage will not attempt to get its associated control,
		/// and  onshow/onhide/onfinish/oncancel will not apply.
		/// </summary>
		public override bool Available
		{
			// Availability follows the action picked on the choose-action page. The setter throws
			// so that rule cannot be overridden.
			get { return Site.Data.Action == UserProfileAction.Change; }
			//don't allow setting
			set { throw new InvalidOperationException(); }
		}

		public override bool Required
		{
			// Required mirrors Available, so the page cannot be skipped whenever Change is chosen.
			get { return Available; }
			//don't allow setting
			set { throw new InvalidOperationException(); }
		}

		/// <summary>
		/// Returns the control with which to display the wizard page. Note that the control should be allocated once, and not recreated at each call.
		/// </summary>
		public override IWizardControl GetControl()
		{
			return _control;
		}

		/// <summary>
		/// Called when a wizard page is shown.
		/// </summary>
		/// <param name="first">True if the page has never been shown before, otherwise it's been previously shown and the user is going back to the page</param>
		/// <param name="back">True if the user is going back to this page</param>
		public override void OnShow(bool first, bool back)
		{
			// Loading only on the first show keeps the user's selection when they come back to
			// this page.
			if (first)
			{
				_control.UserProfiles = Site.Data.UserProfiles;
				_control.UserProfile = Site.Data.CurrentUserProfile;
			}
		}

		/// <summary>
		/// Called when a wizard is finishing due to having clicked the Finish button.
		/// </summary>
		/// <returns>False if the wizard page wants to abort the wizard finish operation.</returns>
		public override bool OnFinish()
		{
			// Values are copied back only on finish, so cancelling leaves the wizard data as it
			// was.
			Site.Data.CurrentUserProfile = _control.UserProfile;
			Site.Data.UserProfiles = _control.UserProfiles;
			return true;
		}

		/// <summary>
		/// Called when a wizard is being disposed
		/// </summary>
		public override void Dispose()
		{
			if (_control != null) _control.Dispose();
		}
	}
}
