/*
 * Supplies the batch task sequences and the tasks allowed in a custom sequence, and checks a task
 * template against a sequence for file type support and availability.
 */
using Garletor.ProjectApi;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
	internal interface ITaskSequenceProvider
	{
		IEnumerable<ITaskTemplate> GetTaskSequences();
		IEnumerable<ITaskTemplate> GetTasksForCustomSequence();
		bool SupportsFileTypesForCurrentMode(ITaskTemplate template, ITaskTemplate[] sequence);
		bool TaskAvailableForCustomSequence(ITaskTemplate taskTemplate, ITaskTemplate[] customSequence);
	}
}
