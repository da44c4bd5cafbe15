using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.ImportWizard
{
	/// <summary>
	/// The import wizard's last page: imports each file in turn, then recomputes the memory's fuzzy index statistics
	/// where the import made them out of date.
	/// </summary>
	internal class ImportingWizardPage : AbstractJobWizardPage<IImportWizardData>
	{
		public override ICompoundJob Start(IJobService jobService)
		{
			var data = (ImportWizardData)Site.Data;
			var requests = new List<IJobRequest>();
			for (int index = 0; index < data.ImportFiles.Length; index++)
			{
				requests.Add(new ImportJobRequest(data, data.ImportFiles[index], index));
			}
			requests.Add(new RecomputeFuzzyIndexStatisticsJobRequest(data.TmLanguageDirection.TranslationMemory, true, true));
			return jobService.ScheduleCompoundJob(StringResources.TranslationMemoryImportWizard_ImportingPage_Name, requests.ToArray());
		}
	}
}
