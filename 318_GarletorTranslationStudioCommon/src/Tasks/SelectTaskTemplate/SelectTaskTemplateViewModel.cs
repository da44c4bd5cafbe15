/*
 * Builds the list of task sequences offered for selection, optionally ending with a custom
 * sequence entry, and tracks which one is selected. CreateTaskSequenceList must run before the
 * list has content. It wraps each sequence from the provider and disables those that batch
 * processing does not allow for the project. Then it appends the custom item, which is created
 * only on first use, and picks a selection. The manage command shows the management dialog and
 * then rebuilds the list, trying to keep the previous choice.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using ITaskTemplate = Garletor.ProjectApi.ITaskTemplate;

namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
	internal class SelectTaskTemplateViewModel : Desktop.Platform.MVVM.ViewModelBase
	{
		private readonly IMessageService _messageService;
		private readonly IProjectManagementService _pmService;
		private readonly IProject _project;
		private readonly ITaskSequenceProvider _taskSequenceProvider;

		private CustomTaskTemplateItem _customTaskSequenceItem;

		public SelectTaskTemplateViewModel(IProjectManagementService pmService, IMessageService messageService,
			ITaskSequenceProvider taskSequenceProvider, IProject project, bool allowCustomTaskSequence)
		{
			_pmService = pmService;
			_messageService = messageService;
			_taskSequenceProvider = taskSequenceProvider;
			_project = project;

			TaskSequences = new ObservableCollection<TaskTemplateItem>();

			AllowCustomTaskSequence = allowCustomTaskSequence;

			CommandManageTaskSequences = new Garletor.Platform.UI.Command.RelayCommand(ExecuteManageTaskSequences);
		}

		public bool AllowCustomTaskSequence
		{
			get => Get<bool>();
			set => Set(value);
		}

		public ICommand CommandManageTaskSequences { get; }

		public TaskTemplateItem SelectedSequence
		{
			get => Get<TaskTemplateItem>();
			set => Set(value);
		}

		public ObservableCollection<TaskTemplateItem> TaskSequences
		{
			get => Get<ObservableCollection<TaskTemplateItem>>();
			set => Set(value);
		}

		/// <summary>
		/// Rebuilds TaskSequences from scratch on every call. The custom item is created once and
		/// reused, so its state survives rebuilds; only its available tasks are refreshed.
		/// </summary>
		public void CreateTaskSequenceList(bool selectCustom, ITaskTemplate selectedTemplate)
		{
			var taskSequences = _taskSequenceProvider.GetTaskSequences();

			TaskSequences = new ObservableCollection<TaskTemplateItem>(taskSequences.Select(
				t =>
				{
					var tsi = new TaskTemplateItem(t);
					tsi.IsEnabled = IsEnabledTaskSequence(tsi, _project);
					return tsi;
				}));

			if (AllowCustomTaskSequence)
			{
				if (_customTaskSequenceItem == null)
				{
					CreateCustomTaskSequenceItem();
				}

				_customTaskSequenceItem.UpdateAvailableTasks();
				TaskSequences.Add(_customTaskSequenceItem);
			}

			SetSelectedTaskSequence(selectCustom, selectedTemplate);
		}

		private void CreateCustomTaskSequenceItem()
		{
			var taskSequences = _taskSequenceProvider.GetTasksForCustomSequence();

			// The custom item gets a fixed name, description and id, and its child tasks are the
			// tasks the provider offers for custom sequences. IsEnabled is set to true here but is
			// replaced by the project check just below.
			_customTaskSequenceItem = new CustomTaskTemplateItem(_taskSequenceProvider, _messageService, _pmService.ProjectsProvider.Workflow)
			{
				Name = StringResources.SelectComplexTaskTemplateControl_CustomTaskSequence,
				Description = TaskConstants.CustomDescription,
				Id = TaskConstants.CustomTaskId,
				IsEnabled = true,
				ChildTasks = new ObservableCollection<TaskTemplateItem>(taskSequences.Select(t => new TaskTemplateItem(t)))
			};
			_customTaskSequenceItem.IsEnabled = IsEnabledTaskSequence(_customTaskSequenceItem, _project);
		}

		private void ExecuteManageTaskSequences()
		{
			// The custom flag is read before the dialog, because the list and SelectedSequence are
			// replaced afterwards. SelectedSequence must be non-null here, or GetTemplate throws.
			var selectCustom = SelectedSequence is CustomTaskTemplateItem;
			_pmService.ShowManageTaskSequencesDialog();
			CreateTaskSequenceList(selectCustom, SelectedSequence.GetTemplate());
		}

		private bool IsCustomComplexTask(ITaskTemplate selectedTemplate, out IComplexTaskTemplate complexTemplate)
		{
			if (selectedTemplate is IComplexTaskTemplate tc)
			{
				complexTemplate = tc;
				// A complex template counts as custom when its description equals the custom
				// description constant; its id is not checked.
				return complexTemplate.Description.Equals(TaskConstants.CustomDescription);
			}

			complexTemplate = null;
			return false;
		}

		private bool IsEnabledTaskSequence(TaskTemplateItem templateItem, IProject project)
		{
			// With no project, every sequence is enabled. Otherwise the custom item is checked
			// against the project alone, and other items against the project and their template.
			// An item with no template stays enabled.
			if (project == null)
			{
				return true;
			}
			if (templateItem is CustomTaskTemplateItem)
			{
				return BatchProcessingAvailabilityCondition.IsAllowed(project);
			}
			var task = templateItem.GetTemplate();
			return task == null || BatchProcessingAvailabilityCondition.IsAllowed(project, task);
		}

		private void SetSelectedTaskSequence(bool selectCustom, ITaskTemplate selectedTemplate)
		{
			// A custom complex template is restored by reselecting its subtasks inside the custom
			// item. Otherwise selection goes by id. For example, with selectCustom false and a
			// template with id X, the entry whose Id is X is picked, and if none matches, the
			// first entry is.
			if (_customTaskSequenceItem != null && IsCustomComplexTask(selectedTemplate, out IComplexTaskTemplate complexTemplate))
			{
				_customTaskSequenceItem.SelectSubtasksFor(complexTemplate);
				SelectedSequence = _customTaskSequenceItem;
			}
			else
			{
				// With a null template the lookup compares against null, so no entry with a
				// non-null Id matches and the fallback below applies.
				SelectedSequence = selectCustom && _customTaskSequenceItem != null
					? _customTaskSequenceItem
					: TaskSequences.FirstOrDefault(ts => ts.Id.Equals(selectedTemplate?.Id));
				// The list is empty when the provider returns no sequences and custom sequences
				// are off; SelectedSequence then stays null.
				if (SelectedSequence == null && TaskSequences.Any())
				{
					SelectedSequence = TaskSequences.FirstOrDefault();
				}
			}
		}
	}
}
