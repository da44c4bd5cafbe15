using Garletor.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Wizard
{
    public interface IWizardPage<TWizardData> : IProgressHeaderAware<TWizardData>, IDisposable where TWizardData : IWizardData
    {
        /// <summary>
        /// Initialize the wizard page.
        /// </summary>
        /// <param name="site">The wizard page site.</param>
        void Init(IWizardPageSite<TWizardData> site);

        /// <summary>
        /// Get the control for the wizard page.
        /// </summary>
        IWizardControl GetControl();

        /// <summary>
        /// Called when the page is about to be shown.
        /// </summary>
        /// <param name="first">True if this is the first time the page will be shown.</param>
        /// <param name="back">True if the page is shown because Back was clicked.</param>
        void OnShow(bool first, bool back);

        /// <summary>
        /// A reference to the wizard object the page is attached to.
        /// </summary>
        IWizardPageSite<TWizardData> Site { get; }

        /// <summary>
        /// Determines if the page is available and can be shown. You can set this when the Next butoon is clicked
        /// to change the next page to be shown.
        /// </summary>
        bool Available { get; }

        /// <summary>
        /// Determines if the page is required: if not required it can be disabled.
        /// </summary>
        bool Required { get; }

        /// <summary>
        /// Determines if the wizard can be cancelled on this page.
        /// </summary>
        bool CanCancel { get; }

        /// <summary>
        /// Determines if it is possible to go to the previous page.
        /// </summary>
        bool CanBack { get; }

        /// <summary>
        /// Determines if the Finish button is enabled on this page.
        /// </summary>
        bool CanFinish { get; }

        /// <summary>
        /// Determines if the Next button is enabled on this page.
        /// </summary>
        bool CanNext { get; }

        /// <summary>
        /// Called when the Cancel button is clicked. 
        /// </summary>
        /// <returns>Return true to close the wizard; false to keep it open.</returns>
        bool OnCancel();

        /// <summary>
        /// Called when the Next button is clicked.
        /// </summary>
        /// <returns>Return true to go to the next page; false to stay.</returns>
        bool OnNext();

        /// <summary>
        /// Called when the Back button is clicked.
        /// </summary>
        /// <returns>Return true to go to the previous page; false to stay.</returns>
        bool OnBack();

        /// <summary>
        /// Called when the Finish button is clicked.
        /// </summary>
        /// <returns>Return true to finish and close the wizard; false to stay.</returns>
        bool OnFinish();

        /// <summary>
        /// Called when the Help button is clicked.
        /// </summary>
        void OnHelp();

        /// <summary>
        /// Called after the wizard has been closed after any of the other On methods was called.
        /// </summary>
        void OnClosed();

    }
}
