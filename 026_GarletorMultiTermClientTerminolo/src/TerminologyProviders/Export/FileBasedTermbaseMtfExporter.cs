/*
 * Exports a termbase by driving the termbase engine's export definitions through a temporary XML
 * file in the TEMP folder. The definition XML comes from one of two places: a caller-supplied xdx
 * template with its placeholder replaced by the escaped output path, or the termbase's default
 * export definition with its Output node set to the path. That XML is registered as a temporary
 * export definition, run, and deleted. The temporary file is removed in a finally block even when
 * a step throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProviders.Export
{
    // The engine's termbase and export definition: the provider's own namespace Termbase and class ExportDefinition
    // would hide them.
    using Termbase = Garletor.MultiTerm.TMO.Interop.Termbase;
    using ExportDefinition = Garletor.MultiTerm.TMO.Interop.ExportDefinition;

    internal class FileBasedTermbaseMtfExporter
    {
        #region Output Export Definition Constants

        private const string TempEnvironmentVariable = "TEMP";
        private const string TempExportDefinitionXmlFile = "tmpExportDefinition.xml";
        private const string DefaultExportDefinitionName = "Default export definition";
        private const string TempExportName = "tmpExport";
        private const string XmlOutputFileNode = "//Output";

        #endregion

        private const string XmlExportFilePlaceHolder = "***BaseFileName***";

        private const string XdxFilePath = "xdxFilePath";

        public void Export(Termbase termbase, string path, Dictionary<string, string> exportProperties)
        {
            // The definitions collection is refreshed before it is read for the default definition
            // and added to below.
            termbase.ExportDefinitions.Refresh();

            string exportDefinitionXml = Path.Combine(Environment.GetEnvironmentVariable(TempEnvironmentVariable),
                                                      TempExportDefinitionXmlFile);
            try
            {
                ExportDefinition exportDefinition;

                // Comparing the ?. result with true treats a null properties dictionary the same
                // as one without the xdxFilePath key, so both take the default path.
                if(exportProperties?.ContainsKey(XdxFilePath) == true)
                {
                    string xdxFile = exportProperties[XdxFilePath];
                    using (StreamWriter sw = new StreamWriter(exportDefinitionXml))
                    using (StreamReader sr = new StreamReader(xdxFile))
                    {
                        String data = sr.ReadToEnd();
                        // The path is XML-escaped because it lands inside XML text; for example,
                        // an & in the path becomes &amp;.
                        data = data.Replace(XmlExportFilePlaceHolder, System.Security.SecurityElement.Escape(path));
                        sw.Write(data);
                        sw.Flush();
                    }
                }
                else
                {
                    //Default Termbase export
                    termbase.ExportDefinitions[DefaultExportDefinitionName].Save(exportDefinitionXml);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(exportDefinitionXml);
                    // Only the first Output element found anywhere in the saved definition
                    // receives the export path.
                    XmlNode node = doc.SelectSingleNode(XmlOutputFileNode);
                    node.InnerText = path;
                    doc.Save(exportDefinitionXml);
                }
                exportDefinition = termbase.ExportDefinitions.Add(TempExportName, "", exportDefinitionXml);
                exportDefinition.ProcessExport(MtTaskType.mtScript, "", "");
                // The temporary definition is removed right after the export, so it does not stay
                // in the termbase's export definitions.
                exportDefinition.Delete();

            }
            finally
            {
                // The file name is fixed for every call, so the same temp file is written and
                // removed on each export.
                if (File.Exists(exportDefinitionXml))
                    File.Delete(exportDefinitionXml);
            }
        }
    }
}
