/*
 * Presents the first wizard step, where the user picks export, change profile or reset, and shows
 * the name of the currently loaded profile. ChooseActionWizardPage copies Site.Data.Action into
 * ChooseActionWizardPageControl when the page is entered forward. It writes the control's choice
 * back on Next without validation, because the getter always yields one of the three actions. The
 * stored action is what the later pages read in their Available checks to decide whether they
 * appear.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.Desktop.Platform;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.UI.UserProfile
{    
    /// <summary>
    /// Wizard page for User Profile wizard used to choose desired action.
    /// </summary>
    internal class ChooseActionWizardPage : AbstractInternalWizardPage<IUserProfileWizardData>
    {
        /// <summary>
        /// Created in OnInit; GetControl, OnShow and OnNext assume OnInit has already run.
        /// </summary>
        private ChooseActionWizardPageControl _control;
        public ChooseActionWizardPage() { }

        protected override void OnInit(IWizardPageSite<IUserProfileWizardData> site)
        {
            base.OnInit(site);
            _control = new ChooseActionWizardPageControl();
        }

        #region IWizardPage implementation

        public override IWizardControl GetControl()
        {
            return _control;
        }
        #endregion

        #region IWizardEvents implementation
        /// <summary>
        /// Invoked when the wizard page is shown.
        /// </summary>
        /// <param name="first">True if it is the first time it has been shown</param>
        /// <param name="back">True if it is shown in a backward direction (i.e. OnBack was used)</param>
        public override void OnShow(bool first, bool back)
        {
            // Returning from a later page keeps the radio selection the user left; only forward
            // arrival reloads it from the wizard data.
            if (!back)
            {
                _control.Action = Site.Data.Action;
            }
        }

        /// <summary>
        /// Invoked when the wizard page transitions to its successor.
        /// Allows stopping the transition.
        /// </summary>
        /// <returns>false stops the wizard from proceeding to the next wizard page;true otherwise</returns>
        public override bool OnNext()
        {
            // Committing the action here is what lets the later pages' Available checks see the
            // new choice. Every selection is accepted.
            Site.Data.Action = _control.Action;
            return true;
        }
        #endregion
        
        /// <summary>
        /// Called to clean up resources.
        /// </summary>
        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }
    }

    /// <summary>
    /// Wizard page for User Profile wizard used to choose desired action.
    /// </summary>
    internal class ChooseActionWizardPageControl : UserControl, IWizardControl
    {
        public ChooseActionWizardPageControl()
        {
            InitializeComponent();

            // Read once at construction, so the label shows the profile that was loaded when the
            // control was created.
            _currentProfileNameLabel.Text = GlobalServices.UserSettingsService.CurrentUserProfile.Name;
        }
        
        #region Public properties
        
        public UserProfileAction Action
        {
            get
            {
                // The buttons are tested in order and Reset is the fallback, so the getter always
                // returns an action even if neither of the first two is checked.
                if (_exportSettingsRadioButton.Checked)
                {
                    return UserProfileAction.Export;
                }
                if (_changeProfileRadioButton.Checked)
                {
                    return UserProfileAction.Change;
                }

                return UserProfileAction.Reset;
            }
            set
            {
                // A value outside the three cases leaves the current selection unchanged. Checking
                // one radio button unchecks the others in the same container.
                switch (value)
                {
                    case UserProfileAction.Export:
                        _exportSettingsRadioButton.Checked = true;
                        break;
                    case UserProfileAction.Change:
                        _changeProfileRadioButton.Checked = true;
                        break;
                    case UserProfileAction.Reset:
                        _resetRadioButton.Checked = true;
                        break;
                }
            }
        }

        #endregion

        #region Protected methods
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private methods

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseActionWizardPageControl));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._currentProfileLabel = new System.Windows.Forms.Label();
            this._currentProfileNameLabel = new System.Windows.Forms.Label();
            this._exportSettingsRadioButton = new System.Windows.Forms.RadioButton();
            this._changeProfileRadioButton = new System.Windows.Forms.RadioButton();
            this._resetRadioButton = new System.Windows.Forms.RadioButton();
            this._whatLabel = new System.Windows.Forms.Label();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._currentProfileLabel, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._currentProfileNameLabel, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._exportSettingsRadioButton, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._changeProfileRadioButton, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._resetRadioButton, 0, 4);
            this._tableLayoutPanel.Controls.Add(this._whatLabel, 0, 1);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _currentProfileLabel
            // 
            resources.ApplyResources(this._currentProfileLabel, "_currentProfileLabel");
            this._currentProfileLabel.Name = "_currentProfileLabel";
            // 
            // _currentProfileNameLabel
            // 
            resources.ApplyResources(this._currentProfileNameLabel, "_currentProfileNameLabel");
            this._currentProfileNameLabel.Name = "_currentProfileNameLabel";
            // 
            // _exportSettingsRadioButton
            // 
            resources.ApplyResources(this._exportSettingsRadioButton, "_exportSettingsRadioButton");
            this._exportSettingsRadioButton.Checked = true;
            this._tableLayoutPanel.SetColumnSpan(this._exportSettingsRadioButton, 2);
            this._exportSettingsRadioButton.Name = "_exportSettingsRadioButton";
            this._exportSettingsRadioButton.TabStop = true;
            this._exportSettingsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _changeProfileRadioButton
            // 
            resources.ApplyResources(this._changeProfileRadioButton, "_changeProfileRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._changeProfileRadioButton, 2);
            this._changeProfileRadioButton.Name = "_changeProfileRadioButton";
            this._changeProfileRadioButton.UseVisualStyleBackColor = true;
            // 
            // _resetRadioButton
            // 
            resources.ApplyResources(this._resetRadioButton, "_resetRadioButton");
            this._tableLayoutPanel.SetColumnSpan(this._resetRadioButton, 2);
            this._resetRadioButton.Name = "_resetRadioButton";
            this._resetRadioButton.UseVisualStyleBackColor = true;
            // 
            // _whatLabel
            // 
            resources.ApplyResources(this._whatLabel, "_whatLabel");
            this._tableLayoutPanel.SetColumnSpan(this._whatLabel, 2);
            this._whatLabel.Name = "_whatLabel";
            // 
            // ChooseActionWizardPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Name = "ChooseActionWizardPageControl";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.Label _currentProfileLabel;
        private System.Windows.Forms.Label _currentProfileNameLabel;
        private System.Windows.Forms.RadioButton _exportSettingsRadioButton;
        private System.Windows.Forms.RadioButton _changeProfileRadioButton;
        private System.Windows.Forms.RadioButton _resetRadioButton;
        private System.Windows.Forms.Label _whatLabel;

        #endregion
    }
}
