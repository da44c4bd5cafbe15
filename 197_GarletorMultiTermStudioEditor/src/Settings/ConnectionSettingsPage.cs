using Garletor.Core.Settings;
using Garletor.MultiTerm.Core.Common.DataContainers;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Core.Settings;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    /// <summary>
    /// Options page for the local user name and the remote password change. The control is built on
    /// first request and dropped on Dispose.
    /// </summary>
    class ConnectionSettingsPage : AbstractSettingsPage, ISettingsPageSiteAware
    {
        private ConnectionSettingsPageControl _Control;
        public ISettingsPageSite Site
        {
            get;
            set;
        }

        private void LoadSettings()
        {
            ISettingsService settingsService = Site.ServiceContext.GetService<ISettingsService>();
            ConnectionSettings cs = settingsService.GetConnectionSettings();
            _Control.Settings = cs;
        }

        #region ISettingsPage implementation
        // implement all methods from ISettingsPage
        // the methods will be called when the user presses the corresponding buttons in the Method Properties dialog

        /// <summary>
        /// the control inside the Method Properties window will be this control
        /// </summary>
        public override object GetControl()
        {
            if (_Control == null)
            {
                _Control = new ConnectionSettingsPageControl();
                ITermbaseService tbSvc = Site.ServiceContext.GetService<ITermbaseService>();
                // If the termbase service has no connector, one is created and initialised. The
                // control then works with the same instance the service holds.
                if (tbSvc.Connector == null)
                {
                    tbSvc.Connector = new TermbaseConnector();
                    tbSvc.Connector.Init();
                }
                _Control.Connector = tbSvc.Connector;
                // Must run after _Control is assigned, because it writes into the control.
                this.LoadSettings();
            }
            return _Control;
        }

        /// <summary>
        /// If the user clicks on the Restore Defaults button this method is called
        /// </summary>
        public override void ResetToDefaults()
        {
            // Expects GetControl to have been called first; before that, _Control is null.
            _Control.RestoreDefaults();
        }
        
        /// <summary>
        /// This method is called when the user presses the Finish button in the Method Properties dialog
        /// </summary>
        public override void Save()
        {
            ISettingsService settingsService = Site.ServiceContext.GetService<ISettingsService>();
            // Saves the object the control edits in place, including unsaved text changes.
            settingsService.SetConnectionSettings(_Control.Settings);
        }        

        /// <summary>
        /// This method is called when the Method Properties are closed. 
        /// Clean up: this method should clean up any resources that might
        /// be used by the settings property page.
        /// </summary>
        public override void Dispose()
        {
            if (_Control != null)
            {
                // Clearing the field lets a later GetControl build and load a new control.
                _Control.Dispose();
                _Control = null;
            }
        }

        #endregion
    }
}
