using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.WinForms
{
    /// <summary>
    /// Implementation for GARLETOR wizard windows.
    /// </summary>
    public partial class AbstractWizardWinForm : Form
    {
        public event CancelEventHandler Next;
        public event CancelEventHandler Back;
        public event CancelEventHandler Cancel;
        public event CancelEventHandler Finish;
        public event EventHandler Help;
        private Control _currentPageControl;

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public AbstractWizardWinForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Sets the page control container to the given user control.
        /// </summary>
        protected Control CurrentPageControl
        {
            // The value must not be null, since its Dock is set straight away. Controls.Clear only
            // detaches the previous page and does not dispose it, so the caller still owns it.
            set
            {
                _currentPageControl = value;

                // Setup the dock style
                _currentPageControl.Dock = DockStyle.Fill;

                // Get the reference to the page control
                _contentPanel.Controls.Clear();
                _contentPanel.Controls.Add(_currentPageControl);

                // Only move the focus when the active control is not related to the new page
                if (ActiveControl == null || !IsAncestorOf(_currentPageControl, ActiveControl))
                {
                    if (_currentPageControl.Created)
                    {
                        FocusFirstAvailableControl(_contentPanel);
                        return;
                    }

                    // the control is not yet created, wait until its created to set the focus
                    _currentPageControl.HandleCreated += this._currentPageControl_HandleCreated;
                }
            }
            get
            {
                return _currentPageControl;
            }
        }

        void _currentPageControl_HandleCreated(object sender, EventArgs e)
        {
            FocusFirstAvailableControl(_contentPanel);
            _currentPageControl.HandleCreated -= this._currentPageControl_HandleCreated;
        }

        /// <summary>
        /// Walks from child up through its parents; true when anchestor is child itself or one of
        /// its parents.
        /// </summary>
        bool IsAncestorOf(Control child, Control anchestor)
        {
            for (Control c = child; c != null; c = c.Parent)
            {
                if (c == anchestor)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Depth-first in tab order; selects the first control that can be selected and returns
        /// false when none in the tree can.
        /// </summary>
        bool FocusFirstAvailableControl(Control control)
        {
            if (control.CanSelect)
            {
                control.Select();
                return true;
            }

            foreach (Control c in GetChildControlsInTabOrder(control))
            {
                if (FocusFirstAvailableControl(c))
                    return true;
            }

            return false;
        }

        List<Control> GetChildControlsInTabOrder(Control c)
        {
            List<Control> controls = new List<Control>();
            foreach (Control child in c.Controls)
            {
                controls.Add(child);
            }
            // List.Sort is not stable, so controls with equal TabIndex may come back in any order.
            controls.Sort((c1, c2) => c1.TabIndex.CompareTo(c2.TabIndex));

            return controls;
        }

        /// <summary>
        /// Closes the form with the given dialog result.
        /// </summary>
        /// <param name="result">The dialog result of the form.</param>
        public void Close(DialogResult result)
        {
            DialogResult = result;
            base.Close();
        }

        #endregion

        #region Event Handlers

        private void _helpButton_Click(object sender, EventArgs e)
        {
            if (Help != null)
            {
                // Fire the help event
                Help(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The form never changes pages itself; handlers do it by setting CurrentPageControl.
        /// </summary>
        private void _backButton_Click(object sender, EventArgs e)
        {
            if (Back != null)
            {
                // Fire the back event
                Back(this, new CancelEventArgs());
            }
        }

        private void _nextButton_Click(object sender, EventArgs e)
        {
            if (Next != null)
            {
                // Fire the next event
                Next(this, new CancelEventArgs());
            }
        }

        /// <summary>
        /// The finish button carries DialogResult OK, so the form closes after this click unless a
        /// handler cancels and the result is reset to None.
        /// </summary>
        private void _finishButton_Click(object sender, EventArgs e)
        {
            if (Finish != null)
            {
                // Fire the finish event
                CancelEventArgs args = new CancelEventArgs(false);
                Finish(this, args);

                // If they cancel the finish. Cancel the form closing
                if (args.Cancel)
                {
                    DialogResult = DialogResult.None;
                }
            }
        }

        /// <summary>
        /// The cancel button carries DialogResult Cancel, and Escape also clicks it. With no
        /// handler the form still closes with Cancel; a handler that cancels keeps it open.
        /// </summary>
        private void _cancelButton_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                // Fire the cancel event
                CancelEventArgs args = new CancelEventArgs(false);
                Cancel(this, args);

                // If they cancel the cancel. Cancel the form closing
                if (args.Cancel)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }

                Close(DialogResult);
            }
        }

        private void WizardForm_Shown(object sender, EventArgs e)
        {
            Activate();
        }

        #endregion
    }
}
