using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using System.Collections.Generic;
using System.Drawing;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// Wizard whose pages come from the WizardPages list rather than being hard-coded in a
    /// subclass.
    /// </summary>
    internal class GenericWizard<TWizardData> : AbstractWizard<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GenericWizard{TWizardData}"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="title">The title.</param>
        /// <param name="wizardData">The wizard data.</param>
        /// <param name="wizardFormViewModel">The wizard form view model.</param>
        /// <param name="progressHeader">The progress header.</param>
        /// <param name="wizardIcon">The wizard icon.</param>
        public GenericWizard(
            string id, string title, TWizardData wizardData,
            IWizardForm<TWizardData> wizardFormViewModel,
            ProgressHeader progressHeader,
            Icon wizardIcon)
            : base(id, wizardData, wizardFormViewModel, progressHeader, null)
        {
            // Passes null to the base constructor for its last argument; the title and icon are
            // supplied through properties instead.
            Title = title;
            TitleIcon = wizardIcon;
        }

        /// <summary>
        /// Gets or sets the wizard pages.
        /// </summary>
        /// <value>
        /// The wizard pages.
        /// </value>
        public List<IWizardPageReference<TWizardData>> WizardPages { get; set; }

        /// <summary>
        /// Adds the wizard pages to the <see cref="AbstractWizard{TWizardData}" />
        /// </summary>
        protected override void AddWizardPages()
        {
            // WizardPages must be assigned before the base class asks for pages, or this loop
            // throws on null; pages are added in list order.
            foreach (IWizardPageReference<TWizardData> wizardPage in WizardPages)
            {
                AddWizardPage(wizardPage);
            }
        }
    }
}
