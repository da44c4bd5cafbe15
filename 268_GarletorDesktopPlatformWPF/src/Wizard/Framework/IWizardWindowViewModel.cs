namespace Garletor.Desktop.Platform.WPF.Wizard.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Garletor.Desktop.Platform.Wizard.Framework;

    /// <summary>
    /// Represents a steps wizard view model
    /// </summary>
    public interface IWizardWindowViewModel : IDisposable
    {
        /// <summary>
        /// Gets if the back navigation is possible
        /// </summary>
        bool CanBack { get; set; }

        /// <summary>
        /// Gets if the finish is possible
        /// </summary>
        bool CanFinish { get; set; }

        /// <summary>
        /// Gets if the next is possible
        /// </summary>
        bool CanNext { get; set; }

        /// <summary>
        /// Gets the cillection of steps used for wizzard.
        /// </summary>
        ObservableCollection<IWizardPageVM> Pages { get; set; }

        /// <summary>
        /// Gets the control for the current step.
        /// </summary>
        IWizardPageVM CurrentPage { get; }

        /// <summary>
        /// Text shown on the Finish button; settable so a wizard can relabel its final action.
        /// </summary>
        string FinishButtonText { get; set; }

        /// <summary>
        /// The Finish button command
        /// </summary>
        ICommand FinishCommand { get; }

        /// <summary>
        /// The Help button command
        /// </summary>
        ICommand HelpCommand { get; }

        /// <summary>
        /// Gets the Next button command
        /// </summary>
        ICommand NextCommand { get; }

        /// <summary>
        /// Gets the Back button command
        /// </summary>
        ICommand BackCommand { get; }

        /// <summary>
        /// Window title, sizes and header visibility are settable so each wizard configures its own
        /// window.
        /// </summary>
        string WizardTitle { get; set; }
        int MinWidth { get; set; }
        int MinHeight { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        bool ShowHeader { get; set; }
        string Id { get; set; }
        /// <summary>
        /// Window handle is passed separately from Initialize, so the view model can be built and
        /// initialized independently of the window it drives.
        /// </summary>
        void SetWindow(IWizardWindow wizardWindow);
        /// <summary>
        /// Contract only: pages, backend service and configuration arrive together here, so a
        /// consumer implementing this should not rely on Pages or CurrentPage before this call.
        /// </summary>
        void Initialize(IEnumerable<IWizardPageVM> pages, IWizardBackendService wizardBackendService, WizardConfiguration config);
        void SendTelemetry();
    }
}
