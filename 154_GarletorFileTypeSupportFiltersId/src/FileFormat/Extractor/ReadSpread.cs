using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    /// <summary>
    /// Reads the page items of a spread part (Spreads/Spread_ID.xml) into the spread's page items: text frames with
    /// the stories they show, frames and shapes, groups, buttons and multi-state objects with the items they hold,
    /// each with the place it stands.
    /// </summary>
    internal class ReadSpread : XPathProcessor
    {
        public ReadSpread(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected virtual bool IsMasterSpread { get { return false; } }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            Processor.RefLstContext("PageItems");
            ForEach(navigator, IsMasterSpread ? "idPkg:MasterSpread/MasterSpread/child::*" : "idPkg:Spread/Spread/child::*", Content, null);
        }

        /// <summary>
        /// A page item of the spread, or of the group, button or state it is read in.
        /// </summary>
        protected void Content(XPathNavigator navigator, params object[] parameters)
        {
            var typeName = PageItemType(navigator.Name);
            if (typeName == null)
            {
                return;
            }
            Processor.CreateInstance(typeName);
            Processor.SetNodeReferences(navigator);
            Processor.AddCurrentToContextList();
            if (typeName == "CGroup" || typeName == "CButton" || typeName == "CMultiStateObject" || typeName == "CState")
            {
                Processor.RefLstContext("Items");
                ForEach(navigator, "child::*", Content, null);
            }
            Processor.MoveToParent();
        }

        private static string PageItemType(string elementName)
        {
            switch (elementName)
            {
                case "TextFrame":
                    return "CTextFrame";
                case "Rectangle":
                    return "CRectangle";
                case "Oval":
                    return "COval";
                case "Polygon":
                    return "CPolygon";
                case "GraphicLine":
                    return "CGraphicLine";
                case "Group":
                    return "CGroup";
                case "Button":
                    return "CButton";
                case "MultiStateObject":
                    return "CMultiStateObject";
                case "State":
                    return "CState";
                case "EndnoteTextFrame":
                    return "CEndnoteTextFrame";
                default:
                    return null;
            }
        }
    }
}
