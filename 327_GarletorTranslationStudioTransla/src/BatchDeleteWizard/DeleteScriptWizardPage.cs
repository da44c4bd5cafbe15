/*
 * Wizard page where the user chooses the delete filter. The control is built in OnInit with the
 * target language direction, and on a valid Next its filter is stored in the shared data for the
 * delete job.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchDeleteWizard
{
	internal class DeleteScriptWizardPage : AbstractInternalWizardPage<BatchDeleteWizardData>
	{
		private DeleteScriptWizardPageControl _control;

		#region AbstractInternalWizardPage
		protected override void OnInit(IWizardPageSite<BatchDeleteWizardData> site)
		{
			base.OnInit(site);
			_control = new DeleteScriptWizardPageControl();
			_control.TranslationMemory = site.Data.TmLanguageDirection;
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
		}

		public override bool OnNext()
		{
			var result = _control.ValidateInput();
			if (result)
			{
				// Only a validated choice is stored, so invalid input leaves the earlier Filter in
				// place.
				this.Site.Data.Filter = _control.Filter;
			}

			return result;
		}

		public override void Dispose()
		{
			if (_control != null)
			{
				_control.Dispose();
			}
		}
		#endregion// AbstractInternalWizardPage
	}

}
