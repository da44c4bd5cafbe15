/*
 * Contract supplying batch task items for task templates and whether custom task sequences are
 * enabled.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
	public interface IBatchTaskDataProvider
	{
		List<BatchTaskItem> GetTaskTemplates();
		bool IsCustomTaskSequencesEnabled();
	}
}
