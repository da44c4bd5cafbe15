using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Interface to be implemented by objects that want to be notified of changes in the progress header
    /// of a wizard page. The implementing object will receive a reference to the platfrom's progress header,
    /// and will be able to listen for state changes.
    /// </summary>
    /// <remarks>
    /// <para>Note that if the progresseheader state changes, it's up to the implementing object
    /// to determine if it needs to reload/refresh its content.</para>
    /// </remarks>
    public interface IProgressHeaderAware<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Indicates whether or not the progress header should display the wizard runner settings, inherited in the wizard.
        /// </summary>
        bool InheritedSettings { get; }

        /// <summary>
        /// Assigns the wizard page's site to a wizard page.
        /// </summary>
        /// <param name="site">The site.</param>
        void SetSite(IWizardPageSite<TWizardData> site);
    }
}
