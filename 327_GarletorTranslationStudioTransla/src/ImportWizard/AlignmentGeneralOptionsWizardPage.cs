/*
 * Shows this wizard page only when the import file list contains a .sdlalign file. The page builds
 * an options control with its general options hidden. On Next it copies the chosen alignment
 * quality into the shared import settings. OnShow does nothing, so the control is never filled
 * from existing settings.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;
using Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	internal class AlignmentGeneralOptionsWizardPage : AbstractInternalWizardPage<IImportWizardData>
	{
		private AlignmentGeneralOptionsControl _control;

		protected override void OnInit(IWizardPageSite<IImportWizardData> site)
		{
			base.OnInit(site);
			_control = new AlignmentGeneralOptionsControl
			{
				ShowGeneralOptions = false
			};
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override bool Available
		{
			get
			{
				if (base.Site != null)
				{
					// Recomputed from the current file list on every read, with case ignored, so
					// "A.SDLALIGN" also counts; without a site the page is hidden.
					return base.Site.Data.ImportFiles.Any((string file) => file.EndsWith(".sdlalign", StringComparison.OrdinalIgnoreCase));
				}
				return false;
			}
			set
			{
				// Availability can only come from the import files, so the setter refuses.
				throw new NotSupportedException();
			}
		}

		public override void OnShow(bool first, bool back)
		{
		}

		public override bool OnNext()
		{
			// Returning false keeps the wizard on this page and leaves the import settings
			// unchanged.
			if (!_control.ValidateInput())
			{
				return false;
			}
			base.Site.Data.ImportSettings.AlignmentQuality = _control.AlignmentQualityValue;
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
