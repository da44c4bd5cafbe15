/*
 * Collects general import options. OnInit and every OnShow work out again whether the import
 * targets a server and call EnableVersionFeatures. Settings reach the control only on first show.
 * OnNext validates the input before writing it back.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	internal class GeneralOptionsWizardPage : AbstractInternalWizardPage<IImportWizardData>
	{
		private GeneralOptionsWizardPageControl _control;

		protected override void OnInit(IWizardPageSite<IImportWizardData> site)
		{
			base.OnInit(site);
			// The cast requires Site.Data to be the concrete ImportWizardData; any other
			// implementation throws InvalidCastException here.
			var data = (ImportWizardData)Site.Data;

			_control = new GeneralOptionsWizardPageControl
			{
				ImportIsInServer = data.ImportIsInServer(),
				TmLanguageDirection = site.Data.TmLanguageDirection
			};
			_control.EnableVersionFeatures();
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// This is evaluated on each show rather than cached from OnInit, so changed wizard
			// data is picked up when the page reappears.
			var data = (ImportWizardData)Site.Data;
			_control.ImportIsInServer = data.ImportIsInServer();
			_control.EnableVersionFeatures();

			if (!first) return;
			_control.ImportSettings = Site.Data.ImportSettings;
		}

		public override bool OnNext()
		{
			if (!_control.ValidateInput())
			{
				return false;
			}

			_control.UpdateImportSettings();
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
