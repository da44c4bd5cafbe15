/*
 * Defines the DocBook option pages for the XML file type, each registered by a
 * FileTypeSettingsPage attribute that gives an Id, resource-key names and, for most pages, a help
 * topic. Six pages override CreateAndInitializeSettings to build the matching DocBook settings
 * object and fill it from the settings bundle for the current file type configuration. If the
 * bundle or the id is missing, the object is returned as constructed. Two pages add no code and
 * rely on the generic base to pair a control with a settings type, and EmptySettings fills the
 * settings contract while storing nothing.
 */
namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    using System;
    using Garletor.FileTypeSupport.Framework.Core.Settings;
    using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
    using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

    /// <summary>
    /// Event data carrying the name of an element whose selection changed; the name is set once in
    /// the constructor and can only be read afterwards.
    /// </summary>
    public class ElementSelectionChangedEventArgs : EventArgs
    {
        private readonly string _elementName;

        public ElementSelectionChangedEventArgs(string elementName)
        {
            _elementName = elementName;
        }

        public string ElementName
        {
            get { return _elementName; }
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_EntitySettings", Name = "XmlEntitySettings_Name", Description = "XmlEntitySettings_Description", HelpTopic = "Entity_conversion_entity_sets")]
    public class DocBookEntitiesOptionsPage : EntitiesOptionsPage
    {
        /// <summary>
        /// Populates only when both SettingsBundle and FileTypeConfigurationId are non-null.
        /// Otherwise the page gets a DocBookEntitySettings in whatever state its constructor leaves
        /// it, so calling this before the bundle is assigned does not throw.
        /// </summary>
        protected override Garletor.FileTypeSupport.Filters.Common.Settings.EntitySettings CreateAndInitializeSettings()
        {
            var result = new DocBookEntitySettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_QuickInsertsSettings", Name = "QuickTagsSettings_Name", Description = "QuickTagsSettings_Description", HelpTopic = "QuickInsert")]
    public sealed class DocBookQuickInsertsOptionsPage : XmlQuickTagsSettingsPage
    {
        /// <summary>
        /// Assigns the base page's _parserSettings field in the constructor, so a
        /// DocBookParserSettings instance is in place from the moment the page exists.
        /// </summary>
        public DocBookQuickInsertsOptionsPage()
        {
            _parserSettings = new DocBookParserSettings();
        }

        /// <summary>
        /// Returns DocBookQuickInsertsSettings as the QuickInsertsSettings the base page expects,
        /// using the same bundle-and-id guard as the other pages.
        /// </summary>
        protected override QuickInsertsSettings CreateAndInitializeSettings()
        {
            var result = new DocBookQuickInsertsSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_FileSnifferSettings", Name = "XmlFileSnifferSettings_Name", Description = "XmlFileSnifferSettings_Description", HelpTopic = "XML_File_Detection")]
    public class DocBookFileSnifferOptionsPage : FileSnifferOptionsPage
    {
        /// <summary>
        /// Supplies DocBookFileSnifferSettings where the base sniffer page expects
        /// XmlFileSnifferSettings. The null guard works the same way as on the entity page.
        /// </summary>
        protected override XmlFileSnifferSettings CreateAndInitializeSettings()
        {
            var result = new DocBookFileSnifferSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_ParserRulesSettings", Name = "ParserRulesSettings_Name", Description = "ParserRulesSettings_Description", HelpTopic = "Generic_XML_Parser_Rules_Settings")]
    public class DocBookParserRulesOptionsPage : XmlParserRulesOptionsPage
    {
        /// <summary>
        /// Supplies DocBookParserSettings as the XmlParserSettings for the parser rules page,
        /// populated only when a bundle and configuration id are both set.
        /// </summary>
        protected override XmlParserSettings CreateAndInitializeSettings()
        {
            var result = new DocBookParserSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_VerifierSettings", Name = "XmlVerifierSettings_Name", Description = "XmlVerifierSettings_Description", HelpTopic = "XML_validation")]
    public class DocBookVerifierOptionsPage : VerifierOptionsPage
    {
        /// <summary>
        /// Supplies DocBookVerificationSettings for the verifier page, populated from the bundle
        /// under the same guard.
        /// </summary>
        protected override VerificationSettings CreateAndInitializeSettings()
        {
            var result = new DocBookVerificationSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    [FileTypeSettingsPage(Id = "DocBook_WhitespaceSettings", Name = "XmlWhitespaceSettings_Name", Description = "XmlWhitespaceSettings_Description", HelpTopic = "XML_Whitespace_handling")]
    public class DocBookWhitespaceOptionsPage : WhitespaceOptionsPage
    {
        /// <summary>
        /// Supplies DocBookWhitespaceProcessorSettings for the whitespace page, populated from the
        /// bundle under the same guard.
        /// </summary>
        protected override WhitespaceProcessorSettings CreateAndInitializeSettings()
        {
            var result = new DocBookWhitespaceProcessorSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                result.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return result;
        }
    }

    /// <summary>
    /// Has no body: the generic base pairs XmlAutoGeneratedEmbeddedContentOptionsControl with
    /// XmlSubContentSettings. Unlike the DocBook pages, its attribute names no help topic.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xml_AutoEmbeddedContentSettings", Name = "XmlSubContentSettings_Name", Description = "XmlSubContentSettings_Description")]
    public class XmlAutoGeneratedEmbeddedContentOptionsPage : AbstractFileTypeSettingsPage<XmlAutoGeneratedEmbeddedContentOptionsControl, XmlSubContentSettings>
    {
    }

    /// <summary>
    /// Has no body: ITSAutoGeneratedFileSnifferOptionsControl is paired with ITSFileSnifferSettings
    /// through the generic base.
    /// </summary>
    [FileTypeSettingsPage(Id = "Its_AutoFileSnifferSettings", Name = "XmlFileSnifferSettings_Name", Description = "XmlFileSnifferSettings_Description", HelpTopic = "Detection_XML_W3CITS")]
    public class ITSAutoGeneratedFileSnifferOptionsPage : AbstractFileTypeSettingsPage<ITSAutoGeneratedFileSnifferOptionsControl, ITSFileSnifferSettings>
    {
    }

    /// <summary>
    /// A settings type whose populate, reset and save overrides all do nothing. Nothing is read
    /// from or written to the bundle, so an instance keeps no configuration.
    /// </summary>
    public class EmptySettings : FileTypeSettingsBase
    {
        public override void PopulateFromSettingsBundle(Garletor.Core.Settings.ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            
        }

        public override void ResetToDefaults()
        {
            
        }

        public override void SaveToSettingsBundle(Garletor.Core.Settings.ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            
        }
    }
}
