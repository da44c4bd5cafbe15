using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;

namespace Garletor.TranslationStudio.TranslationMemoryManager.AlignmentWizard
{
	/// <summary>
	/// The alignment wizard's last page: aligns each pair of documents in turn (and imports the aligned pairs into the
	/// memory), then recomputes the memory's fuzzy index statistics where the import made them out of date.
	/// </summary>
	internal class AligningWizardPage : AbstractJobWizardPage<IAlignmentWizardData>
	{
		public override ICompoundJob Start(IJobService jobService)
		{
			var requests = Site.Data.FilesToBeAligned.Select(filePair => (IJobRequest)new AlignFilesJobRequest(Site.Data, filePair)).ToList();
			if (!Site.Data.GenerateAlignmentFiles)
			{
				requests.Add(new RecomputeFuzzyIndexStatisticsJobRequest(Site.Data.TranslationMemory, true, true));
			}
			return jobService.ScheduleCompoundJob(StringResources.AlignmentWizard_FinalPage_Name, requests.ToArray());
		}
	}
}
