using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// The alignment wizard's page where the user lists the documents to align, each with its translation; the pairs
	/// go to the wizard's data when the user leaves it with Next.
	/// </summary>
	internal class FilesWizardPage : AbstractInternalWizardPage<IAlignmentWizardData>
	{
		private FilesWizardPageControl _control;

		protected override void OnInit(IWizardPageSite<IAlignmentWizardData> site)
		{
			base.OnInit(site);
			_control = new FilesWizardPageControl();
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
			var filePairs = _control.FilePairs;
			if (filePairs.Length == 0)
			{
				GlobalServices.MessageService.ShowError(StringResources.AlignmentWizard_FilesPage_NoFilesError);
				return false;
			}
			Site.Data.SetFilesToBeAligned(filePairs.ToList());
			return true;
		}

		public override void Dispose()
		{
			_control?.Dispose();
		}
	}
}
