using System;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// A QA checker settings page over one section of the settings (<typeparamref name="T"/>): the page that derives
    /// from it builds its settings object, view model and view in <see cref="AbstractSettingsPage.GetControl"/> and
    /// subscribes to the QA checker's save and refresh events; this base reads the section from the settings bundle
    /// given as the page's data source and writes it back, keeps the view model's values when the page is left, and
    /// ends the subscriptions when the page goes.
    /// </summary>
    internal abstract class QAVerificationSettingsPage<T> : AbstractSettingsPage, IHelpTopic, IProjectAware where T : AbstractQAVerificationSettings
    {
        protected QAVerificationSettingsPage(IVerificationSettingsPageStrategy verificationStrategy)
        {
            VerificationStrategy = verificationStrategy;
        }

        public abstract string HelpTopic { get; }

        public IProject Project { get; set; }

        protected IVerificationSettingsPageStrategy VerificationStrategy { get; }

        protected IQAVerificationView View { get; set; }

        protected QAVerificationSettingsViewModel<T> ViewModel { get; set; }

        protected T ControlSettings { get; set; }

        protected IDisposable SaveSettingsEventListener { get; set; }

        protected IDisposable RefreshSettinsEventListener { get; set; }

        public override void OnActivate()
        {
            ViewModel?.ReadValues();
        }

        public override void OnDeactivate()
        {
            ViewModel?.SaveValues();
        }

        public override bool ValidateInput()
        {
            return ViewModel == null || !ViewModel.HasErrors;
        }

        public override void Save()
        {
            if (ViewModel == null)
            {
                return;
            }
            ViewModel.SaveValues();
            ControlSettings.SaveToSettingsBundle(DataSource, null);
        }

        public override void Cancel()
        {
            ControlSettings?.PopulateFromSettingsBundle(DataSource, null);
        }

        public override void Refresh()
        {
            base.Refresh();
            if (ViewModel == null)
            {
                return;
            }
            ControlSettings.PopulateFromSettingsBundle(DataSource, null);
            ViewModel.ReadValues();
        }

        /// <summary>
        /// A page the verification strategy disables for the project keeps its values.
        /// </summary>
        public override void ResetToDefaults()
        {
            if (ViewModel != null && ViewModel.IsEnabled)
            {
                ControlSettings.ResetToDefaults(DataSource);
                ViewModel.ReadValues();
            }
        }

        public override void Dispose()
        {
            SaveSettingsEventListener?.Dispose();
            RefreshSettinsEventListener?.Dispose();
            SaveSettingsEventListener = null;
            RefreshSettinsEventListener = null;
            View = null;
            ViewModel = null;
        }
    }
}
