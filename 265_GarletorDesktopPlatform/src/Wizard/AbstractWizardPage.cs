using System;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard.Interfaces;

namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// Base class from which IWizardPage can derive and reuse common code.
    /// </summary>
    public abstract class AbstractWizardPage<TWizardData> : IWizardPage<TWizardData>
        where TWizardData : IWizardData
    {
        IWizardPageSite<TWizardData> _site;

        /// <summary>
        /// All flags start true, so a page allows every navigation until a subclass turns some off.
        /// </summary>
        bool _available = true;
        bool _required = true;
        bool _canCancel = true;
        bool _canNext = true;
        bool _canBack = true;
        bool _canFinish = true;

        string _helpTopic;

        protected AbstractWizardPage()
        {
        }

        #region IWizardPage implementation

        /// <summary>
        /// Called by the host, to initialise the page.
        /// </summary>
        /// <param name="site">The site.</param>
        public void Init(IWizardPageSite<TWizardData> site)
        {
            SetSite(site);
            OnInit(site);
        }

        /// <summary>
        /// Gets a value indicating whether the state of the wizard should inherit from this page in certain circumstances.
        /// That is, if InheritedSettings == true, then the wizard page that comes after it will keep the same state.
        /// </summary>
        /// <remarks>
        /// This will only have an effect when Next() or Back() are used.
        /// </remarks>
        public virtual bool InheritedSettings
        {
            get { return true; }
        }

        /// <summary>
        /// Sets the site.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <remarks>
        /// Implementation of IWizardPage that wraps another requires overriding of SetSite()
        /// to pass on the site information to the inner page in addition to doing any
        /// processing.
        /// </remarks>
        public virtual void SetSite(IWizardPageSite<TWizardData> site)
        {
            _site = site;
        }

        /// <summary>
        /// Gets the site.
        /// </summary>
        public IWizardPageSite<TWizardData> Site
        {
            get { return _site; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this 
        /// <see cref="T:Garletor.Desktop.Platform.Wizard.IWizardPage"/> is available.
        /// </summary>
        /// <value><c>true</c> if available; otherwise, <c>false</c>.</value>
        public virtual bool Available
        {
            get { return _available; }
            set { _available = value; }
        }

        /// <summary>
        /// Whether this page is required
        /// </summary>
        public virtual bool Required
        {
            get { return _required; }
            set { _required = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can cancel before otherwise finishing.
        /// </summary>
        /// <value><c>true</c> if can cancel; otherwise, <c>false</c>.</value>
        public virtual bool CanCancel
        {
            get { return _canCancel; }
            set
            {
                _canCancel = value;
                UpdatePageState();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can proceed to the previous page.
        /// </summary>
        /// <value><c>true</c> if can go back; otherwise, <c>false</c>.</value>
        public virtual bool CanBack
        {
            get { return _canBack; }
            set
            {
                _canBack = value;
                UpdatePageState();
            }
        }

        /// <summary>
        /// Whether the user's input on the page is valid: the wizard enables Next and Finish only while it is, its
        /// progress header shows it once the page tells its site (UpdateProgressHeader), and a page may ask whether every
        /// available page is valid (VerifyPageValidations).
        /// </summary>
        public bool IsValid { get; protected set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether the user can try to finish prematurely.
        /// </summary>
        /// <value><c>true</c> if can finish; otherwise, <c>false</c>.</value>
        public virtual bool CanFinish
        {
            get { return _canFinish; }
            set
            {
                _canFinish = value;
                UpdatePageState();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we can proceed to the next page.
        /// </summary>
        /// <value><c>true</c> if we can go next; otherwise, <c>false</c>.</value>
        public virtual bool CanNext
        {
            get { return _canNext; }
            set
            {
                _canNext = value;
                UpdatePageState();
            }
        }

        /// <summary>
        /// Gets the control.
        /// </summary>
        /// <value>The control.</value>
        public abstract IWizardControl GetControl();

        /// <summary>
        /// Called before the page is shown.
        /// </summary>
        /// <param name="first">if set to <c>true</c> [first].</param>
        /// <param name="back">if set to <c>true</c> invoked as a result of pressing the Back button.</param>
        public abstract void OnShow(bool first, bool back);

        /// <summary>
        /// Called when a page is being closed.
        /// </summary>
        /// <remarks>
        /// This will not be invoked if the wizard is closed e.g. when Finish is pressed.
        /// Therefore this isn't useful for tidying up after the last wizard page has been
        /// shown.
        /// </remarks>
        public virtual void OnClosed()
        {
        }

        /// <summary>
        /// Called when cancel is chosen. Return false if you want to disallow it - but note CanCancel will override this.
        /// </summary>
        /// <returns></returns>
        public virtual bool OnCancel()
        {
            return true;
        }

        /// <summary>
        /// Called when the user attempts to advance to the next page.
        /// </summary>
        /// <returns></returns>
        public abstract bool OnNext();

        /// <summary>
        /// Called when Back is selected.
        /// </summary>
        /// <returns></returns>
        public virtual bool OnBack()
        {
            return true;
        }

        /// <summary>
        /// Called when the user attempts to finish the wizard.
        /// </summary>
        /// <returns></returns>
        public abstract bool OnFinish();

        /// <summary>
        /// Called when the user requests help. Shows the context help topic through the help service.
        /// </summary>
        public virtual void OnHelp()
        {
            string helpTopic = !string.IsNullOrEmpty(Site.WizardPageReference.HelpTopic)
                ? Site.WizardPageReference.HelpTopic
                : _helpTopic;

            GlobalServices.HelpService.ShowContextHelp(helpTopic);
        }

        /// <summary>
        /// Assign this instead of overriding OnHelp() if you just wish to show a specific topic.
        /// </summary>
        [Obsolete("Set the HelpTopic on WizardPageReference instead.")]
        protected string HelpTopic
        {
            get { return _helpTopic; }
            set { _helpTopic = value; }
        }

        /// <summary>
        /// Allows the extender to finish initializing the page.
        /// </summary>
        /// <remarks>
        /// Implementation of IWizardPage that wraps another requires overriding of OnInit()
        /// - typically to invoke OnInit() on the contained page.
        /// </remarks>
        protected virtual void OnInit(IWizardPageSite<TWizardData> site)
        {
        }

        /// <summary>
        /// Updates the page state.
        /// </summary>
        void UpdatePageState()
        {
            if (Site != null)
            {
                Site.UpdatePageState();
            }
        }

        public abstract void Dispose();

        #endregion
    }
}
