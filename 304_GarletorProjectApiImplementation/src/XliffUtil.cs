using System.Xml;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Reads what a task needs to know of a bilingual (XLIFF) document without opening it as a document.
    /// </summary>
    public static class XliffUtil
    {
        /// <summary>
        /// The number of files the document holds (its <c>file</c> elements; a merged file has one for each of its
        /// child files).
        /// </summary>
        public static int GetFileCount(string xliffFilePath)
        {
            int count = 0;
            using (XmlReader reader = XmlReader.Create(xliffFilePath, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "file")
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
