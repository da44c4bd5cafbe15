/*
 * Holds the Word filter's shared option set, where each option has a default value, a key string,
 * a backing field and a property whose setter stores the value and raises OnPropertyChanged with
 * that key. The constructor runs ResetToDefaults, so a new instance carries every default before
 * any stored settings are read. PopulateFromSettingsBundle looks up the settings group for a file
 * type configuration id and assigns each property from it. SaveToSettingsBundle writes the same
 * fourteen keys back to that group, passing each default alongside the current value.
 * NonTranslatableStyleMappingRule is a separate small pairing of a style name with a TagProperty.
 */
using System.Windows;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Word.Common.HyperlinkExtraction;
using Garletor.FileTypeSupport.Filters.Word.Common.ShapesDirectionOrder;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word
{
    /// <summary>
    /// Pairs a style name with the TagProperty to use for it; the parameterless constructor leaves
    /// both properties at their type defaults, so code that builds it empty must set them itself.
    /// </summary>
    public class NonTranslatableStyleMappingRule
    {
        public string StyleName { get; set; }

        public TagProperty TagProperty { get; set; }

        public NonTranslatableStyleMappingRule(string styleName, TagProperty tagProperty)
        {
            StyleName = styleName;
            TagProperty = tagProperty;
        }

        public NonTranslatableStyleMappingRule()
        {
        }

        /// <summary>
        /// Lists and other text displays of a rule show only the style name; two rules with the
        /// same name but different TagProperty values look identical there.
        /// </summary>
        public override string ToString()
        {
            return StyleName;
        }
    }

    /// <summary>
    /// Each option here appears in four places that must stay in step: the default, the key string,
    /// the property, and the matching lines in PopulateFromSettingsBundle, ResetToDefaults and
    /// SaveToSettingsBundle; an option added to only some of them is lost when reading or writing,
    /// or is not reset.
    /// </summary>
    public class CommonSettings : FileTypeSettingsBase
    {
        /// <summary>
        /// Each default feeds three paths: ResetToDefaults assigns it, PopulateFromSettingsBundle
        /// passes it with the key when reading, and SaveToSettingsBundle passes it with the value
        /// when writing, so changing one here changes all three.
        /// </summary>
        private const bool DefaultProcessSpecialCharacterAsTag = false;
        private const bool DefaultSkipNonAcceptedRejectedChanges = false;
        private const bool DefaultExtractDocumentProperties = false;
        private const bool DefaultSkipComplexScriptAndAsianTextFont = true;
        /// <summary>
        /// This ExtractionLevel is the one imported from the HyperlinkExtraction namespace through
        /// the using directive.
        /// </summary>
        private const ExtractionLevel DefaultExtractHyperlinks = ExtractionLevel.True;
        private const OrderDirection DefaultExtractShapeOrder = OrderDirection.TopLeftToBottomRightByRow;
        /// <summary>
        /// Written out in full because the short name ExtractionLevel already refers to the
        /// hyperlink enum imported above; the track-changes enum shares that name, so the short
        /// form would pick the wrong type.
        /// </summary>
        private const Garletor.FileTypeSupport.Filters.Word.Common.TrackChangesExtraction.ExtractionLevel DefaultExtractTrackChanges = Garletor.FileTypeSupport.Filters.Word.Common.TrackChangesExtraction.ExtractionLevel.Merge;
        private const bool DefaultProcesstw4winMarkstyle = false;
        private const bool DefaultExtractHiddenTextForTranslation = false;
        private const bool DefaultTranslateComments = true;
        private const bool DefaultWriteStudioCommentsToTarget = true;
        private const bool DefaultProcessLockedContentControls = false;
        private const bool DefaultProcessListItemValues = false;

        /// <summary>
        /// Each key string is both the name used in the settings group and the name passed to
        /// OnPropertyChanged, and each equals its property's name, so listeners that match on
        /// property names work; renaming a key changes which stored entry is read and what
        /// listeners receive.
        /// </summary>
        private const string SettingProcessSpecialCharacterAsTag = "ProcessSpecialCharacterAsTag";
        private const string SettingSkipNonAcceptedRejectedChanges = "SkipNonAcceptedRejectedChanges";
        private const string SettingExtractDocumentProperties = "ExtractDocumentProperties";
        private const string SettingSkipComplexScriptAndAsianTextFont = "SkipComplexScriptAndAsianTextFont";
        private const string SettingExtractHyperlinks = "ExtractHyperlinks";
        private const string SettingExtractShapeOrder = "ExtractShapeOrder";
        private const string SettingExtractTrackChangesMode = "ExtractTrackChangesMode";
        /// <summary>
        /// The only key here whose default is not among the constants above; its default is the
        /// protected DefaultSkipAdvancedFontFormatting field declared further down.
        /// </summary>
        private const string SettingSkipAdvancedFontFormatting = "SkipAdvancedFontFormatting";
        private const string SettingsProcesstw4winMarkstyle = "Processtw4winMarkstyle";
        private const string SettingsExtractHiddenTextForTranslation = "ExtractHiddenTextForTranslation";
        private const string SettingsTranslateComments = "TranslateComments";
        private const string SettingsWriteStudioCommentsToTarget = "WriteStudioCommentsToTarget";
        private const string SettingsProcessLockedContentControls = "ProcessLockedContentControls";
        private const string SettingsProcessListItemValues = "ProcessListItemValues";
        
        /// <summary>
        /// Backing fields, written in this class only through their property setters, so every
        /// change in this class raises a notification.
        /// </summary>
        private bool _processSpecialCharacterAsTag;
        private bool _skipNonAcceptedRejectedChanges;
        private bool _extractDocumentProperties;
        /// <summary>
        /// Backs SkipComplexScriptAndAsianTextFont despite the different name.
        /// </summary>
        private bool _displaySkipComplexScriptAndAsianTextFont;
        private bool _skipAdvancedFontFormatting;
        private ExtractionLevel _extractHyperlinks;
        private OrderDirection _extractShapeOrder;
        private Garletor.FileTypeSupport.Filters.Word.Common.TrackChangesExtraction.ExtractionLevel _extractTrackChangesMode;
        private bool _Processtw4winMarkstyle;
        private bool _ExtractHiddenTextForTranslation;
        private bool _TranslateComments;
        private bool _WriteStudioCommentsToTarget;
        private bool _ProcessLockedContentControls;
        private bool _ProcessListItemValues;

        /// <summary>
        /// Like every setter here, this one assigns and notifies without checking whether the value
        /// actually changed, so assigning the current value still raises OnPropertyChanged.
        /// </summary>
        public bool SkipAdvancedFontFormatting
        {
            get { return _skipAdvancedFontFormatting; }
            set
            {
                _skipAdvancedFontFormatting = value;
                OnPropertyChanged(SettingSkipAdvancedFontFormatting);
            }
        }

        public ExtractionLevel ExtractHyperlinks
        {
            get { return _extractHyperlinks; }
            set
            {
                _extractHyperlinks = value;
                OnPropertyChanged(SettingExtractHyperlinks);
            }
        }

        public OrderDirection ExtractShapeOrder
        {
            get { return _extractShapeOrder; }
            set
            {
                _extractShapeOrder = value;
                OnPropertyChanged(SettingExtractShapeOrder);
            }
        }

        /// <summary>
        /// Common.TrackChangesExtraction.ExtractionLevel resolves from the enclosing
        /// Garletor.FileTypeSupport.Filters.Word namespace, so it is the same type as the fully
        /// qualified field it wraps.
        /// </summary>
        public Common.TrackChangesExtraction.ExtractionLevel ExtractTrackChangesMode
        {
            get { return _extractTrackChangesMode; }
            set { _extractTrackChangesMode = value;OnPropertyChanged(SettingExtractTrackChangesMode);}
        }

        public bool ExtractDocumentProperties
        {
            get { return _extractDocumentProperties; }
            set
            {
                _extractDocumentProperties = value;
                OnPropertyChanged(SettingExtractDocumentProperties);
            }
        }

        public bool ProcessSpecialCharacterAsTag
        {
            get { return _processSpecialCharacterAsTag; }
            set
            {
                _processSpecialCharacterAsTag = value;
                OnPropertyChanged(SettingProcessSpecialCharacterAsTag);
            }
        }

        public bool SkipNonAcceptedRejectedChanges
        {
            get { return _skipNonAcceptedRejectedChanges; }
            set
            {
                _skipNonAcceptedRejectedChanges = value;
                OnPropertyChanged(SettingSkipNonAcceptedRejectedChanges);
            }
        }

        public bool SkipComplexScriptAndAsianTextFont
        {
            get { return _displaySkipComplexScriptAndAsianTextFont; }
            set
            {
                _displaySkipComplexScriptAndAsianTextFont = value;
                OnPropertyChanged(SettingSkipComplexScriptAndAsianTextFont);
            }
        }

        /// <summary>
        /// Key and notified name are Processtw4winMarkstyle, matching this property's name exactly,
        /// including its lower-case letters.
        /// </summary>
        public bool Processtw4winMarkstyle { get { return _Processtw4winMarkstyle; }
            set {
                _Processtw4winMarkstyle = value;
                OnPropertyChanged(SettingsProcesstw4winMarkstyle);
            }
        }
        public bool ExtractHiddenTextForTranslation {
            get { return _ExtractHiddenTextForTranslation; } 
            set
            {
                _ExtractHiddenTextForTranslation = value;
                OnPropertyChanged(SettingsExtractHiddenTextForTranslation);
            }
        }
        public bool TranslateComments
        {
            get { return _TranslateComments; }
            set
            {
                _TranslateComments = value;
                OnPropertyChanged(SettingsTranslateComments);
            }
        }
        public bool WriteStudioCommentsToTarget
        {
            get { return _WriteStudioCommentsToTarget; }
            set
            {
                _WriteStudioCommentsToTarget = value;
                OnPropertyChanged(SettingsWriteStudioCommentsToTarget);
            }
        }

        public bool ProcessLockedContentControls
        {
            get { return _ProcessLockedContentControls; }
            set
            {
                _ProcessLockedContentControls = value;
                OnPropertyChanged(SettingsProcessLockedContentControls);
            }
        }
        public bool ProcessListItemValues
        {
            get { return _ProcessListItemValues; }
            set
            {
                _ProcessListItemValues = value;
                OnPropertyChanged(SettingsProcessListItemValues);
            }
        }
        /// <summary>
        /// Important to have this as default true;
        /// Otherwise, a specific Asian character will not render well when user does not have the required fonts
        /// for ComplexScript and East Asian text.
        /// </summary>
        protected bool DefaultSkipAdvancedFontFormatting = true;

        /// <summary>
        /// Field initializers run before this body, so DefaultSkipAdvancedFontFormatting is already
        /// true when ResetToDefaults reads it. ResetToDefaults is an override, so a subclass
        /// override would run here before the subclass's own constructor body.
        /// </summary>
        public CommonSettings()
        {
           
            ResetToDefaults();
        }

        /// <summary>
        /// Reads all fourteen options from the group named by fileTypeConfigurationId, passing each
        /// key with its matching default. Each assignment goes through a setter, so one load raises
        /// fourteen change notifications in this order, even for values that match what was already
        /// held.
        /// </summary>
        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // Note that these reads do not follow the order of the constant declarations; order
            // matters only for the sequence of change notifications listeners see.
            ExtractDocumentProperties = GetSettingFromSettingsGroup(settingsGroup, SettingExtractDocumentProperties, DefaultExtractDocumentProperties);
            ProcessSpecialCharacterAsTag = GetSettingFromSettingsGroup(settingsGroup, SettingProcessSpecialCharacterAsTag, DefaultProcessSpecialCharacterAsTag);
            SkipComplexScriptAndAsianTextFont = GetSettingFromSettingsGroup(settingsGroup, SettingSkipComplexScriptAndAsianTextFont, DefaultSkipComplexScriptAndAsianTextFont);
            SkipNonAcceptedRejectedChanges = GetSettingFromSettingsGroup(settingsGroup, SettingSkipNonAcceptedRejectedChanges, DefaultSkipNonAcceptedRejectedChanges);
            ExtractHyperlinks = GetSettingFromSettingsGroup(settingsGroup, SettingExtractHyperlinks, DefaultExtractHyperlinks);
            ExtractShapeOrder = GetSettingFromSettingsGroup(settingsGroup, SettingExtractShapeOrder, DefaultExtractShapeOrder);
            ExtractTrackChangesMode = GetSettingFromSettingsGroup(settingsGroup, SettingExtractTrackChangesMode, DefaultExtractTrackChanges);
            // Unlike the other reads, this default comes from the protected field, so a subclass
            // that changes DefaultSkipAdvancedFontFormatting after construction alters the default
            // used here and in SaveToSettingsBundle.
            SkipAdvancedFontFormatting = GetSettingFromSettingsGroup(settingsGroup, SettingSkipAdvancedFontFormatting, DefaultSkipAdvancedFontFormatting);
            Processtw4winMarkstyle = GetSettingFromSettingsGroup(settingsGroup, SettingsProcesstw4winMarkstyle, DefaultProcesstw4winMarkstyle);
            ExtractHiddenTextForTranslation = GetSettingFromSettingsGroup(settingsGroup, SettingsExtractHiddenTextForTranslation, DefaultExtractHiddenTextForTranslation);
            TranslateComments = GetSettingFromSettingsGroup(settingsGroup, SettingsTranslateComments, DefaultTranslateComments);
            WriteStudioCommentsToTarget = GetSettingFromSettingsGroup(settingsGroup, SettingsWriteStudioCommentsToTarget, DefaultWriteStudioCommentsToTarget);
            // Reads list-item values before locked content controls, the reverse of
            // ResetToDefaults; only the order of notifications differs.
            ProcessListItemValues = GetSettingFromSettingsGroup(settingsGroup, SettingsProcessListItemValues, DefaultProcessListItemValues);
            ProcessLockedContentControls = GetSettingFromSettingsGroup(settingsGroup, SettingsProcessLockedContentControls, DefaultProcessLockedContentControls);
        }

        /// <summary>
        /// Assigns every default through the setters, so besides resetting values it raises one
        /// change notification per option; the constructor relies on it to give a fresh instance
        /// its starting state.
        /// </summary>
        public override void ResetToDefaults()
        {
            ExtractDocumentProperties = DefaultExtractDocumentProperties;
            ProcessSpecialCharacterAsTag = DefaultProcessSpecialCharacterAsTag;
            SkipNonAcceptedRejectedChanges = DefaultSkipNonAcceptedRejectedChanges;
            SkipComplexScriptAndAsianTextFont = DefaultSkipComplexScriptAndAsianTextFont;
            ExtractHyperlinks = DefaultExtractHyperlinks;
            ExtractShapeOrder = DefaultExtractShapeOrder;
            ExtractTrackChangesMode = DefaultExtractTrackChanges;
            // The only reset taken from a field rather than a constant; it is true unless a
            // subclass has changed DefaultSkipAdvancedFontFormatting before this call.
            SkipAdvancedFontFormatting = DefaultSkipAdvancedFontFormatting;
            Processtw4winMarkstyle = DefaultProcesstw4winMarkstyle;
            ExtractHiddenTextForTranslation = DefaultExtractHiddenTextForTranslation;
            TranslateComments = DefaultTranslateComments;
            WriteStudioCommentsToTarget = DefaultWriteStudioCommentsToTarget;
            ProcessLockedContentControls = DefaultProcessLockedContentControls;
            ProcessListItemValues = DefaultProcessListItemValues;
        }

        /// <summary>
        /// Mirrors PopulateFromSettingsBundle key for key against the same group lookup, so
        /// anything written here is read back under the same key. Each call passes both the current
        /// value and its default to UpdateSettingInSettingsGroup.
        /// </summary>
        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ISettingsGroup settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, SettingExtractDocumentProperties, ExtractDocumentProperties, DefaultExtractDocumentProperties);
            UpdateSettingInSettingsGroup(settingsGroup, SettingProcessSpecialCharacterAsTag, ProcessSpecialCharacterAsTag, DefaultProcessSpecialCharacterAsTag);
            UpdateSettingInSettingsGroup(settingsGroup, SettingSkipComplexScriptAndAsianTextFont, SkipComplexScriptAndAsianTextFont, DefaultSkipComplexScriptAndAsianTextFont);
            UpdateSettingInSettingsGroup(settingsGroup, SettingSkipNonAcceptedRejectedChanges, SkipNonAcceptedRejectedChanges, DefaultSkipNonAcceptedRejectedChanges);
            UpdateSettingInSettingsGroup(settingsGroup, SettingExtractHyperlinks, ExtractHyperlinks, DefaultExtractHyperlinks);
            UpdateSettingInSettingsGroup(settingsGroup, SettingExtractShapeOrder, ExtractShapeOrder, DefaultExtractShapeOrder);
            UpdateSettingInSettingsGroup(settingsGroup, SettingExtractTrackChangesMode, ExtractTrackChangesMode, DefaultExtractTrackChanges);
            // Passes the protected field as the default, so the default handed over when saving is
            // whatever that field holds at save time.
            UpdateSettingInSettingsGroup(settingsGroup, SettingSkipAdvancedFontFormatting, SkipAdvancedFontFormatting, DefaultSkipAdvancedFontFormatting);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsProcesstw4winMarkstyle, Processtw4winMarkstyle, DefaultProcesstw4winMarkstyle);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsExtractHiddenTextForTranslation, ExtractHiddenTextForTranslation, DefaultExtractHiddenTextForTranslation);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsTranslateComments, TranslateComments, DefaultTranslateComments);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsWriteStudioCommentsToTarget, WriteStudioCommentsToTarget, DefaultWriteStudioCommentsToTarget);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsProcessListItemValues, ProcessListItemValues, DefaultProcessListItemValues);
            UpdateSettingInSettingsGroup(settingsGroup, SettingsProcessLockedContentControls, ProcessLockedContentControls, DefaultProcessLockedContentControls);
        }
    }
}
