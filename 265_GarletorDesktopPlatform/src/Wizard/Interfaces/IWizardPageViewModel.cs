using System;

namespace Garletor.Desktop.Platform.Wizard.Interfaces
{
    /// <summary>
    /// The view model of a WPF wizard page: it loads the wizard's data, checks the user's input and saves it back.
    /// </summary>
    public interface IWizardPageViewModel : IDisposable
    {
        void Load();

        bool Validate();

        void Save();

        void ClearErrors();
    }
}
