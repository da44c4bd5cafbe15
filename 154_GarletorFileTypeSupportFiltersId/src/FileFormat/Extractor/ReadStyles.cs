/*
 * Fills the document's ParagraphStyles and CharacterStyles tables with one object per style
 * element, each added under its Self attribute.
 */
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    /// <summary>
    /// Reads the paragraph and character styles of the styles part (Resources/Styles.xml), in their groups at any
    /// depth, into the document's style tables by their Self.
    /// </summary>
    internal sealed class ReadStyles : XPathProcessor
    {
        public ReadStyles(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            // The // step finds styles in nested style groups at any depth, in document order.
            ReadStyleGroup(navigator, "idPkg:Styles/RootParagraphStyleGroup//ParagraphStyle", "ParagraphStyles", "CParaStyle");
            ReadStyleGroup(navigator, "idPkg:Styles/RootCharacterStyleGroup//CharacterStyle", "CharacterStyles", "CCharStyle");
        }

        private void ReadStyleGroup(XPathNavigator navigator, string xpath, string tableName, string typeName)
        {
            // Each table is set up from the root, so the second call does not depend on where the
            // first one left the processor.
            Processor.MoveToRoot();
            Processor.RefTableContext(tableName);
            ForEach(navigator, xpath, ReadStyle, typeName);
        }

        private void ReadStyle(XPathNavigator navigator, params object[] parameters)
        {
            Processor.CreateInstance((string)parameters[0]);
            Processor.SetNodeReferences(navigator);
            // The style is stored under its Self value, and the processor then returns to the
            // table so the next style is added there too.
            Processor.AddToParent(GetAttribute(navigator, "Self", string.Empty));
            Processor.MoveToParent();
        }
    }
}
