/*
 * Offers document import options when any import file ends in .sdlxliff, .ttx or .itd, with case
 * ignored. On first show it hands the wizard's shared ImportSettings object to the control. OnNext
 * lets the control write that object back, and the control's boolean result decides whether the
 * wizard advances. Dispose releases the control that OnInit created.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	internal class DocumentOptionsWizardPage : AbstractInternalWizardPage<IImportWizardData>
	{
		private DocumentOptionsWizardPageControl _control;

		protected override void OnInit(IWizardPageSite<IImportWizardData> site)
		{
			base.OnInit(site);
			_control = new DocumentOptionsWizardPageControl();
		}

		public override bool Available
		{
			get
			{
				if (base.Site != null)
				{
					return base.Site.Data.ImportFiles.Any((string file) => file.EndsWith(".sdlxliff", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".ttx", StringComparison.OrdinalIgnoreCase) || file.EndsWith(".itd", StringComparison.OrdinalIgnoreCase));
				}
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			// Settings are assigned only on the first show, so coming back with Back keeps the
			// edits already in the control.
			if (first)
			{
				_control.ImportSettings = base.Site.Data.ImportSettings;
			}
		}

		public override bool OnNext()
		{
			return _control.UpdateImportSettings();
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
