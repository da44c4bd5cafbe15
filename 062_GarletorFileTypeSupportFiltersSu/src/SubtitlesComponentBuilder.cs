/*
 * Registers a subtitles file type with the host framework by describing it, building its sniffer,
 * extractor, generators, preview sets, preview controls, default settings, settings converter,
 * quick inserts and serialized-BCM preview components. Nearly every builder method calls
 * FileTypeManager, so that property must be set before any of them runs. Generator and
 * preview-control requests arrive as strings, and each must equal the prefixed form
 * ("Generator_…", "PreviewControl_…", "PreviewApplication_…") of a short id registered in the
 * preview sets; otherwise the default writer or null is chosen. The extractor and generator
 * pipelines mirror each other: embedded-content regex handling, then emoji handling.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.NodeTreePreview;
using Garletor.FileTypeSupport.Filters.PreviewCommon.WinUi.WebView;
using Garletor.FileTypeSupport.Filters.Subtitles.Parser;
using Garletor.FileTypeSupport.Filters.Subtitles.Preview;
using Garletor.FileTypeSupport.Filters.Subtitles.QuickTags;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer;
using Garletor.FileTypeSupport.Filters.Subtitles.Writer.Preview;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Garletor.FileTypeSupport.Filters.Subtitles.Sniffer;

namespace Garletor.FileTypeSupport.Filters.Subtitles
{
	/// <summary>
	/// The attribute holds resource key names taken with nameof, not the resource values
	/// themselves.
	/// </summary>
	[FileTypeComponentBuilder(Id = nameof(PluginResources.SubtitlesComponentBuilder_Id),
		Name = nameof(PluginResources.SubtitlesComponentBuilder_Name),
		Description = nameof(PluginResources.SubtitlesComponentBuilder_Description))]
	public class SubtitlesComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware,
		IDefaultFileTypeSettingsProvider, IFileTypeSettingsConverterComponentBuilder, IQuickInsertsBuilder,
		IFileTypePreviewComponentsAware
	{
		#region IFileTypeDefinitionAware Members
		/// <summary>
		/// Gets or sets the file type definition.
		/// </summary>
		/// <value>The file type definition.</value>
		public IFileTypeDefinition FileTypeDefinition { get; set; }

		/// <summary>
		/// Gets the file type manager.
		/// </summary>
		/// <value>The file type manager.</value>
		public IFileTypeManager FileTypeManager { get; set; }
		#endregion

		#region IFileTypeComponentBuilder Members
		/// <summary>
		/// Builds the file type information.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IFileTypeDefinition.</returns>
		public IFileTypeInformation BuildFileTypeInformation(string name)
		{
			// Throws if FileTypeManager was not assigned first, because the framework factory
			// supplies the information object.
			var fileTypeInformation = FileTypeManager.BuildFileTypeInformation();
            
			fileTypeInformation.FileTypeDefinitionId = new FileTypeDefinitionId(PluginResources.FileTypeId);
			fileTypeInformation.FileTypeName = new LocalizableString(StringResources.FileTypeName);
			fileTypeInformation.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeDocumentName);
			fileTypeInformation.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeDocumentsName);
			fileTypeInformation.Description = new LocalizableString(StringResources.FileTypeDescription);
			// Points at an .ico resource embedded in the subtitles assembly; renaming the resource
			// breaks the icon lookup.
			fileTypeInformation.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.Subtitles/Garletor.FileTypeSupport.Filters.Subtitles.Subtitles.ico");
			// The concatenation yields one string of seven patterns separated by semicolons,
			// "*.srt;*.vtt;…;*.dfxp", with no trailing separator.
			fileTypeInformation.FileDialogWildcardExpression = "*.srt;" +
			                                                   "*.vtt;" +
			                                                   "*.sbv;" +
			                                                   "*.sub;" +
			                                                   "*.ttml;" +
			                                                   "*.xml;" +
			                                                   "*.dfxp";
			// The default extension is the first pattern of the wildcard list.
			fileTypeInformation.DefaultFileExtension = ".srt";	
			// Settings pages are matched by these exact strings, so renaming a page means changing
			// its id here too.
			fileTypeInformation.WinFormSettingsPageIds = new[] { 
				"SubtitlesCommonSettings", 
				"SubtitlesRegexEmbeddedContentSettings", 
				"SubtitlesWriterSettings",
				"SubtitlesWhitespaceNormalization"
			};

			return fileTypeInformation;
		}

		/// <summary>
		/// Builds the file sniffer.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>INativeFileSniffer.</returns>
		public INativeFileSniffer BuildFileSniffer(string name)
		{
			// A new stateless sniffer instance is returned for every call, whatever the name.
			return new SubtitlesSniffer();
		}

		/// <summary>
		/// Builds the file extractor.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IFileExtractor.</returns>
		public IFileExtractor BuildFileExtractor(string name)
		{
			var parser = new SubtitlesParser();
			// The builder passes itself along with a fresh parser, so each extractor owns its own
			// parser instance.
			var fileExtractor = FileTypeManager.BuildFileExtractor(parser, this);

			// Processors run in the order added: embedded content is split out by regex before
			// emoji parsing sees the text; the regex processor gets a default settings instance.
			fileExtractor.AddBilingualProcessor(new RegexEmbeddedBilingualProcessor(new SubtitlesEmbeddedContentRegexSettings()));
			fileExtractor.AddBilingualProcessor(new EmojiParserProcessor());

			return fileExtractor;
		}
		#endregion

		#region Generators
		/// <summary>
		/// Builds the file generator.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IFileExtractor.</returns>
		public virtual IFileGenerator BuildFileGenerator(string name)
		{
			// Passing null matches none of the prefixed generator names, so this always gets the
			// plain SubtitlesWriter and no node-tree annotator.
			return BuildAbstractGenerator(null) as IFileGenerator;
		}

		public IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			return new SubtitlesQuickTagsFactory();
		}

		public IAdditionalGeneratorsInfo BuildAdditionalGeneratorsInfo(string name)
		{
			return null;
		}

		/// <summary>
		/// Builds the abstract generator.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IAbstractGenerator.</returns>
		public IAbstractGenerator BuildAbstractGenerator(string name)
		{
			// The writer is picked by name in GetBilingualWriter; the processors below are added
			// to every generator in the same order.
			var fileGenerator = FileTypeManager.BuildFileGenerator(GetBilingualWriter(name));
			// Targets left empty are filled from the source before the embedded-content and emoji
			// writers run.
			fileGenerator.AddBilingualProcessor(new CopySourceToEmptyTargetProcessor());
			fileGenerator.AddBilingualProcessor(new Garletor.FileTypeSupport.Filters.Processors.EmbeddedContent.RegexEmbeddedBilingualGenerator());            
			fileGenerator.AddBilingualProcessor(new EmojiWriterProcessor());	
            
			// Only "Generator_InternalNodeTreePreview" gets this annotator; the BCM-based node
			// tree path annotates through NodeTreePreviewBcmAnnotator in its preview component
			// instead.
			if (name == GetPrefixedGeneratorID("InternalNodeTreePreview"))
			{
				fileGenerator.AddBilingualProcessor(new NodeTreePreviewBilingualSegmentAnnotator());
			}

			return fileGenerator;
		}

		/// <summary>
		/// Maps a generator name to a writer; each call makes its own WriterService and shares it
		/// between the writer and its visitor.
		/// </summary>
		private IBilingualWriter GetBilingualWriter(string name)
		{
			var writerService = new WriterService();

			// "Generator_InternalPreview" yields video-preview output; the branch returns, so the
			// plain if below behaves like else if.
			if (name == GetPrefixedGeneratorID("InternalPreview"))
			{
				var previewMode = SubtitlesPreviewWriter.PreviewWritingMode.VideoPreviewForStudio;
				// Segment ids for this writer come from the bilingual model; the BCM-based branch
				// swaps in BcmSegmentIdExtractor.
				var paragraphPreviewWriterVisitor = new ParagraphPreviewWriterVisitor(writerService, new BilingualSegmentIdExtractor());

				return new SubtitlesPreviewWriter(writerService, paragraphPreviewWriterVisitor, previewMode);

			}
			if (name == GetPrefixedGeneratorID("InternalSideBySidePreview"))
			{
				// The side-by-side generator differs from the internal one only in using text-only
				// mode.
				var previewMode = SubtitlesPreviewWriter.PreviewWritingMode.TextOnly;
				var paragraphPreviewWriterVisitor = new ParagraphPreviewWriterVisitor(writerService, new BilingualSegmentIdExtractor());

				return new SubtitlesPreviewWriter(writerService, paragraphPreviewWriterVisitor, previewMode);
			}
			else if (name == GetPrefixedGeneratorID("BcmBasedPreview"))
			{
				var previewMode = SubtitlesPreviewWriter.PreviewWritingMode.TextOnly;
				// Same text-only writer as side-by-side, but ids are read from the serialized BCM
				// used by SubtitlesFileTypePreviewComponent.
				var paragraphPreviewWriterVisitor = new ParagraphPreviewWriterVisitor(writerService, new BcmSegmentIdExtractor());

				return new SubtitlesPreviewWriter(writerService, paragraphPreviewWriterVisitor, previewMode);
			}
			else if (name == GetPrefixedGeneratorID("BcmBasedNodeTreePreview") ||
					 name == GetPrefixedGeneratorID("InternalNodeTreePreview"))
			{
				// Both node tree generators share this writer; they differ only in the annotator
				// added in BuildAbstractGenerator.
				return new SubtitlesNodeTreePreviewWriter(writerService, new ParagraphWriterVisitor(writerService));
			}
			else
			{
				// Null, "Generator_ExternalPreview" and any unrecognized name fall through to the
				// normal subtitles writer.
				return new SubtitlesWriter(writerService, new ParagraphWriterVisitor(writerService));
			}
		}

		/// <summary>
		/// For example, "InternalPreview" becomes "Generator_InternalPreview", the form in which
		/// generator names are compared.
		/// </summary>
		private string GetPrefixedGeneratorID(string generatorId)
		{
			return "Generator_" + generatorId;
		}
		#endregion

		#region Preview
		/// <summary>
		/// Builds the preview sets factory.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IPreviewSetsFactory.</returns>
		public IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			// Three sets are added in order: internal, node tree and external.
			var previewSetsFactory = FileTypeManager.BuildPreviewSetsFactory();
			var internalNavigablePreviewSet = CreateInternalNavigablePreviewSet(previewSetsFactory);
			previewSetsFactory.GetPreviewSets().Add(internalNavigablePreviewSet);

			var treeNodePreviewSet = CreateTreeNodeNavigablePreviewSet(previewSetsFactory);
			previewSetsFactory.GetPreviewSets().Add(treeNodePreviewSet);
            
            var externalPreviewSet = CreateExternalPreviewSet(previewSetsFactory);
			previewSetsFactory.GetPreviewSets().Add(externalPreviewSet);

			// The internal set becomes the default embedded preview and the external set the
			// default application preview.
			previewSetsFactory.GetPreviewSets().DefaultControlPreview = internalNavigablePreviewSet.Id;
			previewSetsFactory.GetPreviewSets().DefaultApplicationPreview = externalPreviewSet.Id;

			return previewSetsFactory;
		}

		/// <summary>
		/// Source and target both use the video control with the video-mode generator; side-by-side
		/// uses the WebView control with the text-only generator.
		/// </summary>
		private IPreviewSet CreateInternalNavigablePreviewSet(IPreviewSetsFactory previewSetsFactory)
		{
			var internalNavigablePreviewSet = previewSetsFactory.CreatePreviewSet();
			internalNavigablePreviewSet.Id = new PreviewSetId("InternalPreview");
			internalNavigablePreviewSet.Name = new LocalizableString(StringResources.InternalPreviewName);

			internalNavigablePreviewSet.Source = GetControlPreviewType(previewSetsFactory, "InternalVideoPreviewControl", "InternalPreview");
			internalNavigablePreviewSet.Target = GetControlPreviewType(previewSetsFactory, "InternalVideoPreviewControl", "InternalPreview");
			internalNavigablePreviewSet.SideBySide = GetControlPreviewType(previewSetsFactory, "SideBySidePreviewControl", "InternalSideBySidePreview");

			return internalNavigablePreviewSet;
		}


		private IPreviewSet CreateTreeNodeNavigablePreviewSet(IPreviewSetsFactory previewSetsFactory)
		{
			var treeNodePreviewSet = previewSetsFactory.CreatePreviewSet();
			treeNodePreviewSet.Id = new PreviewSetId("NodeTreePreview");
			// This name is a literal rather than a localized resource string.
			treeNodePreviewSet.Name = new LocalizableString("Node Tree preview");

			treeNodePreviewSet.Source = GetControlPreviewType(previewSetsFactory, "InternalPreviewControl", "InternalNodeTreePreview");
			treeNodePreviewSet.Target = GetControlPreviewType(previewSetsFactory, "InternalPreviewControl", "InternalNodeTreePreview");
			// Unlike the internal set, side-by-side here reuses the same node-tree generator as
			// source and target.
			treeNodePreviewSet.SideBySide = GetControlPreviewType(previewSetsFactory, "SideBySidePreviewControl", "InternalNodeTreePreview");

			return treeNodePreviewSet;
		}

		/// <summary>
		/// Returns null when the factory does not produce an IControlPreviewType, leaving the
		/// corresponding slot of the set null.
		/// </summary>
		private IControlPreviewType GetControlPreviewType(IPreviewSetsFactory previewSetsFactory, string previewControlId, string generatorId)
		{
			// The short ids set here reach the builder later in prefixed form, for example
			// "InternalNodeTreePreview" as "Generator_InternalNodeTreePreview".
			if (previewSetsFactory.CreatePreviewType<IControlPreviewType>() is IControlPreviewType controlPreviewType)
			{
				controlPreviewType.TargetGeneratorId = new GeneratorId(generatorId);
				controlPreviewType.SingleFilePreviewControlId = new PreviewControlId(previewControlId);

				return controlPreviewType;
			}

			return null;
		}

		private IPreviewSet CreateExternalPreviewSet(IPreviewSetsFactory previewSetsFactory)
		{
			// No side-by-side preview is assigned for the external set, only source and target.
			var externalPreviewSet = previewSetsFactory.CreatePreviewSet();
			externalPreviewSet.Id = new PreviewSetId("ExternalPreview");
			externalPreviewSet.Name = new LocalizableString(StringResources.ExternalPreviewName);
			externalPreviewSet.Description = new LocalizableString(StringResources.ExternalPreviewDescription);

			// Source and target each get their own preview type instance with identical ids; a
			// slot stays unset if the factory returns a non-application type.
			if (previewSetsFactory.CreatePreviewType<IApplicationPreviewType>() is IApplicationPreviewType sourceApplicationPreviewType)
			{
				sourceApplicationPreviewType.TargetGeneratorId = new GeneratorId("ExternalPreview");
				sourceApplicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

				externalPreviewSet.Source = sourceApplicationPreviewType;
			}

			if (previewSetsFactory.CreatePreviewType<IApplicationPreviewType>() is IApplicationPreviewType targetApplicationPreviewType)
			{
				targetApplicationPreviewType.TargetGeneratorId = new GeneratorId("ExternalPreview");
				targetApplicationPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

				externalPreviewSet.Target = targetApplicationPreviewType;
			}

			return externalPreviewSet;
		}


		/// <summary>
		/// Builds the preview control.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IAbstractPreviewControl.</returns>
		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
            // Names are the "PreviewControl_" forms of the control ids used in the preview sets;
            // any other name yields null.
            if (name == "PreviewControl_InternalVideoPreviewControl")
			{
				return new SubtitlesVideoPreviewController();
			}
            
			if (name == "PreviewControl_SideBySidePreviewControl")
			{
				return new WebView2SideBySidePreviewController();
			}

			if (name == "PreviewControl_InternalPreviewControl")
			{
				return new WebView2InternalPreviewController();
			}

			return null;
		}

		/// <summary>
		/// Builds the preview application.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IAbstractPreviewApplication.</returns>
		public IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			// Only the external preview application id is recognized; every other name gets null.
			if (name != "PreviewApplication_ExternalPreview")
				return null;

			var externalPreviewApp = new GenericExteralPreviewApplication();
            externalPreviewApp.ApplicationPath = "";
			return externalPreviewApp;
		}
		#endregion

		#region Not implemented
		/// <summary>
		/// Builds the bilingual generator.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IBilingualDocumentGenerator.</returns>
		public IBilingualDocumentGenerator BuildBilingualGenerator(string name)
		{
			// Returns null for every name, as does BuildVerifierCollection below.
			return null;
		}

		/// <summary>
		/// Builds the verifier collection.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>IVerifierCollection.</returns>
		public IVerifierCollection BuildVerifierCollection(string name)
		{
			return null;
		}
		#endregion

		#region IDefaultFileTypeSettingsProvider Members
		/// <summary>
		/// Populates the default settings bundle.
		/// </summary>
		/// <param name="settingsBundle">The settings bundle.</param>
		/// <param name="fileTypeConfigurationId">The file type configuration id.</param>
		public void PopulateDefaultSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
		{
			// Each settings class writes its own defaults into the bundle under the given
			// configuration id.
			var commonSettings = new CommonSettings();
			var subtitlesEmbeddedContentSettings = new SubtitlesEmbeddedContentRegexSettings();
			var subtitlesWriterSettings = new SubtitlesWriterSettings();

			commonSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
			subtitlesEmbeddedContentSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
			subtitlesWriterSettings.SaveDefaultsToSettingsBundle(settingsBundle, fileTypeConfigurationId);
		}
		#endregion

		#region IFileTypeSettingsConverterComponentBuilder Members

		/// <summary>
		/// Returns an FileTypeSettingsConverter object of the given name
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public IFileTypeSettingsConverter BuildFileTypeSettingsConverter(string name)
		{
			// Conversion covers the same three settings classes whose defaults are populated
			// above.
			return new GenericFileTypeSettingsConverter(
				SettingsFormatConverter.ConvertSettings<CommonSettings>,
				SettingsFormatConverter.ConvertSettings<SubtitlesEmbeddedContentRegexSettings>,
				SettingsFormatConverter.ConvertSettings<SubtitlesWriterSettings>);
		}
		#endregion

		#region IQuickInsertsBuilder Members

		public List<QuickInsertIds> BuildQuickInsertIdList()
		{
			// Five quick inserts are offered, in this order.
			return new List<QuickInsertIds>
			{
				QuickInsertIds.EmDash,
				QuickInsertIds.EnDash,
				QuickInsertIds.SpecialCarriageReturn,
				QuickInsertIds.StartQuote,
				QuickInsertIds.EndQuote
			};
		}

		#endregion

		#region IFileTypePreviewComponentsAware Members

		public IReadOnlyList<string> GetFileTypePreviewComponentIds()
		{
			// These two ids are exactly the cases handled by BuildFileTypePreviewComponent.
			return new[] {
				SubtitlesFileTypePreviewComponent.Id,
				SubtitlesNodeTreeFileTypePreviewComponent.Id
			};
		}

		public IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId)
		{
			switch (fileTypePreviewComponentId)
			{
				case SubtitlesFileTypePreviewComponent.Id:
					return new SubtitlesFileTypePreviewComponent();
				case SubtitlesNodeTreeFileTypePreviewComponent.Id:
					return new SubtitlesNodeTreeFileTypePreviewComponent();
                
				default:
					// Any id outside the list from GetFileTypePreviewComponentIds throws, naming
					// the offending parameter.
					throw new ArgumentException(
						$"Preview component with the specified id does not exist.",
						nameof(fileTypePreviewComponentId));
			}
		}

		#endregion
	}

	/// <summary>
	/// Works from serialized BCM; its generator id "BcmBasedPreview" reaches GetBilingualWriter as
	/// "Generator_BcmBasedPreview", giving the text-only writer with BCM segment ids.
	/// </summary>
	internal class SubtitlesFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		/// <summary>
		/// The id is the class name, and the switch in the builder compares against this constant.
		/// </summary>
		public const string Id = nameof(SubtitlesFileTypePreviewComponent);
		public override string FileTypePreviewComponentId => Id;
		public override string ComponentBuilderId => PluginResources.FileTypeId;
		/// <summary>
		/// A new GeneratorId is created on every property read.
		/// </summary>
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmBasedPreview");

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new SubtitlesSegmentAnnotator();
		}
	}

	/// <summary>
	/// Node tree counterpart: its "BcmBasedNodeTreePreview" generator maps to
	/// SubtitlesNodeTreePreviewWriter, and segments are annotated by NodeTreePreviewBcmAnnotator.
	/// </summary>
	public class SubtitlesNodeTreeFileTypePreviewComponent : AbstractFileTypePreviewComponentForSerializedBcm
	{
		public const string Id = nameof(SubtitlesNodeTreeFileTypePreviewComponent);
		public override string FileTypePreviewComponentId => Id;
		public override string ComponentBuilderId => PluginResources.FileTypeId;
		public override GeneratorId TargetGeneratorId => new GeneratorId("BcmBasedNodeTreePreview");

		public override IPartialBcmBasedSegmentAnnotator GetAnnotator()
		{
			return new NodeTreePreviewBcmAnnotator();
		}
	}
}
