/*
 * Adapts a MideLix API settings page to the core ISettingsPage contract. On the first assignment
 * the core bundle is wrapped in a CoreSettingsBundleAdapter. Later assignments swap the bundle
 * inside that same adapter, so the API page keeps one data-source object. The API control is
 * wrapped once in a PublicUISettingsControlAdapter and cached, and the remaining members pass
 * straight through to the API page.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Adapters;
using Garletor.ProjectApi.Implementation.ApiAdapters.Settings;
using Garletor.Core.Settings;
using ApiMideLixApi = MideLix.API;
using IInternalUISettingsControl = Garletor.Desktop.Platform.IInternalUISettingsControl;


namespace Garletor.TranslationStudio.ProjectManagement.Settings.APIAutomaticTaskSettingsAdapters
{
    [ExcludeFromCodeCoverage]
    internal class APIToCoreSettingsPageAdapter : ISettingsPage
    {
        private readonly ApiMideLixApi.Projects.Settings.ISettingsPage _apiSettingsPage;
        /// <summary>
        /// Cached wrapper around the API page's control. It stays null until GetControl first runs.
        /// </summary>
        private IInternalUISettingsControl _control;

        public APIToCoreSettingsPageAdapter(ApiMideLixApi.Projects.Settings.ISettingsPage apiSettingsPage)
        {
            _apiSettingsPage = apiSettingsPage;
        }

        public object DataSource
        {
            // Relies on the setter having run first. The API page's data source must already be a
            // CoreSettingsBundleAdapter, and its inner core bundle is returned.
            get => ((CoreSettingsBundleAdapter)_apiSettingsPage.DataSource).SettingsBundle;
            set
            {
                // In both branches the assigned value must be an ISettingsBundle, because any
                // other type fails the cast.
                if (_apiSettingsPage.DataSource == null)
                {
                    //First time when settings dialog is shown.
                    _apiSettingsPage.DataSource = new CoreSettingsBundleAdapter((ISettingsBundle)value);
                }
                else
                {
                    //On sub setting page activate, it could be different setting bundle.
                    ((CoreSettingsBundleAdapter)_apiSettingsPage.DataSource).SettingsBundle = (ISettingsBundle)value;
                }
            }
        }

        public bool HasDefaultSettings => _apiSettingsPage.HasDefaultSettings;

        public void AfterCancel()
        {
            _apiSettingsPage.AfterCancel();
        }

        public void AfterSave()
        {
            _apiSettingsPage.AfterSave();
        }

        public void Cancel()
        {
            _apiSettingsPage.Cancel();
        }

        public void Dispose()
        {
            _apiSettingsPage.Dispose();
        }

        public object GetControl()
        {
            // The API page's control is requested only on the first call. Later calls return the
            // same adapter and do not call the API page's GetControl again.
            if (_control == null)
            {
                _control = new PublicUISettingsControlAdapter((ApiMideLixApi.UI.IUISettingsControl)_apiSettingsPage.GetControl());
            }
          
            return _control;
        }

        public void OnActivate()
        {
            _apiSettingsPage.OnActivate();
        }

        public void OnDeactivate()
        {
            _apiSettingsPage.OnDeactivate();
        }

        public void ResetToDefaults()
        {
            _apiSettingsPage.ResetToDefaults();
        }

        public void Save()
        {
            _apiSettingsPage.Save();
        }

        public bool ValidateInput()
        {
            return _apiSettingsPage.ValidateInput();
        }
    }
}
