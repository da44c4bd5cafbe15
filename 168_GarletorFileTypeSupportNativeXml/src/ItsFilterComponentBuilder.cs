/*
 * Builds the parts of the ITS 1.0 XML file type on top of the shared XML builder: the ITS sniffer
 * with its verifier, the ITS parser, the base verifiers plus the ITS verifier, and the file type
 * information with its settings pages. It also supplies defaults and converters for eleven
 * settings types. The array in PopulateDefaultSettingsBundle and the converter list in
 * BuildFileTypeSettingsConverter name the same types in the same order, so a settings type added
 * to one belongs in the other too.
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
    /// The W3C ITS 1.0 file type of the native XML filter: documents in the ITS namespace, whose global rules and
    /// local translate markup say what is translated (<see cref="ItsXmlParser"/>, with <see cref="ItsFileImporter"/>);
    /// the rules of the settings come on top.
    /// </summary>
    [FileTypeComponentBuilder(
            Name = "ITS_FilterComponentBuilderExtension_Name",
            Description = "ITS_FilterComponentBuilderExtension_Description",
            Id = "ITS_FilterComponentBuilderExtension_Id"
    )]
    public class ItsFilterComponentBuilder : AbstractXmlFilterComponentBuilder
    {
        public override INativeFileSniffer BuildFileSniffer(string name)
        {
            // Each call returns a new sniffer with its own ITS verifier attached.
            return new ItsFileSniffer { FileSnifferVerifier = new ItsFileSnifferVerifier() };
        }

        public override IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Starts from the framework's blank information object; each call builds a new one and
            // fills its id, names, description, wildcard, extension and icon.
            IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("XML: ITS 1.0 v 1.2.0.0");
            fileTypeInformation.FileTypeName = new LocalizableString(Properties.Resources.ITS_1_0_XML_FileTypeName);
            fileTypeInformation.FileTypeDocumentName = new LocalizableString(Properties.Resources.ITS_1_0_XML_FileTypeNameSingular);
            fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Properties.Resources.ITS_1_0_XML_FileTypeNamePlural);
            fileTypeInformation.Description = new LocalizableString(Properties.Resources.ITS_1_0_XML_FileTypeDescription);
            fileTypeInformation.FileTypeFrameworkVersion = new Version(2, 3, 0, 0);
            // The wildcard and the default extension describe the same files: *.xml for the
            // dialog, and xml without the dot for the extension.
            fileTypeInformation.FileDialogWildcardExpression = "*.xml";
            fileTypeInformation.DefaultFileExtension = "xml";
            fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Native.Xml_1_2/Garletor.FileTypeSupport.Native.Xml.FilterDefinition.ico");
            // The settings pages the configuration shows, in this order; the ITS-specific pages
            // for detection and verification sit among the shared Xml_ pages.
            fileTypeInformation.WinFormSettingsPageIds = new[]
            {
                "Its_AutoFileSnifferSettings",
                "Xml_ParserRulesSettings",
                "Xml_WriterSettings",
                "Xml_ParserNamespaceSettings",
                "Xml_WhitespaceSettings",
                "Xml_PreviewSettings",
                "Its_VerifierSettings",
                "Xml_QuickTagsSettings"
            };
            return fileTypeInformation;
        }

        protected override XmlParser GetParser()
        {
            // Overrides the base builder's parser hook with the ITS parser, a new instance on each
            // call.
            return new ItsXmlParser();
        }

        public override IVerifierCollection BuildVerifierCollection(string name)
        {
            // Keeps every verifier the base collection already holds and appends the ITS verifier
            // after them.
            var verifierCollection = base.BuildVerifierCollection(name);
            verifierCollection.NativeVerifiers.Add(new ItsVerifier());
            return verifierCollection;
        }

        public override void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Each settings object writes its defaults under the given configuration id; a type
            // left out of this array has nothing written by this method.
            foreach (FileTypeSettingsBase settings in new FileTypeSettingsBase[]
            {
                new ITSFileSnifferSettings(),
                new XmlParserSettings(),
                new XmlWriterSettings(),
                new EntitySettings(),
                new DefaultReaderXmlEntitySettings(),
                new DefaultWriterXmlEntitySettings(),
                new XmlParserNamespaceSettings(),
                new WhitespaceProcessorSettings(),
                new PreviewSettings(),
                new ITSVerificationSettings(),
                new QuickInsertsSettings()
            })
            {
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }

        public override IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
        {
            // One converter per settings type, matching the defaults array above type for type and
            // in the same order.
            return new GenericFileTypeSettingsConverter(
                SettingsFormatConverter.ConvertSettings<ITSFileSnifferSettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserSettings>,
                SettingsFormatConverter.ConvertSettings<XmlWriterSettings>,
                SettingsFormatConverter.ConvertSettings<EntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultReaderXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<DefaultWriterXmlEntitySettings>,
                SettingsFormatConverter.ConvertSettings<XmlParserNamespaceSettings>,
                SettingsFormatConverter.ConvertSettings<WhitespaceProcessorSettings>,
                SettingsFormatConverter.ConvertSettings<PreviewSettings>,
                SettingsFormatConverter.ConvertSettings<ITSVerificationSettings>,
                SettingsFormatConverter.ConvertSettings<QuickInsertsSettings>);
        }
    }
}
