/*
 * Holds the Excel filter's options as typed properties backed by private fields, each bool or
 * string option paired with a public name constant and a private default constant. Each option
 * setter stores the value and then calls OnPropertyChanged with that option's name constant, so
 * listeners receive the constant string. The constructor calls ResetToDefaults, which goes through
 * those setters. PopulateFromSettingsBundle and SaveToSettingsBundle move the same fourteen
 * options in and out of one settings group, keyed by the filter definition id. LogPath, Logging
 * and TargetTextDirection stay outside that cycle of reset, load and save.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.FormatApi;

namespace Garletor.FileTypeSupport.Filters.Excel
{
    public class CommonSettings : FileTypeSettingsBase
    {
        #region Setting Name List
        /// <summary>
        /// Each constant serves two roles: it is the key under which the option is read from and
        /// written to the settings group, and it is the name passed to OnPropertyChanged. Renaming
        /// one therefore changes both the stored key and the notification name.
        /// </summary>
        public const string SettingCommentProcessing = "CommentProcessing";
        public const string SettingHeaderFooterProcessing = "HeaderFooterProcessing";
        public const string SettingHiddenContentProcessing = "HiddenContentProcessing";
        public const string SettingAlternativeTextForGraphics = "AlternativeTextForGraphics";
        public const string SettingDocumentPropertiesProcess = "DocumentPropertiesProcess";
        public const string SettingFontMapping = "FontMapping";
        public const string SettingDisplayFormatting = "DisplayFormatting";
        public const string SettingColorAdaptation = "ColorAdaptation";
        public const string SettingFontAdaptation = "FontAdaptation";
        public const string SettingMinFontSize = "MinFontSize";
        public const string SettingMaxFontSize = "MaxFontSize";
        public const string SettingSingleSize = "SingleSize";
        public const string SettingSegmentationAfterBreakTags = "SegmentationAfterBreakTags";
        public const string SettingBreakTagToExternal = "BreakTagToExternal";
        #endregion

        #region Defaults
        /// <summary>
        /// These values are applied by ResetToDefaults and handed to the read and write helpers
        /// together with each key. Changing one changes the starting state of every new instance.
        /// </summary>
        private const bool DefaultCommentProcessing = false;
        private const bool DefaultHeaderFooterProcessing = true;
        private const bool DefaultHiddenContentProcessing = false;
        private const bool DefaultAlternativeTextForGraphics = true;
        private const bool DefaultDocumentPropertiesProcess = false;
        private const bool DefaultFontMapping = true;
        private const bool DefaultDisplayFormatting = true;
        private const bool DefaultColorAdaptation = false;
        private const bool DefaultFontAdaptation = false;
        /// <summary>
        /// The three font size options are strings rather than numbers and start out as the literal
        /// "Default". Nothing in this class parses them or checks their range.
        /// </summary>
        private const string DefaultMinFontSize = "Default";
        private const string DefaultMaxFontSize = "Default";
        private const string DefaultSingleSize = "Default";
        private const ExtractionOrder DefaultShapesInGroupOnChartSheetOrder = ExtractionOrder.TopLeftBottomRightByRow;
        private const bool DefaultSegmentationAfterBreakTags = true;
        private const bool DefaultBreakTagToExternal = false;
        #endregion

        #region Private variables
        /// <summary>
        /// Only the property setters below write these fields. Assigning a field directly would
        /// skip the OnPropertyChanged call that the setter makes.
        /// </summary>
        private bool _commentProcessing;
        private bool _headerFooterProcessing;
        private bool _hiddenContentProcessing;
        private bool _alternativeTextForGraphics;
        private bool _documentPropertiesProcess;
        private bool _displayFormatting;
        private bool _colorAdaptation;
        private bool _fontAdaptation;
        private string _minFontSize;
        private string _maxFontSize;
        private string _singleSize;
        private bool _fontMapping;
        private bool _segmentationAfterBreakTags;
        private bool _breakTagToExternal;
        /// <summary>
        /// These two fields are plain storage. Their properties raise no change notification, and
        /// neither ResetToDefaults nor the bundle methods reset or persist them.
        /// </summary>
        private string _logPath;
        private string _logging;
        #endregion

        /// <summary>
        /// The setter raises the notification on every assignment, including one that leaves the
        /// value unchanged. The same holds for every option property below.
        /// </summary>
        public bool CommentProcessing
        {
            get { return _commentProcessing; }
            set
            {
                _commentProcessing = value;
                OnPropertyChanged(SettingCommentProcessing);
            }
        }

        public bool HeaderFooterProcessing
        {
            get { return _headerFooterProcessing; }
            set
            {
                _headerFooterProcessing = value;
                OnPropertyChanged(SettingHeaderFooterProcessing);
            }
        }

        public bool HiddenContentProcessing
        {
            get { return _hiddenContentProcessing; }
            set
            {
                _hiddenContentProcessing = value;
                OnPropertyChanged(SettingHiddenContentProcessing);
            }
        }

        public bool AlternativeTextForGraphics
        {
            get { return _alternativeTextForGraphics; }
            set
            {
                _alternativeTextForGraphics = value;
                OnPropertyChanged(SettingAlternativeTextForGraphics);
            }
        }

        public bool DocumentPropertiesProcess
        {
            get { return _documentPropertiesProcess; }
            set
            {
                _documentPropertiesProcess = value;
                OnPropertyChanged(SettingDocumentPropertiesProcess);
            }
        }


        public bool BreakTagToExternal
        {
            get { return _breakTagToExternal; }
            set
            {
                _breakTagToExternal = value;
                OnPropertyChanged(SettingBreakTagToExternal);
            }
        }

        public bool SegmentationAfterBreakTags
        {
            get { return _segmentationAfterBreakTags; }
            set
            {
                _segmentationAfterBreakTags = value;
                OnPropertyChanged(SettingSegmentationAfterBreakTags);
            }
        }

        public bool ColorAdaptation
        {
            get { return _colorAdaptation; }
            set
            {
                _colorAdaptation = value;
                OnPropertyChanged(SettingColorAdaptation);
            }
        }

        public bool FontAdaptation
        {
            get { return _fontAdaptation; }
            set
            {
                _fontAdaptation = value;
                OnPropertyChanged(SettingFontAdaptation);
            }
        }


        /// <summary>
        /// Any string is stored without validation, including null, and it is passed to
        /// SaveToSettingsBundle unchanged. The same holds for MaxFontSize and SingleSize.
        /// </summary>
        public string MinFontSize
        {
            get { return _minFontSize; }
            set
            {
                _minFontSize = value;
                OnPropertyChanged(SettingMinFontSize);
            }
        }

        public string MaxFontSize
        {
            get { return _maxFontSize; }
            set
            {
                _maxFontSize = value;
                OnPropertyChanged(SettingMaxFontSize);
            }
        }

        public bool DisplayFormatting
        {
            get { return _displayFormatting; }
            set
            {
                _displayFormatting = value;
                OnPropertyChanged(SettingDisplayFormatting);
            }
        }

        /// <summary>
        /// This auto-property raises no notification and is neither reset nor loaded nor saved. It
        /// keeps its type's default value until a caller assigns one.
        /// </summary>
        public TargetTextDirection TargetTextDirection { get; set; }

        public string SingleSize
        {
            get { return _singleSize; }
            set
            {
                _singleSize = value;
                OnPropertyChanged(SettingSingleSize);
            }
        }

        public bool FontMapping
        {
            get { return _fontMapping; }
            set
            {
                _fontMapping = value;
                OnPropertyChanged(SettingFontMapping);
            }
        }

        public string LogPath
        {
            get { return _logPath; }
            set { _logPath = value; }
        }

        public string Logging
        {
            get { return _logging; }
            set { _logging = value; }
        }

        /// <summary>
        /// Running ResetToDefaults here makes the fields start at the Default constants instead of
        /// false and null. Because it goes through the setters, fourteen OnPropertyChanged calls
        /// fire during construction.
        /// </summary>
        public CommonSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Reassigns all fourteen options through their setters, in this order, with one
        /// notification each. LogPath, Logging and TargetTextDirection keep their current values.
        /// </summary>
        public override void ResetToDefaults()
        {
            CommentProcessing = DefaultCommentProcessing;
            HeaderFooterProcessing = DefaultHeaderFooterProcessing;
            HiddenContentProcessing = DefaultHiddenContentProcessing;
            AlternativeTextForGraphics = DefaultAlternativeTextForGraphics;
            DocumentPropertiesProcess = DefaultDocumentPropertiesProcess;
            FontMapping = DefaultFontMapping;
            DisplayFormatting = DefaultDisplayFormatting;
            ColorAdaptation = DefaultColorAdaptation;
            FontAdaptation = DefaultFontAdaptation;
            MinFontSize = DefaultMinFontSize;
            MaxFontSize = DefaultMaxFontSize;
            SingleSize = DefaultSingleSize;
            SegmentationAfterBreakTags = DefaultSegmentationAfterBreakTags;
            BreakTagToExternal = DefaultBreakTagToExternal;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            // The group is looked up once by filterDefinitionId and reused for every option, so
            // all fourteen values come from the same group.
            ISettingsGroup configSettings = settingsBundle.GetSettingsGroup(filterDefinitionId);

            // Each call passes the option's key and its Default constant. The bool or string type
            // of that default fixes the value type the helper returns, which matches the property
            // being assigned.
            CommentProcessing = GetSettingFromSettingsGroup(configSettings, SettingCommentProcessing, DefaultCommentProcessing);
            HeaderFooterProcessing = GetSettingFromSettingsGroup(configSettings, SettingHeaderFooterProcessing, DefaultHeaderFooterProcessing);
            HiddenContentProcessing = GetSettingFromSettingsGroup(configSettings, SettingHiddenContentProcessing, DefaultHiddenContentProcessing);
            AlternativeTextForGraphics = GetSettingFromSettingsGroup(configSettings, SettingAlternativeTextForGraphics, DefaultAlternativeTextForGraphics);
            DocumentPropertiesProcess = GetSettingFromSettingsGroup(configSettings, SettingDocumentPropertiesProcess, DefaultDocumentPropertiesProcess);
            FontMapping = GetSettingFromSettingsGroup(configSettings, SettingFontMapping, DefaultFontMapping);
            DisplayFormatting = GetSettingFromSettingsGroup(configSettings, SettingDisplayFormatting, DefaultDisplayFormatting);
            ColorAdaptation = GetSettingFromSettingsGroup(configSettings, SettingColorAdaptation, DefaultColorAdaptation);
            FontAdaptation = GetSettingFromSettingsGroup(configSettings, SettingFontAdaptation, DefaultFontAdaptation);
            MinFontSize = GetSettingFromSettingsGroup(configSettings, SettingMinFontSize, DefaultMinFontSize);
            MaxFontSize = GetSettingFromSettingsGroup(configSettings, SettingMaxFontSize, DefaultMaxFontSize);
            SingleSize = GetSettingFromSettingsGroup(configSettings, SettingSingleSize, DefaultSingleSize);
            SegmentationAfterBreakTags = GetSettingFromSettingsGroup(configSettings, SettingSegmentationAfterBreakTags, DefaultSegmentationAfterBreakTags);
            BreakTagToExternal = GetSettingFromSettingsGroup(configSettings, SettingBreakTagToExternal, DefaultBreakTagToExternal);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string filterDefinitionId)
        {
            // This fetches the same group that PopulateFromSettingsBundle reads. A save followed
            // by a populate with the same bundle and id therefore works on the same keys.
            ISettingsGroup configSettings = settingsBundle.GetSettingsGroup(filterDefinitionId);

            // Each call hands the helper the key, the current property value and the matching
            // Default constant. The order of the calls mirrors PopulateFromSettingsBundle.
            UpdateSettingInSettingsGroup(configSettings, SettingCommentProcessing, CommentProcessing, DefaultCommentProcessing);
            UpdateSettingInSettingsGroup(configSettings, SettingHeaderFooterProcessing, HeaderFooterProcessing, DefaultHeaderFooterProcessing);
            UpdateSettingInSettingsGroup(configSettings, SettingHiddenContentProcessing, HiddenContentProcessing, DefaultHiddenContentProcessing);
            UpdateSettingInSettingsGroup(configSettings, SettingAlternativeTextForGraphics, AlternativeTextForGraphics, DefaultAlternativeTextForGraphics);
            UpdateSettingInSettingsGroup(configSettings, SettingDocumentPropertiesProcess, DocumentPropertiesProcess, DefaultDocumentPropertiesProcess);
            UpdateSettingInSettingsGroup(configSettings, SettingFontMapping, FontMapping, DefaultFontMapping);
            UpdateSettingInSettingsGroup(configSettings, SettingDisplayFormatting, DisplayFormatting, DefaultDisplayFormatting);
            UpdateSettingInSettingsGroup(configSettings, SettingColorAdaptation, ColorAdaptation, DefaultColorAdaptation);
            UpdateSettingInSettingsGroup(configSettings, SettingFontAdaptation, FontAdaptation, DefaultFontAdaptation);
            UpdateSettingInSettingsGroup(configSettings, SettingMinFontSize, MinFontSize, DefaultMinFontSize);
            UpdateSettingInSettingsGroup(configSettings, SettingMaxFontSize, MaxFontSize, DefaultMaxFontSize);
            UpdateSettingInSettingsGroup(configSettings, SettingSingleSize, SingleSize, DefaultSingleSize);
            UpdateSettingInSettingsGroup(configSettings, SettingSegmentationAfterBreakTags, SegmentationAfterBreakTags, DefaultSegmentationAfterBreakTags);
            UpdateSettingInSettingsGroup(configSettings, SettingBreakTagToExternal, BreakTagToExternal, DefaultBreakTagToExternal);

        }
    }
}
