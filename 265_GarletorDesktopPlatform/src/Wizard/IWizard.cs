using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{



    /// <summary>
    /// Represents a wizard instance.
    /// </summary>
    public interface IWizard<TWizardData> : IDisposable where TWizardData : IWizardData
    {
        /// <summary>
        /// Asks the user questions and shows messages over the wizard.
        /// </summary>
        Garletor.Desktop.Platform.Services.IMessageService MessageService { get; }

        /// <summary>
        /// This event is fired when the Cancel button is clicked.
        /// </summary>
        event EventHandler Canceled;

        /// <summary>
        /// This event is fired when the Finish button is clicked.
        /// </summary>
        event EventHandler Finished;

        /// <summary>
        /// The title used on the window.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Read-only, so callers take the message service from the wizard rather than supplying
        /// their own.
        /// </summary>
        IShowMessageInWizard ShowMessageService { get; }

        /// <summary>
        /// The window title icon.
        /// </summary>
        Icon TitleIcon { get; set; }

        /// <summary>
        /// The data.
        /// </summary>
        TWizardData Data { get; }

        /// <summary>
        /// The parent window of the wizard form or null.
        /// </summary>
        IWin32Window NativeWindow { get; }

        /// <summary>
        /// Display the wizard as a dialog.
        /// </summary>
        WizardDialogResult ShowDialog(IWin32Window owner);

        /// <summary>
        /// Show the wizard in a non modal state.
        /// </summary>
        void Show(IWin32Window owner);

        /// <summary>
        /// Update the state of the current page: enabled state of the buttons etc.
        /// </summary>
        void UpdateCurrentPageState();

        /// <summary>
        /// Reload the current page to reinitialize its state.
        /// </summary>
        void ReloadCurrentPage();

        /// <summary>
        /// Close the wizard (from within page events).
        /// </summary>
        void Close(WizardDialogResult result);

        /// <summary>
        /// Go to the next page of the wizard.
        /// </summary>
        bool Next();

        /// <summary>
        /// Finish the wizard.
        /// </summary>
        bool Finish();

        /// <summary>
        /// Go to the previous page in the wizard.
        /// </summary>
        bool Back();
    }
}
