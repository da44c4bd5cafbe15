/*
 * Connects the mxliff file type to the file type framework. It builds the sniffer, extractor,
 * generator, preview generators and controls, preview sets and components, quick tags, verifiers
 * and file type information. Each builder that needs services calls ContainerFactory for a new
 * Container, so components do not share one. FileTypeManager must be assigned before any method
 * that calls it, or those methods fail with a null reference.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Configuration;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.Annotation;
using Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Preview.PreviewComponents;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff
{
	[FileTypeComponentBuilder(
		Id = @"MXliff_FilterComponentBuilderExtension_Id",
		Name = @"MXliff_FilterComponentBuilderExtension_Name",
		Description = @"MXliff_FilterComponentBuilderExtension_Description")]
	public class MXliffComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IFileTypePreviewComponentsAware
	{
        /// <summary>
        /// Each call configures a new MXliffRegistry. The sniffer, extractor, generator and each
        /// preview writer therefore each get a separate Container.
        /// </summary>
        internal Func<Container> ContainerFactory { get; set; } = () => new MXliffRegistry().Configure();

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		#region IFileTypeComponentBuilder Members

		/// <summary>
		/// The name picks one of four preview generators. An unknown name returns null.
		/// </summary>
		public virtual IAbstractGenerator BuildAbstractGenerator(string name)
		{
			IFileGenerator generator = null;

			switch (name)
			{
			// The internal preview and alternative preview generators also get
			// MXliffBilingualSegmentAnnotator. The Bcm variants below do not.
			case "Generator_InternalPreview":
				var rawPreview = new MXliffPreviewWriter(ContainerFactory());
				generator = FileTypeManager.BuildFileGenerator(rawPreview);
				generator.AddBilingualProcessor(new MXliffBilingualSegmentAnnotator());
				break;
			case "Generator_AlternativePreview":
				var altPreview = new AltTranslationPreviewWriter(ContainerFactory());
				generator = FileTypeManager.BuildFileGenerator(altPreview);
				generator.AddBilingualProcessor(new MXliffBilingualSegmentAnnotator());
				break;
			case "Generator_BcmPreview":
					var bcmPreview = new MXliffPreviewWriter(ContainerFactory());
				generator = FileTypeManager.BuildFileGenerator(bcmPreview);
				break;
			case "Generator_BcmAlternativeTranslationsPreview":
				var bcmAltTrasPreview = new AltTranslationPreviewWriter(ContainerFactory());
				generator = FileTypeManager.BuildFileGenerator(bcmAltTrasPreview);
				break;
			}

			// The null-conditional skips unknown names. Every generator that was built gets
			// EmojiWriterProcessor after any annotator.
			generator?.AddBilingualProcessor(new EmojiWriterProcessor());
			return generator;
		}

		public virtual IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
		{
			return null;
		}

		public virtual IBilingualDocumentGenerator BuildBilingualGenerator(string name)
		{
			return null;
		}

		public IFileTypeInformation BuildFileTypeInformation(string name)
		{
			IFileTypeInformation fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId("Memsource Xliff v 1.0.0.0");
			fileTypeInformation.FileTypeName = new LocalizableString(Xliff.MXliff.Resources.StringResources.FileTypeName);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(Xliff.MXliff.Resources.StringResources.FileTypeNameSingular);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(Xliff.MXliff.Resources.StringResources.FileTypeNamePlural);
			fileTypeInformation.FileDialogWildcardExpression = "*.mxliff";
			fileTypeInformation.DefaultFileExtension = "mxliff";
			fileTypeInformation.Description = new LocalizableString(Xliff.MXliff.Resources.StringResources.FilterDescription);
			fileTypeInformation.FileTypeFrameworkVersion = new Version("1.0.0.0");
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Xliff.MXliff/Garletor.FileTypeSupport.Filters.Xliff.MXliff.Resources.FilterDefinition.ico");
			return fileTypeInformation;
		}

		public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			return null;
		}

		public virtual IAbstractPreviewControl BuildPreviewControl(string name)
		{
			// Only the exact name "PreviewControl_InternalPreview" yields a WebView2 controller.
			// Every other name returns null.
			return name == @"PreviewControl_InternalPreview" ? new WebView2InternalPreviewController() : null;
		}

		public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			IQuickTagsFactory factory = FileTypeManager.BuildQuickTagsFactory();
			// The standard quick tag set is installed on the collection returned for a null
			// argument.
			factory.GetQuickTags(null).SetStandardQuickTags(QuickTagsBuilder.BuildStandardQuickTags());
			return factory;
		}

		public INativeFileSniffer BuildFileSniffer(string name)
		{
			// The container here only supplies the IOutputAdapter. FileService is created
			// directly.
			var container = ContainerFactory();
			var outputAdapter = container.Resolve<IOutputAdapter>();

			return new MxliffSniffer(new FileService(), outputAdapter);
		}

		public IFileExtractor BuildFileExtractor(string name)
		{
			var container = ContainerFactory();
			// The parser and its message bus configuration receive the same container instance, so
			// they resolve from one set of registrations.
			var parser = new MXliffParser(container, new MXliffParserMessageBusConfiguration(container));
			var fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);
			fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());

			return fileExtractor;
		}

		public virtual IFileGenerator BuildFileGenerator(string name)
		{
			var container = ContainerFactory();
			// As in BuildFileExtractor, the writer and its configuration share one new container.
			var writerConfiguration = new MXliffWriterMessageBussConfiguration(container);
			var writer = new MXliffWriter(container, writerConfiguration);
			var fileGenerator = FileTypeManager.BuildFileGenerator(writer);
			fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());

			return fileGenerator;
		}

		public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			IPreviewSetsFactory factory = FileTypeManager.BuildPreviewSetsFactory();

			// The two set ids double as generator ids in AddPreviewSet.
			AddPreviewSet(factory, "InternalPreview", Resources.StringResources.PreviewName);
			AddPreviewSet(factory, "AlternativePreview", Resources.StringResources.AltPreviewName);

			return factory;
		}

		private void AddPreviewSet(IPreviewSetsFactory previewSetsFactory, string id, string name)
		{
			// The same preview type object is assigned to both Source and Target. Both sides
			// therefore use the generator id passed in and the "InternalPreview" control id.
			IPreviewSet internalPreviewSet = previewSetsFactory.CreatePreviewSet();
			internalPreviewSet.Id = new PreviewSetId(id);
			internalPreviewSet.Name = new LocalizableString(name);
			var internalPreview = previewSetsFactory.CreatePreviewType<IControlPreviewType>();
			// If the factory returns null, the set is still added but
			// has no source or target preview.
			if (internalPreview != null)
			{
				internalPreview.TargetGeneratorId = new GeneratorId(id);
				internalPreview.SingleFilePreviewControlId = new PreviewControlId("InternalPreview");
				internalPreviewSet.Target = internalPreview;
				internalPreviewSet.Source = internalPreview;
			}
			previewSetsFactory.GetPreviewSets(null).Add(internalPreviewSet);
		}

		public virtual IVerifierCollection BuildVerifierCollection(string name)
		{
			// The framework's default verifier collection is returned unchanged.
			return FileTypeManager.BuildVerifierCollection();
		}

		/// <summary>
		/// Used by most build methods. It stays null until assigned from outside.
		/// </summary>
		public IFileTypeManager FileTypeManager { get; set; }

		#endregion

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
		{
			return new Framework.Core.Settings.GenericFileTypeSettingsConverter();
		}

		/// <summary>
		/// Adds nothing, so no default settings are written into the bundle.
		/// </summary>
		public void PopulateDefaultSettingsBundle(Core.Settings.ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
		}

		/// <summary>
		/// The explicit interface implementation forwards to the public method, so both paths
		/// return a new GenericFileTypeSettingsConverter.
		/// </summary>
		IFileTypeSettingsConverter IFileTypeSettingsConverterComponentBuilder.BuildFileTypeSettingsConverter(string name)
		{
			return BuildFileTypeSettingsConverter(name);
		}

		public IReadOnlyList<string> GetFileTypePreviewComponentIds()
		{
            // These two ids are exactly the ones BuildFileTypePreviewComponent accepts.
            return new[] { "MXliffFileTypePreviewComponent", "MXliffAlternativeTranslationsPreviewComponent" };
		}

		public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
		{
			// Matching is exact and case-sensitive. Any other id, including null, throws
			// ArgumentException.
			switch (fileTypePreviewComponentId)
			{
			case "MXliffFileTypePreviewComponent":
				return new MXliffPreviewComponent();
			case "MXliffAlternativeTranslationsPreviewComponent":
				return new MXliffAlternativeTranslationsPreviewComponent();
			default:
				throw new ArgumentException(
					@"Preview component with the specified id does not exist.", nameof(fileTypePreviewComponentId));
			}
		}
	}
}
