/*
 * Alignment wizard page where the user picks one language direction of the chosen translation
 * memory. The page is available only when that memory supports more than one direction, so
 * single-direction memories skip it. The grid control is created in OnInit and filled with the
 * memory's directions when the page is reached going forward. On Next the selection is written to
 * the wizard data; with no selection an error is shown and the wizard stays on the page.
 */
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	internal class LanguageDirectionWizardPage : AbstractInternalWizardPage<IAlignmentWizardData>
	{
		private LanguageDirectionGridControl _control;

		public override IWizardControl GetControl()
		{
			return _control;
		}

		protected override void OnInit(IWizardPageSite<IAlignmentWizardData> site)
		{
			base.OnInit(site);

			_control = new LanguageDirectionGridControl();
		}

		public override void OnShow(bool first, bool back)
		{
			// Arriving via Back skips the reload, so the grid keeps the list it already holds.
			if (!back)
			{
				_control.LanguageDirections = Site.Data.TranslationMemory.SupportedLanguageDirections.ToArray();
			}
		}

		public override bool OnNext()
		{
			if (_control.SelectedLanguageDirection != null)
			{
				// The chosen direction is stored in the shared wizard data for later pages.
				Site.Data.SetTmLanguageDirection(_control.SelectedLanguageDirection);
				return true;
			}

			GlobalServices.MessageService.ShowError(StringResources.AlignmentWizard_NoTMLanguageDirectionSelected);
			// Returning false keeps the wizard on this page.
			return false;
		}

		public override void Dispose()
		{
			_control?.Dispose();
		}

		public override bool Available
		{
			get { return TmHasMultipleLanguageDirections; }
			// Availability is derived from the memory, so setting it throws NotSupportedException.
			set { throw new System.NotSupportedException(); }
		}

		public bool TmHasMultipleLanguageDirections
		{
			get
			{
				// A null site or memory means unavailable, and so does a single direction: Count 1
				// > 1 is false.
				return Site != null
					   && Site.Data.TranslationMemory != null
					   && Site.Data.TranslationMemory.SupportedLanguageDirections.Count > 1;
			}
		}
	}
}
