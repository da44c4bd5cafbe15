namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
    using Garletor.Desktop.Platform.Settings;
    using Garletor.LanguagePlatform.TranslationMemoryApi;

    /// <summary>
    /// Tuning settings page settings for a translation memory.
    /// </summary>
    class TuningSettingsPage : AbstractTranslationMemorySettingsPage
    {
        /// <summary>
        /// The control containing the tuning settings page.
        /// </summary>
        private TuningSettingsPageControl _control;

        /// <summary>
        /// Initializes a new instance of TuningSettingsPage.
        /// </summary>
        public TuningSettingsPage()
        {
        }

        /// <summary>
        /// The control containing the tuning settings page.
        /// </summary>
        /// <returns>TuningSettingsPageControl</returns>
        public override object GetControl()
        {
            // The control is created once and reused, so later calls return the same instance tied
            // to the same memory.
            if (_control == null)
            {
                _control = new TuningSettingsPageControl();
                _control.TranslationMemory = Context.TranslationMemoryManagementObject;
            }
            return _control;
        }

        public override void ResetToDefaults()
        {
            // Relies on GetControl having run first; before that, _control is null and this call
            // throws.
            _control.ResetToDefaults();

        }
        
        /// <summary>
        /// Save settings.
        /// </summary>
        public override void Save()
        {
            // Writes the control's values back to the memory; like ResetToDefaults, it needs the
            // control to exist.
            _control.UpdateTranslationMemory();
        }

        /// <summary>
        /// Dispose of the control.
        /// </summary>
        public override void Dispose()
        {
            if (_control != null)
            {
        	    _control.Dispose();
                // Clearing the field lets a later GetControl build a fresh control instead of
                // returning a disposed one.
                _control = null;
	        }
        }
    }
}
