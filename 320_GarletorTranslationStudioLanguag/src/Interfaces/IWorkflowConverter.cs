/*
 * Declares conversions between the Studio BFF workflow types and the project wizard's workflow
 * model for project workflows, phases, task assignees, task configurations and task templates.
 * Each of these five has a single-item method and a collection method. A string lookup for the
 * assignee type completes the set.
 */
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
	public interface IWorkflowConverter
	{
		ICollection<ProjectWorkflow> ConvertProjectWorkflowModelCollectionToProjectWorkflowCollection(ICollection<ProjectWorkflowModel> projectWorkflows);
		ProjectWorkflow ConvertProjectWorkflowModelToProjectWorkflow(ProjectWorkflowModel workflow);
		ICollection<WorkflowPhase> ConvertWorkflowPhaseModelCollectionToWorkflowPhaseCollection(ICollection<WorkflowPhaseModel> phases);
		WorkflowPhase ConvertWorkflowPhaseModelToWorkflowPhase(WorkflowPhaseModel workflowPhase);
		ICollection<Assignee> ConvertWorkflowTaskAssigneeCollectionToAssigneeCollection(ICollection<WorkflowTaskAssignee> assignees);
		Assignee ConvertWorkflowTaskAssigneeToAssignee(WorkflowTaskAssignee assignee);
		ICollection<TaskConfiguration> ConvertWorkflowTaskConfigurationCollectionToTaskConfigurationCollection(ICollection<WorkflowTaskConfiguration> configurations);
		TaskConfiguration ConvertWorkflowTaskConfigurationToTaskConfiguration(WorkflowTaskConfiguration configuration);
		ICollection<TaskTemplate> ConvertWorkflowTemplateCollectionToTaskTemplateCollection(ICollection<WorkflowTaskTemplate> templates);
		TaskTemplate ConvertWorkflowTemplateToTaskTemplate(WorkflowTaskTemplate template);
		/// <summary>
		/// Resolves a type string to one of the four WorkflowAssigneeType members: group,
		/// vendorOrderTemplate, accountUser or projectCreator. Those member names are spelled in
		/// lower camel case.
		/// </summary>
		WorkflowAssigneeType GetWorkflowAssigneeTypeEnumValueFromString(string type);
	}
}
