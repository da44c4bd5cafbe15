using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Describes the result of the wizard.
    /// </summary>
    public enum WizardDialogResult
    {
        /// <summary>
        /// The wizard was cancelled before it finished.
        /// </summary>
        Cancel,
        /// <summary>
        /// This state is used when the wizard is still active.
        /// </summary>
        None,
        /// <summary>
        /// The wizard was ok.
        /// </summary>
        OK,
        Ok = OK
    }
}
