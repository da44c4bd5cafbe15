using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages;

namespace Garletor.FileTypeSupport.Filters.Xliff.Preview.Parsing
{
	/// <summary>
	/// Parser that reads and parses the xliff file to generate the preview html
	/// </summary>
	internal class PreviewXmlParser
	{
		/// <summary>
		/// If the a trans-unit node was found, indicates that parsing should be stopped.
		/// </summary>
		private bool _paused;
		private AltTranslation _currentAltTranslation;
		
		/// <summary>
		/// Reads the xml nodes in <paramref name="reader"/> until a new 'trans-unit'
		/// is encountered
		/// </summary>
		/// <param name="reader">The reader</param>
		public void ReadUntilNextTransUnit(XmlTextReader reader)
		{
			while (reader.Read())
			{
				if (reader.Name == "trans-unit")
				{
					return;
				}
			}
		}

		/// <summary>
		/// Parse the <paramref name="reader"/> xml content to populate
		/// the alt-trans from each trans-unit
		/// </summary>
		/// <param name="reader">The reader</param>
		public List<AltTranslation> Parse(XmlTextReader reader)
		{
			List<AltTranslation> altTranslationsHolder = new List<AltTranslation>();
			
			_currentAltTranslation = null;

			while (!_paused && reader.Read())
			{
				XmlNodeParsed nodeParsed = new XmlNodeParsed(reader);

				if (reader.Name == "alt-trans" &&
				    reader.NodeType != XmlNodeType.EndElement)
				{
					_currentAltTranslation = new AltTranslation();
					ReadAltTrans(reader, nodeParsed);
				}

				if (_currentAltTranslation != null && _currentAltTranslation.Content.Length > 0)
				{
					altTranslationsHolder.Add(_currentAltTranslation);
					_currentAltTranslation = null;
				}

				if (reader.Name == "trans-unit")
				{
					_paused = true;
				}
			}

			_paused = false;

			return altTranslationsHolder;
		}

		/// <summary>
		/// Read the 'alt-trans' node and attributes to gather the language and match quality
		/// for a target or source seg
		/// </summary> 
		private void ReadAltTrans(XmlTextReader reader, XmlNodeParsed nodeParsed)
		{
			while (reader.MoveToNextAttribute())
			{
				nodeParsed.Attributes.Add(new XmlNodeAttributeParsed(reader));
				XmlNodeAttributeParsed attributeParsed = new XmlNodeAttributeParsed(reader);
				if (attributeParsed.Name == "match-quality")
				{
					_currentAltTranslation.MatchQuality = attributeParsed.Value;
				}
				if (attributeParsed.Name == "xml:lang")
				{
					_currentAltTranslation.Language = attributeParsed.Value;
				}
			}

			SourceSegOrTargetContent sourceSegOrTargetContent = new SourceSegOrTargetContent();
			SourceSegOrTargetContent sourceSegContent = new SourceSegOrTargetContent();
			string fallbackContent = string.Empty;

			while (reader.Read())
			{
				switch (reader.Name)
				{
					case "seg-source":
						sourceSegContent = ReadContentNodes(reader, "seg-source");
						break;
					case "source":
						bool wasStopped;
						fallbackContent = ReadContent(reader, "source", null, out wasStopped);
						break;
					case "target":
						sourceSegOrTargetContent = ReadContentNodes(reader, "target");
						break;
				}

				if (reader.Name == "alt-trans")
				{
					break;
				}
			}

			BuildAltTransPreview(sourceSegContent, sourceSegOrTargetContent, fallbackContent);
		}

		/// <summary>
		/// Reads the content of a 'seg-source' or 'target' node
		/// </summary>
		/// <param name="reader">The reader</param>
		/// <param name="stopperNodeName">Node name to stop reading content on</param>
		private SourceSegOrTargetContent ReadContentNodes(XmlTextReader reader, string stopperNodeName)
		{
			SourceSegOrTargetContent result = new SourceSegOrTargetContent();

			while (reader.Read())
			{
				if (reader.Name == stopperNodeName)
				{
					return result;
				}
				if (reader.Name == "mrk")
				{
					HandleMrkMet(reader, result);
				}
				if (reader.NodeType == XmlNodeType.Text)
				{
					result.FallbackContent.Append(WebUtility.HtmlEncode(reader.Value));
				}
				else if (reader.NodeType != XmlNodeType.Whitespace &&
				         reader.Name != "mrk")
				{
					bool wasStoppedByMrk;
					string content = ReadContent(reader, stopperNodeName, "mrk", out wasStoppedByMrk);
					result.FallbackContent.Append(content);
					if (wasStoppedByMrk)
					{
						HandleMrkMet(reader, result);
						continue;
					}
					return result;
				}
			}

			return result;
		}

		/// <summary>
		/// Add the result to the mark container and append the content
		/// </summary>
		private void HandleMrkMet(XmlTextReader reader, SourceSegOrTargetContent result)
		{
			var segment = ReadMrk(reader);
			if (segment.IsSegmentDelimiter)
			{
				result.MrkContents.Add(segment);
			}
			result.FallbackBasedOnMrkContent.Append(segment.Content);
		}

		/// <summary>
		/// Reads the content of a 'mrk' node
		/// </summary>
		/// <param name="reader">The parser</param>
		private SegmentContentWithIndex ReadMrk(XmlTextReader reader)
		{
			SegmentContentWithIndex result = new SegmentContentWithIndex();
			StringBuilder content = new StringBuilder();

			int index;
			result.IsSegmentDelimiter = IsSegmentDelimiter(reader, out index);
			result.Index = index;

			while (reader.Read())
			{
				if (reader.Name == "mrk")
				{
					break;
				}
				if (reader.NodeType == XmlNodeType.Element ||
				    reader.NodeType == XmlNodeType.EndElement)
				{
					string itemContent = ConvertNodeIntoTag(reader);
					content.Append(itemContent);
				}
				else
				{
					content.Append(WebUtility.HtmlEncode(reader.Value));
				}
			}

			result.Content = content.ToString();
			return result;
		}

		/// <summary>
		/// Reads the content of mixed nodes (both texts and other nodes)
		/// </summary>
		/// <param name="reader">The parser</param>
		/// <param name="stopperNodeName">Node name to stop reading the content</param>
		/// <param name="additionalStopperNodeName">Additional node name to stop the content at, if met</param>
		/// <param name="wasStoppedByAdditional">Set to true if the reader was stopped by the <paramref name="additionalStopperNodeName"/></param>
		/// <returns>The read content</returns>
		private string ReadContent(XmlTextReader reader, string stopperNodeName, string additionalStopperNodeName, out bool wasStoppedByAdditional)
		{
			StringBuilder result = new StringBuilder();
			wasStoppedByAdditional = false;

			while (reader.Read())
			{
				if (reader.Name == stopperNodeName)
				{
					return result.ToString();
				}
				if (!String.IsNullOrEmpty(additionalStopperNodeName) && additionalStopperNodeName == reader.Name)
				{
					wasStoppedByAdditional = true;
					return result.ToString();
				}
				if (reader.NodeType == XmlNodeType.Text)
				{
					result.Append(WebUtility.HtmlEncode(reader.Value));
				}
				else if (reader.NodeType == XmlNodeType.Element ||
						 reader.NodeType == XmlNodeType.EndElement)
				{
					string content = ConvertNodeIntoTag(reader);
					result.Append(content);
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// Converts the current node from the parser into html format
		/// </summary>
		private string ConvertNodeIntoTag(XmlTextReader reader)
		{
			ConvertXmlNodeToHtmlText nodeToString =
				new ConvertXmlNodeToHtmlText(new XmlNodeParsed(reader));
			StringBuilder builder = nodeToString.Parse();
			return String.Format("<span class=\"tag\">{0}</span>", builder);
		}

		/// <summary>
		/// Build and add the alt-trns contents in a table structure
		/// </summary>
		/// <param name="sourceSegContent">The content of the seg-source</param>
		/// <param name="targetContent">The content of the target</param>
		/// <param name="fallbackContent">The content of the source node in case the seg-source is not present</param>
		private void BuildAltTransPreview(SourceSegOrTargetContent sourceSegContent, SourceSegOrTargetContent targetContent, string fallbackContent)
		{
			StringBuilder table = new StringBuilder();

			if ((!sourceSegContent.MrkContents.Any() && String.IsNullOrEmpty(fallbackContent)) ||
			    (!targetContent.MrkContents.Any() && targetContent.FallbackContent.Length == 0))
			{
				return;
			}

			table.Append("<table>");
			AddTableHeader(table);
			BuildTableBody(table, sourceSegContent, targetContent, fallbackContent);
			BuildTableFooter(table);
			table.Append("</table>");
			table.Append("<br/>");

			_currentAltTranslation.Content = table.ToString();
		}

		/// <summary>
		/// Add the language label in the table
		/// </summary>
		private void BuildTableFooter(StringBuilder tableBuilder)
		{
			if (String.IsNullOrEmpty(_currentAltTranslation.Language))
			{
				return;
			}

			tableBuilder.Append("<tfoot>");

			tableBuilder.Append("<tr>");
			tableBuilder.Append("<td class=\"headingCell\">Language:</td>");
			tableBuilder.Append("<td class=\"headingCell\"></td>");
			tableBuilder.Append("<td class=\"headingCell\">"
				+ WebUtility.HtmlEncode(_currentAltTranslation.Language) + "</td>");
			tableBuilder.Append("</tr>");

			tableBuilder.Append("</tfoot>");
		}

		/// <summary>
		/// Build the body of the preview 
		/// </summary>
		/// <param name="tableBuilder">Preview builder</param>
		/// <param name="sourceSegContent">The text from the seg-source</param>
		/// <param name="targetSegContent">The text from the target</param>
		/// <param name="fallbackContent">textContent taken from the source node</param>
		private void BuildTableBody(StringBuilder tableBuilder, SourceSegOrTargetContent sourceSegContent, SourceSegOrTargetContent targetSegContent, string fallbackContent)
		{
			tableBuilder.Append("<tbody>");
			if (IsSourceSegAndTargetMatching(sourceSegContent, targetSegContent))
			{
				HandleSourceAndTargetMatching(tableBuilder, sourceSegContent, targetSegContent);
			}
			else if (targetSegContent.MrkContents.Any())
			{
				AddRow(tableBuilder, fallbackContent, targetSegContent.FallbackBasedOnMrkContent.ToString());
			}
			else
			{
				AddRow(tableBuilder, fallbackContent, targetSegContent.FallbackContent.ToString());
			}
			tableBuilder.Append("</tbody>");
		}

		/// <summary>
		/// Logic for aligning source and target mrks
		/// </summary>
		private void HandleSourceAndTargetMatching(StringBuilder tableBuilder, SourceSegOrTargetContent sourceSegContent, SourceSegOrTargetContent targetSegContent)
		{
			var sourceMrks = sourceSegContent.MrkContents.OrderBy(mrk => mrk.Index);
			var targetMrks = targetSegContent.MrkContents.OrderBy(mrk => mrk.Index);
			using (var sourceMrkEnumerator = sourceMrks.GetEnumerator())
			using (var targetMrkEnumerator = targetMrks.GetEnumerator())
			{
				while (sourceMrkEnumerator.MoveNext() && targetMrkEnumerator.MoveNext())
				{
					var sourceMrk = sourceMrkEnumerator.Current;
					var targetMrk = targetMrkEnumerator.Current;
					if (sourceMrk != null && targetMrk != null)
					{
						AddRow(tableBuilder, sourceMrk.Content, targetMrk.Content);
					}
				}
			}
		}

		/// <summary>
		/// Add a row to the table
		/// </summary>
		/// <param name="tableBodyBuilder">The table </param>
		/// <param name="source">content for the 'source' cell in the table</param>
		/// <param name="target">content for the 'target' cell in the table</param>
		private void AddRow(StringBuilder tableBodyBuilder, string source, string target)
		{
			if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(target))
			{
				return;
			}

			tableBodyBuilder.Append("<tr>");
			tableBodyBuilder.Append("<td class=\"contentCell\">" + source + "</td>");
			tableBodyBuilder.Append("<td class=\"matchQualityCell\">" + WebUtility.HtmlEncode(_currentAltTranslation.MatchQuality) + "</td>");
			tableBodyBuilder.Append("<td class=\"contentCell\">" + target + "</td>");
			tableBodyBuilder.Append("</tr>");
		}

		/// <summary>
		/// Determines if the source seg and target content are matching.
		/// If either has no sections (mrk content), false is returned
		/// </summary>
		private bool IsSourceSegAndTargetMatching(SourceSegOrTargetContent sourceSeg, SourceSegOrTargetContent target)
		{
			if (sourceSeg.MrkContents.Count == 0 || target.MrkContents.Count == 0)
			{
				return false;
			}

			if (sourceSeg.MrkContents.Count != target.MrkContents.Count)
			{
				return false;
			}

			foreach (var sourceMrk in sourceSeg.MrkContents)
			{
				int index = sourceMrk.Index;
				if (target.MrkContents.All(mrk => mrk.Index != index))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Adds the header rows to the <paramref name="tableBuilder"/>
		/// </summary>
		private void AddTableHeader(StringBuilder tableBuilder)
		{
			tableBuilder.AppendLine("<thead>");
			tableBuilder.AppendLine("<tr>");
			tableBuilder.AppendLine("<th class=\"headingCell\">Source</th>");
			tableBuilder.AppendLine("<th class=\"headingCell\">Match Quality</th>");
			tableBuilder.AppendLine("<th class=\"headingCell\">Target</th>");
			tableBuilder.AppendLine("</tr>");
			tableBuilder.AppendLine("</thead>");
		}

		private bool IsSegmentDelimiter(XmlTextReader reader, out int index)
		{
			bool result = false;
			index = 0;
			while (reader.MoveToNextAttribute())
			{
				XmlNodeAttributeParsed attributeParsed = new XmlNodeAttributeParsed(reader);
				if (attributeParsed.Name == "mid")
				{
					Int32.TryParse(attributeParsed.Value, out index);
				}
				if (attributeParsed.Name == "mtype")
				{
					result = (attributeParsed.Value == "seg");
				}
			}
			return result;
		}
	}

	internal class SourceSegOrTargetContent
	{
		public SourceSegOrTargetContent()
		{
			MrkContents = new List<SegmentContentWithIndex>();
			FallbackContent = new StringBuilder();
			FallbackBasedOnMrkContent = new StringBuilder();
		}
		/// <summary>
		/// List of mrk elements found in a seg-source/target.
		/// </summary>
		internal List<SegmentContentWithIndex> MrkContents { get; set; }

		public StringBuilder FallbackContent { get; set; }

		public StringBuilder FallbackBasedOnMrkContent { get; set; }
	}

	internal class AltTranslation
	{
		public AltTranslation()
		{
			MatchQuality = "N/A";
			Language = String.Empty;
			Content = String.Empty;
		}

		public string MatchQuality { get; set; }

		public string Language { get; set; }

		/// <summary>
		/// Content of the alt-trans
		/// </summary>
		public string Content { get; set; }

	}

	internal class SegmentContentWithIndex
	{
		public bool IsSegmentDelimiter { get; set; }
		public int Index { get; set; }
		public string Content { get; set; }
	}

}
