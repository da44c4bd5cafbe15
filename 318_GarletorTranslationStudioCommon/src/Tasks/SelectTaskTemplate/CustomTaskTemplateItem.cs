/*
 * Backs a custom task sequence: the user moves tasks from the available list (ChildTasks) into the
 * ordered SelectedTasks collection, and GetTemplate turns that list into one complex template
 * through the workflow. Every change to SelectedTasks raises CollectionChanged, which re-checks
 * each child's IsEnabled flag and tooltip against the current selection through the task sequence
 * provider. Adding a task moves CurrentAvailableTask on to the next child the provider accepts.
 * Removing a task also drops later tasks whose file types no longer fit the tasks kept before
 * them.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Common.BatchProcessing;

namespace Garletor.TranslationStudio.Common.Tasks.SelectTaskTemplate
{
    /// <summary>
    /// TaskTemplateItem for custom task sequence
    /// </summary>
    internal class CustomTaskTemplateItem : TaskTemplateItem
    {
        #region Fields

        private readonly IMessageService _messageService;
        private readonly ITaskSequenceProvider _taskSequenceProvider;
        private readonly IWorkflow _workflow;
        /// <summary>
        /// Keeps a reference to the collection currently subscribed to, so the setter can unhook it
        /// before a replacement is assigned.
        /// </summary>
        private ObservableCollection<TaskTemplateItem> _selectedTasks;
        #endregion

        #region Constructors

        public CustomTaskTemplateItem(ITaskSequenceProvider taskSequenceProvider, IMessageService messageService, IWorkflow workflow)
        {
            _taskSequenceProvider = taskSequenceProvider;
            _messageService = messageService;
            _workflow = workflow;
            // Assigned through the property setter so the CollectionChanged handler is attached
            // from the start.
            SelectedTasks = new ObservableCollection<TaskTemplateItem>();
            CommandAddSelectedTask = new RelayCommand(ExecuteAddSelectedTask);
            CommandRemoveSelectedTask = new RelayCommand(ExecuteRemoveSelectedTask);
        }
        #endregion

        #region Properties

        public ICommand CommandAddSelectedTask { get; }

        public ICommand CommandRemoveSelectedTask { get; }

        public TaskTemplateItem CurrentAvailableTask { get => Get<TaskTemplateItem>(); set => Set(value); }

        public TaskTemplateItem CurrentSelectedTask { get => Get<TaskTemplateItem>(); set => Set(value); }

        [DependsUpon(nameof(CurrentAvailableTask))]
        [DependsUpon(nameof(SelectedTasks))]
        public bool IsEnabledAddButton
        {
            // False when the provider is null; otherwise the provider decides whether the
            // highlighted task fits the current selection, and it receives a null template when
            // nothing is highlighted.
            get { return _taskSequenceProvider?.TaskAvailableForCustomSequence(CurrentAvailableTask?.GetTemplate(), GetSelectedTaskTemplates()) ?? false; }
        }
        [DependsUpon(nameof(CurrentSelectedTask))]
        public bool IsEnabledRemoveButton
        {
            get { return CurrentSelectedTask != null; }
        }
        public ObservableCollection<TaskTemplateItem> SelectedTasks
        {
            get { return Get<ObservableCollection<TaskTemplateItem>>(); }
            set
            {
                if (_selectedTasks != null)
                {
                    _selectedTasks.CollectionChanged -= SelectedTasks_CollectionChanged;
                }
                _selectedTasks = value;
                // The new value must not be null, since the handler is attached to it directly.
                _selectedTasks.CollectionChanged += SelectedTasks_CollectionChanged;
                Set(value);
            }
        }

        #endregion

        #region Public Methods

        public override ITaskTemplate GetTemplate()
        {
            // Subtasks are passed in their list order, so the order of SelectedTasks is the order
            // of the complex template.
            return _workflow.CreateComplexTaskTemplate(StringResources.SelectComplexTaskTemplateControl_CustomTaskSequenceName, "__CUSTOM", GetSelectedTaskTemplates());
        }

        public void UpdateAvailableTasks()
        {
            foreach (TaskTemplateItem child in ChildTasks)
            {
                
                // The selected templates are rebuilt for every child, and a child stays enabled
                // only while the provider accepts it alongside them.
                child.IsEnabled = _taskSequenceProvider.TaskAvailableForCustomSequence(child.GetTemplate(), GetSelectedTaskTemplates());
                child.CustomToolTip = GetToolTipText(child);
            }
        }


        public override bool ValidateInput()
        {
            // An empty sequence fails validation with a warning.
            if (SelectedTasks.Count == 0)
            {
                _messageService.ShowWarning(StringResources.SelectComplexTaskTemplateControl_NoTemplatesSelected);
                return false;
            }
            return true;
        }

        public void SelectSubtasksFor(IComplexTaskTemplate complexTemplate)
        {
            foreach (var subtask in complexTemplate.SubTaskTemplates)
            {
                // Subtasks are matched to children by Id, and subtasks without a matching child
                // are skipped; each Add triggers UpdateAvailableTasks.
                var item = ChildTasks.FirstOrDefault(ti => ti.Id.Equals(subtask.Id));
                if (item != null)
                {
                    SelectedTasks.Add(item);
                }
            }
        }

		#endregion

		#region Private Methods

		private void ExecuteAddSelectedTask()
        {
            // The Add refreshes the children's enabled state before the highlight moves on.
            SelectedTasks.Add(CurrentAvailableTask);             
            IncrementCurrentAvailableTask();
        }

        private void ExecuteRemoveSelectedTask()
        {
            TaskTemplateItem taskToRemove = CurrentSelectedTask;
            List<TaskTemplateItem> listTaskToRemove = new List<TaskTemplateItem>() { taskToRemove };

            // Tasks before the removed one stay; each later task stays only if its file types fit
            // the tasks kept so far. Example: removing B from [A, B, C] checks C against [A] alone
            // and also removes C if the provider rejects it.
            int taskIndex = SelectedTasks.IndexOf(CurrentSelectedTask);
            List<TaskTemplateItem> usefulTasks = SelectedTasks.Take(taskIndex).ToList();
            var tasksAfterRemoved = SelectedTasks.Skip(taskIndex + 1);
            
            foreach (var task in tasksAfterRemoved)
            {
                ITaskTemplate subTask = task.GetTemplate();
                var nearTasks = usefulTasks.Select(sti => sti.GetTemplate());
               
                if (_taskSequenceProvider.SupportsFileTypesForCurrentMode(subTask, nearTasks.ToArray()))
                {
                    usefulTasks.Add(task);
                    continue;
                }
                listTaskToRemove.Add(task);
            }
            
            // Removal waits until the scan ends, because tasksAfterRemoved is a lazy Skip over
            // SelectedTasks and must not see the collection change while it is being enumerated.
            foreach (var task in listTaskToRemove)
            {
                SelectedTasks.Remove(task);
            }

            // The selection moves to whatever now sits at the removed index, or to null when that
            // index is past the end.
            CurrentAvailableTask = taskToRemove;
            CurrentSelectedTask = taskIndex < SelectedTasks.Count ? SelectedTasks[taskIndex] : null;
        }

        private ITaskTemplate[] GetSelectedTaskTemplates()
        {
            return SelectedTasks.Select(t => t.GetTemplate()).ToArray();
        }

        private string GetToolTipText(TaskTemplateItem taskItem)
        {
            var template =  taskItem.GetTemplate();
            var sb = new StringBuilder().Append(template.Description);
            // A file-type conflict is reported on its own and returns early, so the multiple-use
            // note is not added as well.
            if (!_taskSequenceProvider.SupportsFileTypesForCurrentMode(template, GetSelectedTaskTemplates()))
            {
                sb = sb.Append(System.Environment.NewLine + "->").Append(StringResources.ComplexTaskTemplateControl_TaskDoesNotSupportFileTypes);
                return sb.ToString();
            }
            if (!template.AllowMultiple && this.SelectedTasks.Contains(taskItem))
            {
                sb = sb.Append(System.Environment.NewLine + "->").Append(StringResources.ComplexTaskTemplateControl_MultipleNotAllowed);
                return sb.ToString();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Iterates over the task list until a task is found that
        /// could be used in combination with the already selected tasks
        /// </summary>
        private void IncrementCurrentAvailableTask()
        {
            ITaskTemplate[] templates = GetSelectedTaskTemplates();
            // Scanning starts just after the current highlight; IndexOf returns -1 for a task not
            // in ChildTasks, so the scan then starts at the first child.
            var i = ChildTasks.IndexOf(CurrentAvailableTask);
            do
            {
                i++;
                if (i >= ChildTasks.Count) break;
            } while (!_taskSequenceProvider.TaskAvailableForCustomSequence(ChildTasks[i]?.GetTemplate(), templates));

			// Set current index to null if end of list has been reached
            CurrentAvailableTask = i == ChildTasks.Count ? null : ChildTasks[i];
		}

		private void SelectedTasks_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAvailableTasks();
        }
        #endregion
    }
}
