using Garletor.MultiTerm.Desktop.Platform.Wizard.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.Wizard
{
    #region WizardAcceptButton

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

    #endregion

    #region WizardDialogResult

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
        OK
    }

    #endregion

    #region WizardPageEventHandler

    /// <summary>
    /// Used to send events from a <see cref="IWizardPage{TWizardData}"></see> instance to a <see cref="IWizard{TWizardData}"></see> instance.
    /// </summary>
    public delegate void WizardPageEventHandler<TWizardData>(IWizardPage<TWizardData> wizardPage) where TWizardData : IWizardData;

    #endregion

    #region WizardWindowState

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

    #endregion

    #region IWizardPIageSite

    /// <summary>
    /// This is the site all the <see cref="IWizardPage{TWizardData}"/> instances are attached to.
    /// </summary>
    /// <typeparam name="TWizardData">The <see cref="IWizardData"/> implementation to work with.</typeparam>
    public interface IWizardPageSite<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// A reference to the <see cref="IWizard{TWizardData}"/> instance.
        /// </summary>
        IWizard<TWizardData> Wizard { get; }

        /// <summary>
        /// A reference to the <see cref="TWizardData"/> instance.
        /// </summary>
        TWizardData Data { get; }

        /// <summary>
        /// A reference to the <see cref="IWizardPageReference{TWizardData}"/> instance.
        /// </summary>
        IWizardPageReference<TWizardData> WizardPageReference { get; }

        /// <summary>
        /// Update state information about the wizard page.
        /// </summary>
        void UpdatePageState();
        
        /// <summary>
        /// Cancels the wizard.
        /// </summary>
        void Cancel();
    }

    #endregion

    #region IWizard

    /// <summary>
    /// Represents a wizard instance.
    /// </summary>
    public interface IWizard<TWizardData> : IDisposable where TWizardData : IWizardData
    {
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

    #endregion

    #region IWizardPage

    /// <summary>
    /// Represents a page in a <see cref="IWizard{TWizardData}"></see>.
    /// </summary>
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

    #endregion

    #region IProgressHeaderAware

    /// <summary>
    /// Interface to be implemented by objects that want to be notified of changes in the progress header
    /// of a wizard page. The implementing object will receive a reference to the platfrom's progress header,
    /// and will be able to listen for state changes.
    /// </summary>
    /// <remarks>
    /// <para>Note that if the progresseheader state changes, it's up to the implementing object
    /// to determine if it needs to reload/refresh its content.</para>
    /// </remarks>
    public interface IProgressHeaderAware<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Indicates whether or not the progress header should display the wizard runner settings, inherited in the wizard.
        /// </summary>
        bool InheritedSettings { get; }

        /// <summary>
        /// Assigns the wizard page's site to a wizard page.
        /// </summary>
        /// <param name="site">The site.</param>
        void SetSite(IWizardPageSite<TWizardData> site);
    }

    #endregion

    #region ISummaryPageControl

    /// <summary>
    /// Object that implements this interface can be used to display a summary of
    /// settings.
    /// </summary>
    public interface ISummaryWizardPageControl : IDisposable
    {
        /// <summary>
        /// Load summary settings into the control.
        /// </summary>
        /// <param name="summaryText">String conatining a summary of settings.</param>
        void LoadSummary(string summaryText);

        /// <summary>
        /// The instance of the control.
        /// </summary>
        IWizardControl Control { get; }
    }

    #endregion

    #region ISettingsPageAware

    /// <summary>
    /// Interface to be implemented by wizard page controls that want to interact with their owning wizardpage.
    /// </summary>
    public interface ISettingsWizardPageAware<TWizardData> where TWizardData : IWizardData
    {
        /// <summary>
        /// Gets or sets the wizard page that owns this control.
        /// </summary>
        IWizardPage<TWizardData> WizardPage { set; }
    }

    #endregion

    #region IWizardData

    /// <summary>
    /// Interface used to implement wizard data.
    /// </summary>
    public interface IWizardData
    {
        /// <summary>
        /// Called when the Finish button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnFinish();

        /// <summary>
        /// Called when the Close button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnClose();

        /// <summary>
        /// Called when the Cancel button has been pressed and the wizard form is
        /// closing.
        /// </summary>
        void OnCancel();

        /// <summary>
        /// Write the data to the IWizardSummaryWriter.
        /// </summary>
        /// <param name="writer">The summary writer.</param>
        void WriteSummary(IWizardSummaryWriter writer);

        /// <summary>
        /// Set an object that can be retrieved when needed. Use it for unstructured
        /// data.
        /// </summary>
        /// <param name="key">Key used to retrive the object.</param>
        /// <param name="value">The object</param>
        void SetCustomData(string key, object value);

        /// <summary>
        /// Retrieve an object that was set with IWizardData.SetCustomData.
        /// </summary>
        /// <param name="key">Key used to retrieve the object.</param>
        /// <returns>The value or null if the key could not be found.</returns>
        object GetCustomData(string key);

        /// <summary>
        /// Delete the object from the custom data collection.
        /// </summary>
        /// <param name="key">The object's key.</param>
        void RemoveCustomData(string key);
    }
    #endregion

    #region IWizardPageReference

    /// <summary>
    /// Information about a wizard page
    /// </summary>
    public interface IWizardPageReference<TWizardData> : IDisposable where TWizardData : IWizardData
    {
        /// <summary>
        /// The id of the wizard page. Typically the class name of the wizard page.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// The display name of the wizard page.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// A string containing info about the wizard page.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// A small icon to describe the wizard page.
        /// </summary>
        Icon Icon { get; }

        /// <summary>
        /// The help topic associated with the wizard page.
        /// </summary>
        string HelpTopic { get; }

        /// <summary>
        /// True if the wizard page will be used by default in the wizard; otherwise false.
        /// </summary>
        bool IsAvailableByDefault { get; }

        /// <summary>
        /// The instance of the wizard page.
        /// </summary>
        IWizardPage<TWizardData> WizardPage { get; }
    }
    #endregion

    #region IWizardSummaryWriter

    /// <summary>
    /// Used to write a text-based summary.
    /// </summary>
    public interface IWizardSummaryWriter
    {
        /// <summary>
        /// Write a heading to the summary.
        /// </summary>
        /// <param name="text">The heading text.</param>
        void WriteHeading(string text);

        /// <summary>
        /// Write a paragraph with text to the summary.
        /// </summary>
        /// <param name="text">The text to be added in a paragraph</param>
        void WriteParagraph(string text);

        /// <summary>
        /// Start a list with bullets.
        /// </summary>
        void WriteBulletedListStart();
        
        /// <summary>
        /// Add an item to the bulleted list with items.
        /// </summary>
        void WriteBulletedListItem(string text);

        /// <summary>
        /// End the bulleted list.
        /// </summary>
        void WriteBulletedListEnd();

        /// <summary>
        /// Start a table with two columns.
        /// </summary>
        void WriterTableStart();

        /// <summary>
        /// Write a two column row with text..
        /// </summary>
        /// <param name="label">Text in the first colunn.</param>
        /// <param name="text">Text in the second column.</param>
        void WriteTableRow(string label, string text);

        /// <summary>
        /// End the table.
        /// </summary>
        void WriterTableEnd();
    }

    #endregion
}
