/*
 * Runs a delegate on a worker thread while a fully transparent form waits, and makes the form
 * visible only if the work outlasts TimeOut milliseconds. OnLoad starts a UI-thread timer and the
 * worker. The timer tick sets Opacity to 1 if the work is still running. When the work is done,
 * the worker waits for loading to finish, keeps a visible dialog up for _hideDelay longer, then
 * closes the form through Invoke. The two threads share _actionFinished and the Opacity switch
 * under lock(this). An exception from the action closes the dialog and is reported through
 * MessageHelper.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Timer = System.Windows.Forms.Timer;

namespace Garletor.Desktop.Common
{
    public class WaitDialog : System.Windows.Forms.Form
    {
        public WaitDialog()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitDialog));
            this._label = new System.Windows.Forms.Label();
            this._panel = new System.Windows.Forms.Panel();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._cancelButton = new System.Windows.Forms.Button();
            this._panel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _label
            // 
            resources.ApplyResources(this._label, "_label");
            this._label.Name = "_label";
            // 
            // _panel
            // 
            resources.ApplyResources(this._panel, "_panel");
            this._panel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._panel.Controls.Add(this._tableLayoutPanel);
            this._panel.Name = "_panel";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._label, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._cancelButton, 1, 0);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // WaitDialog
            // 
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this._panel);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitDialog";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this._panel.ResumeLayout(false);
            this._panel.PerformLayout();
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Button _cancelButton;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Called on the worker thread. A null value throws inside RunWorker and is reported like
        /// any other exception from the action.
        /// </summary>
        private ThreadStart _action;
        public ThreadStart Action
        {
            get { return _action; }
            set { _action = value; }
        }

        public string WaitText
        {
            get
            {
                return _label.Text;
            }
            set
            {
                _label.Text = value;
            }
        }

        /// <summary>
        /// Milliseconds before the dialog becomes visible. It is read only when Run or RestartImpl
        /// creates a timer.
        /// </summary>
        private int _timeOut = 300;
        public int TimeOut
        {
            get { return _timeOut; }
            set { _timeOut = value; }
        }

        private Thread _thread;
        private Timer _timer;
        private Label _label;
        private bool _actionFinished;
        private bool _loaded;
        /// <summary>
        /// Milliseconds that a dialog which did become visible stays up after the work ends.
        /// </summary>
        private int _hideDelay = 600;
        /// <summary>
        /// Visibility rests on Opacity alone: the form is loaded and shown but fully transparent
        /// until Waiting is set.
        /// </summary>
        private bool Waiting
        {
            get { return Opacity == 1; }
            set
            {
                if (value) Opacity = 1.0;
                else Opacity = 0.0;
            }
        }
        private bool _cancelled;

        public bool ShowCancel
        {
            get { return _cancelButton.Visible; }
            set
            {
                _cancelButton.Visible = value;
                //preserve the distance between the right edge of the label and the button
                if (value)
                {
                    // The label is 88 pixels narrower (336 - 248) while the button is shown,
                    // leaving room for it.
                    _label.Size = new System.Drawing.Size(248, 40);
                }
                else
                {
                    _label.Size = new System.Drawing.Size(336, 40);
                }
                Cursor = value ? Cursors.Default : Cursors.WaitCursor;
            }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }

        protected override void OnLoad(EventArgs e)
        {
            _loaded = false;
            Waiting = false;
            _actionFinished = false;
            _cancelled = false;
            Run();
            base.OnLoad(e);
            // _loaded turns true only after base.OnLoad returns. AfterRunningAction waits on it,
            // so Close is not invoked while the form is still loading.
            _loaded = true;
        }

        private void Run()
        {
            // start timer
            _timer = new Timer();
            _timer.Interval = TimeOut;
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Start();

            // start thread
            _thread = new Thread(RunWorker);
            _thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            _thread.Start();
        }

        private void RunWorker()
        {
            try
            {
                Thread.CurrentThread.CurrentUICulture = ResourceHelper.UILanguage;
                try
                {
                    _action();
                }
                catch (ThreadAbortException)
                {
                    // do not show error, just continue
                }
                catch (Exception exc)
                {
                    // Closing is marshalled to the UI thread before the error is shown.
                    Invoke(new ThreadStart(CloseDialog));
                    MessageHelper.ShowError(exc);
                    // The dialog is closed already; closing it again would throw.
                    return;
                }
                // A ThreadAbortException from the cancel button is raised again at the end of each
                // catch block, so an aborted worker never reaches this call.
                AfterRunningAction();
            }
            catch (ThreadAbortException)
            {
                // do nothing
            }
        }

        private void AfterRunningAction()
        {
            // Uses the same lock as Timer_Tick, so a tick either sees _actionFinished and leaves
            // the form hidden, or shows it before Waiting is read here. A tick on the UI thread
            // blocks on this lock during both sleeps.
            lock (this)
            {
                _actionFinished = true;
                if (Waiting)
                {
                    Thread.Sleep(_hideDelay);
                }
                while (!_loaded)
                {
                    Thread.Sleep(100);
                }
            }
            Invoke(new ThreadStart(CloseDialog));
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Stop();
            }
            // Hides the form and stops a pending timer; the work keeps running, and Restart can
            // show the form again.
            Waiting = false;
        }

        public void Restart()
        {
            // The timer is created on the UI thread, so calls from the worker are marshalled with
            // Invoke.
            if (InvokeRequired)
                Invoke(new ThreadStart(RestartImpl));
            else
                RestartImpl();
        }
        private void RestartImpl()
        {
            _timer = new Timer();
            _timer.Interval = TimeOut;
            _timer.Tick += new EventHandler(Timer_Tick);
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            lock (this)
            {
                // Each timer fires at most once, because it stops itself on its first tick.
                if (!_actionFinished)
                {
                    Waiting = true;
                }
                ((Timer)sender).Stop();
            }
        }

        private void CloseDialog()
        {
            Close();
        }

        private void _cancelButton_Click(object sender, EventArgs e)
        {
            _cancelled = true;
            // Abort raises ThreadAbortException in the worker, which RunWorker catches.
            if (_thread.IsAlive)
                _thread.Abort();
            Cursor = Cursors.WaitCursor;
        }
    }
}
