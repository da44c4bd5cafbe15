/*
 * Walks the story XML depth-first and builds a tree of objects under the current CStory through
 * the processor, which keeps a current object and a list that new objects are added to. Each level
 * opens with RefLstContext("Items") on the object just created, recurses into its children, and
 * closes with MoveToParent, so the next sibling lands in the right list. The flags that AddUnknown
 * sets tell BuildTargetStory.AddKeptElement whether a kept element goes back inside a character
 * run or becomes a run of its own.
 */
using System.Collections;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Extractor
{
    /// <summary>
    /// Reads a story part (Stories/Story_ID.xml) into the story: its paragraph style ranges with their character style
    /// ranges, and in these the texts and special characters of the Content elements and the breaks (Br). Every other
    /// element is kept as it is (<see cref="CUnknownElement"/>), where it stands.
    /// </summary>
    internal sealed class ReadStory : XPathProcessor
    {
        public ReadStory(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator)
        {
            ((CStory)Processor.Current).Items = new ArrayList();
            // Items is reset first, so a part without a Story element leaves the story with an
            // empty list.
            IfExistsProcessNode(navigator, "idPkg:Story/Story", ProcessStory);
        }

        private void ProcessStory(XPathNavigator navigator)
        {
            Processor.SetNodeReferences(navigator);
            Processor.RefLstContext("Items");
            ForEach(navigator, "child::*", ProcessStoryChild);
        }

        private void ProcessStoryChild(XPathNavigator navigator)
        {
            // Elements directly under Story, outside any paragraph style range, are kept with both
            // flags false.
            if (navigator.Name != "ParagraphStyleRange")
            {
                AddUnknown(navigator, false, false);
                return;
            }
            Add("CParaStyleRange", navigator);
            Processor.RefLstContext("Items");
            ForEach(navigator, "child::*", ProcessParagraphChild);
            Processor.MoveToParent();
        }

        private void ProcessParagraphChild(XPathNavigator navigator)
        {
            switch (navigator.Name)
            {
                // Properties are skipped and create no item.
                case "Properties":
                    return;
                case "CharacterStyleRange":
                    Add("CCharStyleRange", navigator);
                    Processor.RefLstContext("Items");
                    ForEach(navigator, "child::*", ProcessCharacterChild);
                    Processor.MoveToParent();
                    return;
                default:
                    AddUnknown(navigator, true, false);
                    return;
            }
        }

        private void ProcessCharacterChild(XPathNavigator navigator)
        {
            switch (navigator.Name)
            {
                case "Properties":
                    return;
                case "Content":
                    // Content creates no object of its own. Its text nodes and processing
                    // instructions become CRawContent and CSpecialTag items directly in the
                    // character range's list, in document order.
                    ForEach(navigator, "child::node()", ProcessContent);
                    return;
                case "Br":
                    // A break has no children, so it is left at once with MoveToParent.
                    Add("CBreak", navigator);
                    Processor.MoveToParent();
                    return;
                default:
                    AddUnknown(navigator, true, true);
                    return;
            }
        }

        private void ProcessContent(XPathNavigator navigator)
        {
            // Other node types, such as comments, are skipped and create nothing.
            switch (navigator.NodeType)
            {
                case XPathNodeType.Text:
                case XPathNodeType.Whitespace:
                case XPathNodeType.SignificantWhitespace:
                    Add("CRawContent", navigator);
                    Processor.MoveToParent();
                    return;
                case XPathNodeType.ProcessingInstruction:
                    Add("CSpecialTag", navigator);
                    Processor.MoveToParent();
                    return;
            }
        }

        /// <summary>
        /// Leaves the new object as the current one, and each caller either descends into it or
        /// calls MoveToParent.
        /// </summary>
        private void Add(string typeName, XPathNavigator navigator)
        {
            Processor.CreateInstance(typeName);
            Processor.SetNodeReferences(navigator);
            Processor.AddCurrentToContextList();
        }

        private void AddUnknown(XPathNavigator navigator, bool isInParagraphStyleRange, bool isInCharacterStyleRange)
        {
            var unknownElement = Processor.CreateInstanceWithReturn<CUnknownElement>("CUnknownElement");
            unknownElement.IsInParagraphStyleRange = isInParagraphStyleRange;
            unknownElement.IsInCharacterStyleRange = isInCharacterStyleRange;
            Processor.SetNodeReferences(navigator);
            Processor.AddCurrentToContextList();
            Processor.MoveToParent();
        }
    }
}
