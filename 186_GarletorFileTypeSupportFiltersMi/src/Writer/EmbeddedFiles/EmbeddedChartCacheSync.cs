/*
 * Rewrites the cached point values inside presentation chart parts so that they match the cells of
 * each chart's embedded workbook. Execute walks the chart paths gathered by the charts writer
 * context and hands each one to ProcessChartFile. That method loads the chart, preferring the
 * already written target copy, and follows its externalData relationship to the workbook. It opens
 * the workbook as a zip and replaces strCache/numCache contents with values read from the
 * referenced sheet ranges. A chart is rewritten only when at least one cache changed, and charts
 * whose workbook cannot be located produce a single note asking for embedded content to be
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.EmbeddedFiles;

/// <summary>
/// Holds no mutable state of its own; everything it reads comes from the injected contexts and file
/// service.
/// </summary>
internal class EmbeddedChartCacheSync:IArchivePartWriter
{
	private readonly PowerPointWriterContext _powerPointWriterContext;
	private readonly Charts.ChartsWriterContext _chartsWriterContext;
	private readonly EmbeddedFilesWriterContext _embeddedFilesWriterContext;
	private readonly IFileService _fileService;
	/// <summary>
	/// Stored as a factory and invoked only when a message is reported, so the reporter is obtained
	/// at report time rather than at construction.
	/// </summary>
	private readonly Func<MessageReporterService> _messageReporter;

	public EmbeddedChartCacheSync(Charts.ChartsWriterContext chartsWriterContext, PowerPointWriterContext powerPointWriterContext,EmbeddedFilesWriterContext embeddedFilesWriterContext, IFileService fileService, Func<MessageReporterService> messageReporter)
	{
		_chartsWriterContext = chartsWriterContext;
		_powerPointWriterContext = powerPointWriterContext;
		_embeddedFilesWriterContext = embeddedFilesWriterContext;
		_fileService = fileService;
		_messageReporter = messageReporter;
	}

	public void Execute()
	{
		// With no chart parts there is nothing to sync, but other embedded contents may still hold
		// stale data, so the refresh note is raised if any exist.
		if(_chartsWriterContext.ChartsFileRelativePaths.Count==0)
		{
			if(_embeddedFilesWriterContext.HasEmbeddedContents())
				ReportRefreshNeeded();
			return;
		}
		var presentationFolder = _powerPointWriterContext.GetPresentationFolder();
		var writerInformation = _powerPointWriterContext.WriterInformation;
		// Set once any chart's workbook cannot be resolved, so the note is reported at most once
		// after the loop instead of once per chart.
		var hadErrors=false;

		foreach (var relativeFilePath in _chartsWriterContext.ChartsFileRelativePaths)
		{
			// The same archive-relative path is joined to both roots, so a chart's extracted
			// original and its output copy correspond.
			var filePathRelativeToArchive = DetermineFilePathRelativeToArchive(relativeFilePath, presentationFolder);
			var sourceFilePath=Path.Combine(writerInformation.ExtractedArchivePath, filePathRelativeToArchive);
			var targetFilePath=Path.Combine(writerInformation.TargetArchiveFolderPath, filePathRelativeToArchive);

			if (!ProcessChartFile(sourceFilePath, targetFilePath, writerInformation))
				hadErrors = true;
		}

		if (hadErrors)
			ReportRefreshNeeded();
	}

	/// <summary>
	/// Returns false only when a chart has external data but its workbook cannot be resolved, lies
	/// outside both archive folders, or exists in none of the candidate places. A missing chart, a
	/// chart without external data, and an unreadable or unchanged workbook all count as success.
	/// </summary>
	private bool ProcessChartFile(string sourceFilePath, string targetFilePath,
		WriterInformation writerInformation)
	{
		// Prefer the target (updated) version for idempotency; fall back to source.
		var chartFilePath = _fileService.FileExists(targetFilePath) ? targetFilePath : sourceFilePath;
		if (!_fileService.FileExists(chartFilePath))
			return true;

		XDocument chartDocument;
		using (var chartStream = _fileService.Open(chartFilePath))
			chartDocument = XDocument.Load(chartStream);

		if (!HasExternalData(chartDocument))
			return true;

		// The relationships part is first sought beside the target chart, then beside the source
		// chart, so a rels part present only in the extracted tree is still found.
		var embeddedWorkbookPath = ResolveEmbeddedWorkbookPath(chartDocument, targetFilePath)
		                           ?? ResolveEmbeddedWorkbookPath(chartDocument, sourceFilePath);
		if (embeddedWorkbookPath == null)
			return false;

		// A relationship target that resolves outside both the extracted and target folders, for
		// example through "../" segments, is treated as unresolved.
		if (!IsInsideFolder(embeddedWorkbookPath, writerInformation.ExtractedArchivePath)
		    && !IsInsideFolder(embeddedWorkbookPath, writerInformation.TargetArchiveFolderPath))
			return false;

		// Swapping the root prefixes maps the workbook into each tree. For example, with extracted
		// root "C:\ex" and target root "C:\out", "C:\out\ppt\embeddings\W.xlsx" gives the source
		// "C:\ex\ppt\embeddings\W.xlsx" and stays unchanged as the target.
		var sourceWorkbookPath = embeddedWorkbookPath.Replace(writerInformation.TargetArchiveFolderPath,
			writerInformation.ExtractedArchivePath);
		var targetWorkbookPath = embeddedWorkbookPath.Replace(writerInformation.ExtractedArchivePath,
			writerInformation.TargetArchiveFolderPath);

		// The target copy wins over the source copy, and the resolved path itself is the last
		// fallback.
		string? liveWorkbookPath = null;
		if (_fileService.FileExists(targetWorkbookPath))
			liveWorkbookPath = targetWorkbookPath;
		else if (_fileService.FileExists(sourceWorkbookPath))
			liveWorkbookPath = sourceWorkbookPath;
		else if (_fileService.FileExists(embeddedWorkbookPath))
			liveWorkbookPath = embeddedWorkbookPath;

		if (liveWorkbookPath == null)
			return false;

		bool synced;
		using (var workbookStream = _fileService.Open(liveWorkbookPath))
		{
			// A non-seekable stream is buffered into memory and rewound before the zip reader gets
			// it.
			if (workbookStream.CanSeek)
				synced = SyncCacheFromWorkbook(chartDocument, workbookStream);
			else
			{
				using var ms = new MemoryStream();
				workbookStream.CopyTo(ms);
				ms.Position = 0;
				synced = SyncCacheFromWorkbook(chartDocument, ms);
			}
		}

		// Nothing was refreshed, so the chart is left untouched; this is not treated as an error.
		if (!synced)
			return true;

		EnsureTargetDirectoryExists(targetFilePath);
		using (var outputStream = _fileService.Write(targetFilePath))
		{
			// The settings omit the declaration, so a UTF-8 declaration with standalone="yes" and
			// a CRLF is written by hand ahead of the unindented body.
			outputStream.Write(_xmlDeclarationBytes, 0, _xmlDeclarationBytes.Length);
			using (var xmlWriter = System.Xml.XmlWriter.Create(outputStream, _minifiedXmlSettings))
				chartDocument.Save(xmlWriter);
		}

		return true;
	}

	/// <summary>
	/// Normalises the folder to a full path ending in exactly one separator, so "C:\out" does not
	/// match "C:\output\x". An empty folder means the current directory, and the comparison ignores
	/// case. Callers pass a fullPath that is already absolute.
	/// </summary>
	private static bool IsInsideFolder(string fullPath, string folder)
	{
		var fullFolder = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
			.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
	}

	private static readonly XmlWriterSettings _minifiedXmlSettings =
		new XmlWriterSettings { Indent = false, NewLineHandling = NewLineHandling.None, OmitXmlDeclaration = true };

	private static readonly byte[] _xmlDeclarationBytes =
		Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n");

	/// <summary>
	/// Looks for the rels part at "&lt;chart folder&gt;/_rels/&lt;chart file&gt;.rels", for example
	/// "_rels/chart1.xml.rels" for chart1.xml. It takes the "id" attribute of the first
	/// externalData element, in any namespace, and matches it to a non-External Relationship. The
	/// Target is then resolved against the chart folder, and null is returned as soon as any step
	/// finds nothing.
	/// </summary>
	private string? ResolveEmbeddedWorkbookPath(XDocument chartDocument, string chartFilePath)
	{
		chartFilePath = Path.GetFullPath(chartFilePath);
		var chartFolder = Path.GetDirectoryName(chartFilePath) ?? string.Empty;
		var relationshipsPath = Path.Combine(chartFolder, "_rels", Path.GetFileName(chartFilePath) + ".rels");

		if (!_fileService.FileExists(relationshipsPath))
			return null;

		XDocument relationshipsDocument;
		using (var relsStream = _fileService.Open(relationshipsPath))
			relationshipsDocument = XDocument.Load(relsStream);

		var externalDataRId = chartDocument.Descendants()
			.Where(e => e.Name.LocalName == "externalData")
			.Select(e => e.Attributes().FirstOrDefault(a => a.Name.LocalName == "id")?.Value)
			.FirstOrDefault();

		if (externalDataRId == null)
			return null;

		var relationshipElement = relationshipsDocument.Descendants()
			.FirstOrDefault(e => e.Name.LocalName == "Relationship"
			                     && e.Attribute("Id")?.Value == externalDataRId
			                     && e.Attribute("TargetMode")?.Value != "External");
		if (relationshipElement == null)
			return null;

		var target = relationshipElement.Attribute("Target")?.Value;
		if (target == null)
			return null;

		return Path.GetFullPath(Path.Combine(chartFolder, target));
	}

	/// <summary>
	/// A stream that is not a valid zip yields false. leaveOpen keeps the caller's stream alive for
	/// the caller's own using block. Every chart namespace variant is scanned, and true means at
	/// least one string or numeric reference was rewritten.
	/// </summary>
	private static bool SyncCacheFromWorkbook(XDocument chartDocument, Stream workbookStream)
	{
		ZipArchive zip;
		try
		{
			zip = new ZipArchive(workbookStream, ZipArchiveMode.Read, leaveOpen: true);
		}
		catch (InvalidDataException)
		{
			return false;
		}

		using (zip)
		{
			var sharedStrings = LoadSharedStrings(zip);
			var sheetNameToPartPath = BuildSheetNameToPartPathMap(zip);
			var anySynced = false;

			foreach (var chartNamespace in OfficeOpenXmlSchemas.DrawingMLChartNamespaces)
			{
				var xns = XNamespace.Get(chartNamespace);

				foreach (var strRef in chartDocument.Descendants(xns + "strRef"))
					if (TrySyncStringCache(strRef, xns, zip, sheetNameToPartPath, sharedStrings))
						anySynced = true;

				foreach (var numRef in chartDocument.Descendants(xns + "numRef"))
					if (TrySyncNumericCache(numRef, xns, zip, sheetNameToPartPath, sharedStrings))
						anySynced = true;
			}

			return anySynced;
		}
	}

	/// <summary>
	/// Each si entry joins all of its t texts except phonetic runs under rPh, and list positions
	/// are the indices that t="s" cells refer to. A workbook without a shared strings part yields
	/// an empty list, so such cells fall back to their raw index text.
	/// </summary>
	private static List<string> LoadSharedStrings(ZipArchive zip)
	{
		var entry = zip.GetEntry("xl/sharedStrings.xml");
		if (entry == null)
			return new List<string>();

		using var stream = entry.Open();
		var sharedStringsDocument = XDocument.Load(stream);
		var xns = sharedStringsDocument.Root?.Name.Namespace ?? XNamespace.None;

		return sharedStringsDocument.Descendants(xns + "si")
			.Select(si => string.Concat(si.Descendants(xns + "t")
				.Where(t => t.Parent?.Name != xns + "rPh")
				.Select(t => t.Value)))
			.ToList();
	}

	/// <summary>
	/// Sheet names are matched ignoring case. A relationship target starting with "/" is
	/// package-absolute and only loses the slash, while others are relative to xl/:
	/// "worksheets/sheet1.xml" becomes "xl/worksheets/sheet1.xml". Sheets lacking a name, an id or
	/// a matching relationship are skipped.
	/// </summary>
	private static Dictionary<string, string> BuildSheetNameToPartPathMap(ZipArchive zip)
	{
		var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		var workbookEntry = zip.GetEntry("xl/workbook.xml");
		var relsEntry = zip.GetEntry("xl/_rels/workbook.xml.rels");
		if (workbookEntry == null || relsEntry == null)
			return result;

		XDocument workbookDocument;
		using (var wbStream = workbookEntry.Open())
			workbookDocument = XDocument.Load(wbStream);

		XDocument relsDocument;
		using (var relsStream = relsEntry.Open())
			relsDocument = XDocument.Load(relsStream);

		var wbNs = workbookDocument.Root?.Name.Namespace ?? XNamespace.None;

		var relIdToTarget = relsDocument.Descendants()
			.Where(e => e.Name.LocalName == "Relationship")
			.ToDictionary(
				e => e.Attribute("Id")?.Value ?? string.Empty,
				e => e.Attribute("Target")?.Value ?? string.Empty);

		foreach (var sheetElement in workbookDocument.Descendants(wbNs + "sheet"))
		{
			var sheetName = sheetElement.Attribute("name")?.Value;
			var rIdAttr = sheetElement.Attributes().FirstOrDefault(a => a.Name.LocalName == "id");
			var rId = rIdAttr?.Value;

			if (sheetName == null || rId == null)
				continue;

			if (!relIdToTarget.TryGetValue(rId, out var target))
				continue;

			result[sheetName] = target.StartsWith("/") ? target.TrimStart('/') : "xl/" + target;
		}

		return result;
	}

	/// <summary>
	/// Empty formulas and ranges yielding no values leave the reference untouched. Otherwise any
	/// existing cache is emptied, or a new one is created, and then filled with ptCount plus one pt
	/// per value, indexed from 0 in read order.
	/// </summary>
	private static bool TrySyncStringCache(XElement strRef, XNamespace xns,
		ZipArchive zip, Dictionary<string, string> sheetMap, List<string> sharedStrings)
	{
		var formula = strRef.Element(xns + "f")?.Value;
		if (string.IsNullOrEmpty(formula))
			return false;

		var values = ResolveCellRange(zip, sheetMap, sharedStrings, formula);
		if (values == null || values.Count == 0)
			return false;

		var strCache = strRef.Element(xns + "strCache");
		if (strCache == null)
		{
			strCache = new XElement(xns + "strCache");
			strRef.Add(strCache);
		}
		else
		{
			strCache.RemoveAll();
		}

		strCache.Add(new XElement(xns + "ptCount", new XAttribute("val", values.Count)));
		for (var i = 0; i < values.Count; i++)
			strCache.Add(new XElement(xns + "pt",
				new XAttribute("idx", i),
				new XElement(xns + "v", values[i])));

		return true;
	}

	private static bool TrySyncNumericCache(XElement numRef, XNamespace xns,
		ZipArchive zip, Dictionary<string, string> sheetMap, List<string> sharedStrings)
	{
		var formula = numRef.Element(xns + "f")?.Value;
		if (string.IsNullOrEmpty(formula))
			return false;

		var values = ResolveCellRange(zip, sheetMap, sharedStrings, formula);
		if (values == null || values.Count == 0)
			return false;

		var numCache = numRef.Element(xns + "numCache");
		if (numCache == null)
		{
			numCache = new XElement(xns + "numCache");
			numRef.Add(numCache);
		}
		else
		{
			// formatCode is kept so that number formatting survives, while every other child,
			// including the old points, is dropped.
			var formatCode = numCache.Element(xns + "formatCode");
			numCache.RemoveAll();
			if (formatCode != null)
				numCache.Add(formatCode);
		}

		numCache.Add(new XElement(xns + "ptCount", new XAttribute("val", values.Count)));
		for (var i = 0; i < values.Count; i++)
			numCache.Add(new XElement(xns + "pt",
				new XAttribute("idx", i),
				new XElement(xns + "v", values[i])));

		return true;
	}

	/// <summary>
	/// Outer parentheses are stripped and the text is split on commas to handle multi-area
	/// references such as "(Sheet1!$A$1:$A$2,Sheet1!$C$1)". Each area's sheet name loses its quotes
	/// and its range loses "$". Areas without "!", an unknown sheet, a missing part or missing
	/// sheetData are skipped. Any exception, such as an unparsable reference, makes the whole
	/// result null.
	/// </summary>
	private static List<string>? ResolveCellRange(ZipArchive zip,
		Dictionary<string, string> sheetMap, List<string> sharedStrings, string formula)
	{
		try
		{
			formula = formula.Trim('(', ')');
			var results = new List<string>();

			foreach (var part in formula.Split(','))
			{
				var trimmed = part.Trim();
				var bangIndex = trimmed.IndexOf('!');
				if (bangIndex < 0)
					continue;

				var sheetRef = trimmed.Substring(0, bangIndex).Trim('\'');
				var cellRange = trimmed.Substring(bangIndex + 1).Replace("$", "");

				if (!sheetMap.TryGetValue(sheetRef, out var sheetPartPath))
					continue;

				var sheetEntry = zip.GetEntry(sheetPartPath);
				if (sheetEntry == null)
					continue;

				XDocument sheetDoc;
				using (var sheetStream = sheetEntry.Open())
					sheetDoc = XDocument.Load(sheetStream);

				var sheetNs = sheetDoc.Root?.Name.Namespace ?? XNamespace.None;
				var sheetDataElement = sheetDoc.Descendants(sheetNs + "sheetData").FirstOrDefault();
				if (sheetDataElement == null)
					continue;

				ParseRangeBounds(cellRange, out var startCol, out var startRow, out var endCol, out var endRow);

				// Values follow document order of rows and cells, and cells absent from the XML
				// contribute nothing. For example, A1:A3 with no A2 element yields two values.
				foreach (var row in sheetDataElement.Elements(sheetNs + "row"))
				{
					var rowAttr = row.Attribute("r")?.Value;
					if (rowAttr == null || !int.TryParse(rowAttr, out var rowNum))
						continue;
					if (rowNum < startRow || rowNum > endRow)
						continue;

					foreach (var c in row.Elements(sheetNs + "c"))
					{
						var cellRef = c.Attribute("r")?.Value;
						if (cellRef == null)
							continue;

						ParseCellReference(cellRef, out int cellCol, out int cellRow);
						if (cellCol < startCol || cellCol > endCol ||
						    cellRow < startRow || cellRow > endRow)
							continue;

						results.Add(GetCellValue(c, sharedStrings, sheetNs));
					}
				}
			}

			return results;
		}
		catch
		{
			return null;
		}
	}

	/// <summary>
	/// For t="s" the raw value indexes the shared strings; a non-numeric or too-large index falls
	/// back to the raw text. A negative index throws, which ResolveCellRange turns into null. A
	/// missing v gives an empty string.
	/// </summary>
	private static string GetCellValue(XElement cell, List<string> sharedStrings, XNamespace ns)
	{
		var type = cell.Attribute("t")?.Value;
		var rawValue = cell.Element(ns + "v")?.Value ?? string.Empty;

		if (type == "s" && int.TryParse(rawValue, out var idx) && idx < sharedStrings.Count)
			return sharedStrings[idx];

		return rawValue;
	}

	/// <summary>
	/// A single-cell reference such as "B2" sets the end bounds equal to the start bounds.
	/// </summary>
	private static void ParseRangeBounds(string rangeRef,
		out int startCol, out int startRow, out int endCol, out int endRow)
	{
		var parts = rangeRef.Split(':');
		ParseCellReference(parts[0], out startCol, out startRow);
		if (parts.Length > 1)
			ParseCellReference(parts[1], out endCol, out endRow);
		else
		{
			endCol = startCol;
			endRow = startRow;
		}
	}

	/// <summary>
	/// Letters form the column and every other character goes to the row, so "AB12" gives column 28
	/// and row 12. A reference without digits makes int.Parse throw.
	/// </summary>
	private static void ParseCellReference(string cellRef, out int col, out int row)
	{
		var letters = string.Empty;
		var digits = string.Empty;

		foreach (var ch in cellRef)
		{
			if (char.IsLetter(ch))
				letters += ch;
			else
				digits += ch;
		}

		col = ColumnLettersToIndex(letters.ToUpperInvariant());
		row = int.Parse(digits, System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Base 26 with A as 1: "Z" gives 26, "AA" gives 27, and "AB" gives 1*26+2=28.
	/// </summary>
	private static int ColumnLettersToIndex(string col)
	{
		var result = 0;
		foreach (var ch in col)
			result = (result * 26) + (ch - 'A' + 1);
		return result;
	}

	private static bool HasExternalData(XDocument chartDocument)
	{
		return OfficeOpenXmlSchemas.DrawingMLChartNamespaces
			.Select(ns => XNamespace.Get(ns) + "externalData")
			.Any(name => chartDocument.Descendants(name).Any());
	}

	private void EnsureTargetDirectoryExists(string targetFilePath)
	{
		var directoryPath = Path.GetDirectoryName(targetFilePath);
		if (directoryPath == null)
			return;

		var directoryInfo = _fileService.GetDirectoryInfo(directoryPath);
		if (!directoryInfo.Exists)
			directoryInfo.Create();
	}

	/// <summary>
	/// Relative paths sit under the presentation folder, while rooted ones are taken from the
	/// archive root by stripping leading separators, so "/ppt/charts/chart1.xml" becomes
	/// "ppt/charts/chart1.xml".
	/// </summary>
	private static string DetermineFilePathRelativeToArchive(string relativeFilePath, string presentationFolder)
	{
		return !Path.IsPathRooted(relativeFilePath)
			? Path.Combine(presentationFolder, relativeFilePath)
			: relativeFilePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
	}

	private void ReportRefreshNeeded()
	{
		_messageReporter().ReportMessage("PresentationML v. 1",
			ErrorLevel.Note,
			PowerPointStringResources.RefreshEmbeddedContent, null, null);
	}
}
