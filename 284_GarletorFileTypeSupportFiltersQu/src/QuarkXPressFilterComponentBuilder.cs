/*
 * Builds, on request from the framework, each part of the QuarkXPress file type: its information,
 * sniffer, extractor, generator, quick tags and preview. Most parts are created through
 * FileTypeManager, so that property must be set before those build methods are called. The
 * extractor wraps a new QuarkXPressParser and the generator a new QuarkXPressWriter. Each build
 * method returns a new object; only BuildPreviewApplication looks at the name it is given.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.QuarkXPress.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using Localization = Garletor.FileTypeSupport.Filters.QuarkXPress.Resources.StringResources;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress
{
	/// <summary>
	/// The QuarkXPress file type: XPress Tags text exported from QuarkXPress, with its quick tags.
	/// </summary>
	[FileTypeComponentBuilder(Id = "QuarkXPress_FilterComponentBuilderExtension_Id",
		Name = "QuarkXPress_FilterComponentBuilderExtension_Name",
		Description = "QuarkXPress_FilterComponentBuilderExtension_Description")]
	public class QuarkXPressFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
	{
		/// <summary>
		/// The factory behind most build methods; if it is null, any of those that use it throws
		/// NullReferenceException.
		/// </summary>
		public IFileTypeManager FileTypeManager { get; set; }

		public IFileTypeDefinition FileTypeDefinition { get; set; }

		public virtual IFileTypeInformation BuildFileTypeInformation(string name)
		{
			IFileTypeInformation information = FileTypeManager.BuildFileTypeInformation();
			// The id projects keep the file type under.
			information.FileTypeDefinitionId = new FileTypeDefinitionId("QuarkXPress v 1.0.0.0");
			information.FileTypeName = new LocalizableString(Localization.FileTypeName);
			information.FileTypeDocumentName = new LocalizableString(Localization.FileTypeDocumentName);
			information.FileTypeDocumentsName = new LocalizableString(Localization.FileTypeDocumentsName);
			information.Description = new LocalizableString(Localization.FileTypeDescription);
			information.FileTypeFrameworkVersion = new Version("2.3.0.0");
			// Semicolon-separated patterns offered in the file dialog; the default extension xtg
			// is the first of them.
			information.FileDialogWildcardExpression = "*.xtg;*.tag;*.txt";
			information.DefaultFileExtension = "xtg";
			information.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.QuarkXPress/Garletor.FileTypeSupport.Filters.QuarkXPress.Resources.QuarkXPress.ico");
			information.WinFormSettingsPageIds = new[] { "QuickInserts_Settings" };
			return information;
		}

		public virtual INativeFileSniffer BuildFileSniffer(string name)
		{
			return new QuarkXPressSniffer();
		}

		public virtual IFileExtractor BuildFileExtractor(string name)
		{
			// The parser is first wrapped as a native extractor, and then as a file extractor that
			// is also given this builder.
			return FileTypeManager.BuildFileExtractor(FileTypeManager.BuildNativeExtractor(new QuarkXPressParser()), this);
		}

		public virtual IFileGenerator BuildFileGenerator(string name)
		{
			// The writer is wrapped the same way, first as a native generator and then as a file
			// generator, but without this builder.
			return FileTypeManager.BuildFileGenerator(FileTypeManager.BuildNativeGenerator(new QuarkXPressWriter()));
		}

		public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			IQuickTagsFactory factory = FileTypeManager.BuildQuickTagsFactory();
			// The standard quick tags from QuickTagBuilder replace those of the collection the
			// factory returns for a null argument.
			factory.GetQuickTags(null).SetStandardQuickTags(QuickTagBuilder.BuildStandardQuickTags());
			return factory;
		}

		public virtual IVerifierCollection BuildVerifierCollection(string name)
		{
			return FileTypeManager.BuildVerifierCollection();
		}

		public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			IPreviewSetsFactory factory = FileTypeManager.BuildPreviewSetsFactory();
			IPreviewSet previewSet = factory.CreatePreviewSet();
			previewSet.Id = new PreviewSetId("ExternalPreview");
			previewSet.Name = new LocalizableString(Localization.ExternalPreview_Name);
			var previewType = factory.CreatePreviewType<IApplicationPreviewType>();
			// When the factory gives no application preview type, the set is still added, with a
			// null Source and Target.
			if (previewType != null)
			{
				previewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
			}

			previewSet.Source = previewType;
			previewSet.Target = previewType;
			factory.GetPreviewSets(null).Add(previewSet);
			return factory;
		}

		/// <summary>
		/// Only the name "PreviewApplication_ExternalPreview" gets an application; any other name
		/// gets null.
		/// </summary>
		public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			// The file opens in the application the system has for its extension.
			return name == "PreviewApplication_ExternalPreview" ? new GenericExteralPreviewApplication { ApplicationPath = string.Empty } : null;
		}

		/// <summary>
		/// This builder makes no preview control, abstract generator, additional generators info or
		/// bilingual generator: each such method returns null.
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
	}
}
