/*
 * Declares a workflow's task templates in three kinds, complex, automatic and manual, with lookup
 * by name or id. Complex templates are created from an array of other task templates and added or
 * removed separately. Manual templates are added through three overloads that each return the new
 * template, automatic ones through one, and manual ones can also be listed as local templates.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi
{
	public interface IWorkflow
	{
		IComplexTaskTemplate[] ComplexTaskTemplates { get; }

		IAutomaticTaskTemplate[] AutomaticTaskTemplates { get; }

		IManualTaskTemplate[] ManualTaskTemplates { get; }

		ITaskTemplate GetTaskTemplateByName(string name);

		ITaskTemplate GetTaskTemplateById(string id);

		IComplexTaskTemplate CreateComplexTaskTemplate(string name, string description, ITaskTemplate[] templates);

		void AddComplexTaskTemplate(IComplexTaskTemplate template);

		void RemoveComplexTaskTemplate(IComplexTaskTemplate template);

		IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description);

		/// <summary>
		/// Adds the isImported and isLocallyExecutable flags, and the next overload also takes a
		/// WorkflowStage.
		/// </summary>
		IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description, bool isImported, bool isLocallyExecutable);

		IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description, 
			WorkflowStage workflowStage, bool isImported, bool isLocallyExecutable);

		void RemoveManualTaskTemplate(IManualTaskTemplate template);

		IAutomaticTaskTemplate AddAutomaticTaskTemplate(string id, string name, string description);
		/// <summary>
		/// Returns a List rather than the array that ManualTaskTemplates gives.
		/// </summary>
		List<IManualTaskTemplate> GetLocalManualTaskTemplates();
	}
}
