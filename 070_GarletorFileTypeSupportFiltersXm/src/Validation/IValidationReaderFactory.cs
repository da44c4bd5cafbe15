/*
 * Builds XmlReaderSettings for validation in two ways: from a set of schema file paths, or from an
 * embedded schema or DTD choice. Both ways take a list of dependency file paths and a
 * ValidationEventHandler for validation errors. CreateReader then opens an XmlReader over a stream
 * with a given encoding and those settings.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.Validation
{
	public interface IValidationReaderFactory
	{
        XmlReader CreateReader(Stream inputStream, Encoding encoding, XmlReaderSettings settings);
		XmlReaderSettings CreateSettings(IEnumerable<string> schemasPaths, List<string> dependencyFilePaths, ValidationEventHandler validationErrorMessageHandler);
		XmlReaderSettings CreateSettings(EmbeddedContentType embeddedContentType, List<string> dependencyFilePaths, ValidationEventHandler validationErrorMessageHandler);
    }
}
