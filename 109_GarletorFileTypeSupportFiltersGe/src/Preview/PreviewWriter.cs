/*
 * Turns a delimited file's token stream into an HTML table preview instead of the native output.
 * WriteTokens may be called many times; it appends cell values row by row to _valuesMatrix and
 * keeps the widest row count in _noOfRequiredColumns. A field still open at the end of one batch
 * is carried into the next through _lastValueOpen. FileComplete calls ParseTokens, builds a head
 * with styles and script and a body holding the table, then turns the encoded segment markers into
 * sig elements carrying data-segment-id, and saves the result as UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using HtmlAgilityPack;
using Garletor.FileTypeSupport.Filters.PreviewCommon;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers;
using Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.HtmlTweaking;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Infrastructure.Tokens;
using Garletor.FileTypeSupport.Filters.GenericDelimited.Preview.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Preview
{
	internal class PreviewWriter : Writer
	{
		private readonly AnnotationToDummyNodeConverter _annotationToDummyNodeConverter;
		/// <summary>
		/// One list of cell strings per source line. There is always at least one list, and
		/// _rowIndex points at the row being filled.
		/// </summary>
		private readonly IList<IList<string>> _valuesMatrix; 
		private int _rowIndex;
		/// <summary>
		/// The widest row seen so far. CreateBody pads shorter rows up to this width.
		/// </summary>
		private int _noOfRequiredColumns; 
		/// <summary>
		/// True when the last cell of the current row holds a field not yet closed by a delimiter
		/// or line end.
		/// </summary>
		private bool _lastValueOpen;

		public PreviewWriter(IFileService fileService) : base(fileService)
		{
			_annotationToDummyNodeConverter = new AnnotationToDummyNodeConverter(new AnnotationTranscoder());
			_valuesMatrix = new List<IList<string>> { new List<string>() };
			_rowIndex = 0;
			_noOfRequiredColumns = 0; 
		}

		protected override void WriteTokens(IEnumerable<Token> lineTokens)
		{
			var tokens = lineTokens.ToList();

			var currentRow = _valuesMatrix.ElementAt(_rowIndex);
			var value = string.Empty;
			// The carried-over partial cell is taken out and continued. For example, a batch
			// ending in field "ab" stores ["ab"]; if the next batch starts with field "c" and then
			// a delimiter, the row becomes ["abc"].
			if (_lastValueOpen)
			{
				value = currentRow[currentRow.Count - 1];
				currentRow.RemoveAt(currentRow.Count - 1);
				_lastValueOpen = false;
			}
			// Counting starts from the cells already closed on this row, so width checks include
			// earlier batches.
			var numberOfTokenInLine = currentRow.Count;
			int i;
		    bool wasNewLine = false; 
			for (i = 0; i < tokens.Count; i++)
			{
				var token = tokens[i];
				wasNewLine = false; 
				var fieldToken = token as FieldToken;
				if (fieldToken != null)
				{
					// Get the field text and replace escaped quotes
					var fiftToken = fieldToken.Text.ToString();
				    if (fieldToken.IsEscaped)
				    {
				        // Doubled quotes survive as a placeholder while the enclosing quotes are
				        // stripped, then become &quot; after HTML escaping so the escaper cannot
				        // alter them.
				        fiftToken = fiftToken.Replace("\"\"", "GARLETOR_DOUBLE_QUOTES_ESCAPED").Replace("\"", "");
				    }

                    // Escape potential HTML entities in the fieldToken
                    var escapedText = SegmentTransformerHelpers.EscapeHtmlSpecialCharacters(fiftToken);
				    // For the field text a""b the placeholder step gives a, placeholder, b;
				    // escaping leaves the placeholder intact, and this line turns it into
				    // a&quot;b.
				    escapedText = escapedText.Replace("GARLETOR_DOUBLE_QUOTES_ESCAPED", "&quot;");
                    // Consecutive field tokens before a delimiter are concatenated into one cell.
                    value += escapedText;
					continue;
				}

				var delimiterToken = token as DelimiterToken;
				if (delimiterToken != null)
				{
					_valuesMatrix.ElementAt(_rowIndex).Add(value);
					value = string.Empty;
					numberOfTokenInLine++;
					continue;
				}

				if (token is EndOfLineToken)
				{
                    // The line end always closes a cell, even an empty one, so the line "a,"
                    // yields the cells "a" and "".
                    _valuesMatrix.ElementAt(_rowIndex).Add(value);
					numberOfTokenInLine++;
					if (numberOfTokenInLine > _noOfRequiredColumns)
					{
						_noOfRequiredColumns = numberOfTokenInLine;
					}
				    //Adding next line
					_valuesMatrix.Add(new List<string>());
					_rowIndex++;
					numberOfTokenInLine = 0;
					value = string.Empty;
					wasNewLine = true;
				}
			}

			// A batch that does not end on a line end still counts one more cell for the
			// unfinished field. For example, two closed cells plus an open field raise the width
			// to at least 3, even when that field's value is empty.
			if (!wasNewLine && numberOfTokenInLine + 1 > _noOfRequiredColumns)
			{
				_noOfRequiredColumns = numberOfTokenInLine + 1;
			}

			// An empty leftover is not stored, so _lastValueOpen stays false and the next batch
			// starts a new cell.
			if (!string.IsNullOrEmpty(value))
			{
                _valuesMatrix.ElementAt(_rowIndex).Add(value);
				_lastValueOpen = true;
			}
		}

		public override void SetOutputProperties(INativeOutputFileProperties properties)
		{
			// Null properties are ignored and the current output settings are kept.
			if (properties == null)
			{
				return;
			}

			OutputFilePath = properties.OutputFilePath;
			ContentRestriction = properties.ContentRestriction;
			SetEncoding(properties);
			SetTextDirection(properties);
		}

		public override void FileComplete()
		{
			// ParseTokens runs before the HTML document is built, since the table comes from
			// _valuesMatrix and _noOfRequiredColumns.
			ParseTokens();
			
			var htmlDocument = CreateHtmlDocument();
			CreateSegmentNodes(htmlDocument);

			htmlDocument.Save(OutputFilePath, Encoding.UTF8);
		}

		private HtmlDocument CreateHtmlDocument()
		{
			var htmlDocument = new HtmlDocument();
			
			var htmlElement = htmlDocument.CreateElement("html");
			var head = CreateDocumentHeader(htmlDocument);
			var body = new HtmlNode(HtmlNodeType.Element, htmlDocument, 1)
			{
				Name = "body",
				InnerHtml = CreateBody()
			};

			htmlElement.AppendChild(head);
			htmlElement.AppendChild(body);

			htmlDocument.DocumentNode.AppendChild(htmlElement);

			return htmlDocument;
		}

		private HtmlNode CreateDocumentHeader(HtmlDocument htmlDocument)
		{
			var head = new HtmlNode(HtmlNodeType.Element, htmlDocument, 0) {Name = "head"};
			// Injects the configured target column as a JavaScript global in place of the script's
			// placeholder.
			var jsScript = string.Format("var targetColumn = {0}", Settings.TargetColumn);
			var scriptContent = PreviewResourcesProvider.GetScript(jsScript);
			var js = htmlDocument.CreateElement("script");
			js.ChildNodes.Append(htmlDocument.CreateTextNode(scriptContent));
			js.ChildNodes.Append(htmlDocument.CreateTextNode());

			var style = htmlDocument.CreateElement("style");
			var content = PreviewResourcesProvider.GetCss();
			style.ChildNodes.Append(htmlDocument.CreateTextNode(content));

			var meta = htmlDocument.CreateElement("meta");
			meta.SetAttributeValue("http-equiv", "X-UA-Compatible");
			meta.SetAttributeValue("content", "IE=edge");

			head.ChildNodes.Append(meta);
			head.ChildNodes.Append(style);
			head.ChildNodes.Append(js);

			var metaGenerator = htmlDocument.CreateElement("meta");
			metaGenerator.SetAttributeValue("name", "generator");
			metaGenerator.SetAttributeValue("content", GetAssemblyInformationAsString());

			head.ChildNodes.Append(metaGenerator);

			var metaCharSet = htmlDocument.CreateElement("meta");
			metaCharSet.SetAttributeValue("charset", "utf-8");

			head.ChildNodes.Append(metaCharSet);

		    return head;
		}

        private static string GetAssemblyInformationAsString()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            var assemblyName = assembly.GetName().Name;
            // The generator meta tag reports the file version read from the assembly's file on
            // disk.
            var fileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);
            return assemblyName + " " + fileVersionInfo.FileVersion;
        }

		private string CreateBody()
		{
			var htmlContent = new StringBuilder();
			htmlContent.AppendLine("<table>");

			var noOfColumns = _noOfRequiredColumns;
			var noOfLines = _valuesMatrix.Count;
			for (var itemIndex = 0; itemIndex < noOfLines; itemIndex++)
			{
				var rowOfData = _valuesMatrix.ElementAt(itemIndex);
				// Rows without cells, such as the trailing row after the last line end, produce no
				// table row.
				if (rowOfData.Count == 0)
				{
					continue;
				}

				htmlContent.AppendLine("<tr>");

				for (var j = 0; j < noOfColumns; j++)
				{
					// Missing cells are filled with &nbsp; and data-column is 1-based. With a
					// width of 3, the row ["a"] gives the cells a, &nbsp; and &nbsp;.
					var content = rowOfData.ElementAtOrDefault(j) ?? "&nbsp;";
					htmlContent.AppendLine(
						string.Format("<td data-column=\"{0}\">{1}</td>", j + 1, content));
				}

				htmlContent.AppendLine("</tr>");
			}

			htmlContent.AppendLine("</table>");
			return htmlContent.ToString();
		}

		private void CreateSegmentNodes(HtmlDocument htmlDocument)
		{
			var bodyNode = htmlDocument.DocumentNode.SelectSingleNode("html").SelectSingleNode("body");

			// Marker annotations must become dummy nodes first; only then can the pairing step
			// wrap each marked segment in a sig element.
			_annotationToDummyNodeConverter.Convert(bodyNode, htmlDocument);

			SegmentMarkerPairingLogic.PairUpMarkersToFormSegments(bodyNode,
				SegmentMarkerPairingLogic.InsersectHandlingMode.NoHandling,
				CreateSigElement);
		}

		private static HtmlNode CreateSigElement(HtmlDocument owner, string segmentId)
		{
			var wrapper = owner.CreateElement("sig");
			wrapper.SetAttributeValue("data-segment-id", segmentId);
			return wrapper;
		}
	}
}
