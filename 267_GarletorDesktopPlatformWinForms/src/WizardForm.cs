/*
 * A wizard dialog that hosts one page control at a time in a content panel, under a header that
 * shows the page title, subtitle and icon. The Help, Cancel, Back, Next and Finish buttons do no
 * navigation themselves; their clicks are raised as events for a controller, which then swaps
 * pages through CurrentPageControl and enables or disables buttons through the bool properties.
 * Assigning a page also moves keyboard focus to its first selectable control in tab order, or
 * waits until the page's handle exists. Finish and Cancel handlers can keep the dialog open by
 * setting Cancel on the event arguments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.Desktop.Platform.InternalUI;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.WinForms
{
    internal class WizardForm : Form, IWizardForm
    {
        /// <summary>
        /// The page now shown in _contentPanel; null until the first assignment.
        /// </summary>
        private Control _currentPageControl;
        #region Private Fields
        private IContainer components;
        private TableLayoutPanel _buttonTableLayoutPanel;
        private Button _helpButton;
        private Button _cancelButton;
        private Button _backButton;
        private Button _nextButton;
        private Button _finishButton;
        private TableLayoutPanel _mainTableLayoutPanel;
        private Panel _titlePanel;
        private Panel _contentPanel;
        private LineFrame _bottomLineFrame;
        private WizardTitleControl _titleControl; 
        #endregion Private Fields
        #region constructors
        public WizardForm()
        {
            InitializeComponent();
        }
        #endregion constructors
        #region events
        /// <summary>
        /// Next and Back are raised with CancelEventArgs, but their Cancel flag is never read
        /// afterwards; only Finish and Cancel act on it.
        /// </summary>
        public event CancelEventHandler Next;
        public event CancelEventHandler Back;
        public event CancelEventHandler Cancel;
        public event CancelEventHandler Finish;
        public event EventHandler Help; 
        #endregion events
        #region properties
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The setter needs a non-null control because it sets Dock on it. Any previous page is
        /// only removed from the panel, not disposed. Focus is moved only when ActiveControl is
        /// null or the IsAncestorOf check fails; a page without a handle gets focus later, from its
        /// HandleCreated event.
        /// </summary>
        public Control CurrentPageControl
        {
            get
            {
                return _currentPageControl;
            }
            set
            {
                _currentPageControl = value;
                _currentPageControl.Dock = DockStyle.Fill;
                _contentPanel.Controls.Clear();
                _contentPanel.Controls.Add(_currentPageControl);
                
                //If controls has been recreated for this form the active control will be reset causing us to go a round the houses
                //below to set it. If grouping controls together however and creating them on first use you can get the situation
                //where the active control is still inside the child control for the current form and so dont want to change the focus.
                if (ActiveControl == null || !IsAncestorOf(_currentPageControl, ActiveControl))
                {
                    //Try to focus a control straight away
                    if (_currentPageControl.Created)
                        FocusFirstAvailableControl(_contentPanel);
                    else
                        _currentPageControl.HandleCreated += _currentPageControl_HandleCreated;
                }
            }
        }

        /// <summary>
        /// One-shot handler: it focuses the page and then detaches itself from _currentPageControl,
        /// so later handle re-creations do not move focus again.
        /// </summary>
        private void _currentPageControl_HandleCreated(object sender, EventArgs e)
        {
            FocusFirstAvailableControl(_contentPanel);
            _currentPageControl.HandleCreated -= _currentPageControl_HandleCreated;
        }

        /// <summary>
        /// Walks up the Parent chain starting from child and returns true as soon as it meets
        /// anchestor, including when both are the same control. For example, a button inside a
        /// panel on this form gives true for the panel and for the form, and false for a sibling
        /// control.
        /// </summary>
        private bool IsAncestorOf(Control child, Control anchestor)
        {
            var currentControl = child;
            while (currentControl != null)
            {
                if (currentControl == anchestor)
                    return true;
                currentControl = currentControl.Parent;
            }

            return false;
        }

        /// <summary>
        /// Depth-first search: the control itself is selected if it can be; otherwise each child is
        /// tried in ascending TabIndex order, recursing into its children. Returns false when
        /// nothing in the subtree can be selected, and in that case focus is left unchanged.
        /// </summary>
        private bool FocusFirstAvailableControl(Control control)
        {
            if (control.CanSelect)
            {
                control.Select();
                return true;
            }

            var sortedControls = GetChildControlsInTabOrder(control);
            foreach (var child in sortedControls)
            {
                if (FocusFirstAvailableControl(child))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Copies the children into a list so they can be sorted by TabIndex without touching the
        /// Controls collection. List.Sort is not stable, so children that share a TabIndex may come
        /// out in any order.
        /// </summary>
        private List<Control> GetChildControlsInTabOrder(Control c)
        {
            var result = new List<Control>();
            foreach (Control control in c.Controls)
                result.Add(control);

            result.Sort((c1, c2) => c1.TabIndex.CompareTo(c2.TabIndex));

            return result;
        }

        /// <summary>
        /// Hiding the title panel also hides the title, subtitle and icon set through the Page*
        /// properties.
        /// </summary>
        public bool ShowHeader
        {
            get { return _titlePanel.Visible; }
            set { _titlePanel.Visible = value; }
        }

        public string PageTitle
        {
            get { return _titleControl.TitleText; }
            set { _titleControl.TitleText = value; }
        }

        public string PageSubTitle
        {
            get { return _titleControl.SubTitleText; }
            set { _titleControl.SubTitleText = value; }
        }

        public Icon PageIcon
        {
            get { return _titleControl.TitleIcon; }
            set { _titleControl.TitleIcon = value; }
        }

        public bool NextButtonEnabled
        {
            get { return _nextButton.Enabled; }
            set { _nextButton.Enabled = value; }
        }

        public bool CancelButtonEnabled
        {
            get { return _cancelButton.Enabled; }
            set { _cancelButton.Enabled = value; }
        }

        public bool BackButtonEnabled
        {
            get { return _backButton.Enabled; }
            set { _backButton.Enabled = value; }
        }

        public bool FinishButtonEnabled
        {
            get { return _finishButton.Enabled; }
            set { _finishButton.Enabled = value; }
        }

        public string FinishButtonText
        {
            get
            {
                return _finishButton.Text;
            }
            set
            {
                _finishButton.Text = value;
            }
        }

        /// <summary>
        /// Reports None when AcceptButton is null or is any control other than the Next or Finish
        /// button. In the setter, an enum value outside the three cases leaves AcceptButton
        /// unchanged.
        /// </summary>
        public WizardAcceptButton DefaultButton
        {
            get
            {
                if (AcceptButton == _nextButton) return WizardAcceptButton.Next;
                if (AcceptButton == _finishButton) return WizardAcceptButton.Finish;
                return WizardAcceptButton.None;
            }
            set
            {
                switch (value)
                {
                    case WizardAcceptButton.None:
                        AcceptButton = null;
                        break;
                    case WizardAcceptButton.Next:
                        AcceptButton = _nextButton;
                        break;
                    case WizardAcceptButton.Finish:
                        AcceptButton = _finishButton;
                        break;
                }
            }
        } 
        #endregion properties

        #region methods
        /// <summary>
        /// Modeless display with minimizing allowed. When the owner is a Form, the wizard is
        /// centered on it using integer division: an owner at X=100 and 800 wide with a wizard 500
        /// wide gives X = 100 + 300/2 = 250. A minimized owner is restored first so that its real
        /// location and size are used. When the owner is not a Form, StartPosition is still Manual
        /// and the current Location is kept.
        /// </summary>
        void IWizardForm.Show(IWin32Window owner)
        {
            MinimizeBox = true;
            StartPosition = FormStartPosition.Manual;

            // position the dialog in the middle of the owning form
            Form owningForm = owner as Form;
            if (owningForm != null)
            {

                if (owningForm.WindowState == FormWindowState.Minimized)
                {
                    owningForm.WindowState = FormWindowState.Normal;
                    owningForm.Activate();
                }

                Location = new Point(owningForm.Location.X + (owningForm.Width - Width)/2,
                                     owningForm.Location.Y + (owningForm.Height - Height)/2);
            }
            Show(owner);
        }

        public bool IsVisible
        {
            get { return Visible; }
        }

        public IWin32Window NativeWindow
        {
            get { return this; }
        }

        /// <summary>
        /// DialogResult is set before Close so that a caller waiting in ShowDialog receives this
        /// result.
        /// </summary>
        public  void Close(DialogResult result)
        {
            this.DialogResult = result;
            Close();
        }

        /// <summary>
        /// Hides Form.Closed for callers that hold the WizardForm type. It is raised after
        /// base.OnClosed, with this form as sender and empty arguments.
        /// </summary>
        public new event EventHandler Closed;
        
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Modal display; minimizing is turned off because a modal dialog blocks its owner.
        /// </summary>
        DialogResult IDialog.ShowDialog(IWin32Window owner)
        {
            MinimizeBox = false;
            return ShowDialog(owner);
        }

        #endregion methods

        #region events
        private void _helpButton_Click(object sender, EventArgs e)
        {
            if (Help != null)
            {
                Help(this, EventArgs.Empty);
            }
        }

        private void _backButton_Click(object sender, EventArgs e)
        {
            if (Back != null)
            {
                Back(this, new CancelEventArgs(false)); //Default back action is not to cancel back action from happening
            }
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            if (Next != null)
            {
                // The Cancel value that handlers set here is never read after the event returns.
                Next(this, new CancelEventArgs());
            }
        }

        /// <summary>
        /// The Finish button has DialogResult OK, so in a modal dialog WinForms sets the form's
        /// DialogResult to OK before this Click handler runs. Resetting it to None in this method
        /// is what stops the dialog from closing. With no Finish subscribers, the OK result stands.
        /// </summary>
        private void _finishButton_Click(object sender, EventArgs e)
        {
            if (Finish != null)
            {
                try
                {
                    var cancelArgs = new CancelEventArgs(false); //The default is not to cancel the form close
                    Finish(this, cancelArgs);
                    if (cancelArgs.Cancel)
                    {
                        DialogResult = DialogResult.None; //The dialog is not closed
                    }
                }
                catch (IOException)
                {
                    // Only IOException is caught; other exceptions from handlers propagate. After
                    // the warning, the dialog is kept open.
                    GlobalServices.MessageService.ShowWarning(this, StringResources.Studio_ErrorAccessingFiles);
                    DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// The Cancel button carries DialogResult.Cancel, so DialogResult is already Cancel when
        /// this runs. If no handler vetoes, Close(DialogResult) closes the form with Cancel; this
        /// also closes a modeless wizard, where setting DialogResult alone would not.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                CancelEventArgs cancelArgs = new CancelEventArgs(false); //The default is not to cancel for the close action to happen

                Cancel(this, cancelArgs);
                if (cancelArgs.Cancel)
                {
                    DialogResult = DialogResult.None; //The dialog is not closed
                }
                else
                {
                    Close(DialogResult);
                }
            }
        }

        /// <summary>
        /// Brings the wizard to the foreground once it is first shown, which matters after the
        /// owner has been restored from minimized in Show.
        /// </summary>
        private void WizardForm_Shown(object sender, EventArgs e)
        {
            Activate();
        }

        #endregion events

        #region dispose
        /// <summary>
        /// Disposes the designer container when one exists; base.Dispose then disposes the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion dispose

        #region Visual Studio Designer Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
            this._buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._helpButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._backButton = new System.Windows.Forms.Button();
            this._nextButton = new System.Windows.Forms.Button();
            this._finishButton = new System.Windows.Forms.Button();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._titlePanel = new System.Windows.Forms.Panel();
            this._titleControl = new Garletor.Desktop.Platform.WinForms.WizardTitleControl();
            this._contentPanel = new System.Windows.Forms.Panel();
            this._bottomLineFrame = new Garletor.Desktop.Common.LineFrame();
            this._buttonTableLayoutPanel.SuspendLayout();
            this._mainTableLayoutPanel.SuspendLayout();
            this._titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonTableLayoutPanel
            // 
            resources.ApplyResources(this._buttonTableLayoutPanel, "_buttonTableLayoutPanel");
            this._buttonTableLayoutPanel.Controls.Add(this._helpButton, 0, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._cancelButton, 6, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._backButton, 2, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._nextButton, 3, 0);
            this._buttonTableLayoutPanel.Controls.Add(this._finishButton, 4, 0);
            this._buttonTableLayoutPanel.Name = "_buttonTableLayoutPanel";
            // 
            // _helpButton
            // 
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.Name = "_helpButton";
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _backButton
            // 
            resources.ApplyResources(this._backButton, "_backButton");
            this._backButton.Name = "_backButton";
            this._backButton.Click += new System.EventHandler(this._backButton_Click);
            // 
            // _nextButton
            // 
            resources.ApplyResources(this._nextButton, "_nextButton");
            this._nextButton.Name = "_nextButton";
            this._nextButton.Click += new System.EventHandler(this._nextButton_Click);
            // 
            // _finishButton
            // 
            resources.ApplyResources(this._finishButton, "_finishButton");
            this._finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._finishButton.Name = "_finishButton";
            this._finishButton.Click += new System.EventHandler(this._finishButton_Click);
            // 
            // _mainTableLayoutPanel
            // 
            resources.ApplyResources(this._mainTableLayoutPanel, "_mainTableLayoutPanel");
            this._mainTableLayoutPanel.Controls.Add(this._titlePanel, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._contentPanel, 0, 1);
            this._mainTableLayoutPanel.Controls.Add(this._bottomLineFrame, 0, 2);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            // 
            // _titlePanel
            // 
            this._titlePanel.BackColor = System.Drawing.Color.White;
            this._titlePanel.Controls.Add(this._titleControl);
            resources.ApplyResources(this._titlePanel, "_titlePanel");
            this._titlePanel.Name = "_titlePanel";
            // 
            // _titleControl
            // 
            resources.ApplyResources(this._titleControl, "_titleControl");
            this._titleControl.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this._titleControl.Name = "_titleControl";
            this._titleControl.ShowLine = true;
            this._titleControl.SubTitleText = "Subtitle";
            this._titleControl.TitleIcon = null;
            this._titleControl.TitleText = "Title";
            // 
            // _contentPanel
            // 
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.Name = "_contentPanel";
            // 
            // _bottomLineFrame
            // 
            resources.ApplyResources(this._bottomLineFrame, "_bottomLineFrame");
            this._bottomLineFrame.BackColor = System.Drawing.Color.White;
            this._bottomLineFrame.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this._bottomLineFrame.Name = "_bottomLineFrame";
            // 
            // WizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._mainTableLayoutPanel);
            this.Controls.Add(this._buttonTableLayoutPanel);
            this.ForeColor = System.Drawing.Color.FromArgb(10, 30, 44);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardForm";
            this.ShowIcon = false;
            this.Shown += new System.EventHandler(this.WizardForm_Shown);
            this._buttonTableLayoutPanel.ResumeLayout(false);
            this._buttonTableLayoutPanel.PerformLayout();
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._titlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Forwards to Form.Closing, so interface subscribers can set Cancel to stop the form from
        /// closing. The IWizardForm.Icon and the IDialog Size and FormBorderStyle members below
        /// likewise pass straight through to the form's own properties.
        /// </summary>
        event CancelEventHandler IWizardForm.Closing
        {
            add { Closing += value; }
            remove { Closing -= value; }
        }

        Icon IWizardForm.Icon
        {
            get { return Icon; }
            set { Icon = value; }
        }

        Size IDialog.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        FormBorderStyle IDialog.FormBorderStyle
        {
            get { return FormBorderStyle; }
            set { FormBorderStyle = value; }
        } 
        #endregion
    }
}
