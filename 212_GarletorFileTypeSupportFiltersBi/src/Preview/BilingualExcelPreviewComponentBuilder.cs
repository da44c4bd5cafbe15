/*
 * Supplies the bilingual Excel filter's preview pieces: generators, preview controls, external
 * preview applications, and the preview sets that link them. BuildAbstractGenerator,
 * BuildPreviewControl and BuildPreviewApplication each switch on a name string and return a
 * configured object. For an unmatched name they return null, except BuildAbstractGenerator, which
 * returns a plain generator. BuildPreviewSetsFactory gets a preview sets factory from a fresh file
 * type manager and registers two sets on it, external first and HTML second. Each of those sets
 * marks itself as the default of its own kind.
 */
using System;
using Autofac;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Preview.Html.Annotation;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Resources;
using Garletor.FileTypeSupport.Filters.BilingualExcel.Writer.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.PreviewControls;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Preview
{
	public class BilingualExcelPreviewComponentBuilder
	{
		/// <summary>
		/// Invoked once per BuildPreviewSetsFactory call; the builder keeps no manager of its own.
		/// </summary>
		private readonly Func<IFileTypeManager> _fileTypeManagerFactory;
		/// <summary>
		/// Invoked on every BuildAbstractGenerator call, with the caller's container passed
		/// straight through.
		/// </summary>
		private readonly Func<IContainer, IFileGenerator> _fileGeneratorFactory;

		public BilingualExcelPreviewComponentBuilder(Func<IFileTypeManager> fileTypeManagerFactory, Func<IContainer, IFileGenerator> fileGeneratorFactory)
		{
			_fileTypeManagerFactory = fileTypeManagerFactory;
			_fileGeneratorFactory = fileGeneratorFactory;
		}

		public IAbstractGenerator BuildAbstractGenerator(string name, IContainer container)
		{
			// Only the HTML preview generator is extended, and it must also implement
			// IBilingualProcessorContainer or the cast below throws InvalidCastException. The
			// segment annotator is added before the emoji writer processor, and the post tweaker
			// then rewrites the generated file.
			if (name == "Generator_HtmlPreview")
			{
				var generator = _fileGeneratorFactory(container);
				var processorContainer = (IBilingualProcessorContainer)generator;
				processorContainer.AddBilingualProcessor(new BilingualExcelSegmentAnnotator());
				processorContainer.AddBilingualProcessor(new BilingualExcelEmojiWriterProcessor());
				generator.AddFileTweaker(new BilingualExcelApiHtmlPreviewPostTweaker());
				return generator;
			}
			// Any other name gets the factory's generator with no processors or tweakers added.
			return _fileGeneratorFactory(container);
		}

		public IAbstractPreviewControl BuildPreviewControl(string name)
		{
			if (name == "PreviewControl_Html")
			{
				return new BilingualExcelInternalHtmlPreviewController();
			}
			// Unknown names yield null rather than an exception.
			return null;
		}

		public IAbstractPreviewApplication BuildPreviewApplication(string name)
		{
			if (name == "PreviewApplication_ExternalPreview")
			{
				return new MsOfficeExternalPreviewApplication
				{
					ApplicationPath = string.Empty,
					DdeSwitch = "/x"
				};
			}
			// Any other name yields null.
			return null;
		}

		public IPreviewSetsFactory BuildPreviewSetsFactory()
		{
			var previewSetsFactory = _fileTypeManagerFactory().BuildPreviewSetsFactory();

			// The two sets write different default properties, DefaultApplicationPreview and
			// DefaultControlPreview, so this order does not decide which set is default for either
			// kind.
			AddExternalPreviewSet(previewSetsFactory);
			AddHtmlPreviewSet(previewSetsFactory);

			return previewSetsFactory;
		}

		private void AddHtmlPreviewSet(IPreviewSetsFactory previewFactory)
		{
			var previewType = previewFactory.CreatePreviewType<IControlPreviewType>() as IControlPreviewType;
			// If the factory returns something that is not an IControlPreviewType, no HTML set is
			// added.
			if (previewType == null)
			{
				return;
			}

			previewType.TargetGeneratorId = new GeneratorId("HtmlPreview");
			previewType.SingleFilePreviewControlId = new PreviewControlId("Html");

			// The HTML set gets a localized name but no description, and only a Target preview
			// type.
			var previewSet = BuildPreviewSet(previewFactory, "HtmlPreview",
											 ExcelStringResources.InternalRealtimePreview_Name, null);
			previewSet.Target = previewType;
			previewFactory.GetPreviewSets(null).Add(previewSet);
			previewFactory.GetPreviewSets(null).DefaultControlPreview = previewSet.Id;
		}

		private static void AddExternalPreviewSet(IPreviewSetsFactory previewFactory)
		{
			// source
			var previewTypeSource = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;
			// If either preview type fails the cast, no external set is registered; this check
			// returns before a target type is even created.
			if (previewTypeSource == null)
			{
				return;
			}

			previewTypeSource.TargetGeneratorId = new GeneratorId("DefaultPreview");
			previewTypeSource.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

			// target
			var previewTypeTarget = previewFactory.CreatePreviewType<IApplicationPreviewType>() as IApplicationPreviewType;

			if (previewTypeTarget == null)
			{
				return;
			}

			previewTypeTarget.TargetGeneratorId = new GeneratorId("DefaultPreview");

			previewTypeTarget.SingleFilePreviewApplicationId = new PreviewApplicationId("ExternalPreview");

			var previewSet = BuildPreviewSet(previewFactory,
			                                 "ExternalXlsxPreview",
			                                 ExcelStringResources.ExternalPreview,
			                                 ExcelStringResources.ExternalPreviewDescription);
			previewSet.Source = previewTypeSource;
			previewSet.Target = previewTypeTarget;
			previewFactory.GetPreviewSets(null).Add(previewSet);
			previewFactory.GetPreviewSets(null).DefaultApplicationPreview = previewSet.Id;
		}

		private static IPreviewSet BuildPreviewSet(IPreviewSetsFactory factory, string id, string name, string description)
		{
			var previewSet = factory.CreatePreviewSet();
			previewSet.Id = new PreviewSetId(id);
			previewSet.Name = new LocalizableString(name);
			// A null description stays null rather than being wrapped in a LocalizableString.
			previewSet.Description = description == null ? null : new LocalizableString(description);
			return previewSet;
		}
	}
}
