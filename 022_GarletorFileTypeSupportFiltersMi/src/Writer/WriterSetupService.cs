/*
 * Prepares writer state from the extracted archive folder and the persisted conversion properties.
 * Setup loads the archive part paths, then parses the styles part if the styles writer context
 * holds a path. Next it rebuilds the shared-strings namespace map from stored metadata, and
 * finally copies the non-translatable shared-string-cells flag into the Excel writer context. Each
 * later step writes into a context object that it shares with the rest of the writer.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.SharedStrings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Markup;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Styles;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer
{
	internal class WriterSetupService
	{
		/// <summary>
		/// The factory is called anew in each step that needs the properties instead of being
		/// cached.
		/// </summary>
		private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
		private readonly ExcelWriterContext _excelWriterContext;
		private readonly MarkupWriterContext _markupWriterContext;
		private readonly StylesParser _stylesParser;
		private readonly XmlNamespaceService _xmlNamespaceService;
		private readonly ParseStringToEntitiesService _parseStringToEntitiesService;
		private readonly StylesWriterContext _stylesWriterContext;
		private readonly ArchivePartPathsIdentifierWriter _archivePartPathsIdentifier;

		public WriterSetupService(Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
			ExcelWriterContext excelWriterContext,
			MarkupWriterContext markupWriterContext,
			StylesParser stylesParser,
			XmlNamespaceService xmlNamespaceService,
			ParseStringToEntitiesService parseStringToEntitiesService,
			StylesWriterContext stylesWriterContext,
			ArchivePartPathsIdentifierWriter archivePartPathsIdentifier)
		{
			_persistentPropertiesFactory = persistentPropertiesFactory;
			_excelWriterContext = excelWriterContext;
			_markupWriterContext = markupWriterContext;
			_stylesParser = stylesParser;
			_xmlNamespaceService = xmlNamespaceService;
			_parseStringToEntitiesService = parseStringToEntitiesService;
			_stylesWriterContext = stylesWriterContext;
			_archivePartPathsIdentifier = archivePartPathsIdentifier;
		}

		public void Setup(string extractedArchivePath)
		{
			LoadArchivePartPaths(extractedArchivePath);
			ProcessStyles(extractedArchivePath);

			ProcessSharedStringTableProperties();
			ProcessCellProperties();
		}

		private void LoadArchivePartPaths(string extractedArchivePath)
		{
			_archivePartPathsIdentifier.LoadData(extractedArchivePath);
		}

		private void ProcessStyles(string extractedArchivePath)
		{
			// A null or empty styles path skips style parsing entirely. Otherwise the relative
			// part path is joined to the extraction folder, for example "tmp" and "xl/styles.xml"
			// give "tmp/xl/styles.xml" on a slash-separated system.
			string stylesPath = _stylesWriterContext.StylesPath;
			if (!string.IsNullOrEmpty(stylesPath))
			{
				string modifiedStylesPath = System.IO.Path.Combine(extractedArchivePath, stylesPath);
				_stylesParser.Process(modifiedStylesPath);
			}
		}

		private void ProcessSharedStringTableProperties()
		{
			var persistentProperties = _persistentPropertiesFactory();
			// The metadata holds serialized markup that carries the shared-strings namespace
			// declarations.
			var sstXmlNamespacesPrefixes = persistentProperties.GetMetaData(SharedStringsConstants.XmlNamespacesAndPrefixesMetaKey);
			if (string.IsNullOrEmpty(sstXmlNamespacesPrefixes))
			{
				// When the key is missing or empty, SharedStringsXmlNamespaceMap is left exactly
				// as it was.
				return;
			}

			// Only the first entity parsed from the string is used, so only the namespace
			// declarations on that entity end up in the map.
			var preSerializedEntity = _parseStringToEntitiesService.GetFirstEntity(sstXmlNamespacesPrefixes);
			var namespacesToPrefixes = _xmlNamespaceService.ExtractNamespacesAndPrefixes(preSerializedEntity);

			_markupWriterContext.SharedStringsXmlNamespaceMap = new XmlNamespaceMap(namespacesToPrefixes);
		}

		private void ProcessCellProperties()
		{
			var persistentProperties = _persistentPropertiesFactory();
			// The flag is only ever raised here and is never reset to false, so an earlier true
			// value survives.
			if (persistentProperties.NonTranslatableSharedStringCellsFound())
			{
				_excelWriterContext.NonTranslatableSharedStringCellsFound = true;
			}
		}
	}
}
