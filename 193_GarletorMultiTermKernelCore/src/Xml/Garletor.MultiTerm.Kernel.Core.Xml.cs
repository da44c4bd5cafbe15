/*
 * Loads five XML schemas embedded in the assembly, once, when the class is first used. Each is
 * compiled and exposed through a static property with a private setter. Any load or schema error
 * escapes the static constructor and fails type initialization.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace Garletor.MultiTerm.Kernel.Core.Xml
{
    public static class CoreSchemas
    {
        static CoreSchemas()
        {
            TermbaseLanguages = GetXmlSchemaSet("TermbaseLanguages.xsd");
            TermbaseLanguagesReadWrite = GetXmlSchemaSet("TermbaseLanguagesReadWrite.xsd");
            TermbaseStatistics = GetXmlSchemaSet("TermbaseStatistics.xsd");
            CategorizedCatalogObjects = GetXmlSchemaSet("CategorizedCatalogObjects.xsd");
            FlatCatalogObjects = GetXmlSchemaSet("FlatCatalogObjects.xsd");
        }

        public static XmlSchemaSet TermbaseLanguages { get; private set; }
        public static XmlSchemaSet TermbaseLanguagesReadWrite { get; private set; }
        public static XmlSchemaSet TermbaseStatistics { get; private set; }
        public static XmlSchemaSet CategorizedCatalogObjects { get; private set; }
        public static XmlSchemaSet FlatCatalogObjects { get; private set; }

        #region Support methods

        private static XmlSchemaSet GetXmlSchemaSet(string fileName)
        {
            // The resource name is the namespace prefix joined to the .xsd file name.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Garletor.MultiTerm.Kernel.Core.Xml." + fileName))
            {
                var schemaSet = new XmlSchemaSet();
                // The handler rethrows every schema event, including warnings, as an Exception
                // with the original inner exception.
                schemaSet.Add(XmlSchema.Read(stream, (sender, e) => { throw new Exception(e.Message, e.Exception); }));
                // Compiled before return so callers get a ready-to-use set.
                schemaSet.Compile();
                return schemaSet;
            }
        }

        #endregion
    }
}
