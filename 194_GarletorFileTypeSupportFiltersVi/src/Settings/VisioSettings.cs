/*
 * Each of the seven settings has a key constant, a default constant and a property. Read, Save,
 * ResetToDefaults, Clone and Equals each handle all seven in the same order. A new setting has to
 * be added to every one of them, or it will be lost on saving, cloning or comparing.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Visio.Settings
{
    /// <summary>
    /// The Visio settings: which parts of a drawing besides its shape text are translated (document properties,
    /// headers and footers, hyperlinks, alternative texts, comments) and whether the text of hidden pages and shapes
    /// and of shapes locked against text editing is translated too.
    /// </summary>
    public sealed class VisioSettings : AbstractSettingsClass
    {
        /// <summary>
        /// Read and Save pass these keys for their settings. Each setting must use the same key in
        /// both, so a saved value is read back into the same property.
        /// </summary>
        public const string SettingExtractDocumentProperties = "ExtractDocumentProperties";
        public const string SettingExtractHeadersAndFooters = "ExtractHeadersAndFooters";
        public const string SettingExtractHyperlinks = "ExtractHyperlinks";
        public const string SettingExtractAlternativeText = "ExtractAlternativeText";
        public const string SettingExtractComments = "ExtractComments";
        public const string SettingProcessHiddenContent = "ProcessHiddenContent";
        public const string SettingProcessLockedShapeContent = "ProcessLockedShapeContent";

        /// <summary>
        /// These defaults are used by the constructor (through ResetToDefaults), by Read as
        /// fallbacks and by Save. All extraction options start on, and hidden or locked content
        /// starts off.
        /// </summary>
        public const bool DefaultExtractDocumentProperties = true;
        public const bool DefaultExtractHeadersAndFooters = true;
        public const bool DefaultExtractHyperlinks = true;
        public const bool DefaultExtractAlternativeText = true;
        public const bool DefaultExtractComments = true;
        public const bool DefaultProcessHiddenContent = false;
        public const bool DefaultProcessLockedShapeContent = false;

        /// <summary>
        /// This is a fixed name, the same for every instance.
        /// </summary>
        public override string SettingName => "VisioSettings";

        public bool ExtractDocumentProperties { get; set; }

        public bool ExtractHeadersAndFooters { get; set; }

        public bool ExtractHyperlinks { get; set; }

        public bool ExtractAlternativeText { get; set; }

        /// <summary>
        /// True: the comments of the drawing are translated; false: they are shown with the text they are about.
        /// </summary>
        public bool ExtractComments { get; set; }

        /// <summary>
        /// When false, the text of hidden pages and shapes is left out by default.
        /// </summary>
        public bool ProcessHiddenContent { get; set; }

        /// <summary>
        /// When false, the text of shapes locked against text editing is left out by default.
        /// </summary>
        public bool ProcessLockedShapeContent { get; set; }

        /// <summary>
        /// A fresh instance holds the defaults before any Read. The default settings bundle and the
        /// writer both start from this state.
        /// </summary>
        public VisioSettings()
        {
            ResetToDefaults();
        }

        public override void Read(IValueGetter valueGetter)
        {
            // Each setting gets its own default as the fallback for GetValue, and all seven are
            // read in the same order Save writes them.
            ExtractDocumentProperties = valueGetter.GetValue(SettingExtractDocumentProperties, DefaultExtractDocumentProperties);
            ExtractHeadersAndFooters = valueGetter.GetValue(SettingExtractHeadersAndFooters, DefaultExtractHeadersAndFooters);
            ExtractHyperlinks = valueGetter.GetValue(SettingExtractHyperlinks, DefaultExtractHyperlinks);
            ExtractAlternativeText = valueGetter.GetValue(SettingExtractAlternativeText, DefaultExtractAlternativeText);
            ExtractComments = valueGetter.GetValue(SettingExtractComments, DefaultExtractComments);
            ProcessHiddenContent = valueGetter.GetValue(SettingProcessHiddenContent, DefaultProcessHiddenContent);
            ProcessLockedShapeContent = valueGetter.GetValue(SettingProcessLockedShapeContent, DefaultProcessLockedShapeContent);
        }

        public override void Save(IValueProcessor valueProcessor)
        {
            // Each value goes out with the same key and default that Read uses for it, so a saved
            // value reads back into the same property.
            valueProcessor.Process(SettingExtractDocumentProperties, ExtractDocumentProperties, DefaultExtractDocumentProperties);
            valueProcessor.Process(SettingExtractHeadersAndFooters, ExtractHeadersAndFooters, DefaultExtractHeadersAndFooters);
            valueProcessor.Process(SettingExtractHyperlinks, ExtractHyperlinks, DefaultExtractHyperlinks);
            valueProcessor.Process(SettingExtractAlternativeText, ExtractAlternativeText, DefaultExtractAlternativeText);
            valueProcessor.Process(SettingExtractComments, ExtractComments, DefaultExtractComments);
            valueProcessor.Process(SettingProcessHiddenContent, ProcessHiddenContent, DefaultProcessHiddenContent);
            valueProcessor.Process(SettingProcessLockedShapeContent, ProcessLockedShapeContent, DefaultProcessLockedShapeContent);
        }

        public override void ResetToDefaults()
        {
            // These are the same values the constants give, so Reset and a new instance agree.
            ExtractDocumentProperties = DefaultExtractDocumentProperties;
            ExtractHeadersAndFooters = DefaultExtractHeadersAndFooters;
            ExtractHyperlinks = DefaultExtractHyperlinks;
            ExtractAlternativeText = DefaultExtractAlternativeText;
            ExtractComments = DefaultExtractComments;
            ProcessHiddenContent = DefaultProcessHiddenContent;
            ProcessLockedShapeContent = DefaultProcessLockedShapeContent;
        }

        public override object Clone()
        {
            // The object initializer runs after the constructor has reset everything to defaults.
            // A property missing from this list would silently come back as its default in the
            // copy.
            return new VisioSettings
            {
                ExtractDocumentProperties = ExtractDocumentProperties,
                ExtractHeadersAndFooters = ExtractHeadersAndFooters,
                ExtractHyperlinks = ExtractHyperlinks,
                ExtractAlternativeText = ExtractAlternativeText,
                ExtractComments = ExtractComments,
                ProcessHiddenContent = ProcessHiddenContent,
                ProcessLockedShapeContent = ProcessLockedShapeContent
            };
        }

        public override bool Equals(ISettingsClass other)
        {
            // The result is false for null or for any other settings type; otherwise all seven
            // values must match.
            return other is VisioSettings settings &&
                   ExtractDocumentProperties == settings.ExtractDocumentProperties &&
                   ExtractHeadersAndFooters == settings.ExtractHeadersAndFooters &&
                   ExtractHyperlinks == settings.ExtractHyperlinks &&
                   ExtractAlternativeText == settings.ExtractAlternativeText &&
                   ExtractComments == settings.ExtractComments &&
                   ProcessHiddenContent == settings.ProcessHiddenContent &&
                   ProcessLockedShapeContent == settings.ProcessLockedShapeContent;
        }
    }
}
