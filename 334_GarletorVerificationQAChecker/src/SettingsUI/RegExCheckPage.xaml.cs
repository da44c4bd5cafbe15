/*
 * Hosts the regular-expression QA settings page. GetControl builds a WinForms RegExCheck inside a
 * WPF view once, then loads RegExSettings from the page's DataSource bundle into it. Activation
 * and Refresh push the stored settings into the control. Deactivation and Save copy the control's
 * values back and write them to the bundle. GetControl must run before deactivation, validation or
 * Save, since those use the control without a null check.
 */
using System.Windows.Forms;

using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.Api;
using Garletor.Verification.QAChecker.Settings;
using Garletor.Verification.QAChecker.SettingsUI.RegularExpressions;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    //Register settings page for the QA Checker
    [GlobalVerifierSettingsPage(Id = "RegEx Settings for QAChecker ID",
        Name = "RegExCheckPage_Name",
        Description = "RegExCheckPage_Description")]
    internal class RegExCheckPage : AbstractSettingsPage, IHelpTopic, IProjectAware
    {
        /// <summary>
        /// Created lazily in GetControl and released in Dispose; it stays null until the first
        /// GetControl call.
        /// </summary>
        private RegExCheck _control;
        // UI settings
        internal RegExSettings SettingsForRegex { get; set; }
        private readonly IVerificationSettingsPageStrategy _verificationStrategy;
        private RegularExpressionsView _view;
        private RegularExpressionsViewModel _viewModel;

        public RegExCheckPage(IVerificationSettingsPageStrategy verificationStrategy)
        {
            _verificationStrategy = verificationStrategy;
            // Gives Refresh, Cancel and ResetToDefaults an object to work on before GetControl
            // replaces it with one loaded from the bundle.
            SettingsForRegex = new RegExSettings();
        }
        //Show help topic
        public string HelpTopic { get { return HelpID_Desktop.QA_Checker_Regular_Expressions; } }
        public IProject Project { get; set; }

        //Save settings if user has switched to another settings page.
        public override void OnDeactivate()
        {
            this.SaveValues();
        }

        private void SaveValues()
        {
            this.SettingsForRegex.RegExRules = this._control.RegExRules;
            this.SettingsForRegex.RegExSeverity = this._control.SeverityRegEx;
            this.SettingsForRegex.CheckRegEx= this._control.CheckRegEx;
            // Writing here means switching to another page persists edits even without an explicit
            // Save.
            this.SettingsForRegex.SaveToSettingsBundle((ISettingsBundle)this.DataSource, null);
        }

        //Get valules if user changes settings page.
        public override void OnActivate()
        {
            SetControlValues();
        }

        private void SetControlValues()
        {
            // Guards calls made before GetControl has created the control, such as a reset with no
            // UI yet.
            if (_control != null)
            {
                this._control.RegExRules = this.SettingsForRegex.RegExRules;
                this._control.SeverityRegEx = this.SettingsForRegex.RegExSeverity;
                this._control.CheckRegEx = this.SettingsForRegex.CheckRegEx;
            }
        }

        //Make UI ready to use.
        public override object GetControl()
        {
            // The view serves as the built-once flag; Dispose clears it so a later call rebuilds
            // everything.
            if (this._view == null)
            {
                this._control = new RegExCheck();
                this._viewModel = new RegularExpressionsViewModel(_verificationStrategy, Project);
                _view = new RegularExpressionsView() { DataContext = _viewModel };
                this._view.Host.Child = this._control;

                this._control.SetUiModeForProject(Project);
                // Reloading from the bundle here makes the new control show stored values, not
                // defaults.
                SettingsForRegex = new RegExSettings();
                SettingsForRegex.PopulateFromSettingsBundle((ISettingsBundle)this.DataSource, null);
                SetControlValues();
            }

            return this._view;
        }

        //Reset to default
        public override void ResetToDefaults()
        {
            // Reset is skipped only when Project reports IsLCProject as true; a null Project makes
            // the test pass, so the reset runs.
            if (Project?.IsLCProject != true)
            {
                this.SettingsForRegex.ResetToDefaults((ISettingsBundle)this.DataSource);

                SetControlValues();
            }
        }

        //Refresh data in UI
        public override void Refresh()
        {
            base.Refresh();
            SettingsForRegex.PopulateFromSettingsBundle((ISettingsBundle)this.DataSource, null);

            SetControlValues();
        }

        public override bool ValidateInput()
        {
           return this._control.ValidateChildren();
        }

        public override void Save()
        {
            SaveValues();
        }

        public override void AfterSave()
        {
        }

        public override void Cancel()
        {
            // Discards unsaved edits by reloading from the bundle; the control keeps its values
            // until the next SetControlValues call.
            this.SettingsForRegex.PopulateFromSettingsBundle((ISettingsBundle)this.DataSource, null);
        }

        // Make sure we clean up after preview usage.
        public override void Dispose()
        {
            // Teardown runs only when a control exists; clearing the view lets GetControl build a
            // fresh one.
            if (this._control != null)
            {
                this._control.Dispose();
                this._control = null;
                this._view = null;
                this._viewModel = null;
            }
        }
    }
}
