using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard
{
    /// <summary>
    /// The batch edit wizard: the edit script and its filter, the preview of the changes, then the edit.
    /// </summary>
    class Wizard : AbstractWizard<BatchEditWizardData>
    {
        public Wizard(BatchEditWizardData data, IWizardForm<BatchEditWizardData> wizardForm)
            : base("MultiTerm.Studio.BatchEditAction", data, wizardForm)
        {
            Title = PluginResources.Menu_Batch_Edit_Name;
            TitleIcon = PluginResources.Batch_Edit_Icon;
        }

        /// <summary>
        /// The script page puts the script into the shared data before the preview job runs it; the edit job works on
        /// the entries the preview listed.
        /// </summary>
        protected override void AddWizardPages()
        {
            AddWizardPage(new WizardPageReference<BatchEditWizardData, EditScriptWizardPage>(Title,
                PluginResources.Batch_Edit_Script, PluginResources.Batch_Edit_Description, TitleIcon, "MTBatchEdit"));
            AddWizardPage(new WizardPageReference<BatchEditWizardData, BatchEditJobPreviewWizardPage>(Title,
                PluginResources.BatchEditPreviewJobWizardPage_Name, PluginResources.BatchEditPreviewJobWizardPage_Description,
                TitleIcon, "MTBatchEdit"));
            AddWizardPage(new WizardPageReference<BatchEditWizardData, BatchEditJobWizardPage>(Title,
                PluginResources.BatchEditJobWizardPage_Name, PluginResources.BatchEditJobWizardPage_Description,
                TitleIcon, "MTBatchEdit"));
        }
    }
}
