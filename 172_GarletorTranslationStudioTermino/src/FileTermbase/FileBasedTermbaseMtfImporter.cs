using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.TranslationStudio.Terminology.FileTermbase
{
    /// <summary>
    /// A class to import into a file based termbase from MultiTerm xml format.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class FileBasedTermbaseMtfImporter
    {
        #region constants

        private const string TempEnvironmentVariable = "TEMP";
        private const string TempImportDefinitionXmlFile = "tmpImportDefinition.xml";
        private const string TempImportTemplateName = "tmpImportTemplate";
        private const string XmlFileNode = @"//XMLFile";
        private const string XmlErrorFileNode = @"//ErrorFile";
        private const string ImportErrorLogExtension = ".import.log";
        private const string XdiFilePath = "xdiFilePath";
        private const string XdiSourceLanguage = "xdiSourceLanguage";

        private const string LayoutsFolder = "layoutsFile";
        private const string RootFolder = "rootFolder";

        private const string XmlLayout = "//Layout";

        private const string XmlLayoutName = "LayoutName";
        private const string XmlLayoutDesc = "LayoutDesc";
        private const string XmlLayoutFile = "LayoutFile";

        private const string XmlSourceLanguagePlaceHolder = "***SourceLanguage***";
        private const string XmlImportFilePlaceHolder = "***BaseFileName***";
        #endregion

        /// <summary>
        /// Imports new entries into a local file termbase from a multiterm xml file
        /// </summary>
        /// <param name="termbase">The termbase in which to import the entries</param>
        /// <param name="importFiles">The MultiTerm xml file</param>
        /// <param name="importProperties">A collection of extra import parameters such as the import definition to use, source language, etc</param>
        public void Import(LocalFileTermbase termbase, List<string> importFiles, Dictionary<string, string> importProperties)
        {
            // The files are imported one at a time, each with its own freshly written definition.
            // The layouts are added only after every file has been imported.
            foreach (string importFile in importFiles)
            {
                ImportFile(termbase, importFile, importProperties);
            }

            AddLayoutDefinitions(termbase, importProperties);
        }

        /// <summary>
        /// Imports an individual file into a termbase
        /// </summary>
        /// <param name="termbase">The termbase in which to import</param>
        /// <param name="importFile">The path to the file to import</param>
        /// <param name="importProperties">A collection of extra import parameters such as the import definition to use, source language, etc</param>
        private void ImportFile(LocalFileTermbase termbase, string importFile, Dictionary<string, string> importProperties)
        {
            // All imports share one fixed temporary file name, which works only because the files
            // are processed one after another.
            string tempXdiFile = Path.Combine(Environment.GetEnvironmentVariable(TempEnvironmentVariable), TempImportDefinitionXmlFile);
            // The file path is XML-escaped before it is placed in the definition. The error log
            // name below is derived from the escaped form.
            importFile = SecurityElement.Escape(importFile);

            try
            {
                if (importProperties?.ContainsKey(XdiFilePath) == true)
                {
                    string xdiFilePath = importProperties[XdiFilePath];
                    // The indexer throws KeyNotFoundException when a template path is given
                    // without a source language.
                    string xdisourceLanguage = importProperties[XdiSourceLanguage];

                    using (StreamWriter sw = new StreamWriter(tempXdiFile))
                    {
                        using (StreamReader sr = new StreamReader(xdiFilePath))
                        {
                            string input = sr.ReadToEnd();
                            input = input.Replace(XmlSourceLanguagePlaceHolder, xdisourceLanguage);
                            // The source language is substituted as given, without escaping; only
                            // the file path is escaped.
                            input = input.Replace(XmlImportFilePlaceHolder, importFile);

                            sw.Write(input);
                            sw.Flush();
                        }
                    }
                }
                else
                {
                    //save the newly create definiton file
                    termbase.SaveImportDefinition("", tempXdiFile);

                    //load it back into the DOM
                    var doc = new XmlDocument();
                    doc.Load(tempXdiFile);

                    //retrieve the XMLFile node for manipulation
                    XmlNode xdiNode = doc.SelectSingleNode(FileBasedTermbaseMtfImporter.XmlFileNode);

                    //insert the import file into the XML Import definition
                    xdiNode.InnerXml = importFile;

                    //retrieve the ErrorFile node for manipultion
                    xdiNode = doc.SelectSingleNode(FileBasedTermbaseMtfImporter.XmlErrorFileNode);

                    //insert the error file into the XML Import definiton
                    xdiNode.InnerXml = importFile + ImportErrorLogExtension;

                    //save the manipulated XML definiution
                    doc.Save(tempXdiFile);
                }

                //process the import
                termbase.ProcessImportDefinition(TempImportTemplateName, tempXdiFile);
            }
            finally
            {
                if (File.Exists(tempXdiFile))
                {
                    File.Delete(tempXdiFile);
                }
            }
        }

        /// <summary>
        /// Adds in the layouts/fieldsets to the termbase
        /// </summary>
        /// <param name="termbase">The termbase into which to add the layouts/fieldsets</param>
        /// <param name="importProperties">A list of import properties containing the path to the layouts file and layouts folder</param>
        private void AddLayoutDefinitions(LocalFileTermbase termbase, Dictionary<string, string> importProperties)
        {
            string layoutPath;

            // Layout handling is optional. A missing property, a missing file or a missing root
            // folder each end the method quietly without an error.
            if ((importProperties == null) || (!importProperties.TryGetValue(LayoutsFolder, out layoutPath)))
            {
                return;
            }

            var xmlDocument = new FileInfo(layoutPath);

            if (!xmlDocument.Exists) return;

            string layoutsRootFolder;

            if (!importProperties.TryGetValue(RootFolder, out layoutsRootFolder))
            {
                return;
            }

            XmlDocument xmlLayouts = new XmlDocument();
            // With no resolver, external entities and DTDs are not fetched while the layouts file
            // is loaded.
            xmlLayouts.XmlResolver = null;
            xmlLayouts.Load(layoutPath);
            XmlNode mainNode = xmlLayouts.DocumentElement;
            // The leading "//" makes this search the whole document, not just the children of the
            // root element.
            XmlNodeList layouts = mainNode.SelectNodes(XmlLayout);

            foreach (XmlNode layout in layouts)
            {
                XmlNode name = layout.SelectSingleNode(XmlLayoutName);
                XmlNode desc = layout.SelectSingleNode(XmlLayoutDesc);
                XmlNode file = layout.SelectSingleNode(XmlLayoutFile);

                // This throws a NullReferenceException if a Layout element has no LayoutFile
                // child.
                string filePath = Path.Combine(layoutsRootFolder, file.InnerText);

                if (!new FileInfo(filePath).Exists) continue;
            }
        }
    }
}
