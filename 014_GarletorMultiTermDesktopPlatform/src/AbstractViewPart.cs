using System;
using Garletor.Core.Settings;
using System.Windows.Forms;


namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Abstract implementation of IViewPart.
    /// </summary>
    public abstract class AbstractViewPart : IViewPart
    {
        /// <summary>
        /// Constructs a new AbstractViewPart object.
        /// </summary>
        protected AbstractViewPart()
        {
        }

        #region Fields
        /// <summary>
        /// Set only by Init; ViewPartSite throws while it is null, and IsActive and IsVisible
        /// return false.
        /// </summary>
        private IViewPartSite _site;
        private bool _lazyRefresh;
        private bool _inLazyRefresh;
        #endregion

        #region IViewPart implementation

        /// <summary>
        /// Gets the site for this view part.
        /// </summary>
        public IViewPartSite ViewPartSite
        {
            get
            {
                if (_site == null)
                {
                    throw new InvalidOperationException(string.Format("Cannot access site for type {0} before the view part has been initialized.", GetType()));
                }
                return _site;
            }
        }

        /// <summary>
        /// Initializes the view part.
        /// Site is the site for this view part.
        /// </summary>
        public void Init(IViewPartSite site, ISettingsGroup settings)
        {
            // The site is set before OnInit, so an override can use ViewPartSite. The settings are
            // not stored; only OnInit sees them.
            _site = site;

            OnInit(site, settings);
        }

        /// <summary>
        /// Initializes the view part.
        /// </summary>
        /// <param name="site">The site for this view part.</param>
        /// <param name="settings">The settings store for this view part.</param>
        protected virtual void OnInit(IViewPartSite site, ISettingsGroup settings)
        {
        }

        /// <summary>
        /// Is the view part active.
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Returns false instead of throwing when the part is not yet initialized.
                return _site != null && _site.IsActive;
            }
        }

        /// <summary>
        /// Is the view part visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _site != null && _site.IsVisible;
            }
        }

        /// <summary>
        /// Specifies whether the view part should be lazily refreshed (i.e. when it is visible/in view).
        /// </summary>
        public bool LazyRefresh
        {
            get
            {
                return _lazyRefresh;
            }
            set
            {
                _lazyRefresh = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the content of this view part needs to be refreshed.
        /// </summary>
        public bool RefreshRequired { get; set; }

        /// <summary>
        /// Called when the view part is shown.
        /// </summary>
        public virtual void OnShow()
        {
        }

        /// <summary>
        /// Called when the view part is hidden.
        /// </summary>
        /// <returns> Returns true if the view part can be hidden; otherwise, false.</returns>
        public virtual bool OnHide()
        {
            return true;
        }

        /// <summary>
        /// Called when the view part is activated.
        /// </summary>
        public virtual void OnActivate()
        {
        }

        /// <summary>
        /// Called when the view part is deactivated.
        /// </summary>
        /// <returns>Returns true if the view part can be closed; otherwise, false.</returns>
        public virtual bool OnDeactivate()
        {
            return true;
        }

        /// <summary>
        /// Called when the view part is about to be removed.
        /// </summary>
        /// <returns>Returns true if the view part can be removed; otherwise, false.</returns>
        public virtual bool OnRemove()
        {
            return true;
        }

        /// <summary>
        /// Updates the content of this view part.
        /// </summary>
        public virtual void Refresh()
        {
            // A subclass that returns null here gets no deferred refresh from this base method.
            Control control = GetControl();
            
            // if the control is present but not in view we should wait until the view part comes into view
            if (control != null && !ViewPartSite.IsInView)
            {
                // The base method only marks the part for refresh; it never redraws anything.
                RefreshRequired = true;
            }
        }

        /// <summary>
        /// Called the state of the view part should be saved
        /// </summary>
        public virtual void SaveState(ISettingsGroup settings)
        {
        }

        /// <summary>
        /// Called when the view part should be disposed
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Service method used to be called in an override of Refresh. It will call Refresh directly of the control is in view,
        /// otherwise it will mark the control as needing refreshing and will call it once the view part becomes active.
        /// </summary>
        protected virtual void RefreshLazily()
        {
            // Throws InvalidOperationException if called before Init, because ViewPartSite is
            // read.
            if (ViewPartSite.IsInView)
            {
                // This calls the virtual Refresh once; a nested call from an override of Refresh
                // does not call it again.
                if (!_inLazyRefresh)
                {
                    _inLazyRefresh = true;
                    try
                    {
                        Refresh();
                    }
                    finally
                    {
                        _inLazyRefresh = false;
                    }
                }
            }
            else
            {
                RefreshRequired = true;    
            }
        }
        #endregion

        #region IViewr implementation

        /// <summary>
        /// Returns the content control of the view part.
        /// </summary>
        /// <returns>A windows control for the view part content.</returns>
        public abstract Control GetControl();

        #endregion
    }
}
