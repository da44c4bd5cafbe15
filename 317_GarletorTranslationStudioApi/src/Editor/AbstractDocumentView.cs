using System;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Abstract (convenience) base class for implementing translation document views.
	/// </summary>
    public abstract class AbstractDocumentView : IDocumentView
	{
        /// <summary>
        /// Creates the view control. If this control is a <see cref="UserControl"/>, its <see cref="UserControl.SuspendLayout"/>
        /// method must be called before returning.
        /// </summary>
        /// <returns>A new document view control instance.</returns>
        /// <seealso cref="UserControl.SuspendLayout"/>
        public abstract Control CreateControl();

		#region Initialization and cleanup
        /// <summary>
        /// Initializes the instance.
        /// </summary>
        protected AbstractDocumentView()
		{
		}
		#endregion
	
        #region IDocumentView Members

        /// <summary>
        /// Gets the view site.
        /// </summary>
        /// <value>The view site.</value>
        public IDocumentViewSite Site { get; private set; }

        /// <summary>
        /// Initializes the specified view.
        /// </summary>
        /// <param name="site">The view site.</param>
        /// <param name="settings">The view settings.</param>
        public void Init(IDocumentViewSite site, ISettingsGroup settings)
        {
            // Site is set before OnInit so overrides can use it. Init can run more than once on
            // one view if an earlier build of its control failed.
            Site = site;
            OnInit(settings);
        }

        /// <summary>
        /// Performs view initialization. This method is called after <see cref="Site"/> has been 
        /// set.
        /// </summary>
        /// <param name="settings">The view settings.</param>
        protected virtual void OnInit(ISettingsGroup settings)
        {
        }

        /// <summary>
        /// Called when the view is activated.
        /// </summary>
        public virtual void OnActivate()
        {
        }

        /// <summary>
        /// Called before the view is deactivated.
        /// </summary>
        /// <returns><see langword="true"/> if it's OK to switch views, <see langword="false"/> otherwise.</returns>
        public virtual Boolean OnDeactivate()
        {
            // By default every switch is allowed. Overrides return false to keep this view active
            // and cancel the change.
            return true;
        }

        /// <summary>
        /// Refreshes the view control.
        /// </summary>
        public virtual void Refresh()
        {
        }

        /// <summary>
        /// Saves the view settings.
        /// </summary>
        /// <param name="settings">The view settings.</param>
        public virtual void SaveState(ISettingsGroup settings)
        {
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public virtual void Dispose()
        {
            // SuppressFinalize stops the finalizer from running Dispose(false) after an explicit
            // dispose. Overrides of Dispose() must still call Dispose(true).
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged resources and optionally releases managed resources.
        /// </summary>
        ~AbstractDocumentView()
        {
            // Runs only if Dispose() was never called. Overrides of Dispose(bool) must not touch
            // managed objects when disposing is false.
            Dispose(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.</param>
        protected virtual void Dispose(Boolean disposing)
        {
        }
        #endregion
	}
}
