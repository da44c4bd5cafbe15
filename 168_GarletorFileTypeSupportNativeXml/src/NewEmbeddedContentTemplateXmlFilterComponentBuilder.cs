/*
 * Extends the XML template into a second template for embedded content by overriding its hooks. A
 * different definition id and two more settings pages are picked up by the inherited
 * BuildFileTypeInformation. Two more default settings types, with their converters, are picked up
 * by the inherited populate and converter methods. Regular expression processors are added to the
 * extractor and the generator that the base builds.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml
{
    /// <summary>
    /// The template of the XML file types made with the new file type wizard whose text holds embedded content: the
    /// XML template with the embedded content settings (the regular expression processors and the sub-content rule of
    /// <see cref="XmlSubContentSettings"/>) and their page.
    /// </summary>
    [FileTypeComponentBuilder(
            Name = "NewEmbeddedContentTemplateXML_FilterComponentBuilderExtension_Name",
            Description = "NewEmbeddedContentTemplateXML_FilterComponentBuilderExtension_Description",
            Id = "NewEmbeddedContentTemplateXML_FilterComponentBuilderExtension_Id",
            IsTemplate = true
    )]
    public class NewEmbeddedContentTemplateXmlFilterComponentBuilder : TemplateXmlFilterComponentBuilder
    {
        protected override string TemplateFileTypeDefinitionId => "XML Embedded Content v 1.2.0.0";

        /// <summary>
        /// Appends to the template's page list rather than replacing it, so pages added to the base
        /// template reach this one too.
        /// </summary>
        protected override string[] SettingsPageIds => base.SettingsPageIds.Concat(new[] { "Xml_SubContentSettings", "LegacyEmbeddedContentProcessor_Settings" }).ToArray();

        public override IFileExtractor BuildFileExtractor(string name)
        {
            var fileExtractor = base.BuildFileExtractor(name);
            // The extraction processor here and the generation processor below come as a pair, one
            // on each side.
            fileExtractor.NativeExtractor.AddProcessor(new RegexEmbeddedNativeProcessor());
            return fileExtractor;
        }

        public override IFileGenerator BuildFileGenerator(string name)
        {
            var fileGenerator = base.BuildFileGenerator(name);
            fileGenerator.NativeGenerator.AddProcessor(new RegexEmbeddedNativeGenerationProcessor());
            return fileGenerator;
        }

        protected override FileTypeSettingsBase[] DefaultSettings()
        {
            // The two added settings types go at the end, and SettingsConverters adds their
            // converters at the end in the same order.
            return base.DefaultSettings().Concat(new FileTypeSettingsBase[] { new XmlSubContentSettings(), new EmbeddedContentRegexSettings() }).ToArray();
        }

        protected override SettingsBundleConverterMethod[] SettingsConverters()
        {
            return base.SettingsConverters().Concat(new SettingsBundleConverterMethod[]
            {
                SettingsFormatConverter.ConvertSettings<XmlSubContentSettings>,
                SettingsFormatConverter.ConvertSettings<EmbeddedContentRegexSettings>
            }).ToArray();
        }
    }
}
