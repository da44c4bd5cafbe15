using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Defines the window state of a wizard form.
    /// </summary>
    public enum WizardWindowState
    {
        /// <summary>
        /// Normal state.
        /// </summary>
        Normal,
        /// <summary>
        /// Minimized state.
        /// </summary>
        Minimized,
        /// <summary>
        /// Maximized state
        /// </summary>
        Maximized
    }
}
