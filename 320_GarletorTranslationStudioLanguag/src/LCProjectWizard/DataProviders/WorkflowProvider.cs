/*
 * Builds the workflow list for the project wizard. It fetches the workflows for a source language
 * and its target languages from the Studio BFF service. Each workflow template becomes phases,
 * each phase its task templates, and each task template its per-scope configurations with resolved
 * assignees. Every level is built concurrently with Task.WhenAll, so assignee lookups from many
 * configurations overlap and share one per-instance cache. Assignee ids are turned into display
 * names through the account user, group and vendor services, and known phase names are replaced
 * with localized resource strings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.AccountUsers;
using Garletor.ApiClientSdk.AccountUsers.QueryParameters;
using Garletor.ApiClientSdk.Folders.Models;
using Garletor.ApiClientSdk.Groups;
using Garletor.ApiClientSdk.Groups.Model;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;
using Garletor.ApiClientSdk.Vendor;
using Garletor.ApiClientSdk.Vendor.QueryParameters;
using Garletor.BestMatchService.Common.Domain;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Workflow.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
	public class WorkflowProvider : IWorkflowProvider
	{
		private readonly IStudioBFFService _studioBFFService;
		private readonly IAccountUsersService _userService;
		private readonly IGroupService _groupService;
		private readonly IVendorService _vendorService;
		private readonly ILogger _logger;

		/// <summary>
		/// Raw phase names as the service returns them; MapWorkflowPhaseName matches them exactly,
		/// so any difference in case or spacing falls through to its default branch.
		/// </summary>
		private const string PreprocessingPhase = "Preprocessing";
		private const string QuotingPhase = "Quoting";
		private const string PreparationPhase = "Preparation";
		private const string TranslationPhase = "Translation";
		private const string LinguisticReviewPhase = "Linguistic Review";
		private const string CustomerReviewPhase = "Customer Review";
		private const string FinalizePhase = "Finalize";
		private const string DTPPhase = "DTP";
		private const string DeliveryPhase = "Delivery";
		private const string ErrorPhase = "Error";
		/// <summary>
		/// Display name used for a project creator assignee whose Name is null.
		/// </summary>
		private const string ProjectCreator = "Project Creator";

		/// <summary>
		/// Resolved assignees keyed by id, kept for the life of this instance and never cleared
		/// here. Concurrent SetAssignees calls read and add entries, so each access locks on the
		/// dictionary itself.
		/// </summary>
		private readonly Dictionary<string, Assignee> _assigneesCache = new Dictionary<string, Assignee>();

		public WorkflowProvider(IStudioBFFService studioBFFService, IAccountUsersService userService, IGroupService groupService, IVendorService vendorService, ILoggerFactory loggerFactory)
		{
			_studioBFFService = studioBFFService;
			_userService = userService;
			_groupService = groupService;
			_vendorService = vendorService;
			_logger = loggerFactory.CreateLogger<WorkflowProvider>();
		}
		public async Task<ObservableCollection<ProjectWorkflow>> GetWorkflows(string resourcesQueryStrategy, string sourceLanguage, List<string> targetLanguages, FoldersResponse folders)
		{
			// Copied into a new collection so GetWorkflowDetails receives an ICollection; the
			// order of Items is kept through to the result.
			var allWorkflows = await _studioBFFService.GetWorkflowListAsync(resourcesQueryStrategy, sourceLanguage, targetLanguages);
			var items = new ObservableCollection<WorkflowEntityVenus>();

			foreach (var item in allWorkflows.Items)
			{
				items.Add(item);
			}

			var workflows = await GetWorkflowDetails(items, folders);

			return new ObservableCollection<ProjectWorkflow>(workflows);
		}

		private async Task<ICollection<ProjectWorkflow>> GetWorkflowDetails(ICollection<WorkflowEntityVenus> workflows, FoldersResponse folders)
		{
			// Starts one task per workflow before awaiting any, so all workflows' phases are built
			// at once; ToList forces the tasks to start here.
			var tasks = workflows.Select(async w => new ProjectWorkflow
			{
				Id = w.Id,
				Name = w.Name,
				Location = folders.DetermineLocation(w.Location),
				Phases = await CreateWorkflowPhasesAsync(w)
			}).ToList();

			// WhenAll returns results in the order of the task list, so the output order matches
			// the input workflows.
			var projectWorkflows = await Task.WhenAll(tasks);

			return projectWorkflows;
		}

		private async Task<IList<TaskTemplate>> CreateTaskTemplates(string workflowPhaseId, ICollection<WorkflowTaskTemplate> workflowTaskTemplate, WorkflowEntityVenus workflow)
		{
			// Only templates whose PhaseId equals this phase's id are kept; a template whose
			// PhaseId matches no phase appears under no phase.
			var tasks = workflowTaskTemplate
				.Where(tt => tt.PhaseId == workflowPhaseId)
				.Select(async t => new TaskTemplate
				{
					Id = t.Id,
					Name = t.Name,
					Description = t.Description,
					RequiresAssignment = t.RequiresAssignment ?? false,
					CanSkip = t.CanSkip ?? false,
					IsSkipped = DetermineIfTemplateIsSkipped(workflow.TaskConfigurations, t.Id),
					Configurations = await CreateConfigurationsTaskTemplate(t.Id, workflow.TaskConfigurations)
				}).ToList();

			var taskTemplates = await Task.WhenAll(tasks);

			return taskTemplates;
		}

		private async Task<IList<WorkflowPhase>> CreateWorkflowPhasesAsync(WorkflowEntityVenus workflow)
		{
			var tasks = workflow.WorkflowTemplate.Phases.Select(async wp => new WorkflowPhase
			{
				Id = wp.Id,
				Name = MapWorkflowPhaseName(wp.Name),
				Description = wp.Description,
				Templates = await CreateTaskTemplates(wp.Id, workflow.WorkflowTemplate.TaskTemplates, workflow)
			}).ToList();

			var workflowPhases = await Task.WhenAll(tasks);

			return workflowPhases;
		}

		/// <summary>
		/// Returns true only when the template has at least one configuration and every one has
		/// IsSkipped set to true. For configurations with IsSkipped [true, null] the result is
		/// false, and with none at all it is also false.
		/// </summary>
		private bool DetermineIfTemplateIsSkipped(ICollection<WorkflowTaskConfiguration> taskConfigurations, string templateId)
		{
			var taskconfig = taskConfigurations.Where(tc => tc.TaskTemplateId == templateId);
			if (taskconfig.Any())
			{
				return taskconfig.All(tcc => tcc.IsSkipped.HasValue && tcc.IsSkipped.Value);
			}
			return false;
		}

		private async Task<IList<TaskConfiguration>> CreateConfigurationsTaskTemplate(string taskTemplateId, ICollection<WorkflowTaskConfiguration> configurations)
		{
			// One TaskConfiguration per matching service configuration. Language is set only for
			// Language scopes, and other scope types give a null Language.
			var tasks = configurations.Where(c => c.TaskTemplateId == taskTemplateId)
				.Select(async tc => new TaskConfiguration
				{
					Language = tc.Scope.Type == ScopeType.Language ? new Garletor.BestMatchService.Common.Domain.Language(new Garletor.Core.Globalization.Language(tc.Scope.Value)) : null,
					Assignees = await SetAssignees(tc.Assignees),
					IsSkipped = tc.IsSkipped
				}).ToList();

			var taskconfigurations = await Task.WhenAll(tasks);

			return taskconfigurations;
		}

		private async Task<IList<Assignee>> SetAssignees(ICollection<WorkflowTaskAssignee> assignees)
		{
			var allAssignees = new List<Assignee>();

			// An empty list returns at once without touching the cache or any service.
			if (assignees.Count == 0)
			{
				return allAssignees;
			}

			// The lock covers only the ForEach statement that follows. The loop walks a ToList
			// copy, so removing from assignees inside it is allowed. That removal changes the
			// caller's collection, the workflow's own Assignees list, so later passes over it no
			// longer see cached entries.
			lock (_assigneesCache)
			assignees.ToList().ForEach(assignee =>
			{
				//Check cache first
				if (assignee.Id != null && _assigneesCache.ContainsKey(assignee.Id))
				{
					allAssignees.Add(_assigneesCache[assignee.Id]);
					assignees.Remove(assignee); // Remove the assignee from the list so it's not fetched from the service
				}
			});

			// Type is a string, compared to the enum member's name.
			var accountUserIds = assignees
				.Where(a => a.Type == WorkflowAssigneeType.accountUser.ToString())
				.Select(a => a.Id).ToList();
			if (accountUserIds.Any())
			{
				var accountUsers = (await _userService.ListAccountUsersAsync(new AccountUserQueryParameters { AccountUserIds = accountUserIds }).ConfigureAwait(false)).AccountUsers;
				// Keeps only users whose id was requested; the name is first and last name joined
				// by a space.
				allAssignees.AddRange(accountUsers.Where(au => accountUserIds.Contains(au.AccountUserId)).Select(u => new Assignee { Id = u.AccountUserId, Name = u.FirstName + " " + u.LastName, Type = WorkflowAssigneeType.accountUser }).ToList());
			}

			var groupIds = assignees
				.Where(a => a.Type == WorkflowAssigneeType.group.ToString())
				.Select(a => a.Id).ToList();
			if (groupIds.Any())
			{
				var groups = (await _groupService.GetGroupsInfoAsync(new GroupsQueryParameters { GroupIds = groupIds }).ConfigureAwait(false)).Groups;
				allAssignees.AddRange(groups.Where(ge => groupIds.Contains(ge.Id)).Select(g => new Assignee { Id = g.Id, Name = g.Name, Type = WorkflowAssigneeType.group }).ToList());
			}

			var vendorIds = assignees
				.Where(a => a.Type == WorkflowAssigneeType.vendorOrderTemplate.ToString())
				.Select(a => a.Id).ToList();
			if (vendorIds.Any())
			{
				// The vendor query carries no id filter, so the vendors the call returns are
				// fetched and then matched locally against vendorIds.
				var vendors = (await _vendorService.GetVendorsAsync(new VendorsQueryParameters()).ConfigureAwait(false)).Items;
				allAssignees.AddRange(vendors.Where(ve => vendorIds.Contains(ve.Id)).Select(v => new Assignee { Id = v.Id, Name = v.Name, Type = WorkflowAssigneeType.vendorOrderTemplate }).ToList());
			}

			// However many projectCreator entries there are, only the first one produces an
			// Assignee.
			var otherAssignees = assignees.Where(a => a.Type == WorkflowAssigneeType.projectCreator.ToString());
			if (otherAssignees.Any())
			{
				allAssignees.Add(new Assignee
				{
					Id = otherAssignees.First().Id ?? Guid.NewGuid().ToString(), // Generate a unique id if Id to be null, will not affect anything as we have no relation to this id outside this wizard session context.
					Name = otherAssignees.First().Name ?? ProjectCreator,
					Type = WorkflowAssigneeType.projectCreator
				});
			}

			//Add items to cache
			lock (_assigneesCache)
			allAssignees.ForEach(assignee =>
			{
				if (!_assigneesCache.ContainsKey(assignee.Id))
				{
					_assigneesCache.Add(assignee.Id, assignee);
				}
			});
			return allAssignees;
		}

		private string MapWorkflowPhaseName(string phaseName)
		{
			switch (phaseName)
			{
				case PreprocessingPhase:
					return StringResources.PreprocessingWorkflowPhase;
				case QuotingPhase:
					return StringResources.QuotingWorkflowPhase;
				case PreparationPhase:
					return StringResources.PreparationWorkflowPhase;
				case TranslationPhase:
					return StringResources.TranslationWorkflowPhase;
				case LinguisticReviewPhase:
					return StringResources.LinguisticReviewWorkflowPhase;
				case CustomerReviewPhase:
					return StringResources.CustomerReviewWorkflowPhase;
				case FinalizePhase:
					return StringResources.FinalizeWorkflowPhase;
				case DTPPhase:
					return StringResources.DTPWorkflowPhase;
				case DeliveryPhase:
					return StringResources.DeliveryWorkflowPhase;
				case ErrorPhase:
					return StringResources.ErrorWorkflowPhase;
				default:
					// An unknown phase name is logged and returned unchanged, so it appears in the
					// wizard untranslated.
					_logger.LogWarning($"No mapping found for workflow phase name {phaseName}");
					return phaseName;
			}
		}
	}
}
