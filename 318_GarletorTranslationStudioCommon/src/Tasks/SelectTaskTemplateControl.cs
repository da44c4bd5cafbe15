using System.Linq;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
	/// <summary>
	/// Picks a task template of a workflow: its task sequences (complex tasks) alone, or with its automatic and manual
	/// tasks, those that take the files the task starts on (<see cref="InitialTaskFileTypes"/>; a task that starts on the
	/// whole project, <see cref="TaskFileType.Project"/>, may be any).
	/// </summary>
	public class SelectTaskTemplateControl : UserControl
	{
		private readonly ComboBox _templates = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = nameof(ITaskTemplate.Name) };
		private readonly Label _description = new Label { Dock = DockStyle.Fill };
		private IWorkflow _workflow;
		private bool _onlyShowComplexTasks;
		private TaskFileType[] _initialTaskFileTypes;

		/// <param name="project">The project whose tasks are picked (its projects provider's workflow is listed until
		/// <see cref="Workflow"/> is set), or null.</param>
		public SelectTaskTemplateControl(IProject project)
		{
			_workflow = project?.ProjectsProvider?.Workflow;
			_templates.SelectedIndexChanged += (sender, e) => _description.Text = SelectedTaskTemplate?.Description;
			Controls.Add(_description);
			Controls.Add(_templates);
			FillTemplates();
		}

		public IWorkflow Workflow
		{
			get { return _workflow; }
			set { _workflow = value; FillTemplates(); }
		}

		public bool OnlyShowComplexTasks
		{
			get { return _onlyShowComplexTasks; }
			set { _onlyShowComplexTasks = value; FillTemplates(); }
		}

		public TaskFileType[] InitialTaskFileTypes
		{
			get { return _initialTaskFileTypes; }
			set { _initialTaskFileTypes = value; FillTemplates(); }
		}

		/// <summary>
		/// The template picked; one not listed selects nothing.
		/// </summary>
		public ITaskTemplate SelectedTaskTemplate
		{
			get { return _templates.SelectedItem as ITaskTemplate; }
			set { _templates.SelectedItem = _templates.Items.Cast<ITaskTemplate>().FirstOrDefault(template => template.Id == value?.Id); }
		}

		private void FillTemplates()
		{
			var selected = SelectedTaskTemplate;
			_templates.Items.Clear();
			if (_workflow != null)
			{
				var templates = _onlyShowComplexTasks
					? _workflow.ComplexTaskTemplates.Cast<ITaskTemplate>()
					: _workflow.ComplexTaskTemplates.Cast<ITaskTemplate>().Concat(_workflow.AutomaticTaskTemplates).Concat(_workflow.ManualTaskTemplates);
				_templates.Items.AddRange(templates.Where(template => _initialTaskFileTypes == null || _initialTaskFileTypes.Contains(TaskFileType.Project) || template.SupportsFileTypes(_initialTaskFileTypes)).Cast<object>().ToArray());
			}
			SelectedTaskTemplate = selected;
		}
	}
}
