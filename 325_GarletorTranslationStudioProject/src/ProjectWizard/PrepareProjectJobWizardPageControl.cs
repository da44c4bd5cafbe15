/*
 * Hosts a scheduled-tasks results control and adds a choice of what to do with the project
 * template once the task job completes. Task setup, start, cancel, restart, results and display
 * flags are all forwarded to the inner control. When the inner control reports a created job, the
 * page subscribes to that job's Finished event. A completed job reveals the template choice, and
 * the update option appears only if Project has a template. A restart hides the choice again and
 * re-raises RestartRequested. Project must be set before a job completes, because Job_Finished
 * reads it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Tasks;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
	public class PrepareProjectJobWizardPageControl : UserControl, IScheduledTasksResultsControl, IJobWizardPageControl
	{
		public PrepareProjectJobWizardPageControl()
		{
			InitializeComponent();

			// The template choice stays hidden while the task runs; only Job_Finished makes it
			// visible.
			_projectTemplateGroupBox.Visible = false;

			_scheduledTasksResultsControl.RestartRequested += _scheduledTasksResultsControl_RestartRequested;
			_scheduledTasksResultsControl.JobCreated += _scheduledTasksResultsControl_JobCreated;
			Disposed += PrepareProjectJobWizardPageControl_Disposed;
		}

		/// <summary>
		/// Detaches the handlers attached in the constructor and in the JobCreated handler, so
		/// neither the inner control nor its current job calls back into a disposed page.
		/// </summary>
		private void PrepareProjectJobWizardPageControl_Disposed(object sender, EventArgs e)
		{
			if (_scheduledTasksResultsControl.Job != null)
			{
				_scheduledTasksResultsControl.Job.Finished -= Job_Finished;
			}
			_scheduledTasksResultsControl.RestartRequested -= _scheduledTasksResultsControl_RestartRequested;
			_scheduledTasksResultsControl.JobCreated -= _scheduledTasksResultsControl_JobCreated;
		}

		#region IJobWizardPageControl Members
		public Control Control
		{
			get { return this; }
		}

		/// <summary>
		/// The value always comes from the inner control; assigning to this property changes
		/// nothing.
		/// </summary>
		public ICompoundJob Job
		{
			get
			{
				return _scheduledTasksResultsControl.Job;
			}
			set { }
		}

		public bool ShowPercentComplete
		{
			get
			{
				return _scheduledTasksResultsControl.ShowPercentComplete;
			}
			set
			{
				_scheduledTasksResultsControl.ShowPercentComplete = value;
			}
		}
		#endregion

		#region IScheduledTasksResultsControl Members
		public event EventHandler RestartRequested;
		public event EventHandler JobCreated;

		public IProject Project { get; set; }

		/// <summary>
		/// The buttons are checked in order, and the last option is the fallback. The designer
		/// starts with _noRadioButton checked, so the result is None until the user picks another
		/// option. If neither the no option nor the update option is checked, the result is
		/// CreateNewProjectTemplate.
		/// </summary>
		public ProjectTemplateAction ProjectTemplateAction
		{
			get
			{
				if (_noRadioButton.Checked)
				{
					return ProjectTemplateAction.None;
				}
				if (_updateProjectTemplateRadioButton.Checked)
				{
					return ProjectTemplateAction.UpdateProjectTemplate;
				}
				return ProjectTemplateAction.CreateNewProjectTemplate;
			}
		}

		/// <summary>
		/// Finished can only be subscribed once a job exists, which is why the page waits for this
		/// notification instead of subscribing in the constructor.
		/// </summary>
		private void _scheduledTasksResultsControl_JobCreated(object sender, EventArgs e)
		{
			if (_scheduledTasksResultsControl.Job != null)
			{
				_scheduledTasksResultsControl.Job.Finished += Job_Finished;
			}
		}

		/// <summary>
		/// Only JobStatus.Complete reveals the choice; any other final status leaves it hidden.
		/// When the project has no template, only the none and create-new options remain visible.
		/// </summary>
		private void Job_Finished(IJob job)
		{
			if (job.Status == JobStatus.Complete)
			{
				_projectTemplateGroupBox.Visible = true;
				if (Project.ProjectTemplate != null)
				{
					_updateProjectTemplateRadioButton.Visible = true;
					// The template's name is inserted into the localized resource string, so the
					// label names the template that would be updated.
					_updateProjectTemplateRadioButton.Text = string.Format(StringResources.PrepareProjectJobWizardPageControl_UpdateProjectTemplateRadioButton_Text, Project.ProjectTemplate.Name);
				}
				else
				{
					_updateProjectTemplateRadioButton.Visible = false;
				}
			}
		}

		public bool ShowDefaultButtons
		{
			get
			{
				return _scheduledTasksResultsControl.ShowDefaultButtons;
			}
			set
			{
				_scheduledTasksResultsControl.ShowDefaultButtons = value;
			}
		}

		public IAutomaticCollaborativeTask AutomaticTask
		{
			get { return _scheduledTasksResultsControl.AutomaticTask; }
		}

		/// <summary>
		/// Hiding the group box makes the choice reappear only after the restarted job completes.
		/// The event is re-raised with this page as sender, so listeners see the page rather than
		/// the inner control.
		/// </summary>
		private void _scheduledTasksResultsControl_RestartRequested(object sender, EventArgs e)
		{
			_projectTemplateGroupBox.Visible = false;
			if (RestartRequested != null)
			{
				RestartRequested(this, EventArgs.Empty);
			}
		}

		public bool CanCancel
		{
			get { return _scheduledTasksResultsControl.CanCancel; }
		}

		public bool CanRestart
		{
			get { return _scheduledTasksResultsControl.CanRestart; }
		}

		public bool CanShowResults
		{
			get { return _scheduledTasksResultsControl.CanShowResults; }
		}

		public bool AllowTaskFileOpen
		{
			get
			{
				return _scheduledTasksResultsControl.AllowTaskFileOpen;
			}
			set
			{
				_scheduledTasksResultsControl.AllowTaskFileOpen = value;
			}
		}

		public void SetTaskToExecute(IAutomaticCollaborativeTask automaticTask)
		{
			_scheduledTasksResultsControl.SetTaskToExecute(automaticTask);
		}

		/// <summary>
		/// Besides the main task, this overload passes job requests to run before and after it.
		/// </summary>
		public void SetTaskToExecute(IAutomaticCollaborativeTask automaticTask, IJobRequest[] executeBeforeTask, IJobRequest[] executeAfterTask)
		{
			_scheduledTasksResultsControl.SetTaskToExecute(automaticTask, executeBeforeTask, executeAfterTask);
		}

		public ICompoundJob Start()
		{
			return _scheduledTasksResultsControl.Start();
		}

		public void Cancel()
		{
			_scheduledTasksResultsControl.Cancel();
		}

		public ICompoundJob Restart()
		{
			return _scheduledTasksResultsControl.Restart();
		}

		public void ShowResults()
		{
			_scheduledTasksResultsControl.ShowResults();
		}
		#endregion

		#region IDisposable Members

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The group box holds a table with the label and the three radio buttons in rows 0 to 3.
		/// The inner control is added to the page before the group box.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Garletor.TranslationStudio.ProjectManagement.ProjectWizard.PrepareProjectJobWizardPageControl));
			this._projectTemplateGroupBox = new System.Windows.Forms.GroupBox();
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._ptLabel = new System.Windows.Forms.Label();
			this._noRadioButton = new System.Windows.Forms.RadioButton();
			this._updateProjectTemplateRadioButton = new System.Windows.Forms.RadioButton();
			this._createNewRadioButton = new System.Windows.Forms.RadioButton();
			this._scheduledTasksResultsControl = new Garletor.TranslationStudio.Common.Tasks.ScheduledTasksResultsControl();
			this._projectTemplateGroupBox.SuspendLayout();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _projectTemplateGroupBox
			// 
			resources.ApplyResources(this._projectTemplateGroupBox, "_projectTemplateGroupBox");
			this._projectTemplateGroupBox.Controls.Add(this._tableLayoutPanel);
			this._projectTemplateGroupBox.Name = "_projectTemplateGroupBox";
			this._projectTemplateGroupBox.TabStop = false;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._ptLabel, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._noRadioButton, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._updateProjectTemplateRadioButton, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._createNewRadioButton, 0, 3);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _ptLabel
			// 
			resources.ApplyResources(this._ptLabel, "_ptLabel");
			this._ptLabel.Name = "_ptLabel";
			// 
			// _noRadioButton
			// 
			resources.ApplyResources(this._noRadioButton, "_noRadioButton");
			this._noRadioButton.Checked = true;
			this._noRadioButton.Name = "_noRadioButton";
			this._noRadioButton.TabStop = true;
			this._noRadioButton.UseVisualStyleBackColor = true;
			// 
			// _updateProjectTemplateRadioButton
			// 
			resources.ApplyResources(this._updateProjectTemplateRadioButton, "_updateProjectTemplateRadioButton");
			this._updateProjectTemplateRadioButton.Name = "_updateProjectTemplateRadioButton";
			this._updateProjectTemplateRadioButton.UseVisualStyleBackColor = true;
			// 
			// _createNewRadioButton
			// 
			resources.ApplyResources(this._createNewRadioButton, "_createNewRadioButton");
			this._createNewRadioButton.Name = "_createNewRadioButton";
			this._createNewRadioButton.UseVisualStyleBackColor = true;
			// 
			// _scheduledTasksResultsControl
			// 
			resources.ApplyResources(this._scheduledTasksResultsControl, "_scheduledTasksResultsControl");
			this._scheduledTasksResultsControl.Job = null;
			this._scheduledTasksResultsControl.Name = "_scheduledTasksResultsControl";
			this._scheduledTasksResultsControl.ShowDefaultButtons = true;
			this._scheduledTasksResultsControl.ShowPercentComplete = true;
			// 
			// PrepareProjectJobWizardPageControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._scheduledTasksResultsControl);
			this.Controls.Add(this._projectTemplateGroupBox);
			this.Name = "PrepareProjectJobWizardPageControl";
			this._projectTemplateGroupBox.ResumeLayout(false);
			this._projectTemplateGroupBox.PerformLayout();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		private IContainer components;
		private ScheduledTasksResultsControl _scheduledTasksResultsControl;
		private GroupBox _projectTemplateGroupBox;
		private TableLayoutPanel _tableLayoutPanel;
		private Label _ptLabel;
		private RadioButton _noRadioButton;
		private RadioButton _updateProjectTemplateRadioButton;
		private RadioButton _createNewRadioButton;
	}
}
