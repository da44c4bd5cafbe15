using Garletor.Desktop.Platform.Wizard;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Garletor.Desktop.Platform.Wizard.Interfaces
{
    /// <summary>
    /// Window contract that the wizard drives. Button presses arrive as events; a handler's
    /// decision determines whether the step happens.
    /// </summary>
    public interface IWizardForm<TWizardData> : IDisposable
        where TWizardData : IWizardData
    {
        /// <summary>
        /// A handler that sets e.Cancel to true vetoes the step, and the form must stay on the
        /// current page. The same applies to Back, Cancel, Finish and Closing.
        /// </summary>
        event System.ComponentModel.CancelEventHandler Next;
        event System.ComponentModel.CancelEventHandler Back;
        event System.ComponentModel.CancelEventHandler Cancel;
        event System.ComponentModel.CancelEventHandler Finish;
        event System.ComponentModel.CancelEventHandler Closing;
        /// <summary>
        /// Raised once the form has closed. Being a plain EventHandler, it cannot be vetoed; use
        /// Closing for that.
        /// </summary>
        event System.EventHandler Closed;
        /// <summary>
        /// Help has no cancel argument, matching IWizardPage.OnHelp, which returns nothing.
        /// </summary>
        event System.EventHandler Help;

        string Title { get; set; }
        System.Drawing.Icon TitleIcon { get; set; }
        bool ShowHeader { get; set; }
        string PageTitle { get; set; }
        string PageSubTitle { get; set; }
        System.Drawing.Icon PageIcon { get; set; }

        /// <summary>
        /// These flags correspond to the page's CanNext, CanCancel, CanBack and CanFinish.
        /// </summary>
        bool NextButtonEnabled { get; set; }
        bool CancelButtonEnabled { get; set; }
        bool BackButtonEnabled { get; set; }
        bool FinishButtonEnabled { get; set; }
        string FinishButtonText { get; set; }

        /// <summary>
        /// None is a valid value and leaves the form without a default button.
        /// </summary>
        WizardAcceptButton DefaultButton { get; set; }

        /// <summary>
        /// The IWizard docs allow this to be null when the wizard has no parent window.
        /// </summary>
        System.Windows.Forms.IWin32Window NativeWindow { get; }
        bool IsVisible { get; }

        /// <summary>
        /// Modeless, so no result is returned here. Listen to Closed to learn when the wizard ends.
        /// </summary>
        void Show(System.Windows.Forms.IWin32Window owner);
        /// <summary>
        /// The result given here is what ShowDialog returns. None describes a wizard still active,
        /// so closing with it reports no outcome.
        /// </summary>
        void Close(WizardDialogResult result);
        /// <summary>
        /// Blocks until the form closes, then returns the result passed to Close.
        /// </summary>
        WizardDialogResult ShowDialog(System.Windows.Forms.IWin32Window owner);
        /// <summary>
        /// Takes the page reference rather than the page, so one argument gives both the page
        /// metadata and its WizardPage instance.
        /// </summary>
        void ReloadCurrentPage(IWizardPageReference<TWizardData> wizardPageReference);
    }
}
