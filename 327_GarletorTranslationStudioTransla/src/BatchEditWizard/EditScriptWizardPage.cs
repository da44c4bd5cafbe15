using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.BatchEditWizard
{
	/// <summary>
	/// The batch edit wizard's script page: the filter and edit actions the job applies.
	/// </summary>
	internal class EditScriptWizardPage : AbstractInternalWizardPage<BatchEditWizardData>
	{
		private EditScriptWizardPageControl _control;

		protected override void OnInit(IWizardPageSite<BatchEditWizardData> site)
		{
			base.OnInit(site);
			_control = new EditScriptWizardPageControl { TmLanguageDirection = site.Data.TmLanguageDirection };
		}

		public override IWizardControl GetControl()
		{
			return _control;
		}

		public override void OnShow(bool first, bool back)
		{
			if (first && Site.Data.EditScript != null)
			{
				_control.EditScript = Site.Data.EditScript;
			}
		}

		/// <summary>The script is stored only once the control validates it.</summary>
		public override bool OnNext()
		{
			if (!_control.ValidateInput())
			{
				return false;
			}
			Site.Data.EditScript = _control.EditScript;
			return true;
		}

		public override void Dispose()
		{
			_control?.Dispose();
		}
	}
}
