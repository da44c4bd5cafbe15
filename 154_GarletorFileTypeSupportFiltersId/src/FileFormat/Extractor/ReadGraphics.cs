/*
 * Reads each Color element of the graphic package into a Color instance. ForEach is given
 * OnGraphicsExists, which moves to the root's Graphics table, and ProcessColor, which adds every
 * color to that table.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;


namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    internal sealed class ReadGraphics : XPathProcessor
    {	
        public ReadGraphics(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
			ForEach(navigator, "idPkg:Graphic/Color", OnGraphicsExists, ProcessColor);
		}

		private void OnGraphicsExists()
		{			
			Processor.MoveToRoot();
			Processor.RefTableContext("Graphics");
		}

		private void ProcessColor(XPathNavigator navigator)
		{
			Processor.CreateInstance("Color");
			Processor.SetNodeReferences(navigator);

			// The Self attribute is the key, and a missing attribute gives an empty key.
			Processor.AddToParent(GetAttribute(navigator,"Self",""));
        	Processor.MoveToParent();
        }
    }
}
