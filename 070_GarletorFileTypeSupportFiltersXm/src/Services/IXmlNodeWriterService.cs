/*
 * Declares a disposable service that writes XML output piece by piece. Start tags are written in
 * two steps, a partial tag and then a normal or placeholder finish. It also writes end tags, text,
 * placeholders, raw XML, the declaration, DOCTYPE, processing instructions and CDATA. Begin and
 * end calls mark collection and ranges that are exempt from normalization.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Services
{
	public interface IXmlNodeWriterService : IDisposable
	{
		void StartCollecting();
		void StopCollecting();
		void PartialStartTag(string tagContent, bool useCurrentWhitespaceStack = false);
		void FinishStartTag(string content);
		void FinishStartTagAsPlaceholder(string content);
		void WriteEndTag(string tagContent);
		void WriteText(string text);
		void WritePlaceholder(string tagContent);
		void WriteRawXml(string rawXml);
		void StartNotNormalizableRange();
		void EndNotNormalizableRange();
		void WriteProcessingInstruction(string name, string text);
		void WriteXmlDeclaration(bool? standalone);
		void WriteDocType(string name, string pubid, string sysid, string subset);
		void WriteCdataAsStructure(string cdataEntity);
	}
}
