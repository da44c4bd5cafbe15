using System.Collections.Generic;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings.SettingsPageStrategy;
using Garletor.Verification.QAChecker.Settings;

namespace Garletor.Verification.QAChecker.SettingsUI
{
    /// <summary>
    /// The view model of a QA checker settings page: bindable copies of one section of the settings, read from the
    /// page's settings object (<see cref="ReadValues"/>) and written back to it (<see cref="SaveValues"/>), and whether the
    /// page may be edited for the project (a page the verification strategy disables shows its message instead).
    /// </summary>
    public abstract class QAVerificationSettingsViewModel<T> : ValidationViewModelBase where T : AbstractQAVerificationSettings
    {
        protected QAVerificationSettingsViewModel(T settings, IVerificationSettingsPageStrategy verificationStrategy, IProject project)
        {
            ControlSettings = settings;
            IsEnabled = verificationStrategy == null || verificationStrategy.IsPageEnabledFor(project);
            DisabledHeaderMessage = IsEnabled ? string.Empty : verificationStrategy.GetDisabledMessageFor(project);
        }

        /// <summary>
        /// The page's settings object the values are read from and written to.
        /// </summary>
        public T ControlSettings { get; }

        public bool IsEnabled
        {
            get { return Get<bool>(); }
            set { Set(value); }
        }

        public string DisabledHeaderMessage { get; protected set; }

        /// <summary>
        /// The severities the page's lists offer, in the order of their values (error, warning, note).
        /// </summary>
        public List<string> SeveritiesList => Helper.SeverityItems;

        public List<SeverityItem> SeverityItems => Helper.SeverityItemsWithValues;

        /// <summary>
        /// Copies the settings object's values into the bound properties.
        /// </summary>
        internal abstract void ReadValues();

        /// <summary>
        /// Copies the bound properties into the settings object (not into the settings bundle).
        /// </summary>
        internal abstract void SaveValues();
    }
}
