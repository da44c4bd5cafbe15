/*
 * Has the same Preprocess as HeaderFooterTransformer: the XPath //w:lang selects language elements
 * at any depth of the source XML and passes them to Util.RemoveNode.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Word.Common;

namespace Garletor.FileTypeSupport.Filters.Word.FileFormat.DocumentControllerFramework.Specialized
{
    internal class WordDocumentTransformer : AbstractTransformer
    {
        public override void Preprocess()
        {
            var nsmanager = new XmlNamespaceManager(_SourceDocument.NameTable);
            // The w prefix must be bound so that //w:lang can be resolved.
            nsmanager.AddNamespace("w", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");

            //remove the previous target
            Util.RemoveNode(_SourceDocument, "//w:lang", nsmanager);
        }
    }
}
