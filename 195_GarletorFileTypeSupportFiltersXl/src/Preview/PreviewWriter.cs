/*
 * Bilingual writer that produces the alternative-translation preview. SetFileProperties opens the
 * output file and a reader over the extracted source XLIFF, and each paragraph unit is paired with
 * the alt-trans entries of the next trans-unit in that reader. FileComplete writes the finished
 * page. SetOutputProperties must come before SetFileProperties, which reads the output path it
 * stores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.ContentProcessors;
using Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview
{
	internal sealed class PreviewWriter : AlternativeTransPreviewWriterBase,
		IBilingualWriter,
		IBilingualContentHandler,
		IDisposable,
		INativeOutputSettingsAware

	{
		private StreamWriter _preview;
		/// <summary>
		/// Number of following paragraph units that still belong to the held unit and are skipped
		/// before a parse happens.
		/// </summary>
		private int _paragraphUnitsLeft;
		private IParagraphUnit _paragraphUnitToProcess;
		private INativeOutputFileProperties _outputFileProperties;
		private ParagraphProcessor _paragraphProcessor;
		private PreviewXmlParser _parser;
		private XmlTextReader _reader;
		private readonly IOutputAdapter _xliffZipConversionAdapter;
		private readonly IFileService _fileService;

		public PreviewWriter(Container container)
		{
			_xliffZipConversionAdapter = container.Resolve<IOutputAdapter>();
			_fileService = container.Resolve<IFileService>();
		}

		#region IBilingualDocumentWriter methods

		public void Initialize(IDocumentProperties documentInfo)
		{
		}

		public void Complete()
		{
		}

		public void SetFileProperties(IFileProperties fileInfo)
		{
			_preview = new StreamWriter(_outputFileProperties.OutputFilePath);
			_paragraphProcessor = new ParagraphProcessor();
			_parser = new PreviewXmlParser();
			
			string sourceFilePath = GetSourceFilePath(fileInfo.FileConversionProperties, _fileService);
			string xliffFileContent = _xliffZipConversionAdapter.ExtractFile(sourceFilePath);
			_reader = _fileService.Open(xliffFileContent);
		}

		public void FileComplete()
		{
			// Both the reader and the output writer are disposed here once the page is written, so
			// each file needs a fresh SetFileProperties.
			using (_reader)
			using (_preview)
			{
				string html = GetHtml(_paragraphProcessor.HtmlContent,
					_paragraphProcessor.NavigationDictionary,
					"Garletor.FileTypeSupport.Filters.Xliff.Preview.Resources.styles.css");
				_preview.Write(html);
			}
		}

		public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			if (paragraphUnit.IsStructure)
			{
				return;
			}

			// A unit carrying "subParagraphsCount" in its first context starts a group and is
			// held; later units of the group keep the held one and only count down. With a count
			// of 2, the holder sets it to 2 and lowers it to 1. The next unit lowers it to 0, and
			// the unit after that triggers one parse, reported under the held unit.
			if (HasSubElements(paragraphUnit))
			{
				_paragraphUnitToProcess = paragraphUnit;
				SetParagraphUnitsLeft(paragraphUnit);
			}
			else if (_paragraphUnitToProcess == null)
			{
				_paragraphUnitToProcess = paragraphUnit;
			}

			if (_paragraphUnitsLeft > 0)
			{
				_paragraphUnitsLeft--;
				return;
			}

			// Each parse consumes the reader up to the next trans-unit, so these calls must stay
			// in step with the order of trans-units in the file.
			_parser.ReadUntilNextTransUnit(_reader);
			List<AltTranslation> holder = _parser.Parse(_reader);
			_paragraphProcessor.Process(_paragraphUnitToProcess, holder);
			_paragraphUnitToProcess = null;
		}

		private void SetParagraphUnitsLeft(IParagraphUnit paragraphUnit)
		{
			_paragraphUnitsLeft = Convert.ToInt32(paragraphUnit.Properties.Contexts.Contexts[0]
				.GetMetaData("subParagraphsCount"));
		}

		private bool HasSubElements(IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.Properties.Contexts.Contexts[0]
				.MetaDataContainsKey("subParagraphsCount");
		}

		public void Dispose()
		{
		}
		#endregion

		#region INativeOutputSettingsAware methods
		public void SetOutputProperties(INativeOutputFileProperties properties)
		{
			_outputFileProperties = properties;
		}
		#endregion

		public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
		{
		}
	}
}
