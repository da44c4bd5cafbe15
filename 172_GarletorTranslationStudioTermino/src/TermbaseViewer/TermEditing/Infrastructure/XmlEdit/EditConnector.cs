/*
 * Link between the entry editor and its data: renders a layout from entry XML, saves or closes the
 * entry, and exposes definition info plus the entry and schema XmlDocuments.
 */
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;
using System.Xml;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.XmlEdit
{
    public interface EditConnector
    {
        string renderLayout(string entryXml);
        bool saveEntry(string entryXml);
        void closeEntry();
        DefinitionInfo DefinitionInfo { get; }
        XmlDocument EntryDocument { get; }
        XmlDocument SchemaDocument { get; }
    }
}
