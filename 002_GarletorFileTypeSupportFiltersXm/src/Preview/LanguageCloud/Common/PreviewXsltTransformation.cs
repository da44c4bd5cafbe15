/*
 * Runs an XSLT stylesheet over an XML string and writes the result as a UTF-8 file. While the
 * transform runs, the process-wide current directory is switched to directoryPath so that relative
 * stylesheet references resolve, and it is restored in the finally block. Any failure is rethrown
 * as a FileTypeSupportException carrying one resource message.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common.Properties;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud.Common
{
    internal static class PreviewXsltTransformation
    {
        public static void Transform(
            string directoryPath,
            string xmlContent,
            string transformationPath,
            string outputFilePath,
            XsltArgumentList transformArguments = null,
            DtdProcessing dtdProcessing = DtdProcessing.Ignore)
        {
            // Note that xsl:import links are relative, so make sure that the *current directory*
            // is the given directory during transformation, to make sure the xsl:import links still work.
            directoryPath = Path.GetFullPath(directoryPath);
            // Paths are made absolute before the current directory changes. Otherwise a relative
            // output path such as "out.html" would resolve against directoryPath instead of the
            // caller's directory.
            transformationPath = Path.GetFullPath(transformationPath);
            outputFilePath = Path.GetFullPath(outputFilePath);

            // Null means the directory was never switched, so the finally block leaves it alone.
            string workingDirectory = null;
            try
            {
                XmlUrlResolver xmlUrlResolver = new XmlUrlResolver();

                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings()
                {
                    DtdProcessing = dtdProcessing,
                    XmlResolver = xmlUrlResolver
                };

                // With no resolver, external references in the XML content itself are not fetched.
                // The stylesheet reader above can still resolve through XmlUrlResolver.
                XmlReaderSettings contentReaderSettings = new XmlReaderSettings()
                {
                    DtdProcessing = dtdProcessing,
                    XmlResolver = null
                };

                using (StringReader textReader = new StringReader(xmlContent))
                {
                    using (XmlReader reader = XmlReader.Create(textReader, contentReaderSettings))
                    {
                        using (XmlReader xsl = XmlReader.Create(transformationPath, xmlReaderSettings))
                        {
                            workingDirectory = Directory.GetCurrentDirectory();
                            Directory.SetCurrentDirectory(directoryPath);

                            XslCompiledTransform xslCompiledTransform = new XslCompiledTransform();
                            // Enables the document() function but disables embedded script blocks
                            // in the stylesheet.
                            XsltSettings settings = new XsltSettings(true, false);

                            // The resolver lets xsl:import and xsl:include load, relative to the
                            // stylesheet.
                            xslCompiledTransform.Load(xsl, settings, xmlUrlResolver);
                            // The target XML may have entities that contain e.g. & so
                            // we switch off character checking.
                            var writerSettings = xslCompiledTransform.OutputSettings.Clone();
                            writerSettings.CheckCharacters = false;
                            // Passing false overwrites any existing file at outputFilePath.
                            using (StreamWriter htmlWriter = new StreamWriter(outputFilePath, false, Encoding.UTF8))
                            {
                                using (XmlWriter writer = XmlWriter.Create(htmlWriter, writerSettings))
                                {
                                    // A fresh resolver serves document() calls made while the
                                    // transform runs.
                                    xslCompiledTransform.Transform(reader, transformArguments, writer, new XmlUrlResolver());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The caught exception is not attached, so parse, load, transform and write errors
                // all surface with the same message.
                throw new Framework.FileTypeSupportException(Resources.GenericXmlPreviewFileTweaker_TransformException);
            }
            finally
            {
                // Puts back the directory captured before the switch, including after a failure.
                if (workingDirectory != null)
                {
                    Directory.SetCurrentDirectory(workingDirectory);
                }
            }
        }
    }
}
