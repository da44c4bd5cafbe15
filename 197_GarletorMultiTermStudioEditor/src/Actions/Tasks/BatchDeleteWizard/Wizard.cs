/*
 * Batch delete wizard with two pages in order: the filter choice page, then the page that
 * schedules the delete job.
 */
using Garletor.MultiTerm.Desktop.Platform.Wizard;
using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchEditWizard;
using MultiTermResource = Garletor.MultiTerm.Core.Resources.ResourceLibrary;


namespace Garletor.MultiTerm.Studio.Editor.Actions.Tasks.BatchDeleteWizard
{
    class Wizard : AbstractWizard<BatchDeleteWizardData>
    {
        public Wizard(BatchDeleteWizardData data, IWizardForm<BatchDeleteWizardData> wizardForm)
            : base("MultiTerm.Studio.BatchDeleteAction", data, wizardForm)
        {
            this.Title = PluginResources.Menu_Batch_Delete_Name;
            this.TitleIcon = PluginResources.Batch_Delete_Icon;
        }

        /// <summary>
        /// The order matters: the first page's OnNext stores the filter in the shared data, and the
        /// job page reads it when it starts.
        /// </summary>
        protected override void AddWizardPages()
        {
            AddWizardPage(new WizardPageReference<BatchDeleteWizardData, DeleteScriptWizardPage>(Title,
                PluginResources.Batch_Delete_Script, PluginResources.Batch_Delete_Description, TitleIcon,
                "MTBatchDelete"));
            AddWizardPage(new WizardPageReference<BatchDeleteWizardData, BatchDeleteJobWizardPage>(Title,
                PluginResources.BatchDeleteJobWizardPage_Name, PluginResources.BatchDeleteJobWizardPage_Description,
                TitleIcon, "MTBatchDelete"));
        }
    }
}
