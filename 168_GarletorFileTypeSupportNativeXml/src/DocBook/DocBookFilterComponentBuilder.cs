/*
 * Assembles the DocBook file type for the XML filter framework. It supplies a sniffer paired with
 * a DocBook sniffer verifier, the file type description, a DocBookParser through GetParser, and a
 * verifier collection extended with DocBookVerifier. It also writes the default settings and
 * builds a settings converter. PopulateDefaultSettingsBundle and BuildFileTypeSettingsConverter
 * name the same eleven settings classes in the same order, so adding or removing a settings class
 * means changing both lists. Members not overridden here come from
 * AbstractXmlFilterComponentBuilder.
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

namespace Garletor.FileTypeSupport.Native.Xml.DocBook
{
    /// <summary>
    /// The DocBook 4.5 file type of the native XML filter: books and articles, with the DocBook parser rules, entities,
    /// white space handling and quick inserts (<see cref="DocBookParserSettings"/>).
    /// </summary>
    [FileTypeComponentBuilder(
            Name = "DocBook_FilterComponentBuilderExtension_Name",
            Description = "DocBook_FilterComponentBuilderExtension_Description",
            Id = "DocBook_FilterComponentBuilderExtension_Id"
    )]
    public class DocBookFilterComponentBuilder : AbstractXmlFilterComponentBuilder
    {
        /// <summary>
        /// The name argument is not used; each call returns a new sniffer with its own
        /// DocBookFileSnifferVerifier.
        /// </summary>
        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            return new DocBookFileSniffer { FileSnifferVerifier = new DocBookFileSnifferVerifier() };
        }

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Starts from the framework's blank information object and fills in each field.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("DocBook 4.5 v 1.2.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(Properties.Resources.DocBook_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(Properties.Resources.DocBook_FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Properties.Resources.DocBook_FileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(Properties.Resources.DocBook_Description);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            fileTypeInformation.FileDialogWildcardExpression = "*.xml";
            fileTypeInformation.DefaultFileExtension = "xml";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.Xml_1_2/Garletor.FileTypeSupport.Native.Xml.FilterDefinition.ico");
            // There are nine page ids here against eleven settings classes in
            // PopulateDefaultSettingsBundle; DefaultReaderXmlEntitySettings and
            // DefaultWriterXmlEntitySettings have no page id of their own in this list. The ids
            // are plain strings, so a misspelt one is not caught when compiling.
            fileTypeInformation.WinFormSettingsPageIds = new[]
            {
                "DocBook_FileSnifferSettings",
                "DocBook_ParserRulesSettings",
                "Xml_WriterSettings",
                "DocBook_EntitySettings",
                "Xml_ParserNamespaceSettings",
                "DocBook_WhitespaceSettings",
                "Xml_PreviewSettings",
                "DocBook_VerifierSettings",
                "DocBook_QuickInsertsSettings"
            };
            return fileTypeInformation;
        }

        /// <summary>
        /// Returning DocBookParser makes the parser take its rules from DocBookParserSettings:
        /// programlisting and screen are not translated, and the listed inline elements stay within
        /// the text.
        /// </summary>
        protected override XmlParser GetParser()
        {
            return new DocBookParser();
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // Keeps whatever the base collection holds and appends DocBookVerifier. That verifier
            // uses DocBookVerificationSettings, which declare nothing beyond VerificationSettings.
            var verifierCollection = base.BuildVerifierCollection(name);
            verifierCollection.NativeVerifiers.Add(new DocBookVerifier());
            return verifierCollection;
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each class is freshly created and asked to save its defaults into the bundle under
            // fileTypeConfigurationId. DocBookEntitySettings, which switches on the default XML
            // entity set, sits beside the separate default reader and writer entity settings.
            foreach (FileTypeSettingsBase settings in new FileTypeSettingsBase[]
            {
                new DocBookFileSnifferSettings(),
                new DocBookParserSettings(),
                new XmlWriterSettings(),
                new DocBookEntitySettings(),
                new DefaultReaderXmlEntitySettings(),
                new DefaultWriterXmlEntitySettings(),
                new XmlParserNamespaceSettings(),
                new DocBookWhitespaceProcessorSettings(),
                new PreviewSettings(),
                new DocBookVerificationSettings(),
                new DocBookQuickInsertsSettings()
            })
            {
                // The bundle receives the defaults of a new instance, not values edited elsewhere.
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One converter delegate per settings class, matching the defaults list class for
            // class and in the same order.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<DocBookFileSnifferSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultReaderXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultWriterXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookWhitespaceProcessorSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookVerificationSettings>,
                SettingsFormatConverter.ConvertSettings<DocBookQuickInsertsSettings>);
        }
    }
}
