/*
 * Hosts a chain of WizardPage controls in one panel, swapping them on Back, Next or GotoPage and
 * leaving validation, help, finish and cancel to the current page. Pages left by going forward are
 * pushed on _visitedPages, and Back pops them. _actionDescriptions records each forward step's
 * ActionDescription, and Back drops the last one. After every swap, UpdateButtonState sets the
 * buttons from the new page, and AcceptButton switches between Next and Finish. StartPage must be
 * set before the form loads, and the pages in both lists are disposed with the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace Garletor.Desktop.Common
{
    public class Wizard : System.Windows.Forms.Form
    {
        protected WizardPage _startPage = null;
        protected WizardPage _currentPage = null;
        /// <summary>
        /// One entry per forward step. After two Next clicks it holds two descriptions, and Back
        /// removes the newest.
        /// </summary>
        protected ArrayList _actionDescriptions = new ArrayList();
        /// <summary>
        /// A stack of pages left by going forward. Its last element is the page Back returns to.
        /// </summary>
        ArrayList _visitedPages = new ArrayList();
        /// <summary>
        /// Pages left by Back or GotoPage. They are kept only so Dispose can free them.
        /// </summary>
        ArrayList _removedPages = new ArrayList();
        private System.Windows.Forms.Panel _currentPagePanel;
        private Panel _buttonPanel;
        private Button _helpButton;
        private Button _backButton;
        private Button _nextButton;
        private Button _finishButton;
        private Button _cancelButton;
        private LineFrame _lineFrame;
        private TableLayoutPanel _buttonTableLayoutPanel;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Wizard()
        {
            //
            // Required for Windows Form Designer support
            //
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
                    components.Dispose();
            }
            // Pages outside the panel are not child controls, so they are disposed here. The page
            // still in the panel goes with the form's controls in base.Dispose.
            foreach (WizardPage page in _visitedPages)
            {
                page.Dispose();
            }
            foreach (WizardPage page in _removedPages)
            {
                page.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard));
            this._currentPagePanel = new System.Windows.Forms.Panel();
            this._buttonPanel = new System.Windows.Forms.Panel();
            this._buttonTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._lineFrame = new LineFrame();
            this._cancelButton = new System.Windows.Forms.Button();
            this._finishButton = new System.Windows.Forms.Button();
            this._nextButton = new System.Windows.Forms.Button();
            this._backButton = new System.Windows.Forms.Button();
            this._helpButton = new System.Windows.Forms.Button();
            this._buttonPanel.SuspendLayout();
            this._buttonTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _currentPagePanel
            // 
            resources.ApplyResources(this._currentPagePanel, "_currentPagePanel");
            this._currentPagePanel.Name = "_currentPagePanel";
            // 
            // _buttonPanel
            // 
            this._buttonPanel.Controls.Add(this._buttonTableLayoutPanel);
            this._buttonPanel.Controls.Add(this._lineFrame);
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.Name = "_buttonPanel";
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
            // _lineFrame
            // 
            this._lineFrame.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this._lineFrame, "_lineFrame");
            this._lineFrame.ForeColor = System.Drawing.Color.FromArgb(((System.Byte) (128)), ((System.Byte) (128)), ((System.Byte) (128)));
            this._lineFrame.Name = "_lineFrame";
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Click += new System.EventHandler(this.OnCancel);
            // 
            // _finishButton
            // 
            resources.ApplyResources(this._finishButton, "_finishButton");
            this._finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._finishButton.Name = "_finishButton";
            this._finishButton.Click += new System.EventHandler(this.OnFinish);
            // 
            // _nextButton
            // 
            resources.ApplyResources(this._nextButton, "_nextButton");
            this._nextButton.Name = "_nextButton";
            this._nextButton.Click += new System.EventHandler(this.OnNext);
            // 
            // _backButton
            // 
            resources.ApplyResources(this._backButton, "_backButton");
            this._backButton.Name = "_backButton";
            this._backButton.Click += new System.EventHandler(this.OnBack);
            // 
            // _helpButton
            // 
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.Name = "_helpButton";
            this._helpButton.Click += new System.EventHandler(this.OnHelp);
            // 
            // Wizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this._currentPagePanel);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Wizard";
            this.ShowInTaskbar = true;
            this._buttonPanel.ResumeLayout(false);
            this._buttonTableLayoutPanel.ResumeLayout(false);
            this._buttonTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // Without a StartPage nothing is shown and the buttons keep their designer state.
            _currentPage = StartPage;
            if (_currentPage != null)
            {
                _currentPage.Dock = DockStyle.Fill;
                // Init gets false on arrival by Next, GotoPage or load, and true only when
                // returning by Back.
                _currentPage.Init(false);
                _currentPage.OnShow();
                _currentPage._hasBeenShown = true;
                _currentPagePanel.Controls.Add(_currentPage);
                UpdateButtonState();

                if (_currentPage.HasNextPage)
                {
                    AcceptButton = _nextButton;
                }
                else
                {
                    AcceptButton = _finishButton;
                }
            }
            base.OnLoad(e);
        }

        public WizardPage StartPage
        {
            get
            {
                return _startPage;
            }
            set
            {
                _startPage = value;
            }
        }

        public WizardPage CurrentPage
        {
            get
            {
                return _currentPage;
            }
        }

        protected void OnHelp(object sender, EventArgs e)
        {
            _currentPage.Help();
        }

        /// <summary>
        /// This routes F1 to the page's Help. Setting Handled stops further help processing.
        /// </summary>
        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);

            _currentPage.Help();
            hevent.Handled = true;
        }

        /// <summary>
        /// Worked example: with pages A then B then C, visited holds [A, B]. Back from C moves C to
        /// _removedPages, drops B's description, calls C.Back, raises Back with C, and shows B with
        /// Init(true), leaving visited as [A].
        /// </summary>
        protected void OnBack(object sender, EventArgs e)
        {
            if (_visitedPages.Count > 0 && _currentPage.ValidateBack())
            {
                if (_currentPage != null)
                {
                    _removedPages.Add(_currentPage);
                    _currentPagePanel.Controls.Remove(_currentPage);
                }
                _actionDescriptions.RemoveAt(_actionDescriptions.Count - 1);
                _currentPage.Back();
                if (_backEvent != null) { _backEvent(_currentPage); }

                WizardPage previous = (WizardPage) _visitedPages[_visitedPages.Count - 1];
                _visitedPages.RemoveAt(_visitedPages.Count - 1);

                _currentPage = previous;
                _currentPage.Dock = DockStyle.Fill;
                _currentPage.Init(true);
                _currentPage.OnShow();
                _currentPage._hasBeenShown = true;
                _currentPagePanel.Controls.Add(_currentPage);
                UpdateButtonState();
                // After Back, Next is always the default button, whether or not the restored page
                // has a next page.
                AcceptButton = _nextButton;
            }
        }

        /// <summary>
        /// Next is called on the page being left before its ActionDescription and NextPage are
        /// read, so those reads see any change Next makes. The Next event also receives the page
        /// being left.
        /// </summary>
        protected void OnNext(object sender, EventArgs e)
        {
            if (_currentPage.HasNextPage)
            {
                if (_currentPage.ValidateNext())
                {
                    if (_currentPage != null)
                    {
                        _visitedPages.Add(_currentPage);
                    }
                    _currentPage.Next();
                    _actionDescriptions.Add(_currentPage.ActionDescription);
                    if (_nextEvent != null) { _nextEvent(_currentPage); }

                    // NextPage must be non-null whenever HasNextPage is true, or setting Dock
                    // throws.
                    WizardPage nextPage = _currentPage.NextPage;
                    nextPage.Dock = DockStyle.Fill;

                    _currentPagePanel.Controls.Remove(_currentPage);
                    _currentPage = nextPage;
                    
                    _currentPage.Init(false);
                    _currentPage.OnShow();
                    _currentPage._hasBeenShown = true;
                    _currentPagePanel.Controls.Add(_currentPage);
                    UpdateButtonState();

                    if (_currentPage.HasNextPage)
                    {
                        AcceptButton = _nextButton;
                    }
                    else
                    {
                        AcceptButton = _finishButton;
                    }
                }
            }
        }
        /// <summary>
        /// Like OnNext, but moves to the given page and raises no Next event. The page left is
        /// recorded both on the Back stack and in _removedPages. Returns false only when
        /// ValidateNext fails.
        /// </summary>
        public Boolean GotoPage(WizardPage nextPage)
        {
            if (_currentPage.HasNextPage )
            {
                Boolean isValid = _currentPage.ValidateNext();
                
                if (isValid)
                {
                    if (_currentPage != null)
                    {
                        _visitedPages.Add(_currentPage);
                    }
                    _currentPage.Next();
                    _actionDescriptions.Add(_currentPage.ActionDescription);

                    nextPage.Dock = DockStyle.Fill;

                    _removedPages.Add(_currentPage);
                    _currentPagePanel.Controls.Remove(_currentPage);
                    _currentPage = nextPage;

                    _currentPage.Init(false);
                    _currentPage.OnShow();
                    _currentPage._hasBeenShown = true;
                    _currentPagePanel.Controls.Add(_currentPage);
                    UpdateButtonState();

                    if (_currentPage.HasNextPage)
                    {
                        AcceptButton = _nextButton;
                    }
                    else
                    {
                        AcceptButton = _finishButton;
                    }
                    return true;
                }
                
                return false;
            }
            // If the current page has no next page, nothing changes and true is still returned.
            return true;
        }
        /// <summary>
        /// Requires a current page. Back is enabled only away from StartPage and when the page
        /// allows it. The other buttons follow the page's own answers.
        /// </summary>
        public void UpdateButtonState()
        {
            _backButton.Enabled = _visitedPages.Count > 0;
            _nextButton.Enabled = _currentPage.HasNextPage;
            _backButton.Enabled = (_currentPage != StartPage) && _currentPage.CanBack();
            _finishButton.Enabled = _currentPage.CanFinish();
            _cancelButton.Enabled = _currentPage.CanCancel();
            _helpButton.Visible = _currentPage.HasHelp;
        }

        /// <summary>
        /// The Finish button's DialogResult OK would close the modal form after the click.
        /// Resetting it to None when validation fails keeps the wizard open.
        /// </summary>
        protected virtual void OnFinish(object sender, EventArgs e)
        {
            if (_currentPage.ValidateFinish())
            {
                _currentPage.Finish();
                if (_finishEvent != null) { _finishEvent(_currentPage); }
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Runs for both the Cancel button and Escape, since the button is the form's CancelButton.
        /// The page is told but cannot stop the form from closing.
        /// </summary>
        protected virtual void OnCancel(object sender, EventArgs e)
        {
            _currentPage.Cancel();
            if (_cancelEvent != null) { _cancelEvent(_currentPage); }
        }

        public Button BackButton
        {
            get
            {
                return _backButton;
            }
        }

        public Button NextButton
        {
            get
            {
                return _nextButton;
            }
        }

        public Button FinishButton
        {
            get
            {
                return _finishButton;
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later Back and Next changes.
        /// </summary>
        public ArrayList ActionDescriptions
        {
            get
            {
                return _actionDescriptions;
            }
        }


        /// <summary>
        /// Private backing delegates for the four events below. The add and remove accessors just
        /// combine and remove handlers.
        /// </summary>
        private WizardPageEventHandler _nextEvent;
        private WizardPageEventHandler _backEvent;
        private WizardPageEventHandler _finishEvent;
        private WizardPageEventHandler _cancelEvent;

        public event WizardPageEventHandler Next
        {
            add
            {
                _nextEvent += value;
            }
            remove
            {
                _nextEvent -= value;
            }
        }

        public event WizardPageEventHandler Back
        {
            add
            {
                _backEvent += value;
            }
            remove
            {
                _backEvent -= value;
            }
        }

        public event WizardPageEventHandler Finish
        {
            add
            {
                _finishEvent += value;
            }
            remove
            {
                _finishEvent -= value;
            }
        }

        public event WizardPageEventHandler Cancel
        {
            add
            {
                _cancelEvent += value;
            }
            remove
            {
                _cancelEvent -= value;
            }
        }
    }
}
