using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Interface to be implemented by wizard page controls that want to interact with their owning wizardpage.
    /// </summary>
    public interface ISettingsWizardPageAware<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Gets or sets the wizard page that owns this control.
        /// </summary>
        IWizardPage<TWizardData> WizardPage { set; }

        /// <summary>
        /// Sets the data of the wizard that shows this control, where the wizard hands it over without a page
        /// (the settings page of a WPF wizard).
        /// </summary>
        TWizardData Data { set; }
    }
}
