using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.BatchTask
{
	/// <summary>
	/// The task sequences of the projects provider's workflow: the program's own first, then those the user made
	/// (custom ones: the workflow gives the sequences it makes for the user a new GUID as their id).
	/// </summary>
	public class BatchTaskDataProvider : IBatchTaskDataProvider
	{
		private readonly IWorkflow _workflow;

		public BatchTaskDataProvider(IWorkflow workflow)
		{
			_workflow = workflow;
		}

		public List<BatchTaskItem> GetTaskTemplates()
		{
			return _workflow.ComplexTaskTemplates
				.Select(template => new BatchTaskItem { TaskTemplate = template, DisplayName = template.Name, IsCustom = IsCustom(template) })
				.OrderBy(item => item.IsCustom)
				.ToList();
		}

		public bool IsCustomTaskSequencesEnabled()
		{
			return _workflow.ComplexTaskTemplates.Any(IsCustom);
		}

		private static bool IsCustom(IComplexTaskTemplate template)
		{
			return Guid.TryParse(template.Id, out _);
		}
	}
}
