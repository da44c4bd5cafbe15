using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Security;

namespace Garletor.TranslationStudio.Terminology.FileTermbase
{
    /// <summary>
    /// A class to export a file based termbase to MultiTerm format.
    /// </summary>
    internal class FileBasedTermbaseMtfExporter
    {
        #region constants

        private const string TempEnvironmentVariable = "TEMP";
        private const string TempExportDefinitionXmlFile = "tmpExportDefinition.xml";
        private const string DefaultExportDefinitionName = "Default export definition";
        private const string TempExportName = "tmpExport";
        private const string XmlOutputFileNode = @"//Output";
        private const string XmlExportFilePlaceHolder = "***BaseFileName***";
        private const string XdxFilePath = "xdxFilePath";
        #endregion

        /// <summary>
        /// The method that performs the actual export
        /// </summary>
        /// <param name="termbase">The termase to export</param>
        /// <param name="path">The destination path</param>
        /// <param name="exportProperties">Additional export parameters such as the export definition to use</param>
        public void Export(LocalFileTermbase termbase, string path, Dictionary<string, string> exportProperties)
        {
            // The temporary definition always has the same name under TEMP, so two exports running
            // at once would overwrite each other's file.
            string tempXdxFile = Path.Combine(Environment.GetEnvironmentVariable(TempEnvironmentVariable), TempExportDefinitionXmlFile);
            // Escaping is needed because the path goes into XML, either by text replacement or
            // through InnerXml; for example, "a&b.xml" becomes "a&amp;b.xml".
            path = SecurityElement.Escape(path);

            try
            {
                // A caller-supplied definition is used as a text template, and every occurrence of
                // the placeholder is replaced with the escaped target path.
                if (exportProperties?.ContainsKey(XdxFilePath) == true)
                {
                    string xdxFilePath = exportProperties[XdxFilePath];

                    using (StreamWriter sw = new StreamWriter(tempXdxFile))
                    {
                        using (StreamReader sr = new StreamReader(xdxFilePath))
                        {
                            string input = sr.ReadToEnd();
                            input = input.Replace(XmlExportFilePlaceHolder, path);

                            sw.Write(input);
                            sw.Flush();
                        }
                    }
                }
                else
                {
                    //save the newly create definiton file
                    termbase.SaveExportDefinition(DefaultExportDefinitionName, tempXdxFile);

                    //load it back into the DOM
                    var doc = new XmlDocument();
                    doc.Load(tempXdxFile);

                    //retrieve the OutputFile node for manipulation
                    XmlNode xdxNode = doc.SelectSingleNode(FileBasedTermbaseMtfExporter.XmlOutputFileNode);

                    //insert the target path into the XML Export definition
                    xdxNode.InnerXml = path;

                    //save the manipulated XML definiution
                    doc.Save(tempXdxFile);
                }

                //process the export
                termbase.ProcessExportDefinition(TempExportName, tempXdxFile);
            }
            finally
            {
                // The temporary definition is removed even when the export fails, so no stale file
                // is picked up by the next run.
                if (File.Exists(tempXdxFile))
                {
                    File.Delete(tempXdxFile);
                }
            }
        }
    }
}
