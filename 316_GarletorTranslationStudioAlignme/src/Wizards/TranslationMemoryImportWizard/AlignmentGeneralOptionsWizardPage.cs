/*
 * Optional wizard page (Required is false) that edits the alignment quality and the general import
 * options held in the shared wizard data. OnInit creates the control and seeds it from the import
 * settings and the TM language direction. OnShow reloads these each time the page appears, so
 * values changed elsewhere are picked up. OnNext validates before writing back, while OnBack
 * writes back without validating. The control exists only after OnInit, so every other member
 * depends on that call having run first.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;

namespace Garletor.TranslationStudio.AlignmentEditor.Wizards.TranslationMemoryImportWizard
{
    internal class AlignmentGeneralOptionsWizardPage : AbstractInternalWizardPage<TranslationMemoryImportWizardData> 
    {
        #region Member vars

        private AlignmentGeneralOptionsControl _control;

        #endregion

        #region Construction

        public AlignmentGeneralOptionsWizardPage()
        {
            Required = false;
        }

        #endregion

        #region AbstractWizardPage Members

        protected override void OnInit(IWizardPageSite<TranslationMemoryImportWizardData> site)
		{
			base.OnInit(site);
			_control = new AlignmentGeneralOptionsControl();
			_control.AlignmentQualityValue = Site.Data.ImportSettings.AlignmentQuality;
			_control.GeneralOptionsWizardPageControl.ShowExportSetting = false;
			_control.GeneralOptionsWizardPageControl.TmLanguageDirection = site.Data.TmLanguageDirection;
			_control.GeneralOptionsWizardPageControl.EnableVersionFeatures();
        }

        public override void Dispose()
        {
            _control?.Dispose();
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        // Overrides AbstractWizardPage
        public override bool OnNext()
		{
			// When validation fails, false is returned and nothing is copied into the import
			// settings.
			if (!_control.ValidateInput())
			{
				return false;
			}
			else
			{
				UpdateImportSettings();
				return true;
			}
        }

		private void UpdateImportSettings()
		{
			// The general options control writes its own settings first; the quality value lives
			// on this control, so it is copied separately.
			_control.GeneralOptionsWizardPageControl.UpdateImportSettings();
			Site.Data.ImportSettings.AlignmentQuality = _control.AlignmentQualityValue;
		}

		public override bool OnBack()
		{
			// Values are saved without validation, so edits survive going back, and OnShow
			// restores them on return.
			UpdateImportSettings();
			return base.OnBack();
		}

		public override void OnShow(bool first, bool back)
        {
			if (Site.Data.ImportSettings != null)
			{
				_control.GeneralOptionsWizardPageControl.ImportSettings = Site.Data.ImportSettings;
				_control.AlignmentQualityValue = Site.Data.ImportSettings.AlignmentQuality;
			}
			if (Site.Data.TmLanguageDirection != null)
			{
				_control.GeneralOptionsWizardPageControl.TmLanguageDirection = Site.Data.TmLanguageDirection;
			}
			// This runs even when either null check above skipped its assignment.
			_control.GeneralOptionsWizardPageControl.UpdateProjectSettings();
		}

		#endregion
	}
}
