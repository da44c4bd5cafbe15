using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{

    /// <summary>
    /// Defines the default button for a wizard form.
    /// </summary>
    public enum WizardAcceptButton
    {
        /// <summary>
        /// No default button.
        /// </summary>
        None,
        /// <summary>
        /// Next button will be the default button.
        /// </summary>
        Next,
        /// <summary>
        /// Finish button will be the default button.
        /// </summary>
        Finish
    }
}
