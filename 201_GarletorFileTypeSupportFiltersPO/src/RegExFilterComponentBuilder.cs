/*
 * Supplies the components that make up a PO file type: a parser-based extractor with an
 * embedded-content processor, a writer-based generator, a sniffer, the file type description, an
 * external preview and default quick tags and verifiers. A host assigns FileTypeManager through
 * IFileTypeDefinitionAware and then calls the Build methods by name. Most builders delegate to
 * that manager, so it must be set first. Builders returning null supply no component of that kind.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PO.Writer;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;
using System;

namespace Garletor.FileTypeSupport.Filters.PO
{
	[FileTypeComponentBuilder(Id = "PO_FilterComponentBuilderExtension_Id", Name = "PO_FilterComponentBuilderExtension_Name", Description = "PO_FilterComponentBuilderExtension_Description")]
	public class RegExFilterComponentBuilder : IFileTypeComponentBuilder, IFileTypeDefinitionAware
	{
		#region IFileTypeComponentBuilder
		/// <summary>
		/// Returning null here, as in the other null-returning builders, means this file type
		/// provides no component of that kind; the name argument is ignored.
		/// </summary>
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

		public virtual IFileExtractor BuildFileExtractor(string name)
		{
			// Passing this hands the extractor the builder itself. The embedded content processor
			// is then added to the extractor's bilingual processing.
			var fileExtractor = FileTypeManager.BuildFileExtractor(new POParser(), this);
			var contentProcessor = new EmbeddedContentProcessor();
			fileExtractor.AddBilingualProcessor(contentProcessor);
			return fileExtractor;
		}

		public virtual IFileGenerator BuildFileGenerator(string name)
		{
			return FileTypeManager.BuildFileGenerator(new POWriter());
		}

		public virtual INativeFileSniffer BuildFileSniffer(string name)
		{
			return new POSniffer();
		}

		public virtual IFileTypeInformation BuildFileTypeInformation(string name)
		{
			IFileTypeInformation information = FileTypeManager.BuildFileTypeInformation();
			// This fixed string identifies the file type definition, so changing it gives the file
			// type a different identity.
			information.FileTypeDefinitionId = new FileTypeDefinitionId("PO files v 1.0.0.0");
			information.FileTypeName = new LocalizableString(StringResources.PO_Documents);
			information.FileTypeDocumentName = new LocalizableString(StringResources.FileTypeNameSingular);
			information.FileTypeDocumentsName = new LocalizableString(StringResources.FileTypeNamePlural);
			information.Description = new LocalizableString(StringResources.FileTypeDescription);
			information.FileTypeFrameworkVersion = new Version("2.3.0.0");
			// The dialog wildcard and the default extension both describe the same .po extension
			// and should stay in agreement.
			information.FileDialogWildcardExpression = "*.po";
			information.DefaultFileExtension = "po";
			information.Icon = new IconDescriptor("assembly://Garletor.FileTypeSupport.Filters.PO/Garletor.FileTypeSupport.Filters.PO.FilterDefinition.ico");
			information.SilverlightSettingsPageIds = new string[] { "EmbeddedContentRegEx_Settings" };
			information.WinFormSettingsPageIds = new string[] { "POFilter_CustomEmbeddedContentSettings" };

			return information;
		}

		public virtual IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			// Only this exact name yields an application; any other name, including null, returns
			// null.
			if (name == "PreviewApplication_ExternalPreview")
			{
				var application = new GenericExteralPreviewApplication(); 
				application.ApplicationPath = "";
				return application;
			}
			return null;
		}

		public virtual IAbstractPreviewControl BuildPreviewControl(string name)
		{
			return null;
		}

		public virtual IPreviewSetsFactory BuildPreviewSetsFactory(string name)
		{
			IPreviewSetsFactory psf = FileTypeManager.BuildPreviewSetsFactory();
			IPreviewSet ps = psf.CreatePreviewSet();
			// Each call builds a fresh factory holding this single preview set.
			ps.Id = new PreviewSetId("ExternalPreview");
			ps.Name = new LocalizableString(StringResources.ExternalPreview_Name);
			// The result is null-checked, so a factory that gives no preview type leaves Source
			// and Target null instead of throwing.
			IApplicationPreviewType appPreviewType = psf.CreatePreviewType<IApplicationPreviewType>();
			if (appPreviewType != null)
			{
				// The preview type refers to its application through this id rather than through
				// an object reference.
				appPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");
			}
			// One preview type object serves both sides, so source and target preview the same
			// way.
			ps.Source = appPreviewType;
			ps.Target = appPreviewType;
			psf.GetPreviewSets(null).Add(ps);
			return psf;
		}

		public virtual IQuickTagsFactory BuildQuickTagsFactory(string name)
		{
			return FileTypeManager.BuildQuickTagsFactory();
		}

		public virtual IVerifierCollection BuildVerifierCollection(string name)
		{
			return FileTypeManager.BuildVerifierCollection();
		}
		#endregion

		#region IFileTypeDefinitionAware
		/// <summary>
		/// Because most builders call through this property, calling them while it is unset throws
		/// NullReferenceException.
		/// </summary>
		public IFileTypeManager FileTypeManager
		{
			get;
			set;
		}
		public IFileTypeDefinition FileTypeDefinition
		{
			get;
			set;
		}
		#endregion
	}
}
