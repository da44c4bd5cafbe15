using Garletor.ProjectApi.Settings;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.ScanSettings
{
	/// <summary>
	/// View model for the scan settings page; it mirrors the stored ignore-xml:lang setting in a
	/// bindable property and writes it back only on Save.
	/// </summary>
	public class ScanSettingsPageViewModel : Garletor.Desktop.Platform.MVVM.ViewModelBase
    {
        private readonly Garletor.ProjectApi.Settings.ScanSettings _settings;

        public ScanSettingsPageViewModel(Garletor.ProjectApi.Settings.ScanSettings settings)
        {
            _settings = settings;
            LoadValues();
        }

        /// <summary>
        /// Gets the default ignore xml:lang attr value.
        /// </summary>
        /// <value>
        /// The default ignore xml:lang attr value.
        /// </value>
        public bool DefaultIgnoreLangAttr
        {
            get { return false; }
        }

        /// <summary>
        /// Gets/sets the ignore xml:lang attr.
        /// </summary>
        /// <value>
        /// The ignore xml:lang attr.
        /// </value>
        public bool IgnoreLangAttrChecked
        {
            get { return Get(() => IgnoreLangAttrChecked); }
            set { Set(() => IgnoreLangAttrChecked, value); }
        }

        #region Public Methods
        /// <summary>
        /// Resets the stored setting first, then reloads, so the checkbox shows the restored value
        /// rather than the edited one.
        /// </summary>
        internal void Reset()
        {
            _settings.IgnoreLangAttr.Reset();
            LoadValues();
        }

        internal void Save()
        {
            // The write is wrapped in BeginEdit and EndEdit so the change is committed as one edit
            // of the settings group.
            _settings.BeginEdit();
            _settings.IgnoreLangAttr.Value = IgnoreLangAttrChecked;
            _settings.EndEdit();
        }
        #endregion

        #region Private Methods
        private void LoadValues()
        {
            IgnoreLangAttrChecked = _settings.IgnoreLangAttr.Value;
        }
        #endregion
    }
}
