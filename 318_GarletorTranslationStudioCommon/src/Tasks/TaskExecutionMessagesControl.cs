/*
 * Shows the messages of one scheduled task through the inherited messages control. Assigning a
 * task adds the task's own messages with no file path, then the messages of each task file under a
 * path taken from that file's project file, all between BeginUpdateMessages and EndUpdateMessages.
 * The constructor builds a data source with Severity, Message, File and Source columns inside the
 * components container, which Dispose releases.
 */
using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinDataSource;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Tasks
{
	/// <summary>
	/// A control that visualises a <see cref="IScheduledTask"/>'s messages.
	/// </summary>
	public class TaskExecutionMessagesControl : ExecutionMessagesControl
	{
		#region Instance Fields

		private IScheduledTask _scheduledTask;
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource _dataSource;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="TaskExecutionMessagesControl"/>.
        /// </summary>
        public TaskExecutionMessagesControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets the task to be visualised by this control.
        /// </summary>
        [DefaultValue(null), Browsable(false)]
		public IScheduledTask ScheduledTask
		{
			get
			{
				return _scheduledTask;
			}
			set
			{
				// A null task is rejected before it is stored, so AddMessages can dereference it
				// without checks.
				if (value == null)
				{
					throw new ArgumentNullException("ScheduledTask");
				}
				_scheduledTask = value;
                AddMessages();
            }
		}

		#endregion

		#region Private Methods

		private void AddMessages()
		{
			BeginUpdateMessages();
            // A null path marks these as messages of the task as a whole rather than of any file.
            AddMessages(_scheduledTask.Result.Messages, null);

            // add all file messages
            foreach (ITaskFile tFile in _scheduledTask.Files)
			{
				string filePath = null;
				// Translatable files are listed under their CurrentFilename; other project files
				// fall back to Filename.
				ITranslatableFile translatableFile = tFile.ProjectFile as ITranslatableFile;
				if (translatableFile != null)
				{
					filePath = translatableFile.CurrentFilename;
				}
				else if (tFile.ProjectFile != null)
				{
					filePath = tFile.ProjectFile.Filename;
				}

				// A task file with no project file gets no path, so its messages are left out
				// entirely.
				if (filePath != null)
				{
                    AddMessages(tFile.Result.Messages, filePath);
                }
            }
			EndUpdateMessages();
		}

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose; the base control is disposed
            // in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Severity");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Message");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn3 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("File");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn4 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("Source");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskExecutionMessagesControl));
            this._dataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._dataSource)).BeginInit();
            this.SuspendLayout();
            // 
            // _dataSource
            // 
            this._dataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn3,
            ultraDataColumn4});
            this._dataSource.UseBindingSource = true;
            // 
            // TaskExecutionMessagesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TaskExecutionMessagesControl";
            ((System.ComponentModel.ISupportInitialize)(this._dataSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
