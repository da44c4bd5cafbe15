using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// A settings page of a file type: shows a <typeparamref name="TControl"/> that edits <typeparamref name="TSettings"/>,
    /// read from and saved to the group of the file type configuration in the settings bundle given as data source.
    /// </summary>
    public abstract class AbstractFileTypeSettingsPage<TControl, TSettings> : AbstractSettingsPage
        where TControl : Control, new()
        where TSettings : FileTypeSettingsBase, new()
    {
        private TControl _control;
        private TSettings _settings;

        /// <summary>
        /// The file type configuration whose settings the page edits.
        /// </summary>
        public string FileTypeConfigurationId { get; set; }

        /// <summary>
        /// The configurations of the file types that process embedded content of this one.
        /// </summary>
        public List<string> SubContentFileTypeConfigurationIds { get; set; }

        /// <summary>
        /// The settings bundle the page edits (its data source).
        /// </summary>
        public ISettingsBundle SettingsBundle => DataSource as ISettingsBundle;

        public TSettings Settings
        {
            get => _settings ?? (_settings = CreateAndInitializeSettings());
            protected set => _settings = value;
        }

        public TControl Control => _control ?? (_control = CreateAndInitializeControl());

        public override object GetControl() => Control;

        /// <summary>
        /// The settings, read from the bundle when there is one.
        /// </summary>
        protected virtual TSettings CreateAndInitializeSettings()
        {
            var settings = new TSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }

        /// <summary>
        /// The control, given the settings when it edits them.
        /// </summary>
        protected virtual TControl CreateAndInitializeControl()
        {
            var control = new TControl();
            if (control is IFileTypeSettingsAware<TSettings> aware)
            {
                aware.Settings = Settings;
            }
            return control;
        }

        public override void ResetToDefaults()
        {
            Settings.ResetToDefaults();
        }

        public override void Save()
        {
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                Settings.SaveToSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
        }

        /// <summary>
        /// Reads the settings from the bundle again and gives them to the control.
        /// </summary>
        public override void Refresh()
        {
            _settings = CreateAndInitializeSettings();
            if (_control is IFileTypeSettingsAware<TSettings> aware)
            {
                aware.Settings = _settings;
            }
        }

        public override void Dispose()
        {
            _control?.Dispose();
            _control = null;
            base.Dispose();
        }
    }
}
