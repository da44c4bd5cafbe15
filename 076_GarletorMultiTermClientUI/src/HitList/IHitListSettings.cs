using System.Drawing;
using System.Xml;

namespace Garletor.MultiTerm.Client.UI.HitList
{
    /// <summary>
    ///     Hit List settings of the MultiTerm User interface.
    /// </summary>
    public interface IHitListSettings
    {
        #region Fonts and colours

        /// <summary>
        ///     Gets or sets the term font
        /// </summary>
        Font TermFont { get; set; }
  
        /// <summary>
        ///     Gets or sets the term base font.
        /// </summary>
        Font TermbaseFont { get; set; }
  
        /// <summary>
        ///     Gets or sets the field font.
        /// </summary>
        Font FieldFont { get; set; }

        /// <summary>
        ///     Gets or sets the translation font.
        /// </summary>
        Font TranslationFont { get; set; }
       
        /// <summary>
        ///     The font that is the tallest of the four. This is useful for calculating row height.
        /// </summary>
        Font LargestFont { get; }

        /// <summary>
        ///     Gets or sets the term color.
        /// </summary>
        Color TermColor { get; set; }

        /// <summary>
        ///     Gets or sets the term base color.
        /// </summary>
        Color TermbaseColor { get; set; }

        /// <summary>
        ///     Gets or sets the field color.
        /// </summary>
        Color FieldColor { get; set; }

        /// <summary>
        ///     Gets or sets the translation color.
        /// </summary>
        Color TranslationColor { get; set; }

        #endregion

        #region Display modes

        /// <summary>
        ///     Should the fields be expanded in the results list.
        /// </summary>
        bool ExpandFields { get; set; }

        /// <summary>
        ///     Should we show the plus minus to be able to expand fields.
        /// </summary>
        bool ShowPlusMinus { get; set; }

        /// <summary>
        ///     Should the translation be shown.
        /// </summary>
        bool ShowTranslation { get; set; }

        /// <summary>
        ///     Should the fields be shown for the translation.
        /// </summary>
        bool ShowTranslationFields { get; set; }

        /// <summary>
        ///     Should the fields be shown for the term.
        /// </summary>
        bool ShowTermFields { get; set; }

        /// <summary>
        ///     Should the termbase be shown in the results.
        /// </summary>
        bool ShowTermbase { get; set; }

        /// <summary>
        ///     Should the terms languages be shown.
        /// </summary>
        bool ShowLanguage { get; set; }

        /// <summary>
        ///     Should we show the 'compact field' version rather then the default.
        /// </summary>
        bool CompactFields { get; set; }

        #endregion


        /// <summary>
        ///     The display fields xml document.
        /// </summary>
        XmlDocument DisplayFields { get; set; }

        /// <summary>
        ///     Clone the settings object making a deep copy (font objects will be among the properties in here).
        /// </summary>
        /// <returns>The clone</returns>
        IHitListSettings Clone();

        /// <summary>
        ///     Copies the settings from another object to this one.
        /// </summary>
        /// <param name="other">The settings object to copy from</param>
        void Set(IHitListSettings other);

        /// <summary>
        ///     Store the settings to user.config
        /// </summary>
        void StoreToUserSettings();

        /// <summary>
        ///     Load/deserialise/restore the settings from user.config
        /// </summary>
        void LoadFromUserSettings();

        /// <summary>
        ///     Load the display field settings from multiterm.exe.config
        /// </summary>
        void LoadDisplayFieldSettings();

        /// <summary>
        ///     Serialises this Hit List's settings to Xml.
        /// </summary>
        /// <param name="includeFields">Where to include fields in the Xml</param>
        /// <returns>Xml string</returns>
        string Serialise(bool includeFields);

        /// <summary>
        ///     Deserialise Hit List settings from the supplied XML string. Serialise(true) produces a usable string.
        /// </summary>
        /// <param name="xml">Xml string</param>
        void DeSerialise(string xml);

        /// <summary>
        ///     The settings group name is appended to the settings key - this allows multiple controls of the same type to have
        ///     different settings.
        /// </summary>
        string SettingsGroupName { get; set; }

        /// <summary>
        /// The user settings the settings are stored in, in place of the user's own.
        /// </summary>
        void SetUserSettings(Garletor.Core.Settings.ISettingsBundle userSettings);

        /// <summary>
        ///     When loading from the user.config, we need to know if the user.config exists/has been found - as
        ///     otherwise should we also load from multiterm.exe.config.
        /// </summary>
        bool UserSettingsFoundOnDisk { get; set; }
    }
}
