/*
 * Maps the StudioBFF workflow models into the wizard's own workflow types, walking workflow,
 * phases, task templates, configurations and assignees in turn. Each level has a collection method
 * that returns an empty list for a null input and skips null items. Each level also has a
 * single-item method that returns null for null and calls the next level's collection method.
 * Missing nullable flags become false, configuration languages come from the injected helper, and
 * assignee type strings are parsed into an enum.
 */
using System;
using System.Collections.Generic;
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters
{
	public class WorkflowConverter : IWorkflowConverter
	{
		private readonly IWorkflowConverterHelper _workflowConverterHelper;

		public WorkflowConverter(IWorkflowConverterHelper workflowConverterHelper)
		{
			_workflowConverterHelper = workflowConverterHelper;
		}

		public ICollection<ProjectWorkflow> ConvertProjectWorkflowModelCollectionToProjectWorkflowCollection(
			ICollection<ProjectWorkflowModel> projectWorkflows)
		{
			// A fresh list is always created, so callers never get null, even for a null input.
			var returnValue = new List<ProjectWorkflow>();

			if (projectWorkflows == null)
			{
				return returnValue;
			}

			foreach (var workflow in projectWorkflows)
			{
				// Null items are dropped rather than mapped to null entries, so the result can be
				// shorter than the input: three workflows with one null give two.
				if (workflow != null)
				{
					returnValue.Add(ConvertProjectWorkflowModelToProjectWorkflow(workflow));
				}
			}

			return returnValue;
		}

		public ProjectWorkflow ConvertProjectWorkflowModelToProjectWorkflow(ProjectWorkflowModel workflow)
		{
			if (workflow == null)
			{
				return null;
			}

			// Phases are converted recursively; a null Phases collection becomes an empty list,
			// never null.
			return new ProjectWorkflow
			{
				Name = workflow.Name,
				Id = workflow.Id,
				Location = workflow.Location,
				IsMultisource = workflow.IsMultisource,
				Phases = ConvertWorkflowPhaseModelCollectionToWorkflowPhaseCollection(workflow.Phases)
			};
		}

		public ICollection<WorkflowPhase> ConvertWorkflowPhaseModelCollectionToWorkflowPhaseCollection(
			ICollection<WorkflowPhaseModel> phases)
		{
			var returnValue = new List<WorkflowPhase>();

			if (phases == null)
			{
				return returnValue;
			}

			foreach (var phase in phases)
			{
				if (phase != null)
				{
					returnValue.Add(ConvertWorkflowPhaseModelToWorkflowPhase(phase));
				}
			}

			return returnValue;
		}

		public WorkflowPhase ConvertWorkflowPhaseModelToWorkflowPhase(WorkflowPhaseModel workflowPhase)
		{
			if (workflowPhase == null)
			{
				return null;
			}

			return new WorkflowPhase
			{
				Description = workflowPhase.Description,
				Id = workflowPhase.Id,
				Name = workflowPhase.Name,
				Templates = ConvertWorkflowTemplateCollectionToTaskTemplateCollection(workflowPhase.Templates)
			};
		}

		public ICollection<TaskTemplate> ConvertWorkflowTemplateCollectionToTaskTemplateCollection(
			ICollection<WorkflowTaskTemplate> templates)
		{
			var returnValue = new List<TaskTemplate>();

			if (templates == null)
			{
				return returnValue;
			}

			foreach (var template in templates)
			{
				if (template != null)
				{
					returnValue.Add(ConvertWorkflowTemplateToTaskTemplate(template));
				}
			}

			return returnValue;
		}

		public TaskTemplate ConvertWorkflowTemplateToTaskTemplate(WorkflowTaskTemplate template)
		{
			if (template == null)
			{
				return null;
			}

			// A missing CanSkip or RequiresAssignment becomes false, while IsSkipped is copied
			// without a default.
			return new TaskTemplate
			{
				Id = template.Id,
				Name = template.Name,
				Description = template.Description,
				CanSkip = template.CanSkip ?? false,
				IsSkipped = template.IsSkipped,
				RequiresAssignment = template.RequiresAssignment ?? false,
				Configurations =
					ConvertWorkflowTaskConfigurationCollectionToTaskConfigurationCollection(template.Configurations)
			};
		}

		public ICollection<TaskConfiguration> ConvertWorkflowTaskConfigurationCollectionToTaskConfigurationCollection(
			ICollection<WorkflowTaskConfiguration> configurations)
		{
			var returnValue = new List<TaskConfiguration>();

			if (configurations == null)
			{
				return returnValue;
			}

			foreach (var configuration in configurations)
			{
				if (configuration != null)
				{
					returnValue.Add(ConvertWorkflowTaskConfigurationToTaskConfiguration(configuration));
				}
			}

			return returnValue;
		}

		public TaskConfiguration ConvertWorkflowTaskConfigurationToTaskConfiguration(
			WorkflowTaskConfiguration configuration)
		{
			if (configuration == null)
			{
				return null;
			}

			// IsSkipped defaults to false here; Language is null unless the helper finds a
			// target-language scope with a value.
			return new TaskConfiguration
			{
				IsSkipped = configuration.IsSkipped ?? false,
				Language = _workflowConverterHelper.GetTaskConfigurationLanguage(configuration),
				Assignees = ConvertWorkflowTaskAssigneeCollectionToAssigneeCollection(configuration.Assignees)
			};
		}

		public ICollection<Assignee> ConvertWorkflowTaskAssigneeCollectionToAssigneeCollection(
			ICollection<WorkflowTaskAssignee> assignees)
		{
			var returnValue = new List<Assignee>();

			if (assignees == null)
			{
				return returnValue;
			}

			foreach (var assignee in assignees)
			{
				if (assignee != null)
				{
					returnValue.Add(ConvertWorkflowTaskAssigneeToAssignee(assignee));
				}
			}

			return returnValue;
		}

		public Assignee ConvertWorkflowTaskAssigneeToAssignee(WorkflowTaskAssignee assignee)
		{
			if (assignee == null)
			{
				return null;
			}

			// The type string goes through GetWorkflowAssigneeTypeEnumValueFromString, so an
			// unknown type does not throw.
			return new Assignee
			{
				Id = assignee.Id,
				Name = assignee.Name,
				Type = GetWorkflowAssigneeTypeEnumValueFromString(assignee.Type),
			};
		}

		public WorkflowAssigneeType GetWorkflowAssigneeTypeEnumValueFromString(string type)
		{
			WorkflowAssigneeType assigneeTypeEnum;
			// Enum.TryParse here is case-sensitive and also accepts numeric strings; "accountUser"
			// parses, while null, empty or unknown text fails.
			var isParsed = Enum.TryParse(type, out assigneeTypeEnum);

			// A failed parse falls back to accountUser.
			return isParsed ? assigneeTypeEnum : WorkflowAssigneeType.accountUser;
		}
	}
}
