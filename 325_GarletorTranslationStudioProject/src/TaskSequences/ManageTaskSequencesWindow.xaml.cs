using System.Windows;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectManagement.TaskSequences
{
	/// <summary>
	/// The task sequences dialog over its view model: a new sequence takes the name typed in (and the available task
	/// selected, if any), tasks are added to and removed from the selected sequence.
	/// </summary>
	public partial class ManageTaskSequencesWindow : Window
	{
		private readonly ManageTaskSequencesViewModel _viewModel;

		public ManageTaskSequencesWindow(ManageTaskSequencesViewModel viewModel)
		{
			InitializeComponent();
			_viewModel = viewModel;
			DataContext = viewModel;
		}

		private void NewButton_Click(object sender, RoutedEventArgs e)
		{
			if (!string.IsNullOrWhiteSpace(NameTextBox.Text))
			{
				var tasks = AvailableTasksList.SelectedItem is ITaskTemplate task ? new[] { task } : new ITaskTemplate[0];
				_viewModel.AddTaskSequence(NameTextBox.Text.Trim(), string.Empty, tasks);
				NameTextBox.Clear();
			}
		}

		private void RemoveButton_Click(object sender, RoutedEventArgs e)
		{
			_viewModel.RemoveTaskSequence();
		}

		private void AddTaskButton_Click(object sender, RoutedEventArgs e)
		{
			_viewModel.AddTask(AvailableTasksList.SelectedItem as ITaskTemplate);
		}

		private void RemoveTaskButton_Click(object sender, RoutedEventArgs e)
		{
			_viewModel.RemoveTask(SelectedTasksList.SelectedItem as ITaskTemplate);
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}
	}
}
