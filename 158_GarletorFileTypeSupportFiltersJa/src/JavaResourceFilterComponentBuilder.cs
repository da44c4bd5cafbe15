/*
 * Registers the .properties file type with the host framework. It describes the type, builds the
 * sniffer, the extractor that turns a file into translatable content and the generator that writes
 * it back, and supplies a preview set and default settings. Extraction runs JavaResourceParser
 * through a native extractor, followed by an embedded-content processor. Generation runs
 * JavaResourceWriter through a native generator. FileTypeManager must be set before the Build
 * methods run, since most of them dereference it. Components the type does not offer come back as
 * null.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// The Java resources file type (.properties): its sniffer, parser, writer and the settings its pages
    /// (JavaResource.WinUI) edit.
    /// </summary>
    [FileTypeComponentBuilder(Id = "JavaResource_FilterComponentBuilderExtension_Id",
        Name = "JavaResource_FilterComponentBuilderExtension_Name",
        Description = "JavaResource_FilterComponentBuilderExtension_Description")]
    public class JavaResourceFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider
    {
        /// <summary>
        /// The file type definition's id, kept in projects; the preview component names it as well.
        /// </summary>
        public const string FileTypeDefinitionIdValue = "Java Resources v 2.0.0.0";

        /// <summary>
        /// Dereferenced by the information, extractor, generator, quick-tags, verifier and
        /// preview-set builders, so it must be set before any of them is called.
        /// </summary>
        public IFileTypeManager FileTypeManager { get; set; }

        public IFileTypeDefinition FileTypeDefinition { get; set; }

        public virtual IFileTypeInformation BuildFileTypeInformation(string name)
        {
            // Starts from the manager's empty information object and fills in the id above, the
            // localized names and description, the framework version the type targets, the
            // *.properties dialog pattern, the default extension and the icon, which is located by
            // an assembly resource path.
            IFileTypeInformation information = FileTypeManager.BuildFileTypeInformation();
            information.FileTypeDefinitionId = new FileTypeDefinitionId(FileTypeDefinitionIdValue);
            information.FileTypeName = new LocalizableString(StringResources.FileTypeName);
            information.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
            information.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
            information.Description = new LocalizableString(StringResources.FileTypeDescription);
            information.FileTypeFrameworkVersion = new Version("2.3.0.0");
            information.FileDialogWildcardExpression = "*.properties";
            information.DefaultFileExtension = "properties";
            information.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.JavaResource/Garletor.FileTypeSupport.Filters.JavaResource.FilterDefinition.ico");
            // Ids of the settings pages offered for this type, in this order.
            information.WinFormSettingsPageIds = new[]
            {
                "JavaResourceFilter_CommonSettings",
                "JavaResourceFilter_CommentsAndDelimitersSettings",
                "JavaResourceFilter_CustomEmbeddedContentSettings"
            };
            return information;
        }

        public virtual INativeFileSniffer BuildFileSniffer(string name)
        {
            // A new sniffer per call; the sniffer class holds no fields, so nothing carries over
            // between files.
            return new JavaResourceSniffer();
        }

        public virtual IFileExtractor BuildFileExtractor(string name)
        {
            // The parser is wrapped twice: first as a native extractor, then as a file extractor
            // that is also handed this builder.
            IFileExtractor extractor = FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new JavaResourceParser()), this);
            // Runs on the parsed values, so placeholders and markup the rules match become tags.
            extractor.AddBilingualProcessor(new EmbeddedContentProcessor());
            return extractor;
        }

        public virtual IFileGenerator BuildFileGenerator(string name)
        {
            // Mirrors the extractor: the writer is wrapped as a native generator, then as a file
            // generator, with no processors added.
            return FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new JavaResourceWriter()));
        }

        public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
        {
            // Framework defaults, with nothing specific to this type; the same holds for the
            // verifier collection below.
            return FileTypeManager.BuildQuickTagsFactory();
        }

        public virtual IVerifierCollection BuildVerifierCollection(string name)
        {
            return FileTypeManager.BuildVerifierCollection();
        }

        public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
        {
            IPreviewSetsFactory factory = FileTypeManager.BuildPreviewSetsFactory();
            // A single preview set whose source and target use the same application preview type.
            // When the factory yields no such type, both sides stay null.
            IPreviewSet previewSet = factory.CreatePreviewSet();
            previewSet.Id = new PreviewSetId("ExternalPreview");
            previewSet.Name = new LocalizableString(StringResources.ExternalPreview_Name);
            var previewType = factory.CreatePreviewType<IApplicationPreviewType>();
            if (previewType != null)
            {
                previewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
            }

            previewSet.Source = previewType;
            previewSet.Target = previewType;
            // Added to the list that GetPreviewSets returns, so the factory handed back carries
            // the set.
            factory.GetPreviewSets(null).Add(previewSet);
            return factory;
        }

        /// <summary>
        /// Only the name "PreviewApplication_ExternalPreview" gets an application; any other name
        /// gets null.
        /// </summary>
        public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
        {
            // The file opens in the application the system has for .properties files.
            return name == "PreviewApplication_ExternalPreview" ? new GenericExteralPreviewApplication { ApplicationPath = string.Empty } : null;
        }

        /// <summary>
        /// This builder and the three after it return null: the type has no preview control,
        /// abstract generator, additional generators or bilingual generator.
        /// </summary>
        public virtual IAbstractPreviewControl BuildPreviewControl(string name)
        {
            return null;
        }

        public virtual IAbstractGenerator BuildAbstractGenerator(string name)
        {
            return null;
        }

        public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
        {
            return null;
        }

        public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
        {
            return null;
        }

        public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            // Writes the defaults of each settings class into the bundle under the configuration
            // id. The parser later reads CommonSettings and CommentsAndDelimitersSettings back
            // through PopulateFromSettingsBundle, and the writer reads CommonSettings.
            foreach (FileTypeSettingsBase settings in new FileTypeSettingsBase[]
                {
                    new CommonSettings(), new CommentsAndDelimitersSettings(), new EmbeddedContentProcessorSettings()
                })
            {
                settings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
            }
        }
    }
}
