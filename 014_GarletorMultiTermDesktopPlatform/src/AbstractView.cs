using System;
using System.Windows.Forms;
using Garletor.Core.Settings;


namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract implementation of IView.
    /// </summary>
    public abstract class AbstractView : IView
    {

        /// <summary>
        /// Constructs a new AbstractView object.
        /// </summary>
        public AbstractView()
        {
            // Default to always refreshing when activated
            RefreshWhenActivate = true;
        }

        #region Fields
        /// <summary>
        /// Stays null until Init runs, so ViewSite and Settings throw before then.
        /// </summary>
        private IViewSite _site;
        private ISettingsGroup _settings;
        #endregion

        #region IView implementation

        /// <summary>
        /// Gets the view site.
        /// </summary>
        public IViewSite ViewSite
        {
            // Throws InvalidOperationException instead of returning null when the view is used
            // before Init.
            get
            {
                if (_site == null)
                {
                    throw new InvalidOperationException("The site is not available.");
                }
                else
                {
                    return _site;
                }
            }
        }

        /// <summary>
        /// Initializes the view.
        /// </summary>
        /// <param name="site">The site for this view.</param>
        /// <param name="settings">The settings store for the view.</param>
        public void Init(IViewSite site, ISettingsGroup settings)
        {
            // The fields are set before OnInit, so overrides can already use ViewSite and
            // Settings.
            _site = site;
            _settings = settings;

            OnInit(site, settings);
        }

        /// <summary>
        /// Called when the view is initialized.
        /// </summary>
        /// <param name="site">The site for this view.</param>
        /// <param name="settings">The settings store for the view.</param>
        protected virtual void OnInit(IViewSite site, ISettingsGroup settings)
        {
        }

        /// <summary>
        /// Gets or sets whether the content of this view should be refreshed when it gets activated.
        /// </summary>
        public bool RefreshWhenActivate { get; set; }

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        public virtual void OnActivate()
        {
            if (RefreshWhenActivate)
            {
                // The refresh is put off until the message queue is idle, so activation returns
                // first.
                Application.Idle += Application_Idle;
            }
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Unsubscribing first makes each activation refresh only once, since Application.Idle
            // fires again and again.
            Application.Idle -= Application_Idle;
            Refresh();
        }

        /// <summary>
        /// Called when a user is attempting to close the application's main window, or close the view.
        /// Return false if you want to stop the close from happening.
        /// </summary>
        /// <returns>true if closing should finish; otherwise, false.</returns>
        public virtual bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// Refreshes the view's content.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Called when a view should save its state
        /// </summary>
        /// <param name="settings">The settings store to save the state to.</param>
        public virtual void SaveState(ISettingsGroup settings)
        {
        }

        /// <summary>
        /// Called when a view should Dispose of any resources
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Returns the settings store for this view.
        /// </summary>
        protected ISettingsGroup Settings
        {
            get
            {
                // The check is on the site, not on the settings, so once Init has run this can
                // return a null settings group without throwing.
                if (_site == null)
                {
                    throw new InvalidOperationException("The settings are not available.");
                }
                else
                {
                    return _settings;
                }
            }
        }
        /// <summary>
        /// Should return the content control displayed in the view's bound window.
        /// </summary>
        /// <returns>The content control of the view.</returns>
        public abstract Control GetContentControl();

        /// <summary>
        /// Returns the explorer bar control
        /// </summary>
        /// <returns>a Control instance or null if the view doesn't have an explorer bar </returns>
        public abstract Control GetExplorerBarControl();

        #endregion
    }
}
