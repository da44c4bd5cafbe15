using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{


    /// <summary>
    /// Information about a wizard page
    /// </summary>
    public interface IWizardPageReference<TWizardData> : IDisposable where TWizardData : IWizardData
    {
        /// <summary>
        /// The id of the wizard page. Typically the class name of the wizard page.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The display name of the wizard page.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A string containing info about the wizard page.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// A small icon to describe the wizard page.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// The help topic associated with the wizard page.
        /// </summary>
        string HelpTopic { get; }

        /// <summary>
        /// True if the wizard page will be used by default in the wizard; otherwise false.
        /// </summary>
        bool IsAvailableByDefault { get; }

        /// <summary>
        /// The instance of the wizard page.
        /// </summary>
        IWizardPage<TWizardData> WizardPage { get; }
    }
}
