/*
 * A WinForms user control that shows each child job of a compound job as one row of an
 * Infragistics grid, with a name cell and status icon, a progress bar, status text and an optional
 * details link. Setting CompoundJob fills the data source, binds the grid, applies per-row
 * tooltips and subscribes to the job's StatusChanged event. Each status change rewrites the
 * matching data row and refreshes its grid row. Row activation changes and status changes both end
 * in OnCanShowResultsChanged, which enables the results button only while the active row's job has
 * failed. Data rows, grid rows and jobs are matched by their position in the Jobs array, so that
 * array must keep its order while shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinProgressBar;

using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.ExceptionsUI;

namespace Garletor.Platform.UI
{
	/// <summary>
	/// Allows to display the status of compound job tasks
	/// </summary>
	public class CompoundJobProgressControl : UserControl
	{
		#region Variables
		/// <summary>
		/// The job being shown; every row lookup indexes its Jobs array.
		/// </summary>
		private ICompoundJob _compoundJob;
	    private readonly UltraProgressBar _progressBar;
		private System.ComponentModel.IContainer components;
		private UltraGrid _grid;
		private UltraDataSource _dataSource;
		/// <summary>
		/// Status icons are loaded once per instance, shared by every row, and disposed in
		/// CompoundJobProgressControl_Disposed.
		/// </summary>
		private readonly System.Drawing.Bitmap Job_Cancelled_Image = ImageResources.job_cancelled;
		private readonly System.Drawing.Bitmap Job_Cancelling_Image = ImageResources.job_cancelling;
		private readonly System.Drawing.Bitmap Job_Completed_Image = ImageResources.job_completed;
		private readonly System.Drawing.Bitmap Job_Failed_Image = ImageResources.job_failed_image;
		private readonly System.Drawing.Bitmap Job_Running_Image = ImageResources.job_running;
		private readonly System.Drawing.Bitmap Job_Scheduled_Image = ImageResources.job_scheduled;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private System.Windows.Forms.Button _resultsButton;
		#endregion

		#region Constructors
		public CompoundJobProgressControl()
		{
			InitializeComponent();
			SetHeaderCaptions();
			_grid.CreationFilter = new GridCreationFilter(this);
			_grid.InitializeRow += _grid_InitializeRow;
			_grid.AfterRowActivate += _grid_AfterRowActivate;
			_grid.BeforeRowDeactivate += _grid_BeforeRowDeactivate;

			// add a progress bar to the progress column, show it only for percent status rows
			_progressBar = new UltraProgressBar {TextVisible = false, Dock = DockStyle.Fill, MaximumSize = new System.Drawing.Size(500, 10)};
		    UltraGridColumn column = _grid.DisplayLayout.Bands[0].Columns["progress"];
			column.CellAppearance.TextVAlign = VAlign.Middle;
			column.CellAppearance.ForeColor = System.Drawing.SystemColors.WindowText;
			column.CellAppearance.FontData.SizeInPoints = 8.25F;
            // The percent value (a uint column) is drawn through the progress bar editor rather
            // than as plain text.
            column.EditorComponent = _progressBar;

			// fudge a bit on the size of the progress bar since the status column is auto-sized
			UltraGridColumn status = _grid.DisplayLayout.Bands[0].Columns["status"];
			// The column is auto-fit, so this width only seeds the layout before AutoFitStyle
			// redistributes space.
			status.Width = 150;

			Disposed += CompoundJobProgressControl_Disposed;

			// The details column starts hidden; derived controls or callers turn it on.
			ShowDetails = false;
			// The cast holds because InitializeComponent styles the details column as
			// FormattedText.
			var linkEditor = (FormattedLinkEditor)_grid.DisplayLayout.Bands[0].Columns["details"].Editor;
			linkEditor.LinkClicked += detailsEditor_LinkClicked;

			// ensure we don't get horizontal scrolling for the status column
			_grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
		}

		private void SetHeaderCaptions()
		{
			var band = _grid.DisplayLayout.Bands[0];
			SetColumnCaption(band, "name", StringResources.CompoundJobProgressControl_NameHeader);
			SetColumnCaption(band, "progress", StringResources.CompoundJobProgressControl_ProgressHeader);
			SetColumnCaption(band, "status", StringResources.CompoundJobProgressControl_StatusHeader);
			SetColumnCaption(band, "Details", StringResources.CompoundJobProgressControl_DetailsHeader);
		}

		private void SetColumnCaption(UltraGridBand band, string columnKey, string caption)
		{
			var column = band.Columns[columnKey];
			if (column != null)
			{
				column.Header.Caption = caption;
			}
		}
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the current ICompoundJob
        /// </summary>
        [Browsable(false)]
		[DefaultValue(null)]
		public ICompoundJob CompoundJob
		{
			get
			{
				return _compoundJob;
			}
			set
			{
				// stop monitoring the previous job
				if (_compoundJob != null)
				{
					_compoundJob.StatusChanged -= _compoundJob_StatusChanged;
				}

				// The new value must be non-null, since its Jobs array is read right below.
				_compoundJob = value;

				// clear the data
				_dataSource.SuspendBindingNotifications();
				// Notifications are suspended so the grid does not react to each row being cleared
				// or added.
				_dataSource.Rows.Clear();

				// add rows
				for (var i = 0; i < _compoundJob.Jobs.Length; ++i)
				{
					var job = _compoundJob.Jobs[i];
					var dataRow = _dataSource.Rows.Add();
					UpdateData(job, dataRow);
				}

				// make bound to this data
				_dataSource.ResumeBindingNotifications();
				// Grid rows exist only after DataBind, so tooltips can only be applied in the loop
				// that follows.
				_grid.DataBind();

				// now adjust the grid rows (only after DataBinding the grid, else undesirable results)
				for (var i = 0; i < _compoundJob.Jobs.Length; ++i)
				{
					var job = _compoundJob.Jobs[i];
				    // Indexing by i relies on the freshly bound grid rows following the data rows'
				    // order.
				    var gridRow = _grid.Rows[i];
				    UpdateGridRow(job, gridRow);
				}

				// ensure the selection is clear
				_grid.Selected.Rows.Clear();
				// With no active row, SelectedJob is null, so the results button ends up disabled
				// by the call below.
				_grid.ActiveRow = null;

				// start monitoring status
				_compoundJob.StatusChanged += _compoundJob_StatusChanged;

				// sync up button state
				OnCanShowResultsChanged();
			}
		}

		/// <summary>
		/// When true, the progress percent number will be shown above the progress indicator
		/// </summary>
		public bool ShowPercentComplete
		{
			// This visibility also changes how GetJobInfo formats running status text.
			get { return !_grid.DisplayLayout.Bands[0].Columns["progress"].Hidden; }
			set
			{
				_grid.DisplayLayout.Bands[0].Columns["progress"].Hidden = !value;
			}
		}

		public bool ShowDetails
		{
			get { return !_grid.DisplayLayout.Bands[0].Columns["details"].Hidden; }
			set { _grid.DisplayLayout.Bands[0].Columns["details"].Hidden = !value; }
		}

		/// <summary>
		/// The attribute only informs the designer; the real default comes from the button's
		/// resources.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowErrorDetailsButton
		{
			get { return _resultsButton.Visible; }
			set { _resultsButton.Visible = value; }
		}

		#endregion

		#region Private Helper Methods

		/// <summary>
		/// Fills one data row from the job; when GetJobDetails returns null, the details cell and
		/// Tag keep whatever they held before.
		/// </summary>
		private void UpdateData(IJob job, UltraDataRow dataRow)
		{
			string status;
			System.Drawing.Image statusImage;
			GetJobInfo(job, out status, out statusImage);
			dataRow["name"] = job.Name;
            dataRow["progress"] = job.PercentComplete;
            dataRow["status"] = status;

			var details = GetJobDetails(job);
			if (details != null)
			{
				dataRow["details"] = details.LinkText;
				dataRow.Tag = details;
			}
		}

		/// <summary>
		/// By default only failed jobs get a link, whose action passes the job's exception to the
		/// global exception handling service.
		/// </summary>
		protected virtual JobDetails GetJobDetails(IJob job)
		{
			// the default is that we get details for failed jobs; but derivers can overide this as required
			if (job.Status == JobStatus.Failed)
			{
				return new JobDetails(StringResources.JobDetails_LinkText, () => GlobalServices.ExceptionHandlingService.HandleException(job.Exception));
			}
			return null;
		}

		private void UpdateGridRow(IJob job, UltraGridRow gridRow)
		{
			var tooltip = GetToolTip(job);
            if (tooltip != null)
            {
                gridRow.ToolTipText = tooltip;
            }
		}

		/// <summary>
		/// Returning null leaves the row's tooltip untouched; derived controls override this to
		/// supply text.
		/// </summary>
		protected virtual string GetToolTip(IJob job)
		{
			return null;
		}

		void detailsEditor_LinkClicked(object sender, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs e)
		{
			var cell = (UltraGridCell)e.Context;
			// The cell's ListIndex maps back to the data row, whose Tag holds the JobDetails set
			// in UpdateData.
			UltraDataRow dataRow = _dataSource.Rows[cell.Row.ListIndex];
			JobDetails clickable = (JobDetails) dataRow.Tag;
			if (clickable != null && clickable.LinkClickedAction != null)
			{
				clickable.LinkClickedAction();
			}
		}

		/// <summary>
		/// Converts JobStatus enumeration to appropriate friendly string and associated icon
		/// </summary>
		/// <param name="job"></param>
		/// <param name="status"></param>
		/// <param name="statusImage"></param>
		protected virtual void GetJobInfo(IJob job, out string status, out System.Drawing.Image statusImage)
		{
			var jobStatus = job.Status;
			switch (jobStatus)
			{
				case JobStatus.Scheduled:
					status = string.Empty;
					statusImage = Job_Scheduled_Image;
					break;
				// With the percent column shown, message "Copying" becomes "[Copying]" and a null
				// or empty message becomes ""; with it hidden, the message is used as is, possibly
				// null.
				case JobStatus.Running:
					status = ShowPercentComplete
						? ((job.StatusMessage != null) && (job.StatusMessage != "") ? "[" + job.StatusMessage + "]" : "")
						: job.StatusMessage;
					statusImage = Job_Running_Image;
					break;
				case JobStatus.Cancelling:
					status = StringResources.CompoundJobProgressControl_JobStatus_Cancelling;
					statusImage = Job_Cancelling_Image;
					break;
				case JobStatus.Cancelled:
					status = StringResources.CompoundJobProgressControl_JobStatus_Cancelled;
					statusImage = Job_Cancelled_Image;
					break;
				case JobStatus.Failed:
					status = job.Exception.Message;
					statusImage = Job_Failed_Image;
					break;
				case JobStatus.Completed:
					// A null message falls back to the resource text; an empty message is kept as
					// empty.
					status = job.StatusMessage != null
						? job.StatusMessage
						: StringResources.RunAutomaticTaskControl_JobStatus_Completed;
					statusImage = Job_Completed_Image;
					break;

				// Any status not listed above is rejected, with its name appended to the message.
				default:
					throw new ApplicationException(StringResources.Exception_UnexpectedStatus + job.Status.ToString());
			}
		}

		/// <summary>
		/// Gets the job of the active row, or null when no row is active
		/// </summary>
		public IJob SelectedJob
		{
			get
			{
				if (_grid.ActiveRow == null)
				{
					return null;
				}
				// ListIndex is the row's position in the data source, which matches the job's
				// position in Jobs.
				return _compoundJob.Jobs[_grid.ActiveRow.ListIndex];
			}
		}

		private void UpdateButtons()
		{
			_resultsButton.Enabled = CanShowResults;
		}

		protected Button ResultsButton
		{
			get { return _resultsButton; }
		}

		/// <summary>
		/// True when the selected job has failed and its results can be shown
		/// </summary>
		public bool CanShowResults
		{
			// Drives the results button's enabled state through UpdateButtons.
			get { return SelectedJob != null && SelectedJob.Status == JobStatus.Failed; }
		}

		/// <summary>
		/// Expects a job with an Exception; the click handler reaches it only while the button is
		/// enabled, which CanShowResults limits to failed jobs.
		/// </summary>
		public virtual void ShowResults(IJob job)
		{
			using (var dialog = new ExceptionDialog(GlobalServices.UserSettingsService, GlobalServices.MessageService))
			{
				dialog.Message = job.Exception.Message;
				dialog.Exception = job.Exception;
				dialog.ShowErrorDetails = true;
				dialog.ShowDialog();
			}
		}

		#endregion

		#region Events
		public event EventHandler SelectedJobChanged;
		public event EventHandler CanShowResultsChanged;

		private void _compoundJob_StatusChanged(ICompoundJob job, IJob childJob)
		{
			// The child's position in Jobs selects both the data row and the grid row.
			int index = Array.IndexOf(_compoundJob.Jobs, childJob);
			UltraDataRow dataRow = _dataSource.Rows[index];
			UpdateData(childJob, dataRow);
			UltraGridRow gridRow = _grid.Rows.GetRowWithListIndex(index);
			// FireInitializeRow reruns _grid_InitializeRow, which swaps the status icon on the
			// name cell.
			gridRow.Refresh(RefreshRow.FireInitializeRow);
			// Cells are multiline and status text can change length, so the row height is
			// recomputed.
			gridRow.PerformAutoSize();
			_grid.ActiveRowScrollRegion.ScrollRowIntoView(gridRow);
			OnCanShowResultsChanged();
		}

		/// <summary>
		/// Style the rows as they are setup for data in the grid
		/// </summary>
		private void _grid_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// when initializing the job name cell, set the colour and icon
			var job = _compoundJob.Jobs[e.Row.ListIndex];
			string status;
			System.Drawing.Image statusImage;
			GetJobInfo(job, out status, out statusImage);

			e.Row.Cells["name"].Appearance.ImageHAlign = HAlign.Left;
			e.Row.Cells["name"].Appearance.ImageVAlign = VAlign.Top;
			e.Row.Cells["name"].Appearance.Image = statusImage;
			e.Row.Cells["progress"].Appearance.ForeColor = System.Drawing.SystemColors.WindowText;
		}

		/// <summary>
		/// Raise the event when the selected job changes, to allow updating view results button state
		/// </summary>
		protected virtual void OnSelectedJobChanged()
		{
			// Button state is updated before SelectedJobChanged subscribers run, so they see it
			// current.
			OnCanShowResultsChanged();
			SelectedJobChanged?.Invoke(this, EventArgs.Empty);
        }

		/// <summary>
		/// Notify that the set of failed jobs has changed
		/// </summary>
		protected virtual void OnCanShowResultsChanged()
		{
			UpdateButtons();
			CanShowResultsChanged?.Invoke(this, EventArgs.Empty);
        }

		private void _grid_BeforeRowDeactivate(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Both deactivation and activation raise the notification, so moving between rows
			// signals twice.
			OnSelectedJobChanged();
		}

		private void _grid_AfterRowActivate(object sender, EventArgs e)
		{
			OnSelectedJobChanged();
		}

		private void _resultsButton_Click(object sender, EventArgs e)
		{
		    ShowResults(SelectedJob);
		}

		private void CompoundJobProgressControl_Disposed(object sender, EventArgs e)
		{
			// Unsubscribing stops the job from calling into a disposed control.
			if (_compoundJob != null)
			{
				_compoundJob.StatusChanged -= _compoundJob_StatusChanged;
			}
			Job_Cancelled_Image.Dispose();
			Job_Cancelling_Image.Dispose();
			Job_Completed_Image.Dispose();
			Job_Failed_Image.Dispose();
			Job_Running_Image.Dispose();
			Job_Scheduled_Image.Dispose();
		}

		[Browsable(false)]
		[DefaultValue(false)]
		public bool HeadersVisible
		{
			get
			{
				return _grid.DisplayLayout.Bands[0].ColHeadersVisible;
			}
			set
			{
				_grid.DisplayLayout.Bands[0].ColHeadersVisible = value;
				// Columns are indexed by AddRange order: 2 is progress and 4 is details. With
				// headers hidden, progress is capped at 100 and details fixed at 50; with headers
				// shown, both may grow.
				_grid.DisplayLayout.Bands[0].Columns[2].MaxWidth = (value) ? int.MaxValue : 100;
				_grid.DisplayLayout.Bands[0].Columns[4].MinWidth = (value == true) ? 0 : 50;
				_grid.DisplayLayout.Bands[0].Columns[4].MaxWidth = (value == true) ? int.MaxValue : 50;
			}
		}

		[Browsable(false)]
		[DefaultValue(132)]
		public int NameColumnWidth
		{
			get
			{
				// Column 1 is the name column in AddRange order.
				return this._grid.DisplayLayout.Bands[0].Columns[1].Width;
			}
			set
			{
				this._grid.DisplayLayout.Bands[0].Columns[1].Width = value;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompoundJobProgressControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn appearanceGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("index");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("progress");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("status");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("details");
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn13 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("index");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("progress");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn7 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("status");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn10 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("details");
            this._grid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this._dataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._resultsButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dataSource)).BeginInit();
			this._tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// _grid
			// 
			resources.ApplyResources(this._grid, "_grid");
			this._tableLayoutPanel.SetColumnSpan(this._grid, 2);
			this._grid.DataSource = this._dataSource;
			appearance2.BackColor = System.Drawing.SystemColors.Window;
			appearance2.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this._grid.DisplayLayout.Appearance = appearance2;
			this._grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			ultraGridBand1.ColHeadersVisible = false;
			appearanceGridColumn.Header.VisiblePosition = 1;
			appearanceGridColumn.Hidden = true;
			ultraGridColumn3.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			ultraGridColumn3.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn3.Header.VisiblePosition = 0;
			ultraGridColumn3.Width = 97;
			ultraGridColumn4.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
			resources.ApplyResources(appearance1, "appearance2");
			ultraGridColumn4.CellAppearance = appearance1;
			ultraGridColumn4.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn4.Header.VisiblePosition = 2;
			ultraGridColumn4.MaxWidth = 100;
			ultraGridColumn4.MinWidth = 100;
			ultraGridColumn4.Width = 100;
			ultraGridColumn5.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			ultraGridColumn5.CellMultiLine = Infragistics.Win.DefaultableBoolean.True;
			ultraGridColumn5.Header.VisiblePosition = 3;
			ultraGridColumn5.Width = 131;
            ultraGridColumn1.AutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.None;
            ultraGridColumn1.Header.Caption = resources.GetString("resource.Caption");
			ultraGridColumn1.Header.VisiblePosition = 4;
            ultraGridColumn1.MaxWidth = 50;
            ultraGridColumn1.MinWidth = 50;
            ultraGridColumn1.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.FormattedText;
			ultraGridColumn1.Width = 50;
			ultraGridBand1.Columns.AddRange(new object[] {
            appearanceGridColumn,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn1});
            this._grid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this._grid.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this._grid.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance6.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance6.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance6.BorderColor = System.Drawing.SystemColors.Window;
			this._grid.DisplayLayout.GroupByBox.Appearance = appearance6;
			appearance7.ForeColor = System.Drawing.SystemColors.GrayText;
			this._grid.DisplayLayout.GroupByBox.BandLabelAppearance = appearance7;
			this._grid.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance10.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance10.BackColor2 = System.Drawing.SystemColors.Control;
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance10.ForeColor = System.Drawing.SystemColors.GrayText;
			this._grid.DisplayLayout.GroupByBox.PromptAppearance = appearance10;
			this._grid.DisplayLayout.MaxColScrollRegions = 1;
			this._grid.DisplayLayout.MaxRowScrollRegions = 1;
			this._grid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this._grid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
			this._grid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this._grid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this._grid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
			this._grid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
			appearance11.BackColor = System.Drawing.SystemColors.Window;
			this._grid.DisplayLayout.Override.CardAreaAppearance = appearance11;
			appearance12.BorderColor = System.Drawing.Color.Silver;
			appearance12.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this._grid.DisplayLayout.Override.CellAppearance = appearance12;
			this._grid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this._grid.DisplayLayout.Override.CellPadding = 0;
			this._grid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			appearance13.BackColor = System.Drawing.SystemColors.Control;
			appearance13.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance13.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance13.BorderColor = System.Drawing.SystemColors.Window;
			this._grid.DisplayLayout.Override.GroupByRowAppearance = appearance13;
			resources.ApplyResources(appearance15, "appearance9");
			this._grid.DisplayLayout.Override.HeaderAppearance = appearance15;
			this._grid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this._grid.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
			appearance16.BackColor = System.Drawing.SystemColors.Window;
			appearance16.BorderColor = System.Drawing.Color.Silver;
			this._grid.DisplayLayout.Override.RowAppearance = appearance16;
			this._grid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this._grid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this._grid.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this._grid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this._grid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			appearance17.BackColor = System.Drawing.SystemColors.ControlLight;
			this._grid.DisplayLayout.Override.TemplateAddRowAppearance = appearance17;
			this._grid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this._grid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this._grid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this._grid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this._grid.Name = "_grid";
			ultraDataColumn13.DataType = typeof(int);
			ultraDataColumn2.AllowDBNull = Infragistics.Win.DefaultableBoolean.True;
			ultraDataColumn2.DataType = typeof(uint);
            this._dataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn13,
            ultraDataColumn1,
            ultraDataColumn2,
            ultraDataColumn7,
            ultraDataColumn10});
            this._dataSource.UseBindingSource = true;
			// 
			// _tableLayoutPanel
			// 
			resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
			this._tableLayoutPanel.Controls.Add(this._grid, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._resultsButton, 1, 1);
			this._tableLayoutPanel.Name = "_tableLayoutPanel";
			// 
			// _resultsButton
			// 
			resources.ApplyResources(this._resultsButton, "_resultsButton");
			this._resultsButton.Name = "_resultsButton";
			this._resultsButton.UseVisualStyleBackColor = true;
			this._resultsButton.Click += new System.EventHandler(this._resultsButton_Click);
			// 
			// CompoundJobProgressControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanel);
			this.Name = "CompoundJobProgressControl";
			((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dataSource)).EndInit();
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#region Nested Types
		/// <summary>
		/// Returning false from BeforeCreateChildElements lets the grid create its usual child
		/// elements, and AfterCreateChildElements changes nothing.
		/// </summary>
		private class GridCreationFilter : Infragistics.Win.IUIElementCreationFilter
		{
			private readonly CompoundJobProgressControl _control;

			public GridCreationFilter(CompoundJobProgressControl control)
			{
				_control = control;
			}

			public void AfterCreateChildElements(Infragistics.Win.UIElement parent)
			{
			}

			public bool BeforeCreateChildElements(Infragistics.Win.UIElement parent)
			{
				return false;
			}
		}

		/// <summary>
		/// Pairs a link caption with the action run when it is clicked; UpdateData stores it in the
		/// data row's Tag.
		/// </summary>
		public class JobDetails
		{
			readonly string _linkText;
			readonly Action _linkClickedHandler;

			public JobDetails(string linkText, System.Action linkClickedAction)
			{
				_linkText = linkText;
				_linkClickedHandler = linkClickedAction;
			}

			public string LinkText { get { return _linkText; } }
			public Action LinkClickedAction { get { return _linkClickedHandler; } }
		}
        #endregion
    }
}
