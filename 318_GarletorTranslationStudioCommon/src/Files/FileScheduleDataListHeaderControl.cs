/*
 * Draws a scrollable day calendar in the file list's schedule column header and, as that column's
 * cell renderer, draws each file's bar from assignment to due date against the current time.
 * Header and cells map dates to pixels through the same FirstDay and day width, which keeps them
 * aligned. FirstDay is chosen lazily so that today sits in the middle, and the arrow buttons shift
 * it by a day or a week, repainting the header and the list body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Garletor.Platform.UI.DataListControl;
using Garletor.ProjectApi;
using static Garletor.Platform.UI.DataListControl.DataList;
using Garletor.Platform.UI;

namespace Garletor.TranslationStudio.Common.Files
{
	public class FileScheduleDataListHeaderControl : UserControl, IDataListCellRenderer
	{
		//
		// Initial sizes
		//
	    private DateTime _firstDay = DateTime.MinValue;
        /// <summary>
        /// _firstDayOfFirstWeek and its offset are derived from _firstDay in InitializeFirstDay. A
        /// MinValue _firstDay means no start day has been chosen yet, and the three start-day
        /// getters call EnsureFirstDayInitialized first.
        /// </summary>
        private DateTime _firstDayOfFirstWeek = DateTime.MinValue;
		private int _firstDayOfFirstWeekOffset;

		private readonly Color _headerLineColor = Constants.BorderColor;
		private readonly Color _headerBackGroundColor = Constants.BackGroundColor;
		private readonly Color _headerTextColor = Constants.TextColor;

		private readonly Color _todayFillColor = Constants.HighlightColor;
		private readonly Color _nowLineColor = Constants.BorderColor;

		private const int DAYSINWEEK = 7;

		/// <summary>
		/// Pixel sizes at the base DPI. The constructor rescales them once and recomputes
		/// _weekWidth as seven scaled days, so a week always spans exactly seven day cells.
		/// </summary>
		private int _dayWidth = 16;
		private int _weekWidth = 16*DAYSINWEEK;
		private int _horizontalSeparatorY = 14;
		private int _firstWeekDayTextPaddingX = 2;
		private int _barHeight = 14;

		private readonly Color _scheduleEdegeColor = Constants.BorderColor;

		private readonly Color _barFillColor = Constants.HighlightColor;
		private readonly Color _barLightFillColor = Constants.LightHighlightColor;

		private readonly Color _overDueFillColor = Constants.OverDueColor;
		private readonly Color _overDueLightFillColor = Constants.OverDueLightColor;

		public FileScheduleDataListHeaderControl(FileListControl list)
		{
			_list = list;
			AdjustSizesForCurrentDpi();
			InitializeComponent();
			Init();
		}

		private void AdjustSizesForCurrentDpi()
		{
			_dayWidth = DpiAwareUtil.AdjustWidthForCurrentDpi(_dayWidth);
			_weekWidth = DAYSINWEEK * _dayWidth;
			_horizontalSeparatorY = DpiAwareUtil.AdjustHeightForCurrentDpi(_horizontalSeparatorY);
			_firstWeekDayTextPaddingX = DpiAwareUtil.AdjustWidthForCurrentDpi(_firstWeekDayTextPaddingX);
			_barHeight = DpiAwareUtil.AdjustHeightForCurrentDpi(_barHeight);
		}
        
        protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}
        
        #region Properties

		public DateTime Today
		{
			get
			{
				return DateTime.Now.Date;
			}
		}

		public DateTime FirstDay
		{
			get
			{
				EnsureFirstDayInitialized();
				return _firstDay;
			}
		    set
		    {
                // Only the list body is invalidated here, which redraws every row's bar for the
                // new range; the button handlers call Invalidate for the header itself.
                InitializeFirstDay(value.Date);
		        _list.List.Body.Invalidate(true);
		    }
		}

		public DateTime LastDay
		{
		    get { return FirstDay.AddDays(NumberOfVisibleDays); }
		}

		public DateTime FirstDayOfFirstWeek
		{
			get
			{
				EnsureFirstDayInitialized();
				return _firstDayOfFirstWeek;
			}
		}

		/// <summary>
		/// Always between -6 and 0: the number of days from FirstDay back to its Monday.
		/// </summary>
		public int FirstDayOfFirstWeekOffset
		{
			get
			{
				EnsureFirstDayInitialized();
				return _firstDayOfFirstWeekOffset;
			}
		}

		#region Initializers

		// this method is called from the Rendercell code
		private void EnsureFirstDayInitialized()
		{
			// Fixes the start day from the control width at the first read; later resizes do not
			// recentre it.
			if (_firstDay == DateTime.MinValue)
			{
                // Example: a 300 pixel control with 16 pixel days shows 300 / 16 = 18 days, so
                // FirstDay becomes today minus 9.
                InitializeFirstDay(Today.AddDays(-NumberOfVisibleDays / 2)); // today is in the middle
			}
		}

		private void InitializeFirstDay(DateTime firstDay)
		{
			_firstDay = firstDay;
			// Example: a Wednesday gives index 2, so the anchor is the Monday two days earlier and
			// the offset is -2.
			_firstDayOfFirstWeek = GetFirstDayOfWeek(_firstDay);
			// compute the error at the beginning of the calendar
			 _firstDayOfFirstWeekOffset = _firstDayOfFirstWeek.Subtract(_firstDay).Days;
		}

        #endregion
		public int NumberOfVisibleDays
		{
			get { return ClientSize.Width / _dayWidth; }
		}

        #endregion


        #region Helpers

		private int GetDayOfWeekIndex(DateTime date)
		{
			return GetDayOfWeekIndex(date.DayOfWeek);
		}

		/// <summary>
		/// Returns Monday-first indices 0 to 6 regardless of culture, so header weeks always start
		/// on Monday; the final return is reached only for values outside DayOfWeek's members.
		/// </summary>
		private int GetDayOfWeekIndex(DayOfWeek dayOfWeek)
		{
			switch(dayOfWeek)
			{
				case DayOfWeek.Monday : return 0;
				case DayOfWeek.Tuesday : return 1;
				case DayOfWeek.Wednesday : return 2;
				case DayOfWeek.Thursday : return 3;
				case DayOfWeek.Friday : return 4;
				case DayOfWeek.Saturday : return 5;
				case DayOfWeek.Sunday : return 6;
			}
			return 6;
		}

		private char GetDayOfWeekCharacter(DateTime date)
		{
			// Takes the first character of the culture's full day name, so two days can share a
			// letter, as Tuesday and Thursday do in English.
			return date.ToString("dddd", System.Globalization.DateTimeFormatInfo.CurrentInfo)[0];
		}

		private DateTime GetFirstDayOfWeek(DateTime date)
		{
			int index = GetDayOfWeekIndex(date);
			return date.AddDays(-index);
		}

		/// <summary>
		/// Truncates toward zero and is negative for moments before FirstDay. Example: 2.5 days
		/// after FirstDay at 16 pixel days gives 40.
		/// </summary>
		private int GetDateTimeOffset(DateTime dt)
		{
			// diff in fractional day
			double diff = dt.Subtract(FirstDay).TotalDays;
			// compute pixels
			return (int)(diff * _dayWidth);
		}

		#endregion

		// Drawing
		
		#region Construction and Initialization

		private void Init()
		{
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}

		#endregion
        
        #region Paint

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			using (Brush headerBackBrush = new SolidBrush(_headerBackGroundColor))
			{
				e.Graphics.FillRectangle(headerBackBrush, e.ClipRectangle);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// A zero or negative offset starts the first week left of the visible area, so the
			// Monday columns line up when FirstDay falls mid-week; an offset of -2 at 16 pixels
			// starts at x = -32.
			int x = FirstDayOfFirstWeekOffset * _dayWidth;
			DateTime firstDayOfWeek = FirstDayOfFirstWeek;
			do
			{
				// DrawWeek advances x and the week start through its ref parameters; the do-while
				// draws one week even at zero width.
				DrawWeek(e, ref x, ref firstDayOfWeek);
			}
			// while child window is visible repeat for each week.
			while (x < ClientSize.Width);

			base.OnPaint(e);
		}

		/// <summary>
		/// Draws one week box, with the Monday's date above the separator and seven lettered day
		/// cells below, then moves the caller's x and week start on by one week.
		/// </summary>
		private void DrawWeek(PaintEventArgs e, ref int x, ref DateTime firstDayOfWeek)
		{
			using (Brush borderBrush = new SolidBrush(_headerLineColor))
			{
				using (Brush textBrush = new SolidBrush(_headerTextColor))
				{
					using (Pen borderPen = new Pen(borderBrush, 1))
					{
                        // border lines
						e.Graphics.DrawLines(borderPen, new[]
                            {
                                new Point(x+_weekWidth, 0), // far right 
                                new Point(x, 0), // top left corner
                                new Point(x, ClientSize.Height-1), // bottom left corner
                                new Point(x+_weekWidth, ClientSize.Height-1) // far bottom
                            });
						// The polyline leaves the right edge open because the next week's left
						// edge falls on the same x.
						e.Graphics.DrawLine(borderPen, x, _horizontalSeparatorY, x+_weekWidth, _horizontalSeparatorY);

						// text
						string text = firstDayOfWeek.ToShortDateString();
                        e.Graphics.DrawString(text, Font, textBrush, new RectangleF(x + _firstWeekDayTextPaddingX, 0, _weekWidth - _firstWeekDayTextPaddingX, _horizontalSeparatorY));

						// draw all days of the week in middle's of day cells
						for(int i=1; i <= DAYSINWEEK; i++)
						{
                            // dayLineX is the right edge of day i; the seventh line is skipped
                            // because the next week's border draws it.
                            int dayLineX = x + (i * _dayWidth);
                            if (i < DAYSINWEEK)
                            {
                                e.Graphics.DrawLine(borderPen, dayLineX, _horizontalSeparatorY, dayLineX, ClientSize.Height - 1);
                            }

                            // text and highlight
						    DateTime dayOfWeek = firstDayOfWeek.AddDays(i-1);

                            char dayChar = GetDayOfWeekCharacter(dayOfWeek);
                            StringFormat stringFormatCenter = new StringFormat{Alignment = StringAlignment.Center};
                            RectangleF rectangleF = new RectangleF(dayLineX - _dayWidth, _horizontalSeparatorY, _dayWidth, ClientSize.Height - _horizontalSeparatorY);

                            // Compares against the live date rather than a cached one, so the
                            // highlight moves at midnight; the letter switches to the highlight
                            // text brush so it stands out on the fill.
                            bool isToday = dayOfWeek.Equals(DateTime.Now.Date);
                            if (isToday)
                            {
                                using (SolidBrush todayBackBrush = new SolidBrush(_todayFillColor))
                                {
                                    e.Graphics.FillRectangle(todayBackBrush, rectangleF);
                                }
                            }
						    e.Graphics.DrawString(new string(dayChar, 1), Font, isToday? SystemBrushes.HighlightText : textBrush, rectangleF, stringFormatCenter);
						}
					}
				}
			}

		    x = x + _weekWidth;
			firstDayOfWeek = firstDayOfWeek.AddDays(DAYSINWEEK);
		}

		#endregion


		#region IDataListCellRenderer Members

		private readonly FileListControl _list;
		
		/// <summary>
		/// Each arrow button shifts FirstDay through its setter, which redraws the list body, and
		/// then repaints this header; AutoRepeat on the buttons repeats the step while a button is
		/// held.
		/// </summary>
		private void _previousWeekButton_Click(object sender, EventArgs e)
	    {
            FirstDay = FirstDay.AddDays(-DAYSINWEEK);
		    Invalidate(false);
	    }

	    private void _nextWeekButton_Click(object sender, EventArgs e)
	    {
            FirstDay = FirstDay.AddDays(DAYSINWEEK);
            Invalidate(false);
	    }

	    private void _nextDayButton_Click(object sender, EventArgs e)
	    {
            FirstDay = FirstDay.AddDays(1);
            Invalidate(false);
	    }

	    private void _previousDayButton_Click(object sender, EventArgs e)
	    {
            FirstDay = FirstDay.AddDays(-1);
		    Invalidate(false);
	    }

	    /// <summary>
	    /// Draws the background and the now line for every row, then a bar only for localizable or
	    /// translatable files. Dates come from the file's last manual task, taken from
	    /// LastTaskFileAssignedByMe in the "schedule" UI state and from LastTaskFileAssignedToMe
	    /// otherwise, with project dates filling any gaps.
	    /// </summary>
	    public void DrawCell(DataList list, DataListRow row, DataListColumn column, Graphics g, Rectangle region, object data)
		{
			IProjectFile file = _list.GetProjectFile(row);
			IProject project = file.Project;

			int now = GetDateTimeOffset(DateTime.Now);

			// background fill
			using (SolidBrush backBrush = new SolidBrush(list.RowFormatter.GetBackColor(row)))
			{
				g.FillRectangle(backBrush, region);
			}

			using (SolidBrush nowLineBrush = new SolidBrush(_nowLineColor))
			{
				using (Pen nowLinePen = new Pen(nowLineBrush, 1))
				{
					// paint now
					g.DrawLine(nowLinePen, region.X + now, region.Y, region.X + now, region.Y + region.Height);
				}
			}
			
			// only paint if file has a valid role
			if      (file.FileRole != FileRole.Localizable &&
                     file.FileRole != FileRole.Translatable)
			{
			    // Other roles keep only the background and the now line; the edge lines at the end
			    // are skipped for them too.
			    return; 
			}

			// 
            // Determine dates to use for drawing line and tooltip 
			//
			ILocalizableFile localizableFile = (ILocalizableFile) file;
			DateTime projectStartTime		= project.StartedAt;
			DateTime projectDueDate			= project.DueDate;
            DateTime fileDueDate;
			DateTime fileAssignedAt;
			bool fileIsCompleted;
            DateTime projectDefaultDueDate  = DateTime.MaxValue;

            if (_list.List.GetUIStateCollection().ActiveStateId == "schedule")
			{
				ITaskFile taskFile = localizableFile.LastTaskFileAssignedByMe;
				IManualTask manualTask = taskFile == null ? null : taskFile.Task as IManualTask;
				// Without a manual task the start is MinValue and the due date is the project's;
				// both are replaced by project values below where needed.
				fileAssignedAt = manualTask == null ? DateTime.MinValue : manualTask.AssignedAt;
				fileDueDate = manualTask == null ? projectDueDate : manualTask.DueDate;
				fileIsCompleted = taskFile != null && taskFile.IsComplete;
			}
			else
			{
				ITaskFile taskFile = localizableFile.LastTaskFileAssignedToMe;
				IManualTask manualTask = taskFile == null ? null : taskFile.Task as IManualTask;
				fileAssignedAt = manualTask == null ? DateTime.MinValue : manualTask.AssignedAt;
				fileDueDate = manualTask == null ? projectDueDate : manualTask.DueDate;
				fileIsCompleted = taskFile != null && taskFile.IsComplete;
			}

			// Taken before the substitution, so it is false only when the chosen due date was
			// MaxValue; overdue status then comes from the project instead of a comparison with
			// now.
			bool hasFileDueDate = fileDueDate != DateTime.MaxValue;

			// replace MaxValue with project DueDate if the value is
			// MaxValue (= never)
			fileDueDate = (fileDueDate == DateTime.MaxValue) ? projectDueDate : fileDueDate;

			// replace MinValue with project startedAt if the value is
			// MinValue (= never)

            // sets the starting point of the file bar
			fileAssignedAt = (fileAssignedAt == DateTime.MinValue) ? projectStartTime : fileAssignedAt;
            
			// Reached only when both the task and the project lack a due date; such files get no
			// bar.
			if (fileDueDate.Equals(DateTime.MaxValue)) return;

		    bool isFileOverdue = hasFileDueDate ? fileDueDate < DateTime.Now : ProjectUtil.IsProjectOverdue(project);

		    // 
			// Determine file line coordinates 
			//
            int fileBarStart        = GetDateTimeOffset(fileAssignedAt); // left hand side of file bar
            int fileBarFinish       = GetDateTimeOffset(fileDueDate);  // right hand side of file bar
            int projectBarFinish    = fileIsCompleted ? GetDateTimeOffset(projectDefaultDueDate) : 0;// far right hand side of long bar that represent today delta
			int barYTop					= region.Y; // top y
			// barYBottom is the bar's top edge, centring it in a DPI-scaled 18 pixel row;
			// unscaled, (18 - 14) / 2 places it 2 pixels below the cell top.
			int barYBottom				= barYTop + (DpiAwareUtil.AdjustHeightForCurrentDpi(18) - _barHeight)/2;
			
			int barX					= fileBarStart;
			// barWidth is a right-edge x, not a width. For an open file it reaches the later of
			// the due date and now, so a late bar keeps growing.
			int barWidth				= fileIsCompleted ? projectBarFinish : Math.Max(fileBarFinish, now); // clip it
			// Clipping at now splits the elapsed time, drawn solid, from the time still left,
			// drawn light.
			int solidBarWidth			= barWidth > now ? now : barWidth;
			
			// color of bar
			Color fillColor             = isFileOverdue ? _overDueFillColor : _barFillColor;
			Color lightFillColor		= isFileOverdue ? _overDueLightFillColor : _barLightFillColor;
			
			// Example at 16 pixel days from FirstDay midnight: assigned on day 1, due on day 5,
			// with now on day 3, gives barX 16, due edge 80 and now 48, so the solid part spans x
			// 16 with width 32 and the light part starts at 49 with width 32. With now on day 6
			// the edge becomes 96, there is no light part, and the overdue colours apply.
			Rectangle barRectangle      = new Rectangle(region.X + barX, barYBottom, solidBarWidth - barX, _barHeight);
			using (Brush fillBrush		= new SolidBrush(fillColor))
			{
				g.FillRectangle(fillBrush, barRectangle);
			}

			// The light part starts one pixel right of now, which keeps the now line visible
			// between the two parts.
			if (solidBarWidth < barWidth)
			{
				Rectangle lightRectangle = new Rectangle(region.X+now+1, barYBottom, barWidth - solidBarWidth, _barHeight);
				using (SolidBrush lightFillBrush = new SolidBrush(lightFillColor))
				{
					g.FillRectangle(lightFillBrush, lightRectangle);
				}
			}

			// paint borders
			using (SolidBrush edgeBrush = new SolidBrush(_scheduleEdegeColor))
			{
				using (Pen edgePen = new Pen(edgeBrush, 1))
				{
					g.DrawLine(edgePen, region.X, region.Y, region.X, region.Y + region.Height);
					g.DrawLine(edgePen, region.X + region.Width - 1, region.Y, region.X + region.Width - 1, region.Y + region.Height);
				}
			}
		}

		public string GetToolTipText(DataListRow row, DataListColumn column)
		{
			// Tooltip and cell text share GetText's project summary, whichever task the bar was
			// drawn from.
			return GetText(_list.GetProjectFile(row));
		}

		public string GetText(DataListRow row, DataListColumn column)
		{
			return GetText(_list.GetProjectFile(row));
		}
        
		public string GetGroupText(DataListGroup group, DataListColumn column, object data)
		{
			return "";
		}

		public Size GetPreferredCellSize(DataList list, DataListRow row, DataListColumn column,
		                                 Graphics g, object data)
		{
			return new Size (300, 10);
		}

		public void ColorCell(Color color, Graphics g, Rectangle region)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Builds a CRLF-separated project summary: name, status with an overdue marker when the
		/// project is late, creation date and due date. Because it is virtual, a subclass changes
		/// the tooltip and cell text together.
		/// </summary>
		protected virtual string GetText(IProjectFile file)
		{
			IProject project = file.Project;

			StringBuilder sb = new StringBuilder();
			
			bool overdue = ProjectUtil.IsProjectOverdue(project);
			
			sb.Append(project.Name);
			sb.Append("\r\n");
			sb.Append(StringResources.ScheduleHeaderControl_Status);
			sb.Append(project.Status);
			if (overdue)
			{
				sb.Append(StringResources.ScheduleHeaderControl_Overdue);
			}
			sb.Append("\r\n");
			sb.Append(StringResources.ScheduleHeaderControl_CreatedAt);
			sb.Append(ProjectUtil.FormatDueDate(project.CreatedAt));
			sb.Append("\r\n");
			sb.Append(StringResources.ScheduleHeaderControl_DateDue);
			sb.Append(ProjectUtil.FormatDueDate(project.DueDate));
			
			return sb.ToString();
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer container, which owns both image lists; the base call then
			// disposes the child panels and buttons.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}                
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileScheduleDataListHeaderControl));
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this._bigImageList = new System.Windows.Forms.ImageList(this.components);
            this._smallImageList = new System.Windows.Forms.ImageList(this.components);
            this._leftPanel = new System.Windows.Forms.Panel();
            this._previousWeekButton = new Infragistics.Win.Misc.UltraButton();
            this._previousDayButton = new Infragistics.Win.Misc.UltraButton();
            this._rightPanel = new System.Windows.Forms.Panel();
            this._nextDayButton = new Infragistics.Win.Misc.UltraButton();
            this._nextWeekButton = new Infragistics.Win.Misc.UltraButton();
            this._leftPanel.SuspendLayout();
            this._rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bigImageList
            // 
            this._bigImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_bigImageList.ImageStream")));
            this._bigImageList.TransparentColor = System.Drawing.Color.Transparent;
            this._bigImageList.Images.SetKeyName(0, "previousWeek.png");
            this._bigImageList.Images.SetKeyName(1, "nextWeek.png");
            // 
            // _smallImageList
            // 
            this._smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_smallImageList.ImageStream")));
            this._smallImageList.TransparentColor = System.Drawing.Color.Transparent;
            this._smallImageList.Images.SetKeyName(0, "nextDay.png");
            this._smallImageList.Images.SetKeyName(1, "previousDay.png");
            // 
            // _leftPanel
            // 
            this._leftPanel.Controls.Add(this._previousWeekButton);
            this._leftPanel.Controls.Add(this._previousDayButton);
            resources.ApplyResources(this._leftPanel, "_leftPanel");
            this._leftPanel.Name = "_leftPanel";
            // 
            // _previousWeekButton
            // 
            appearance10.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance10.Image = global::Garletor.TranslationStudio.Common.ImageResources.previousWeek;
            appearance10.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._previousWeekButton.Appearance = appearance10;
            this._previousWeekButton.AutoRepeat = true;
            this._previousWeekButton.AcceptsFocus = false;
            this._previousWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._previousWeekButton, "_previousWeekButton");
            this._previousWeekButton.ImageList = this._bigImageList;
            this._previousWeekButton.Name = "_previousWeekButton";
            this._previousWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._previousWeekButton.Click += new System.EventHandler(this._previousWeekButton_Click);
            // 
            // _previousDayButton
            // 
            appearance1.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance1.Image = global::Garletor.TranslationStudio.Common.ImageResources.previousDay;
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._previousDayButton.Appearance = appearance1;
            this._previousDayButton.AutoRepeat = true;
            this._previousDayButton.AcceptsFocus = false;
            this._previousDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._previousDayButton, "_previousDayButton");
            this._previousDayButton.ImageList = this._smallImageList;
            this._previousDayButton.Name = "_previousDayButton";
            this._previousDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._previousDayButton.Click += new System.EventHandler(this._previousDayButton_Click);
            // 
            // _rightPanel
            // 
            this._rightPanel.Controls.Add(this._nextDayButton);
            this._rightPanel.Controls.Add(this._nextWeekButton);
            resources.ApplyResources(this._rightPanel, "_rightPanel");
            this._rightPanel.Name = "_rightPanel";
            // 
            // _nextDayButton
            // 
            appearance2.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance2.Image = global::Garletor.TranslationStudio.Common.ImageResources.nextDay;
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._nextDayButton.Appearance = appearance2;
            this._nextDayButton.AutoRepeat = true;
            this._nextDayButton.AcceptsFocus = false;
            this._nextDayButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._nextDayButton, "_nextDayButton");
            this._nextDayButton.ImageList = this._smallImageList;
            this._nextDayButton.Name = "_nextDayButton";
            this._nextDayButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._nextDayButton.Click += new System.EventHandler(this._nextDayButton_Click);
            // 
            // _nextWeekButton
            // 
            appearance3.BorderColor = System.Drawing.SystemColors.ControlDark;
            appearance3.Image = global::Garletor.TranslationStudio.Common.ImageResources.nextWeek;
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            this._nextWeekButton.Appearance = appearance3;
            this._nextWeekButton.AutoRepeat = true;
            this._nextWeekButton.AcceptsFocus = false;
            this._nextWeekButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            resources.ApplyResources(this._nextWeekButton, "_nextWeekButton");
            this._nextWeekButton.ImageList = this._bigImageList;
            this._nextWeekButton.Name = "_nextWeekButton";
            this._nextWeekButton.Padding = new System.Drawing.Size(0, 1);
            this._nextWeekButton.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            this._nextWeekButton.Click += new System.EventHandler(this._nextWeekButton_Click);
            // 
            // FileScheduleDataListHeaderControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._rightPanel);
            this.Controls.Add(this._leftPanel);
            this.Name = "FileScheduleDataListHeaderControl";
            this._leftPanel.ResumeLayout(false);
            this._rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList _bigImageList;
		private System.Windows.Forms.ImageList _smallImageList;
		private System.Windows.Forms.Panel _leftPanel;
		private Infragistics.Win.Misc.UltraButton _previousWeekButton;
		private Infragistics.Win.Misc.UltraButton _previousDayButton;
		private System.Windows.Forms.Panel _rightPanel;
		private Infragistics.Win.Misc.UltraButton _nextDayButton;
        private Infragistics.Win.Misc.UltraButton _nextWeekButton;
	}
}
