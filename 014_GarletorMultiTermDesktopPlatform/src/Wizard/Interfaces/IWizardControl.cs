using System;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces
{
    /// <summary>
    /// The user interface of a wizard page: a Windows Forms control or a WPF element.
    /// </summary>
    public interface IWizardControl : IDisposable
    {
    }
}
