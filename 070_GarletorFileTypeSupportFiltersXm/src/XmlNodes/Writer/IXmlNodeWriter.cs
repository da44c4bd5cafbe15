/*
 * A disposable writer for whitespace, processing instructions, the XML declaration, DOCTYPE and
 * raw XML. Its standalone argument may be null.
 */
using System;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.XmlNodes.Writer
{
	public interface IXmlNodeWriter : IDisposable
	{
		void WriteWhitespace(string whitespace);
		void WriteProcessingInstruction(string name, string text);
		void WriteXmlDeclaration(bool? standalone);
		void WriteDocType(string name, string pubid, string sysid, string subset);
        void WriteRawXml(string rawXml);
	}
}
