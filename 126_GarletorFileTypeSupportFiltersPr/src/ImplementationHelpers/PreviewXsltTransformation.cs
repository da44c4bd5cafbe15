/*
 * Applies an XSLT stylesheet file to XML held in a string and writes the result to a file, using
 * the stylesheet's own output settings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers.Xslt
{
    public class PreviewXsltTransformation
    {
        internal static void Transform(
            string xmlContent, string transformationPath, string outputFilePath)
        {
            // Relative paths are resolved against the process's current directory.
            transformationPath = Path.GetFullPath(transformationPath);
            outputFilePath = Path.GetFullPath(outputFilePath);
            try
            {
                var xmlResolver = new XmlUrlResolver();
                // One settings object serves both the input XML and the stylesheet: DTDs are
                // skipped, and external references resolve through XmlUrlResolver.
                var settings = new XmlReaderSettings
                {
                    DtdProcessing = DtdProcessing.Ignore,
                    XmlResolver = xmlResolver
                };
                using (var stringReader = new StringReader(xmlContent))
                using (var xmlReader = XmlReader.Create(stringReader, settings))
                using (var xsltReader = XmlReader.Create(transformationPath, settings))
                {
                    var transform = new XslCompiledTransform();
                    // Disables document() and embedded script in the stylesheet.
                    var xsltSettings = new XsltSettings(false, false);
                    // The resolver passed here serves xsl:import and xsl:include while the
                    // stylesheet loads.
                    transform.Load(xsltReader, xsltSettings, xmlResolver);
                    // Cloned so the stylesheet's own settings stay unchanged. CheckCharacters
                    // false lets characters that are not valid in XML be written without an
                    // exception.
                    var writerSettings = transform.OutputSettings.Clone();
                    writerSettings.CheckCharacters = false;
                    // The output file is created or overwritten and written as UTF-8.
                    using (var sw = new StreamWriter(outputFilePath, false, Encoding.UTF8))
                    using (var writer = XmlWriter.Create(sw, writerSettings))
                    {
                        transform.Transform(xmlReader, null, writer, new XmlUrlResolver());
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, from a missing file to a bad stylesheet, reaches callers as this
                // one exception type and message.
                throw new FileTypeSupportException("An error occurred when applying the stylesheet to the XML file.");
            }
        }
    }
}
