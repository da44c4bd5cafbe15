/*
 * Imports MTF files into a termbase one file at a time, then adds layout definitions listed in an
 * optional layouts file. Each file goes through a temporary import definition XML in the TEMP
 * folder. That XML is built either from a caller-supplied xdi template with its source-language
 * and file-name placeholders filled in, or from the termbase's first import definition with its
 * XMLFile and ErrorFile nodes rewritten. The definition is registered under a fixed temporary
 * name, run, and deleted, and its XML file is removed in a finally block. Layouts are added only
 * after every file has been imported, and only when both a layouts file and a root folder are
 * supplied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.TerminologyProvider.TerminologyProviders.Import
{
    // The engine's termbase: the provider's own namespace Termbase would hide it.
    using Termbase = Garletor.MultiTerm.TMO.Interop.Termbase;

    internal class FileBasedTermbaseMtfImporter
    {

        #region Input Import Definition Constants

        private const string TempEnvironmentVariable = "TEMP";
        private const string TempImportDefinitionXmlFile = "tmpImportDefinition.xml";
        private const string TempImportTemplateName = "tmpImportTemplate";
        private const string XmlFileNode = "//XMLFile";
        private const string XmlErrorFileNode = "//ErrorFile";
        /// <summary>
        /// Appended to the import file's full path to name its error log; for example, terms.xml
        /// gives terms.xml.import.log in the same folder.
        /// </summary>
        private const string ImportErrorLogExtension = ".import.log";

        #endregion

        
        #region Input Import properties

        private const string XdiFilePath = "xdiFilePath";
        private const string XdiSourceLanguage = "xdiSourceLanguage";

        /// <summary>
        /// The layoutsFile key points at an XML list of layouts; the rootFolder key names the
        /// folder against which each layout's LayoutFile text is resolved.
        /// </summary>
        private const string LayoutsFolder = "layoutsFile";
        private const string RootFolder = "rootFolder";

        private const string XmlLayout = "//Layout";
        private const string XmlLayoutName = "LayoutName";
        private const string XmlLayoutDesc = "LayoutDesc";
        private const string XmlLayoutFile = "LayoutFile";

        /// <summary>
        /// Literal markers in an xdi template that are replaced by the source language and by the
        /// import file path.
        /// </summary>
        private const string XmlSourceLanguagePlaceHolder = "***SourceLanguage***";
        private const string XmlImportFilePlaceHolder = "***BaseFileName***";
        #endregion

        #region Public methods

        /// <summary>
        /// Imports data from the given MTF files into the supplied destination termbase
        /// </summary>
        /// <param name="termbase"></param>
        /// <param name="importFiles"></param>
        /// <param name="importProperties"></param>
        public void Import(Termbase termbase, List<string> importFiles, Dictionary<string, string> importProperties)
        {
            // Files are imported in list order, each with its own temporary definition; an
            // exception on one file stops the remaining files and skips the layout step.
            foreach (string importFile in importFiles)
            {
                ImportFile(termbase, importFile, importProperties);
            }

            // Layouts are added once after all files, whatever the file count, including an empty
            // list.
            AddLayoutDefinitions(termbase, importProperties);
        }
        #endregion

        
        #region Private Import Methods

        private void ImportFile(Termbase termbase, string importFile, Dictionary<string, string> importProperties)
        {
            // The definitions collection is refreshed before it is indexed for the default
            // definition and added to below.
            termbase.ImportDefinitions.Refresh();

            string importDefinitionXml = Path.Combine(Environment.GetEnvironmentVariable(TempEnvironmentVariable),
                                                      TempImportDefinitionXmlFile);
            try
            {
                ImportDefinition importDefinition;

                // When an xdi template is supplied, the source language must be supplied with it,
                // because the indexer throws if the key is missing. The source language goes into
                // the template as given; the file path is XML-escaped.
                if(importProperties?.ContainsKey(XdiFilePath) == true)
                {
                    string xdiFilePath = importProperties[XdiFilePath];
                    string sourceLanguage = importProperties[XdiSourceLanguage];

                    using (StreamWriter sw = new StreamWriter(importDefinitionXml))
                    using (StreamReader sr = new StreamReader(xdiFilePath))
                    {
                        String data = sr.ReadToEnd();
                        data = data.Replace(XmlSourceLanguagePlaceHolder, sourceLanguage);
                        data = data.Replace(XmlImportFilePlaceHolder, System.Security.SecurityElement.Escape(importFile));
                        sw.Write(data);
                        sw.Flush();
                    }
                }
                else
                {
                    // Without a template, the first import definition in the collection serves as
                    // the default: its name is read and then used to save that definition to the
                    // temp file.
                    string defaultXdiName = termbase.ImportDefinitions[0].Name;
                    termbase.ImportDefinitions[defaultXdiName].Save(importDefinitionXml);
                    XmlDocument doc = new XmlDocument();
                    doc.Load(importDefinitionXml);
                    // The first XMLFile and ErrorFile elements are overwritten with the import
                    // path and the path plus the log extension, so each file's errors are logged
                    // beside that file.
                    XmlNode node = doc.SelectSingleNode(XmlFileNode);
                    node.InnerText = importFile;
                    node = doc.SelectSingleNode(XmlErrorFileNode);
                    node.InnerText = importFile + ImportErrorLogExtension;
                    doc.Save(importDefinitionXml);
                }
                // The fixed name tmpImportTemplate is reused for every file; the Delete below
                // removes the definition before the next file adds it again.
                importDefinition = termbase.ImportDefinitions.Add(TempImportTemplateName, "", importDefinitionXml);                
                importDefinition.ProcessImport(MtTaskType.mtScript, "", "");
                importDefinition.Delete();

            }
            finally
            {
                if (File.Exists(importDefinitionXml))
                    File.Delete(importDefinitionXml);
            }
        }

        private void AddLayoutDefinitions(Termbase termbase, Dictionary<string, string> importProperties)
        {
            // A null dictionary, a missing layoutsFile key or a layouts file that does not exist
            // ends the method without adding any layout.
            if (importProperties == null || !importProperties.TryGetValue(LayoutsFolder, out string layoutsFile)) return;

            FileInfo fi = new FileInfo(layoutsFile);
            if (!fi.Exists) return;

            // A missing rootFolder key also ends the method, since layout files cannot be resolved
            // without it.
            if (!importProperties.TryGetValue(RootFolder, out string rootdirectory)) return;

            XmlDocument doc = new XmlDocument();
            doc.Load(layoutsFile);

            XmlNode root = doc.DocumentElement;
            // The //Layout expression selects Layout elements at any depth in the document, not
            // only direct children of the root.
            XmlNodeList layouts = root.SelectNodes(XmlLayout);
            foreach (XmlNode layout in layouts)
            {
                XmlNode name = layout.SelectSingleNode(XmlLayoutName);
                XmlNode desc = layout.SelectSingleNode(XmlLayoutDesc);
                XmlNode file = layout.SelectSingleNode(XmlLayoutFile);

                // LayoutFile text is combined with the root folder; for example, root C:\data and
                // layouts\a.xml give C:\data\layouts\a.xml. Absolute text comes back unchanged
                // from Path.Combine, and layouts whose file is not on disk are skipped.
                string layout_file = Path.Combine(rootdirectory, file.InnerText);
                FileInfo fileInfo = new FileInfo(layout_file);
                if (!fileInfo.Exists) continue;

                // Existing definitions are scanned by name with string.Equals, which is ordinal
                // and case-sensitive, so a layout whose name differs only in letter case counts as
                // new and is added.
                bool layout_exists = false;
                if (termbase.LayoutDefinitions.Count > 0)
                {
                    LayoutDefinitions ld = termbase.LayoutDefinitions;
                    for (int index = 0; index < ld.Count; index++)
                    {
                        if (ld[index].Name.Equals(name.InnerText))
                        {
                            layout_exists = true;
                            break;
                        }
                    }
                }

                if (layout_exists) continue;

                termbase.LayoutDefinitions.Add(name.InnerText, desc.InnerText, layout_file);
            }
        }

        #endregion
    }
}
