/*
 * A wizard control that keeps an ordered list of steps, shows one row per step in the left steps
 * panel, and shows the active step's own control in the content panel. Setting CurrentStepIndex is
 * the single place that changes the active step: it restyles the rows, swaps the content, sets the
 * title labels and buttons, calls the step's Init and raises CurrentStepChanged. Back, Next,
 * Finish and Cancel first call the current step's method of the same name and act only when it
 * returns true. Index i in _steps and in _stepsPanel.Controls must refer to the same step. Nothing
 * is shown until CurrentStepIndex is set, because it starts at -1.
 */
namespace Garletor.Desktop.Common {
    using System;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for AssistantControl.
    /// </summary>
    public class AssistantControl : System.Windows.Forms.UserControl {

        #region Events

        /// <summary>
        /// Receives the previous and new step index, where -1 means that no step is active.
        /// </summary>
        public delegate void CurrentStepChangedEventHandler(int oldStep, int newStep);

        public event CurrentStepChangedEventHandler CurrentStepChanged;

        public event EventHandler Finished;

        public event EventHandler Canceled;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first, because Init reads _titlePanel.Height.
        /// </summary>
        public AssistantControl() {
            InitializeComponent();
            Init();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Adds a new step at the end of the assistant wizard.
        /// </summary>
        public void AddAssistantStep(AssistantStep step) {
            _steps.Add(step);

            // Rows are stacked top to bottom: with a title height of 60 and row height of 30, the
            // rows land at Y 60, 90 and 120.
            AssistantStepControl assistantStepControl = new AssistantStepControl();
            assistantStepControl.BackColor = BackColor;
            // The row is added to _stepsPanel in the same call that adds the step to _steps, so
            // this index also finds the row in _stepsPanel.Controls later.
            assistantStepControl.StepIndex = _steps.Count-1;
            assistantStepControl.AssistantStep = step;
            assistantStepControl.Location = new Point(0, _nextStepY);
            _nextStepY += assistantStepControl.Height;
            // The width is taken once, when the step is added.
            assistantStepControl.Width = _stepsPanel.ClientSize.Width;
            _stepsPanel.Controls.Add(assistantStepControl);
        }

        /// <summary>
        /// Clears the content, disables every button and raises CurrentStepChanged with -1, unless
        /// no step was active, in which case nothing happens.
        /// </summary>
        public void Reset() {
            CurrentStepIndex = -1;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Returns the current active step.
        /// </summary>
        public AssistantStep CurrentStep {
            get {
                if (CurrentStepIndex == -1) {
                    return null;
                } else {
                    return (AssistantStep)_steps[CurrentStepIndex];
                }
            }
        }

        private int _currentStepIndex = -1;
        
        /// <summary>
        /// Gets or sets the index of the current active step.
        /// </summary>
        public int CurrentStepIndex {
            get {
                return _currentStepIndex;
            }
            set {
                // Setting the current value again does nothing: no Init and no event.
                if (_currentStepIndex != value) {
                    int oldStepIndex = _currentStepIndex;
                
                    // deactivate current step
                    if (oldStepIndex != -1) {
                        AssistantStepControl oldStepControl = (AssistantStepControl)_stepsPanel.Controls[oldStepIndex];
                        oldStepControl.BackColor = BackColor;  
                        // Clearing first means the content panel holds only the new step's
                        // control.
                        _contentPanel.Controls.Clear();
                    }
                    _currentStepIndex = value;

                    // activate new step
                    if (_currentStepIndex != -1) {
                        // The value is not range-checked, so anything outside -1 to Count-1 makes
                        // ArrayList throw.
                        AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                        AssistantStepControl stepControl = (AssistantStepControl)_stepsPanel.Controls[_currentStepIndex];
                        stepControl.BackColor = Color.White;
                        _titleLabel.Text = "Step " + (_currentStepIndex+1).ToString() + " - " + assistantStep.Name;
                        _subTitleLabel.Text = assistantStep.Description;
                        Control stepGUI = assistantStep.GetControl();
                        stepGUI.Dock = DockStyle.Fill;
                        _contentPanel.Controls.Add(stepGUI);
                        // Back is off on the first step and Next is off on the last: with 3 steps
                        // at index 2, Next stays disabled even when CanNext is true.
                        _backButton.Enabled = _currentStepIndex > 0 && assistantStep.CanBack;
                        _nextButton.Enabled = _currentStepIndex != _steps.Count-1 && assistantStep.CanNext;
                        _cancelButton.Enabled = assistantStep.CanCancel;
                        _finishButton.Enabled = assistantStep.CanFinish;
                        // check whether the step was reached by going back
                        if (oldStepIndex != _currentStepIndex+1) {
                            // The buttons are set from the Can flags before Init runs, so flags
                            // changed inside Init are not shown until the step is activated again.
                            assistantStep.Init(false);
                        } else {
                            assistantStep.Init(true);
                        }
                    } else {
                        _contentPanel.Controls.Clear();
                        _backButton.Enabled = false;
                        _nextButton.Enabled = false;
                        _finishButton.Enabled = false;
                        _cancelButton.Enabled = false;
                    }
                    // Raised only after the whole UI reflects the new step.
                    OnCurrentStepChanged(oldStepIndex, _currentStepIndex);
                }
            }
        }

        public void Back() {
            // The step's Back can refuse the move by returning false, and then the index stays as
            // it is.
            if (_currentStepIndex > 0) {
                AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                if (assistantStep.Back()) {
                    CurrentStepIndex--;
                }
            }
        }

        public void Next() {
            // Does nothing when no step is active or the last step is active.
            if (_currentStepIndex != -1 && _currentStepIndex < _steps.Count-1) {
                AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                if (assistantStep.Next()) {
                    CurrentStepIndex++;
                }
            }
        }

        public void Finish() {
            if (_currentStepIndex != -1) {
                AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                // CanFinish is checked here as well as on the button, because Finish can also be
                // called from code. The active step does not change after finishing.
                if (assistantStep.CanFinish && assistantStep.Finish()) {
                    // The null check avoids a NullReferenceException when the event has no
                    // subscribers.
                    if (Finished != null) {
                        Finished(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void Cancel() {
            if (_currentStepIndex != -1) {
                AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                if (assistantStep.CanCancel && assistantStep.Cancel()) {
                    if (Canceled != null) {
                        Canceled(this, EventArgs.Empty);
                    }
                }
            }
        }

        public void Help() {
            if (_currentStepIndex != -1) {
                AssistantStep assistantStep = (AssistantStep)_steps[_currentStepIndex];
                assistantStep.Help();
            }
        }

        /// <summary>
        /// Subscribers receive only the two indexes and no sender.
        /// </summary>
        protected void OnCurrentStepChanged(int oldStep, int newStep) {
            if (CurrentStepChanged != null) {
                CurrentStepChanged(oldStep, newStep);
            }
        }

        #endregion

        #region Private methods

        private void Init() {
            _steps = new ArrayList();
            _controls = new ArrayList();
            // The first step row is placed at a Y equal to the title panel's height.
            _nextStepY = _titlePanel.Height;
        }

        #endregion

        #region Private fields

        private ArrayList _steps;
        private ArrayList _controls;
        private int _nextStepY;

        #endregion

        #region Private Methods

        /// <summary>
        /// Only the designer components container is disposed here. Child controls go through the
        /// base Dispose.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private System.Windows.Forms.Panel _stepsPanel;
        private System.Windows.Forms.Panel _buttonPanel;
        private System.Windows.Forms.Button _backButton;
        private System.Windows.Forms.Button _nextButton;
        private System.Windows.Forms.Panel _titlePanel;
        private System.Windows.Forms.Panel _contentPanel;
        private System.Windows.Forms.Label _titleLabel;
        private System.Windows.Forms.Button _finishButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.Button _helpButton;
        private System.Windows.Forms.Label _subTitleLabel;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates the panels and buttons, loads their layout from resources, and wires each
        /// button's Click to a handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantControl));
            this._stepsPanel = new System.Windows.Forms.Panel();
            this._buttonPanel = new System.Windows.Forms.Panel();
            this._helpButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._finishButton = new System.Windows.Forms.Button();
            this._nextButton = new System.Windows.Forms.Button();
            this._backButton = new System.Windows.Forms.Button();
            this._titlePanel = new System.Windows.Forms.Panel();
            this._subTitleLabel = new System.Windows.Forms.Label();
            this._titleLabel = new System.Windows.Forms.Label();
            this._contentPanel = new System.Windows.Forms.Panel();
            this._buttonPanel.SuspendLayout();
            this._titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _stepsPanel
            // 
            this._stepsPanel.AccessibleDescription = null;
            this._stepsPanel.AccessibleName = null;
            resources.ApplyResources(this._stepsPanel, "_stepsPanel");
            this._stepsPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(154)), ((System.Byte)(176)));
            this._stepsPanel.BackgroundImage = null;
            this._stepsPanel.Font = null;
            this._stepsPanel.Name = "_stepsPanel";
            // 
            // _buttonPanel
            // 
            this._buttonPanel.AccessibleDescription = null;
            this._buttonPanel.AccessibleName = null;
            resources.ApplyResources(this._buttonPanel, "_buttonPanel");
            this._buttonPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(154)), ((System.Byte)(176)));
            this._buttonPanel.BackgroundImage = null;
            this._buttonPanel.Controls.Add(this._helpButton);
            this._buttonPanel.Controls.Add(this._cancelButton);
            this._buttonPanel.Controls.Add(this._finishButton);
            this._buttonPanel.Controls.Add(this._nextButton);
            this._buttonPanel.Controls.Add(this._backButton);
            this._buttonPanel.Font = null;
            this._buttonPanel.Name = "_buttonPanel";
            // 
            // _helpButton
            // 
            this._helpButton.AccessibleDescription = null;
            this._helpButton.AccessibleName = null;
            resources.ApplyResources(this._helpButton, "_helpButton");
            this._helpButton.BackColor = System.Drawing.SystemColors.Control;
            this._helpButton.BackgroundImage = null;
            this._helpButton.Font = null;
            this._helpButton.Name = "_helpButton";
            this._helpButton.UseVisualStyleBackColor = false;
            this._helpButton.Click += new System.EventHandler(this._helpButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.AccessibleDescription = null;
            this._cancelButton.AccessibleName = null;
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.BackColor = System.Drawing.SystemColors.Control;
            this._cancelButton.BackgroundImage = null;
            this._cancelButton.Font = null;
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.UseVisualStyleBackColor = false;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _finishButton
            // 
            this._finishButton.AccessibleDescription = null;
            this._finishButton.AccessibleName = null;
            resources.ApplyResources(this._finishButton, "_finishButton");
            this._finishButton.BackColor = System.Drawing.SystemColors.Control;
            this._finishButton.BackgroundImage = null;
            this._finishButton.Font = null;
            this._finishButton.Name = "_finishButton";
            this._finishButton.UseVisualStyleBackColor = false;
            this._finishButton.Click += new System.EventHandler(this._finishButton_Click);
            // 
            // _nextButton
            // 
            this._nextButton.AccessibleDescription = null;
            this._nextButton.AccessibleName = null;
            resources.ApplyResources(this._nextButton, "_nextButton");
            this._nextButton.BackColor = System.Drawing.SystemColors.Control;
            this._nextButton.BackgroundImage = null;
            this._nextButton.Font = null;
            this._nextButton.Name = "_nextButton";
            this._nextButton.UseVisualStyleBackColor = false;
            this._nextButton.Click += new System.EventHandler(this._nextButton_Click);
            // 
            // _backButton
            // 
            this._backButton.AccessibleDescription = null;
            this._backButton.AccessibleName = null;
            resources.ApplyResources(this._backButton, "_backButton");
            this._backButton.BackColor = System.Drawing.SystemColors.Control;
            this._backButton.BackgroundImage = null;
            this._backButton.Font = null;
            this._backButton.Name = "_backButton";
            this._backButton.UseVisualStyleBackColor = false;
            this._backButton.Click += new System.EventHandler(this._backButton_Click);
            // 
            // _titlePanel
            // 
            this._titlePanel.AccessibleDescription = null;
            this._titlePanel.AccessibleName = null;
            resources.ApplyResources(this._titlePanel, "_titlePanel");
            this._titlePanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(204)), ((System.Byte)(226)));
            this._titlePanel.BackgroundImage = null;
            this._titlePanel.Controls.Add(this._subTitleLabel);
            this._titlePanel.Controls.Add(this._titleLabel);
            this._titlePanel.Font = null;
            this._titlePanel.Name = "_titlePanel";
            // 
            // _subTitleLabel
            // 
            this._subTitleLabel.AccessibleDescription = null;
            this._subTitleLabel.AccessibleName = null;
            resources.ApplyResources(this._subTitleLabel, "_subTitleLabel");
            this._subTitleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(204)), ((System.Byte)(226)));
            this._subTitleLabel.Name = "_subTitleLabel";
            // 
            // _titleLabel
            // 
            this._titleLabel.AccessibleDescription = null;
            this._titleLabel.AccessibleName = null;
            resources.ApplyResources(this._titleLabel, "_titleLabel");
            this._titleLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(173)), ((System.Byte)(204)), ((System.Byte)(226)));
            this._titleLabel.Name = "_titleLabel";
            // 
            // _contentPanel
            // 
            this._contentPanel.AccessibleDescription = null;
            this._contentPanel.AccessibleName = null;
            resources.ApplyResources(this._contentPanel, "_contentPanel");
            this._contentPanel.BackColor = System.Drawing.Color.White;
            this._contentPanel.BackgroundImage = null;
            this._contentPanel.Font = null;
            this._contentPanel.Name = "_contentPanel";
            // 
            // AssistantControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(123)), ((System.Byte)(154)), ((System.Byte)(176)));
            this.BackgroundImage = null;
            this.Controls.Add(this._contentPanel);
            this.Controls.Add(this._titlePanel);
            this.Controls.Add(this._buttonPanel);
            this.Controls.Add(this._stepsPanel);
            this.Font = null;
            this.Name = "AssistantControl";
            this._buttonPanel.ResumeLayout(false);
            this._titlePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// Each button handler just calls the matching public method, so clicks and calls from code
        /// go through the same checks.
        /// </summary>
        private void _backButton_Click(object sender, System.EventArgs e) {
            Back();
        }

        private void _nextButton_Click(object sender, System.EventArgs e) {
            Next();
        }

        private void _finishButton_Click(object sender, System.EventArgs e) {
            Finish();
        }

        private void _cancelButton_Click(object sender, System.EventArgs e) {
            Cancel();
        }

        /// <summary>
        /// Gets the assistant step with the specified index.
        /// </summary>
        public AssistantStep this[int index] {
            // Indexes straight into _steps, so a bad index throws rather than returning null.
            get {
                return (AssistantStep)_steps[index];
            }
        }

        /// <summary>
        /// Returns an IEnumerator for the assistant.
        /// </summary>
        public IEnumerator GetEnumerator() {
            // Yields the steps in the order they were added. Adding a step while enumerating
            // invalidates the ArrayList enumerator.
            return _steps.GetEnumerator();
        }
        private void _helpButton_Click(object sender, System.EventArgs e) {
            Help();
        }
        #endregion
    }
}
