/*
 * Holds a caller-supplied list of page references and adds each one to the wizard, in list order,
 * when AddWizardPages runs; title and icon are set after the base constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;

internal class GenericWizard<TWizardData> : AbstractWizard<TWizardData> where TWizardData : IWizardData
{
    public List<IWizardPageReference<TWizardData>> WizardPages { get; set; }
    public GenericWizard(string id, string title, TWizardData wizardData, IWizardForm<TWizardData> wizardFormViewModel, ProgressHeader progressHeader, Icon wizardIcon)
       : base(id, wizardData, wizardFormViewModel, progressHeader, null)
    {
        Title = title;
        TitleIcon = wizardIcon;
    }

    protected override void AddWizardPages()
    {
        // WizardPages must be set before this runs, or a null list throws here; the builder
        // assigns it in an object initializer.
        foreach (var wizardPage in WizardPages)
        {
            AddWizardPage(wizardPage);
        }
    }
}
