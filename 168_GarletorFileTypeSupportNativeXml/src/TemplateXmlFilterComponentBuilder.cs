/*
 * Builds the hidden XML template that wizard-made file types start from, and exposes its varying
 * parts as virtual members: the definition id, the settings pages, the default settings types and
 * their converters. BuildFileTypeInformation, PopulateDefaultSettingsBundle and
 * BuildFileTypeSettingsConverter read those members rather than fixed lists. A subclass such as
 * the embedded content template therefore changes what these methods produce by overriding a
 * member, not the methods themselves. The sniffer, the base builder's parser and the verifier
 * collection are shared by every subclass that does not override them.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// The template of the XML file types a user makes with the new file type wizard: detection, parser rules,
    /// entities and verification all come from the settings the wizard and the settings pages fill in.
    /// </summary>
    [FileTypeComponentBuilder(
            Name = "TemplateXML_FilterComponentBuilderExtension_Name",
            Description = "TemplateXML_FilterComponentBuilderExtension_Description",
            Id = "TemplateXML_FilterComponentBuilderExtension_Id",
            IsTemplate = true
    )]
    public class TemplateXmlFilterComponentBuilder : AbstractXmlFilterComponentBuilder
    {
        /// <summary>
        /// Public constant, and the value TemplateFileTypeDefinitionId returns unless a subclass
        /// overrides it.
        /// </summary>
        public const string FileTypeDefinitionId = "XML v 1.2.0.0";

        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // The generic XML sniffer, a new one with its own verifier on each call.
            return new XmlFileSniffer { FileSnifferVerifier = new XmlFileSnifferVerifier() };
        }

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            // Read through the virtual property, so a subclass's id lands here without overriding
            // this method.
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(TemplateFileTypeDefinitionId);
            fileTypeInformation.FileTypeName = new LocalizableString(Properties.Resources.XML_Template_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(Properties.Resources.XML_Template_FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Properties.Resources.XML_Template_FileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(Properties.Resources.XML_Template_FileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            fileTypeInformation.FileDialogWildcardExpression = "*.xml";
            fileTypeInformation.DefaultFileExtension = "xml";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.Xml_1_2/Garletor.FileTypeSupport.Native.Xml.FilterDefinition.ico");
            // Also virtual; each read of the property builds a new array, so subclasses that
            // append to it do not alter the base list.
            fileTypeInformation.WinFormSettingsPageIds = SettingsPageIds;
            // A template is the base of the file types made from it, not a file type of its own.
            fileTypeInformation.Hidden = true;
            return fileTypeInformation;
        }

        /// <summary>
        /// The id the file type definitions made from this template start from.
        /// </summary>
        protected virtual string TemplateFileTypeDefinitionId => FileTypeDefinitionId;

        /// <summary>
        /// The page list of the plain template, in display order. TemplateXml_EntitySettings and
        /// XmlTemplate_VerifierSettings are template-specific; the Xml_ writer, namespace,
        /// whitespace, preview and quick tags pages also appear in the ITS and ResX builders.
        /// </summary>
        protected virtual string[] SettingsPageIds => new[]
        {
            "Xml_FileSnifferSettings",
            "Xml_ParserRulesSettings",
            "Xml_WriterSettings",
            "TemplateXml_EntitySettings",
            "Xml_ParserNamespaceSettings",
            "Xml_WhitespaceSettings",
            "Xml_PreviewSettings",
            "XmlTemplate_VerifierSettings",
            "Xml_QuickTagsSettings"
        };

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            var verifierCollection = base.BuildVerifierCollection(name);
            // Appends the generic XmlVerifier after the base builder's verifiers.
            verifierCollection.NativeVerifiers.Add(new XmlVerifier());
            return verifierCollection;
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Goes through the virtual DefaultSettings, so settings types a subclass appends also
            // get their defaults written, in the order the array lists them.
            foreach (FileTypeSettingsBase settings in DefaultSettings())
            {
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        protected virtual FileTypeSettingsBase[] DefaultSettings()
        {
            // Eleven settings types. TemplateXmlEntitySettings and TemplateXmlVerificationSettings
            // take the places that EntitySettings and the format-specific verification settings
            // have in the ITS and ResX builders. Entries here must line up with
            // SettingsConverters.
            return new FileTypeSettingsBase[]
            {
                new XmlFileSnifferSettings(),
                new XmlParserSettings(),
                new XmlWriterSettings(),
                new TemplateXmlEntitySettings(),
                new DefaultReaderXmlEntitySettings(),
                new DefaultWriterXmlEntitySettings(),
                new XmlParserNamespaceSettings(),
                new WhitespaceProcessorSettings(),
                new PreviewSettings(),
                new TemplateXmlVerificationSettings(),
                new QuickInsertsSettings()
            };
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // Builds the converter from the virtual list, so converters a subclass appends are
            // included.
            return new GenericFileTypeSettingsConverter(SettingsConverters());
        }

        /// <summary>
        /// A converter for each settings type of <see cref="DefaultSettings"/>, in the same order.
        /// </summary>
        protected virtual SettingsBundleConverterMethod[] SettingsConverters()
        {
            // A new array on each call, which subclasses extend by concatenating rather than by
            // changing it in place.
            return new SettingsBundleConverterMethod[]
            {
                SettingsFormatConverter.ConvertSettings<XmlFileSnifferSettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<TemplateXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultReaderXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultWriterXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<WhitespaceProcessorSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<TemplateXmlVerificationSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>
            };
        }
    }
}
