/*
 * Wizard page whose only work is to schedule one compound job named "Create TM". The job holds a
 * single create-translation-memory request built from the wizard's shared data object, Site.Data.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryWizard
{
	internal class CreatingWizardPage : AbstractJobWizardPage<FileBasedTranslationMemoryWizardData>
	{
		public CreatingWizardPage()
		{
		}

		#region IWizardPage Members

		public override ICompoundJob Start(IJobService jobService)
		{
			return jobService.ScheduleCompoundJob("Create TM", new IJobRequest[] { new FileBasedTranslationMemoryWizardData.CreateTranslationMemoryJobRequest(Site.Data)});
		}

		#endregion
	}
}
