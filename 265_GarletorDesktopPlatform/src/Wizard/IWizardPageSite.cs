using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <typeparam name="TWizardData">The <see cref="IWizardData"/> implementation to work with.</typeparam>
    public interface IWizardPageSite<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// A reference to the <see cref="IWizard{TWizardData}"/> instance.
        /// </summary>
        IWizard<TWizardData> Wizard { get; }

        /// <summary>
        /// A reference to the <see cref="TWizardData"/> instance.
        /// </summary>
        TWizardData Data { get; }

        /// <summary>
        /// A reference to the <see cref="IWizardPageReference{TWizardData}"/> instance.
        /// </summary>
        IWizardPageReference<TWizardData> WizardPageReference { get; }

        /// <summary>
        /// Update state information about the wizard page.
        /// </summary>
        void UpdatePageState();
        
        /// <summary>
        /// Cancels the wizard.
        /// </summary>
        void Cancel();
    }
}
