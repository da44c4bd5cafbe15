/*
 * Settings page for project details that builds one control on demand and routes reset, validation
 * and save through it. When a project wizard hands over a page or its data, the page records that
 * it runs inside the wizard and takes the wizard's project, so the control is created in
 * new-project mode. GetControl has to run before ResetToDefaults, ValidateInput or Save, since
 * those use the control directly.
 */
using Garletor.Desktop.Platform.Wizard;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    internal class ProjectDetailsSettingsPage : AbstractProjectConfigurationSettingsPage, ISettingsWizardPageAware<IProjectWizardData>
    {
        private ProjectDetailsSettingsPageControl _control;

        private bool _isInProjectWizard;
        private IProjectWizardData _wizardData;

        IWizardPage<IProjectWizardData> ISettingsWizardPageAware<IProjectWizardData>.WizardPage
        {
            set
            {
                // This has to be set before GetControl first runs, because the flag and the
                // project are copied into the control only when it is created.
                _isInProjectWizard = true;
                _wizardData = value.Site.Data;
                Project = _wizardData.Project;
            }
        }

        /// <summary>
        /// The wizard's data, where a wizard hands it over without a page; the page then works on its project as above.
        /// </summary>
        IProjectWizardData ISettingsWizardPageAware<IProjectWizardData>.Data
        {
            set
            {
                _isInProjectWizard = true;
                _wizardData = value;
                Project = _wizardData.Project;
            }
        }

        public override object GetControl()
        {
            // Created once and then reused; Dispose clears the field, so the next call builds a
            // fresh control.
            if (_control == null)
            {
                _control = new ProjectDetailsSettingsPageControl
                           {
                               IsCreatingNewProject = _isInProjectWizard,
                               Project = Project
                           };
            }

            return _control;
        }

        public override void ResetToDefaults()
        {
            _control._allowSourceEditingCheckBox.Checked = false;
            _control._enableMergingSegmentsAcrossParagraphsCheckBox.Checked = false;
            // Merging across paragraphs is both unticked and greyed out in the default state.
            _control._enableMergingSegmentsAcrossParagraphsCheckBox.Enabled = false;
            _control._enableIcuTokenizationCheckBox.Checked = false;
        }

        public override bool ValidateInput()
        {
            // Validation is delegated to WinForms ValidateChildren, which raises the Validating
            // events of the child controls and reports whether all of them passed.
            return _control.ValidateChildren();
        }

        public override void Save()
        {
            _control.UpdateProject();
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
                _control = null;
            }
        }
    }
}
