/*
 * A wizard page that shows AlignmentGeneralOptionsControl and copies its settings into the shared
 * wizard data. OnInit creates the control, so it must run before GetControl, OnShow or navigation,
 * which all use _control. Values from the data are loaded into the control only on the first show.
 * On Back or Next the control's values are written back to Site.Data.ImportSettings, and Next is
 * refused when validation fails.
 */
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	internal class AlignmentGeneralOptionsWizardPage : AbstractInternalWizardPage<IAlignmentWizardData>
	{
		private AlignmentGeneralOptionsControl _control;

		protected override void OnInit(IWizardPageSite<IAlignmentWizardData> site)
		{
			base.OnInit(site);
			_control = new AlignmentGeneralOptionsControl();
			_control.GeneralOptionsWizardPageControl.ShowExportSetting = false;
			_control.GeneralOptionsWizardPageControl.TmLanguageDirection = site.Data.TmLanguageDirection;
			_control.GeneralOptionsWizardPageControl.EnableVersionFeatures();
		}

		public override bool Available
		{
			// A null Site check makes the page unavailable before OnInit, and the page is skipped
			// whenever the wizard generates alignment files.
			get { return (Site != null && !Site.Data.GenerateAlignmentFiles); }
			// Availability is derived from the data, so assigning it throws.
			set { throw new System.NotSupportedException(); }
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			_control.GeneralOptionsWizardPageControl.EnableVersionFeatures();
			// Loading happens only on the first show, so later visits keep whatever the control
			// currently holds.
			if (first && Available)
			{
				if (Site.Data.ImportSettings != null)
				{
					_control.GeneralOptionsWizardPageControl.ImportSettings = Site.Data.ImportSettings;
				}
				if (Site.Data.TmLanguageDirection != null)
				{
					_control.GeneralOptionsWizardPageControl.TmLanguageDirection = Site.Data.TmLanguageDirection;
				}
			}
		}

		public override bool OnBack()
		{
			// Back saves the current values without running ValidateInput, unlike OnNext.
			UpdateImportSettings();
			return base.OnBack();
		}

		public override bool OnNext()
		{
			if (!_control.ValidateInput())
			{
				return false;
			}
			UpdateImportSettings();
			return true;
		}

		private void UpdateImportSettings()
		{
			_control.GeneralOptionsWizardPageControl.UpdateImportSettings();
			// Site.Data.ImportSettings must be non-null here, or this assignment throws
			// NullReferenceException.
			Site.Data.ImportSettings.AlignmentQuality = _control.AlignmentQualityValue;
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
