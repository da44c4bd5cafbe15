/*
 * Shows a borderless, topmost wait window with a status text on its own STA background thread, one
 * instance at a time through static fields. ShowActivityBar creates the form and starts a thread
 * whose ShowDialog blocks until the form closes. A timer on that thread fades the window in and
 * copies the latest status into the label. After HideActivityBar reverses the opacity step, the
 * timer fades the window out and closes it. HideActivityBar clears the static references at once,
 * so a new bar can appear while the old one still fades.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProvidersUI
{
public class ActivityBar : Form
{
	private static ActivityBar _FrmActivityBar;

	private static Thread _Thread;

	private const int TIMER_INTERVAL = 50;

	public System.Windows.Forms.Timer _Timer;

	private System.ComponentModel.IContainer components;

	private double _OpacityIncrement = 0.05;
	private System.Windows.Forms.Timer timer1;
	private PictureBox progressBar;
	private Label lblStatus;
	private TableLayoutPanel tableLayoutPanel1;

	protected Form _parentForm;

	private readonly double _OpacityDecrement = 0.08;

	private static string _Status;

	public ActivityBar()
	{
		InitializeComponent();

		//Apply appropriate font
		lblStatus.Font = SystemFonts.CaptionFont;

		// Fading in from 0.05 by 0.05 per 50 ms tick reaches 1 after 19 ticks, about 0.95 s.
		// Fading out by 0.08 from 1 takes about 13 ticks.
		Opacity = 0.05;
		timer1.Interval = TIMER_INTERVAL;
		ClientSize = ActivityBackgroundImage.Size;

		_Timer = timer1;
	}

	public static void CenterToForm(Form form)
	{
		if (_FrmActivityBar == null)
			return;

		_FrmActivityBar._parentForm = form;
	}

    private Image ActivityBackgroundImage => BackgroundImage;

    public static void ShowActivityBar()
	{
		ShowActivityBar(ResourceLibrary.GetString("Please_Wait"));
	}
	// This method is used to show the ActivityBar
	public static void ShowActivityBar(Form parent)
	{
		ShowActivityBar(ResourceLibrary.GetString("Please_Wait"));

		if (_FrmActivityBar != null)
			_FrmActivityBar._parentForm = parent;
	}

	// Another method to show the form, here we are passing in the text for the loading lable on the form
	public static void ShowActivityBar(string text)
	{
		// While a bar is showing, a further call neither restarts it nor changes its text.
		if (_FrmActivityBar != null)
			return;

		// To avoid the errors thrown from cross thread calls set the following flag
		CheckForIllegalCrossThreadCalls = false;
		_Thread = new Thread(ShowForm);
		_Thread.IsBackground = true;
		_Thread.SetApartmentState(ApartmentState.STA);

		// Create new instance of the activity bar form
		_FrmActivityBar = new ActivityBar();
		SetLabel(text);
		_Thread.Start();
	}

	// This method hides the activity bar form
	public static void HideActivityBar()
	{
		if (_FrmActivityBar != null && !_FrmActivityBar.IsDisposed)
			_FrmActivityBar._OpacityIncrement = -_FrmActivityBar._OpacityDecrement;

		_Thread = null;
		_FrmActivityBar = null;
	}

	// This method sets the label of the activity bar form
	public static void SetLabel(string text)
	{
		// Only stores the text; the label shows it on the form's next timer tick.
		_Status = text;
	}

	public static ActivityBar ActivityBarForm => _FrmActivityBar;

    private static void ShowForm()
	{
		// The bar may already have been hidden before this thread ran.
		if (_FrmActivityBar == null)
			return;
		try
		{
			if (_FrmActivityBar._Timer == null)
				_FrmActivityBar._Timer = _FrmActivityBar.timer1;

			_FrmActivityBar._Timer.Start();

			if (_FrmActivityBar._parentForm != null)
			{
				Form parentForm = _FrmActivityBar._parentForm;
				Point theLocation = parentForm.DesktopLocation;
				// Centers on the parent: an 800x600 parent at (100,100) with a 300x100 bar puts
				// the bar at (350,350).
				theLocation.Offset((parentForm.Size.Width - _FrmActivityBar.Size.Width) / 2,
					(parentForm.Size.Height - _FrmActivityBar.Size.Height) / 2);
				_FrmActivityBar.Location = theLocation;
				_FrmActivityBar.StartPosition = FormStartPosition.Manual;
			}

			_FrmActivityBar.ShowDialog();
		}
		catch (Exception)
		{
			// Catch any exceptions due to force close etc. 
		}
	}

	private void timer1_Tick(object sender, EventArgs e)
	{
		lblStatus.Text = _Status;

		if (_OpacityIncrement > 0)
		{
			if (Opacity < 1)
				Opacity = Opacity + _OpacityIncrement;
		}
		else
		{
			if (Opacity > 0)
				Opacity = Opacity + _OpacityIncrement;
			else
			{
				// Reached once opacity has fallen to 0 after HideActivityBar; closing ends
				// ShowDialog and with it the background thread.
				Close();
				if (Owner != null)
					Owner.Activate();
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityBar));
		timer1 = new System.Windows.Forms.Timer(components);
		progressBar = new PictureBox();
		lblStatus = new Label();
		tableLayoutPanel1 = new TableLayoutPanel();

		((System.ComponentModel.ISupportInitialize)progressBar).BeginInit();
		tableLayoutPanel1.SuspendLayout();
		SuspendLayout();

		timer1.Tick += timer1_Tick;

		resources.ApplyResources(progressBar, "progressBar");
		progressBar.BackColor = Color.Transparent;
		progressBar.Name = "progressBar";
		progressBar.TabStop = false;

		resources.ApplyResources(lblStatus, "lblStatus");
		lblStatus.BackColor = Color.Transparent;
		lblStatus.ForeColor = Color.White;
		lblStatus.Name = "lblStatus";

		tableLayoutPanel1.BackColor = Color.Transparent;
		resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
		tableLayoutPanel1.Controls.Add(lblStatus, 0, 0);
		tableLayoutPanel1.Controls.Add(progressBar, 0, 1);
		tableLayoutPanel1.Name = "tableLayoutPanel1";

		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		BackColor = SystemColors.ButtonHighlight;
		Controls.Add(tableLayoutPanel1);
		FormBorderStyle = FormBorderStyle.None;
		Name = "ActivityBar";
		ShowInTaskbar = false;
		TopMost = true;

		((System.ComponentModel.ISupportInitialize)progressBar).EndInit();
		tableLayoutPanel1.ResumeLayout(false);
		tableLayoutPanel1.PerformLayout();
		ResumeLayout(false);
	}
}
}
