/*
 * Reports whether the wizard window closed as finished; Wizard copies this flag into its Closed
 * event.
 */
using System;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardUiClosedEventArgs : EventArgs
    {
        public bool IsFinished { get; internal set; }
    }
}
