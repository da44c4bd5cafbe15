/*
 * Holds fourteen on/off options of the PowerPoint filter, each built the same way: a default
 * constant, a backing field, and a property whose setter raises a change notification under the
 * property's name. The constructor applies the defaults. PopulateFromSettingsBundle reads every
 * option from the settings group of the given configuration id, passing its default along, and
 * SaveToSettingsBundle writes every option into that group. Each option's key is its property
 * name, so one option touches six places: its constant, field, property, ResetToDefaults,
 * PopulateFromSettingsBundle and SaveToSettingsBundle.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Settings
{
    /// <summary>
    /// What the PowerPoint filter extracts and how, stored in the file type's settings group under
    /// the names of its properties.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Four options start on: comments, notes, hyperlinks and skipping spacing and kerning; the
        /// other ten start off.
        /// </summary>
        private const bool DefaultExtractComments = true;
        private const bool DefaultWriteStudioCommentsToTarget = false;
        private const bool DefaultProcessNotes = true;
        /// <summary>
        /// Master views, embedded workbooks, alternative text and both kinds of document properties
        /// all stay off unless settings turn them on.
        /// </summary>
        private const bool DefaultExtractMasterViews = false;
        private const bool DefaultExtractPlaceholdersFromMasterViews = false;
        private const bool DefaultProcessHeadersAndFooters = false;
        private const bool DefaultExtractEmbeddedExcel = false;
        private const bool DefaultExtractAlternativeText = false;
        private const bool DefaultExtractHyperlinks = true;
        private const bool DefaultSkipCharacterSpacingAndKerning = true;
        private const bool DefaultProcessSpecialCharacterAsTag = false;
        private const bool DefaultExtractOptionalHyphens = false;
        private const bool DefaultExtractSummaryProperties = false;
        private const bool DefaultExtractCustomProperties = false;

        /// <summary>
        /// Written only through the properties, so every change, including resets and loading,
        /// raises a notification.
        /// </summary>
        private bool _extractComments;
        private bool _writeStudioCommentsToTarget;
        private bool _processNotes;
        private bool _extractMasterViews;
        private bool _extractPlaceholdersFromMasterViews;
        private bool _processHeadersAndFooters;
        private bool _extractEmbeddedExcel;
        private bool _extractAlternativeText;
        private bool _extractHyperlinks;
        private bool _skipCharacterSpacingAndKerning;
        private bool _processSpecialCharacterAsTag;
        private bool _extractOptionalHyphens;
        private bool _extractSummaryProperties;
        private bool _extractCustomProperties;

        public CommonSettings()
        {
            // Defaults go through the setters, so a new instance has raised one notification for
            // each option before the caller sees it.
            ResetToDefaults();
        }

        /// <summary>
        /// Comments are extracted for translation.
        /// </summary>
        public bool ExtractComments
        {
            // Getters return the backing field as last set, whether by a default, a loaded setting
            // or a caller.
            get { return _extractComments; }
            set
            {
                _extractComments = value;
                // Raised on every assignment, also when the value does not change.
                OnPropertyChanged(nameof(ExtractComments));
            }
        }

        /// <summary>
        /// Comments added during translation are written into the target presentation.
        /// </summary>
        public bool WriteStudioCommentsToTarget
        {
            get { return _writeStudioCommentsToTarget; }
            set
            {
                // Stored on its own; nothing in this class ties it to ExtractComments.
                _writeStudioCommentsToTarget = value;
                OnPropertyChanged(nameof(WriteStudioCommentsToTarget));
            }
        }

        /// <summary>
        /// The speaker notes of the slides are extracted.
        /// </summary>
        public bool ProcessNotes
        {
            get { return _processNotes; }
            set
            {
                _processNotes = value;
                OnPropertyChanged(nameof(ProcessNotes));
            }
        }

        /// <summary>
        /// The text of slide masters, layouts and the notes master is extracted.
        /// </summary>
        public bool ExtractMasterViews
        {
            get { return _extractMasterViews; }
            set
            {
                _extractMasterViews = value;
                OnPropertyChanged(nameof(ExtractMasterViews));
            }
        }

        /// <summary>
        /// The placeholder text of the master views is extracted with them.
        /// </summary>
        public bool ExtractPlaceholdersFromMasterViews
        {
            get { return _extractPlaceholdersFromMasterViews; }
            set
            {
                // Kept independently of ExtractMasterViews in this class; both can be true, false
                // or mixed.
                _extractPlaceholdersFromMasterViews = value;
                OnPropertyChanged(nameof(ExtractPlaceholdersFromMasterViews));
            }
        }

        /// <summary>
        /// The header, footer, date and slide number placeholders are extracted.
        /// </summary>
        public bool ProcessHeadersAndFooters
        {
            get { return _processHeadersAndFooters; }
            set
            {
                _processHeadersAndFooters = value;
                OnPropertyChanged(nameof(ProcessHeadersAndFooters));
            }
        }

        /// <summary>
        /// Embedded workbooks are extracted as content of their own.
        /// </summary>
        public bool ExtractEmbeddedExcel
        {
            get { return _extractEmbeddedExcel; }
            set
            {
                _extractEmbeddedExcel = value;
                OnPropertyChanged(nameof(ExtractEmbeddedExcel));
            }
        }

        /// <summary>
        /// The alternative text of pictures and shapes is extracted.
        /// </summary>
        public bool ExtractAlternativeText
        {
            get { return _extractAlternativeText; }
            set
            {
                _extractAlternativeText = value;
                OnPropertyChanged(nameof(ExtractAlternativeText));
            }
        }

        /// <summary>
        /// Hyperlink addresses and screen tips are extracted.
        /// </summary>
        public bool ExtractHyperlinks
        {
            get { return _extractHyperlinks; }
            set
            {
                _extractHyperlinks = value;
                OnPropertyChanged(nameof(ExtractHyperlinks));
            }
        }

        /// <summary>
        /// Character spacing and kerning are not kept as formatting, so they do not split the text into tags.
        /// </summary>
        public bool SkipCharacterSpacingAndKerning
        {
            get { return _skipCharacterSpacingAndKerning; }
            set
            {
                // Defaults to true, unlike most options here.
                _skipCharacterSpacingAndKerning = value;
                OnPropertyChanged(nameof(SkipCharacterSpacingAndKerning));
            }
        }

        /// <summary>
        /// Zero-width break characters are kept as placeholders instead of text.
        /// </summary>
        public bool ProcessSpecialCharacterAsTag
        {
            get { return _processSpecialCharacterAsTag; }
            set
            {
                // Separate from ExtractOptionalHyphens; each is read and saved under its own key.
                _processSpecialCharacterAsTag = value;
                OnPropertyChanged(nameof(ProcessSpecialCharacterAsTag));
            }
        }

        /// <summary>
        /// Optional hyphens are kept as placeholders instead of being dropped.
        /// </summary>
        public bool ExtractOptionalHyphens
        {
            get { return _extractOptionalHyphens; }
            set
            {
                _extractOptionalHyphens = value;
                OnPropertyChanged(nameof(ExtractOptionalHyphens));
            }
        }

        /// <summary>
        /// The summary (core and extended) document properties are extracted.
        /// </summary>
        public bool ExtractSummaryProperties
        {
            get { return _extractSummaryProperties; }
            set
            {
                // Also reported by MustExtractSummaryProperties.
                _extractSummaryProperties = value;
                OnPropertyChanged(nameof(ExtractSummaryProperties));
            }
        }

        /// <summary>
        /// The custom document properties are extracted.
        /// </summary>
        public bool ExtractCustomProperties
        {
            get { return _extractCustomProperties; }
            set
            {
                // Also reported by MustExtractCustomProperties.
                _extractCustomProperties = value;
                OnPropertyChanged(nameof(ExtractCustomProperties));
            }
        }

        /// <summary>
        /// Returns the property's current value unchanged.
        /// </summary>
        public bool MustExtractSummaryProperties()
        {
            return ExtractSummaryProperties;
        }

        /// <summary>
        /// Returns ExtractCustomProperties unchanged.
        /// </summary>
        public bool MustExtractCustomProperties()
        {
            return ExtractCustomProperties;
        }

        /// <summary>
        /// Sealed because the constructor calls it: a derived override would otherwise run before
        /// the derived constructor.
        /// </summary>
        public sealed override void ResetToDefaults()
        {
            // The order matches PopulateFromSettingsBundle and SaveToSettingsBundle, one line per
            // option.
            ExtractComments = DefaultExtractComments;
            WriteStudioCommentsToTarget = DefaultWriteStudioCommentsToTarget;
            ProcessNotes = DefaultProcessNotes;
            ExtractMasterViews = DefaultExtractMasterViews;
            ExtractPlaceholdersFromMasterViews = DefaultExtractPlaceholdersFromMasterViews;
            ProcessHeadersAndFooters = DefaultProcessHeadersAndFooters;
            ExtractEmbeddedExcel = DefaultExtractEmbeddedExcel;
            ExtractAlternativeText = DefaultExtractAlternativeText;
            ExtractHyperlinks = DefaultExtractHyperlinks;
            SkipCharacterSpacingAndKerning = DefaultSkipCharacterSpacingAndKerning;
            ProcessSpecialCharacterAsTag = DefaultProcessSpecialCharacterAsTag;
            ExtractOptionalHyphens = DefaultExtractOptionalHyphens;
            ExtractSummaryProperties = DefaultExtractSummaryProperties;
            ExtractCustomProperties = DefaultExtractCustomProperties;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // The group is chosen by the configuration id; the same id given to
            // SaveToSettingsBundle writes back into the group read here.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // The key is the property name through nameof: renaming a property changes its key,
            // and values saved under the old name are no longer read under the new one.
            ExtractComments = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractComments), DefaultExtractComments);
            WriteStudioCommentsToTarget = GetSettingFromSettingsGroup(settingsGroup, nameof(WriteStudioCommentsToTarget), DefaultWriteStudioCommentsToTarget);
            ProcessNotes = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessNotes), DefaultProcessNotes);
            ExtractMasterViews = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractMasterViews), DefaultExtractMasterViews);
            // Read independently of ExtractMasterViews; a stored true here is kept even when
            // master views stay off.
            ExtractPlaceholdersFromMasterViews = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractPlaceholdersFromMasterViews), DefaultExtractPlaceholdersFromMasterViews);
            // Each read goes through the setter, so loading raises a notification per option, even
            // for values equal to the current ones.
            ProcessHeadersAndFooters = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessHeadersAndFooters), DefaultProcessHeadersAndFooters);
            ExtractEmbeddedExcel = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractEmbeddedExcel), DefaultExtractEmbeddedExcel);
            ExtractAlternativeText = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractAlternativeText), DefaultExtractAlternativeText);
            ExtractHyperlinks = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), DefaultExtractHyperlinks);
            SkipCharacterSpacingAndKerning = GetSettingFromSettingsGroup(settingsGroup, nameof(SkipCharacterSpacingAndKerning), DefaultSkipCharacterSpacingAndKerning);
            ProcessSpecialCharacterAsTag = GetSettingFromSettingsGroup(settingsGroup, nameof(ProcessSpecialCharacterAsTag), DefaultProcessSpecialCharacterAsTag);
            ExtractOptionalHyphens = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractOptionalHyphens), DefaultExtractOptionalHyphens);
            ExtractSummaryProperties = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractSummaryProperties), DefaultExtractSummaryProperties);
            ExtractCustomProperties = GetSettingFromSettingsGroup(settingsGroup, nameof(ExtractCustomProperties), DefaultExtractCustomProperties);
        }

        /// <summary>
        /// Writes all fourteen options; nothing in this method removes other entries of the group.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Same group lookup as in PopulateFromSettingsBundle.
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Each option is written under the same key it is read from, with its default handed
            // along; an option added to one list but not the other would be saved but never
            // loaded, or loaded but never saved.
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractComments), ExtractComments, DefaultExtractComments);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(WriteStudioCommentsToTarget), WriteStudioCommentsToTarget, DefaultWriteStudioCommentsToTarget);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessNotes), ProcessNotes, DefaultProcessNotes);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractMasterViews), ExtractMasterViews, DefaultExtractMasterViews);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractPlaceholdersFromMasterViews), ExtractPlaceholdersFromMasterViews, DefaultExtractPlaceholdersFromMasterViews);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessHeadersAndFooters), ProcessHeadersAndFooters, DefaultProcessHeadersAndFooters);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractEmbeddedExcel), ExtractEmbeddedExcel, DefaultExtractEmbeddedExcel);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractAlternativeText), ExtractAlternativeText, DefaultExtractAlternativeText);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractHyperlinks), ExtractHyperlinks, DefaultExtractHyperlinks);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SkipCharacterSpacingAndKerning), SkipCharacterSpacingAndKerning, DefaultSkipCharacterSpacingAndKerning);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ProcessSpecialCharacterAsTag), ProcessSpecialCharacterAsTag, DefaultProcessSpecialCharacterAsTag);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractOptionalHyphens), ExtractOptionalHyphens, DefaultExtractOptionalHyphens);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractSummaryProperties), ExtractSummaryProperties, DefaultExtractSummaryProperties);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(ExtractCustomProperties), ExtractCustomProperties, DefaultExtractCustomProperties);
        }
    }
}
