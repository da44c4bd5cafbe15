using System;
using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Base of the views: keeps the site, the command bars and the service context the window
    /// gives the view, and calls the OnInit, OnActivate and OnDeactivate hooks. The describing
    /// members of <see cref="IView"/> (id, name, icon and so on) are left to the derived class.
    /// </summary>
    public abstract class AbstractView
    {
        private ViewSite _site;
        private ISettingsGroup _settings;

        protected AbstractView()
        {
            // Default to always refreshing when activated.
            RefreshWhenActivate = true;
        }

        /// <summary>
        /// Throws before the view is initialized.
        /// </summary>
        public IViewSite ViewSite
        {
            get
            {
                if (_site == null)
                {
                    throw new InvalidOperationException("The site is not available.");
                }
                return _site;
            }
        }

        public ISubCommandBars CommandBars => _site?.CommandBars;

        public IServiceContext ServiceContext => _site?.ServiceContext;

        /// <summary>
        /// Whether the content of the view is refreshed each time it is activated.
        /// </summary>
        public bool RefreshWhenActivate { get; set; }

        protected ISettingsGroup Settings
        {
            get
            {
                if (_site == null)
                {
                    throw new InvalidOperationException("The settings are not available.");
                }
                return _settings;
            }
        }

        public void Init(ISettingsGroup settings, IServiceContext serviceContext, ISubCommandBars subCommandBars)
        {
            // The site and settings are kept before OnInit, so overrides can use them.
            _site = new ViewSite((IView)this, subCommandBars, serviceContext);
            _settings = settings;

            OnInit(settings);
        }

        protected virtual void OnInit(ISettingsGroup settings)
        {
        }

        public void Activate()
        {
            OnActivate();
            _site?.RaiseActivation();
        }

        /// <summary>
        /// False when the view refuses to be left.
        /// </summary>
        public bool Deactivate()
        {
            var result = OnDeactivate();
            _site?.RaiseDeactivation();
            return result;
        }

        protected virtual void OnActivate()
        {
            if (RefreshWhenActivate)
            {
                // The refresh waits until the message queue is idle, so activation returns first.
                Application.Idle += Application_Idle;
            }
        }

        protected virtual bool OnDeactivate()
        {
            return true;
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            // Application.Idle fires again and again; one refresh per activation.
            Application.Idle -= Application_Idle;
            Refresh();
        }

        public virtual void Refresh()
        {
        }
    }
}
