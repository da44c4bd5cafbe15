/*
 * Page where the user picks the profile action, which the other pages read from the shared data to
 * decide whether they are available.
 */
namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	using System.Windows.Forms;

	using Platform.Wizard;

	internal class ChooseActionWizardPage : AbstractInternalWizardPage<IUserProfileWizardData>
	{
		private ChooseActionWizardPageControl _control;

		public ChooseActionWizardPage()
		{
		}

		protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
		{
			base.OnInit(site);
			_control = new ChooseActionWizardPageControl();
		}

		public override Control GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// On a Back visit, the choice already in the control is kept.
			if (back)
			{
				return;
			}

			_control.Action = Site.Data.Action;
		}

		public override bool OnNext()
		{
			// There is no validation here, so the control's action is always accepted and stored.
			Site.Data.Action = _control.Action;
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
