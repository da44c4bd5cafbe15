using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.TaskSequences
{
	/// <summary>
	/// The task sequences of the projects provider's workflow, as the task sequences dialog manages them: the
	/// program's and the user's, new sequences made of the workflow's tasks, the user's own changed or removed.
	/// <see cref="Save"/> makes the changes in the workflow and writes them with the provider; until then the
	/// workflow is as it was.
	/// </summary>
	public class ManageTaskSequencesViewModel : ViewModelBase
	{
		private readonly IProjectsProvider _projectsProvider;
		private readonly List<IComplexTaskTemplate> _added = new List<IComplexTaskTemplate>();
		private readonly List<IComplexTaskTemplate> _removed = new List<IComplexTaskTemplate>();
		private readonly Dictionary<IComplexTaskTemplate, ITaskTemplate[]> _changedTasks = new Dictionary<IComplexTaskTemplate, ITaskTemplate[]>();
		private IComplexTaskTemplate _selectedTaskSequence;

		public ManageTaskSequencesViewModel(IProjectsProvider projectsProvider)
		{
			_projectsProvider = projectsProvider;
			TaskSequences = new ObservableCollection<IComplexTaskTemplate>(Workflow.ComplexTaskTemplates);
			AvailableTasks = new ObservableCollection<ITaskTemplate>(Workflow.AutomaticTaskTemplates.Cast<ITaskTemplate>()
				.Concat(Workflow.ManualTaskTemplates));
			_selectedTaskSequence = TaskSequences.FirstOrDefault();
		}

		public ObservableCollection<IComplexTaskTemplate> TaskSequences { get; }

		/// <summary>
		/// The tasks a sequence can be made of: the automatic tasks, then the manual tasks of the workflow.
		/// </summary>
		public ObservableCollection<ITaskTemplate> AvailableTasks { get; }

		public IComplexTaskTemplate SelectedTaskSequence
		{
			get => _selectedTaskSequence;
			set
			{
				_selectedTaskSequence = value;
				RaisePropertyChanged(nameof(SelectedTaskSequence));
				RaisePropertyChanged(nameof(SelectedTasks));
				RaisePropertyChanged(nameof(CanEditSelectedTaskSequence));
			}
		}

		/// <summary>
		/// The tasks of the selected sequence, in the order they run.
		/// </summary>
		public ITaskTemplate[] SelectedTasks => _selectedTaskSequence == null
			? new ITaskTemplate[0]
			: _changedTasks.TryGetValue(_selectedTaskSequence, out var tasks) ? tasks : _selectedTaskSequence.SubTaskTemplates;

		/// <summary>
		/// The user's own sequences (the workflow gives them a new GUID as their id) can be changed and removed;
		/// the program's can't.
		/// </summary>
		public bool CanEditSelectedTaskSequence => _selectedTaskSequence != null && Guid.TryParse(_selectedTaskSequence.Id, out _);

		private IWorkflow Workflow => _projectsProvider.Workflow;

		/// <summary>
		/// Makes a sequence of the tasks, in their order, and selects it.
		/// </summary>
		public IComplexTaskTemplate AddTaskSequence(string name, string description, ITaskTemplate[] tasks)
		{
			var taskSequence = Workflow.CreateComplexTaskTemplate(name, description, tasks);
			_added.Add(taskSequence);
			TaskSequences.Add(taskSequence);
			SelectedTaskSequence = taskSequence;
			return taskSequence;
		}

		/// <summary>
		/// Adds the task at the end of the selected (user's own) sequence.
		/// </summary>
		public void AddTask(ITaskTemplate task)
		{
			if (CanEditSelectedTaskSequence && task != null)
			{
				_changedTasks[_selectedTaskSequence] = SelectedTasks.Concat(new[] { task }).ToArray();
				RaisePropertyChanged(nameof(SelectedTasks));
			}
		}

		/// <summary>
		/// Takes the task out of the selected (user's own) sequence.
		/// </summary>
		public void RemoveTask(ITaskTemplate task)
		{
			if (CanEditSelectedTaskSequence && task != null)
			{
				_changedTasks[_selectedTaskSequence] = SelectedTasks.Where(t => t.Id != task.Id).ToArray();
				RaisePropertyChanged(nameof(SelectedTasks));
			}
		}

		/// <summary>
		/// Takes the selected (user's own) sequence out of the workflow.
		/// </summary>
		public void RemoveTaskSequence()
		{
			if (!CanEditSelectedTaskSequence)
			{
				return;
			}
			if (!_added.Remove(_selectedTaskSequence))
			{
				_removed.Add(_selectedTaskSequence);
			}
			TaskSequences.Remove(_selectedTaskSequence);
			SelectedTaskSequence = TaskSequences.FirstOrDefault();
		}

		/// <summary>
		/// Makes the changes in the workflow and writes its sequences with the projects provider.
		/// </summary>
		public void Save()
		{
			foreach (var change in _changedTasks.Where(change => !_removed.Contains(change.Key)))
			{
				change.Key.SubTaskTemplates = change.Value;
			}
			foreach (var taskSequence in _added)
			{
				Workflow.AddComplexTaskTemplate(taskSequence);
			}
			foreach (var taskSequence in _removed)
			{
				Workflow.RemoveComplexTaskTemplate(taskSequence);
			}
			_projectsProvider.Save();
		}
	}
}
