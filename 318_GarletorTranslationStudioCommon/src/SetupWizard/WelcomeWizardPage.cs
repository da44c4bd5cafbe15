/*
 * Welcome page of the setup wizard, wrapping a WelcomeWizardPageControl. OnInit creates the
 * control and hands it the shared wizard data, so it must run before GetControl or OnNext use the
 * control.
 */
using System.Windows.Controls;

using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.SetupWizard
{
	class WelcomeWizardPage: AbstractInternalWizardPage<ISetupWizardData>
	{
		private WelcomeWizardPageControl _control;
		public WelcomeWizardPage()
		{
		}

		protected override void OnInit(IWizardPageSite<ISetupWizardData> site)
		{
			_control = new WelcomeWizardPageControl();
			_control.Data = site.Data;
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override bool OnNext()
		{
			// Writes input back into the data only after validation passes, so returning false
			// leaves the data untouched.
			if (!_control.ValidateInput())
			{
				return false;
			}
			_control.UpdateData();
            return true;
		}

		public override void OnShow(bool first, bool back)
		{
		}
		public override void Dispose()
		{
			// Guards the case where OnInit never ran and no control exists.
			if (_control != null)
			{
				_control.Dispose();
			}
		}
	}
}
