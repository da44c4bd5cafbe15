/*
 * Builds every component the file-type framework asks for when it handles FrameMaker MIF (*.mif)
 * files: the type description, sniffer, extractor, generator, preview sets, quick tags, default
 * settings and a settings converter. The sniffer, extractor and generator each call
 * BootRegistry.Configure() on every request and hand the resulting container to the FrameMaker
 * sniffer, parser or writer. The extractor and generator are built by FileTypeManager and then
 * given bilingual processors in a fixed order. Most builders use FileTypeManager, so it must be
 * assigned before they are called; several builders ignore their name argument, and some return
 * null.
 */
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Bootstrap;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Processors;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Sniffer;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker
{
	[FileTypeComponentBuilder(Id = "FramemakerFilterComponentBuilder_Id",
		Name = "FramemakerFilterComponentBuilder_Name",
		Description = "FramemakerFilterComponentBuilder_Description")]
	public class FrameMakerComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware, IQuickInsertsBuilder,
		IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder
	{
		public IFileTypeDefinition FileTypeDefinition { get; set; }

		/// <summary>
		/// Read by most Build methods below without a null check, so calling them before this is
		/// assigned throws NullReferenceException.
		/// </summary>
		public IFileTypeManager FileTypeManager { get; set; }

		/// <summary>
		/// The name argument is not used; every call returns the same description, built fresh from
		/// FileTypeManager.
		/// </summary>
		public IFileTypeInformation BuildFileTypeInformation(string name)
		{
			var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(PluginResources.FileTypeDefinitionId);
			fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
			fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
			fileTypeInformation.FileDialogWildcardExpression = "*.mif";
			fileTypeInformation.DefaultFileExtension = "mif";
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker/Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Resources.framemaker.ico");
			// The two settings page ids are listed in this order; PopulateDefaultSettingsBundle
			// also writes two settings classes.
			fileTypeInformation.WinFormSettingsPageIds = new[]
			{
				"BilingualFrameMakerCommonSettings", "BilingualFrameMakerNonTranslatableStylesSettings"
			};
			return fileTypeInformation;
		}

		public INativeFileSniffer BuildFileSniffer(string name)
		{
			// A new container is configured on each call, and the sniffer is resolved from it.
			var componentContext = BootRegistry.Configure();
			return componentContext.Resolve<FrameMakerSniffer>();
		}

		public IFileExtractor BuildFileExtractor(string name)
		{
			var componentContext = BootRegistry.Configure();
			// The parser receives the whole container rather than single services, so it can
			// resolve what it needs itself.
			var parser = new FrameMakerParser(componentContext);
			// This builder is passed as the second argument, so the extractor is tied to this
			// component builder.
			var extractor = FileTypeManager.BuildFileExtractor(parser, this);

			// The extractor gets three processors, added in this order: segment renumbering,
			// content formatting to placeholders, then emoji parsing.
			extractor.AddBilingualProcessor(new SegmentRenumberingTrigger());
			extractor.AddBilingualProcessor(new ContentFormattingToPlaceholderProcessor());
		    extractor.AddBilingualProcessor(new EmojiParserProcessor());

            return extractor;
		}

		/// <summary>
		/// Virtual, and BuildAbstractGenerator calls it, so an override changes both generators.
		/// </summary>
		public virtual IFileGenerator BuildFileGenerator(string name)
		{
			var componentContext = BootRegistry.Configure();
			var writer = new FrameMakerWriter(componentContext);
			var generator = FileTypeManager.BuildFileGenerator(writer);

		    // Copying source into empty targets is added before tag verification and emoji
		    // writing.
		    generator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
            generator.AddBilingualProcessor(new TagVerificationProcessor());
		    generator.AddBilingualProcessor(new EmojiWriterProcessor());

            return generator;
		}

		/// <summary>
		/// No additional generators are offered; null is returned for every name.
		/// </summary>
		public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
		{
			return null;
		}

		public IAbstractGenerator BuildAbstractGenerator(string name)
		{
			return BuildFileGenerator(name);
		}

		// ReSharper disable once SuggestBaseTypeForParameter
		public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			// Exactly one preview set, the external one, is added and made the default application
			// preview.
			var previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();

			var externalPreviewSet = CreateExternalPreviewSet(previewSetsFactory);
		    previewSetsFactory.GetPreviewSets().Add(externalPreviewSet);
            previewSetsFactory.GetPreviewSets().DefaultApplicationPreview =
					externalPreviewSet.Id;

			return previewSetsFactory;
		}

		// ReSharper disable once SuggestBaseTypeForParameter
		private IPreviewSet CreateExternalPreviewSet(IPreviewSetsFactory previewSetsFactory)
		{
			var previewSet = previewSetsFactory.CreatePreviewSet();
			previewSet.Id = new PreviewSetId("ExternalPreview");
			previewSet.Name = new LocalizableString(StringResources.ExternalPreviewName);
			previewSet.Description = new LocalizableString(StringResources.ExternalPreviewDescription);

			// source is always external app
			var sourcePreviewType = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
			// A null from CreatePreviewType leaves the side unset rather than throwing.
			if(sourcePreviewType != null)
			{
				sourcePreviewType.TargetGeneratorId = new GeneratorId("ExternalPreview");
				sourcePreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
				previewSet.Source = sourcePreviewType;
			}

			var targetPreviewType = previewSetsFactory.CreatePreviewType<IApplicationPreviewType>();
			if(targetPreviewType != null)
			{
				targetPreviewType.TargetGeneratorId = new GeneratorId("ExternalPreview");
				targetPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
				previewSet.Target = targetPreviewType;
			}

			return previewSet;
		}

		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
			return null;
		}

		public IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			// Only the name "PreviewApplication_ExternalPreview" yields an application; every
			// other name gets null.
			if (name != "PreviewApplication_ExternalPreview")
			{
				return null;
			}

			// ApplicationPath is set to an empty string.
			return new GenericExteralPreviewApplication
			{
				ApplicationPath = ""
			};
		}

		public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
		{
			return null;
		}

		public IVerifierCollection BuildVerifierCollection(string name)
		{
			return FileTypeManager.BuildVerifierCollection();
		}

		#region IQuickInsertsBuilder Members

		/// <summary>
		/// The keys of the quick-insert map become the id list, in the order the map enumerates
		/// them.
		/// </summary>
		public List<QuickInsertIds> BuildQuickInsertIdList()
		{
			var idTagDictionary = FilterConstants.QuickInserts.QuickInsertIdToQuickTagIdMap;
			return idTagDictionary.Keys.ToList();
		}

		public IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			var builder = new QuickTagBuilder();

			var factory = FileTypeManager.BuildQuickTagsFactory();
			// The standard quick tags are set on the collection that GetQuickTags(null) returns,
			// and the same factory is then returned.
			factory.GetQuickTags(null).SetStandardQuickTags(builder.BuildQuickTags());

			return factory;
		}

		#endregion

		/// <summary>
		/// Each settings model writes its own defaults into the bundle under the given
		/// configuration id; the two writes are independent.
		/// </summary>
		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			// Populate+save with FrameMaker settings model defaults
			var commonSettings = new CommonSettings();
			commonSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);

		    var nonTranslatableStylesSettings = new NonTranslatableStylesSettings();
		    nonTranslatableStylesSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
		}

		#region IFileTypeSettingsConverterComponentBuilder Members

		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
		{
			// One conversion delegate is passed for each settings class, matching the two classes
			// whose defaults are saved above.
			return new GenericFileTypeSettingsConverter(
				SettingsFormatConverter.ConvertSettings<CommonSettings>,
                SettingsFormatConverter.ConvertSettings<NonTranslatableStylesSettings>);
		}

		#endregion
	}
}
