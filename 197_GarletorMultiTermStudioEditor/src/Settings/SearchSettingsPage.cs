using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;
using Garletor.MultiTerm.Studio.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Editor.Settings
{
    /// <summary>
    /// Options page for search limits and index matching. The control is built on first request and
    /// dropped on Dispose.
    /// </summary>
    class SearchSettingsPage : AbstractSettingsPage, ISettingsPageSiteAware
    {
        private SearchSettingsPageControl _Control;
        public ISettingsPageSite Site
        {
            get;
            set;
        }

        private void LoadSettings()
        {
            ISettingsService ss = Site.ServiceContext.GetService<ISettingsService>();
            // The control keeps this object and edits it in place, so Save writes back the same
            // instance.
            _Control.Settings = ss.GetSearchSettings();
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
                _Control = new SearchSettingsPageControl();
                // Runs after _Control is assigned, because LoadSettings writes into it.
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
            ISettingsService ss = Site.ServiceContext.GetService<ISettingsService>();
            ss.SetSearchSettings(_Control.Settings);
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
                _Control.Dispose();
                // Clearing the field lets a later GetControl build and load a new control.
                _Control = null;
            }
        }

        #endregion
    }
}
