using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    /// <summary>
    /// Reads the document map (designmap.xml) into the document: its attributes and the paths of its parts, and its
    /// stories, spreads and master spreads in the map's order, each with the path of its part.
    /// </summary>
    internal sealed class ReadDocument : XPathProcessor
    {
        public ReadDocument(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            IfExistsProcessNode(navigator, "Document", ProcessDocument);
        }

        private void ProcessDocument(XPathNavigator navigator)
        {
            Processor.SetNodeReferences(navigator);
            ReadParts(navigator, "idPkg:Story", "Stories", "CStory");
            ReadParts(navigator, "idPkg:Spread", "Spreads", "CSpread");
            ReadParts(navigator, "idPkg:MasterSpread", "MasterSpreads", "CMasterSpread");
        }

        private void ReadParts(XPathNavigator navigator, string xpath, string listName, string typeName)
        {
            Processor.MoveToRoot();
            Processor.RefLstContext(listName);
            ForEach(navigator, xpath, ReadPart, typeName);
        }

        private void ReadPart(XPathNavigator navigator, params object[] parameters)
        {
            Processor.CreateInstance((string)parameters[0]);
            Processor.SetNodeReferences(navigator);
            Processor.AddCurrentToContextList();
            Processor.MoveToParent();
        }
    }
}
