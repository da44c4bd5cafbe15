/*
 * Builds the delimited file type's preview parts by name: file generators, an external preview
 * application, an HTML preview control and the preview-set factory. Every build method that takes
 * a name returns null for a name it does not know. Both the HTML-preview and the BCM-preview
 * generators wrap a PreviewWriter; only the HTML one also adds the bilingual segment annotator.
 * The external generator uses the plain Writer. BuildPreviewSetsFactory registers an HTML control
 * preview set, which becomes the default control preview, and an external-application preview set.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.Processors.Emoji;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Resources;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview
{
	internal class GdfPreviewComponentBuilder
	{
		/// <summary>
		/// The delegate is invoked on each build call rather than once in the constructor, so the
		/// manager is resolved only when it is needed.
		/// </summary>
		private readonly Func<IFileTypeManager> _fileTypeManager;

		public GdfPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManager)
		{
			_fileTypeManager = fileTypeManager;
		}


		public IAbstractGenerator BuildAbstractGenerator(string name)
		{
			var factory = _fileTypeManager();

			switch (name)
			{
				case "Generator_HtmlPreview":
					{
						// A PreviewWriter turns the file into an HTML table. The annotator adds
						// the segment markers that PreviewWriter later pairs into sig elements.
						var generator = factory.BuildFileGenerator(new PreviewWriter(new FileService()));
						generator.AddBilingualProcessor(new EmojiWriterProcessor());
						generator.AddBilingualProcessor(new GDFBilingualSegmentAnnotator());
						return generator;
					}
				case "Generator_BcmPreview":
					{
						// This generator gets no segment annotator, unlike the HTML generator.
						var generator = factory.BuildFileGenerator(new PreviewWriter(new FileService()));
						generator.AddBilingualProcessor(new EmojiWriterProcessor());
						return generator;
					}
				case "Generator_ExternalPreview":
					{
						// The external preview writes through the plain Writer rather than the
						// HTML PreviewWriter.
						var generator = factory.BuildFileGenerator(new Writer(new FileService()));
						generator.AddBilingualProcessor(new EmojiWriterProcessor());
						return generator;
					}

				default:
					return null;
			}
		}

		public IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			if (name == "PreviewApplication_ExternalPreview")
			{
				return new GenericExteralPreviewApplication()
				{
					ApplicationPath = ""
				};
			}

			return null;
		}

		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
            if (name == "PreviewControl_Html")
            {
                return new PreviewCommon.WinUi.WebView.WebView2InternalPreviewController();
            }
			return null;
		}

		public IPreviewSetsFactory BuildPreviewSetsFactory()
		{
			// The HTML set is added before the external one.
			var previewFactory = _fileTypeManager().BuildPreviewSetsFactory();
			AddHtmlPreviewSet(previewFactory);
			AddExternalPreviewSet(previewFactory);

			return previewFactory;
		}

		private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
		{
			var externalPreviewType = previewFactory.CreatePreviewType<IApplicationPreviewType>();
			// When the factory cannot create this preview type, no external set is added and the
			// method returns quietly.
			if (externalPreviewType == null)
			{
				return;
			}

			externalPreviewType.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

			var externalPreviewSet = BuildPreviewSet(previewFactory, "ExternalPreview", StringResources.GDFExternalPreview, StringResources.GDFExternalPreviewDescription);
			// The same application preview type is used for both the source and the target side.
			externalPreviewSet.Source = externalPreviewType;
			externalPreviewSet.Target = externalPreviewType;
			previewFactory.GetPreviewSets().Add(externalPreviewSet);
		}

		private void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
		{
			// A null preview type skips the HTML set entirely, so no default control preview is
			// set either.
			var htmlControlPreview = previewFactory.CreatePreviewType<IControlPreviewType>();
			if (htmlControlPreview == null)
			{
				return;
			}

			htmlControlPreview.TargetGeneratorId = new GeneratorId("HtmlPreview");
			htmlControlPreview.SingleFilePreviewControlId = new PreviewControlId("Html");

			var htmlPreviewSet = BuildPreviewSet(previewFactory, "HtmlPreview", StringResources.GDFHtmlPreview, StringResources.GDFHtmllPreviewDescription);
			// Only the target side gets the HTML control preview; the source keeps whatever
			// CreatePreviewSet assigned.
			htmlPreviewSet.Target = htmlControlPreview;
			previewFactory.GetPreviewSets().Add(htmlPreviewSet);
			previewFactory.GetPreviewSets().DefaultControlPreview = htmlPreviewSet.Id;
		}

		private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory factory, string id, string name,
			string description)
		{
			var previewSet = factory.CreatePreviewSet();
			previewSet.Id = new PreviewSetId(id);
			previewSet.Name = new LocalizableString(name);
			// A null description stays null instead of being wrapped in a LocalizableString.
			previewSet.Description = description == null ? null : new LocalizableString(description);
			return previewSet;
		}
	}
}
