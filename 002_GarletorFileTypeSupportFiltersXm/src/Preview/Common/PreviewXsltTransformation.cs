/*
 * Runs an XSLT stylesheet from disk over XML held in a string and writes the result to a file as
 * UTF-8, overwriting any existing file. While the stylesheet loads and runs, the process-wide
 * current directory is switched to directoryPath and restored afterwards. Every failure is
 * rethrown as a FileTypeSupportException that carries only the original message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
    internal static class PreviewXsltTransformation
    {
        public static void Transform(string directoryPath, string xmlContent,
            string transformationPath, string outputFilePath,
            XsltArgumentList transformArguments = null,
            DtdProcessing dtdProcessing = DtdProcessing.Ignore)
        {
            // Paths are made absolute first, because the current directory changes below and the
            // output file is opened only after that change.
            directoryPath = Path.GetFullPath(directoryPath);
            transformationPath = Path.GetFullPath(transformationPath);
            outputFilePath = Path.GetFullPath(outputFilePath);
            string curDir = null;
            try
            {
                var xmlResolver = new XmlUrlResolver();
                // With XmlResolver null, neither the input reader nor the stylesheet reader
                // fetches external resources. DTDs are ignored unless the caller passes another
                // DtdProcessing value.
                var settings = new XmlReaderSettings
                {
                    DtdProcessing = dtdProcessing,
                    XmlResolver = null,
                };

                using (var stringReader = new StringReader(xmlContent)) // storing xml in memory...
                using (var xmlReader = XmlReader.Create(stringReader, settings))
                using (var xsltReader = XmlReader.Create(transformationPath, settings))
                {
                    // The old directory is captured just before switching, so the finally block
                    // restores it only once it has been read.
                    curDir = Directory.GetCurrentDirectory();
                    Directory.SetCurrentDirectory(directoryPath);

                    var transform = new XslCompiledTransform();
                    // Enables the document() function and disables embedded script. The
                    // XmlUrlResolver passed to Load resolves imports and includes.
                    var xsltSettings = new XsltSettings(true, false);

                    transform.Load(xsltReader, xsltSettings, xmlResolver);
                    var outputSettings = transform.OutputSettings.Clone();
                    // Lets characters that are not valid in XML pass to the output instead of
                    // making the writer throw.
                    outputSettings.CheckCharacters = false;
                    using (var outputWriter = new StreamWriter(outputFilePath, false, Encoding.UTF8))
                    using (var outputXmlWriter = XmlWriter.Create(outputWriter, outputSettings))
                    {
                        transform.Transform(xmlReader, transformArguments, outputXmlWriter, new XmlUrlResolver()); // do not initialize XmlUrlResolver w/ credentials
                    }
                }
            }
            catch (Exception e)
            {
                throw new FileTypeSupportException($"{Resources.GenericXmlPreviewFileTweaker_TransformException}: {e.Message}");
            }
            finally
            {
                // This runs on success and on failure alike, since the current directory is shared
                // by the whole process.
                if (curDir != null)
                {
                    Directory.SetCurrentDirectory(curDir);
                }
            }
        }
    }
}
