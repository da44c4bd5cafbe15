/*
 * Final page for the Export action, collecting the export file path, profile name and description.
 * The control is filled from the shared data only on the page's first showing, so edits survive
 * later visits in either direction. Values go back to the data only when Finish validates.
 */
namespace Garletor.Desktop.Platform.Implementation.Settings.UserProfileWizard
{
	using System.Windows.Forms;

	using Platform.Wizard;

	internal class ExportWizardPage : AbstractFinalWizardPage<IUserProfileWizardData>
	{
		private ExportWizardPageControl _control;

		public ExportWizardPage()
		{
		}

		protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
		{
			base.OnInit(site);
			_control = new ExportWizardPageControl();
		}

		public override bool Available
		{
			get
			{
				// Available only for Export, and Required mirrors it, so the page is mandatory
				// exactly then.
				return Site.Data.Action == UserProfileAction.Export;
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
			// Unlike the backup page, this reloads only once rather than on every forward visit.
			if (!first)
			{
				return;
			}

			_control.ExportFilePath = Site.Data.ExportFilePath;
			_control.UserProfileName = Site.Data.UserProfileName;
			_control.UserProfileDescription = Site.Data.UserProfileDescription;
		}

		public override bool OnFinish()
		{
			// Invalid input blocks finishing and leaves every shared value untouched.
			if (!_control.ValidateInput())
				return false;
			
			Site.Data.ExportFilePath = _control.ExportFilePath;
			Site.Data.UserProfileName = _control.UserProfileName;
			Site.Data.UserProfileDescription = _control.UserProfileDescription;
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
