/*
 * Builds the parts of the ResX file type on top of the shared XML builder, in the same shape as
 * the ITS builder: the ResX sniffer with its verifier, the ResX parser, the base verifiers plus
 * the ResX verifier, and file type information for .resx files. It also supplies defaults and
 * converters for eleven settings types. Where the ITS builder uses its own sniffer, parser and
 * verification settings, this one uses ResX ones; the writer, entity, namespace, whitespace,
 * preview and quick insert settings are the same in both.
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

namespace Garletor.FileTypeSupport.Native.Xml.ResX
{
    /// <summary>
    /// The ResX file type of the native XML filter: .NET resource files, whose string values are translated
    /// (<see cref="ResXParserSettings"/>).
    /// </summary>
    [FileTypeComponentBuilder(
            Name = "ResX_FilterComponentBuilderExtension_Name",
            Description = "ResX_FilterComponentBuilderExtension_Description",
            Id = "ResX_FilterComponentBuilderExtension_Id"
    )]
    public class ResXFilterComponentBuilder : AbstractXmlFilterComponentBuilder
    {
        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Each call returns a new sniffer with its own ResX verifier attached.
            return new ResXFileSniffer { FileSnifferVerifier = new ResXFileSnifferVerifier() };
        }

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Fills a fresh information object on each call; the wildcard *.resx and the extension
            // resx, without the dot, describe the same files.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("XML: RESX v 1.2.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(Properties.Resources.ResX_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(Properties.Resources.ResX_FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Properties.Resources.ResX_FileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(Properties.Resources.ResX_Description);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            fileTypeInformation.FileDialogWildcardExpression = "*.resx";
            fileTypeInformation.DefaultFileExtension = "resx";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.Xml_1_2/Garletor.FileTypeSupport.Native.Xml.FilterDefinition.ico");
            // Three pages are ResX-specific, for detection, parser rules and verification; the
            // rest are the shared Xml_ pages, shown in the order listed.
            fileTypeInformation.WinFormSettingsPageIds = new[]
            {
                "Resx_FileSnifferSettings",
                "Resx_ParserRulesSettings",
                "Xml_WriterSettings",
                "Xml_ParserNamespaceSettings",
                "Xml_WhitespaceSettings",
                "Xml_PreviewSettings",
                "Resx_VerifierSettings",
                "Xml_QuickTagsSettings"
            };
            return fileTypeInformation;
        }

        protected override XmlParser GetParser()
        {
            // Overrides the base builder's parser hook with a new ResXParser on each call.
            return new ResXParser();
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // The ResX verifier is appended after whatever the base collection already holds.
            var verifierCollection = base.BuildVerifierCollection(name);
            verifierCollection.NativeVerifiers.Add(new ResXVerifier());
            return verifierCollection;
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Writes each settings type's defaults under the given configuration id;
            // ResXParserSettings takes the place the generic XmlParserSettings has in the ITS
            // builder.
            foreach (FileTypeSettingsBase settings in new FileTypeSettingsBase[]
            {
                new ResXFileSnifferSettings(),
                new ResXParserSettings(),
                new XmlWriterSettings(),
                new EntitySettings(),
                new DefaultReaderXmlEntitySettings(),
                new DefaultWriterXmlEntitySettings(),
                new XmlParserNamespaceSettings(),
                new WhitespaceProcessorSettings(),
                new PreviewSettings(),
                new ResXVerificationSettings(),
                new QuickInsertsSettings()
            })
            {
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // The same eleven types, in the same order as the defaults array above; a type added
            // there needs its converter here.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<ResXFileSnifferSettings>,
                SettingsFormatConverter.ConvertSettings<ResXParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<EntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultReaderXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultWriterXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<WhitespaceProcessorSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<ResXVerificationSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }
    }
}
