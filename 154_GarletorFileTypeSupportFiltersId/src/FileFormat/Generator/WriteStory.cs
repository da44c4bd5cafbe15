/*
 * Copies a story part to the output node by node and rebuilds only the content of its Story
 * element. ProcessRoot goes one level into the package-namespace root element, ProcessStoryElement
 * copies that element's children, and the Story element's content comes from the output visitor
 * run on Processor.Current. Processor.Current must therefore be the CStory read from this part
 * while the part is written.
 */
using System.IO;
using System.Xml.XPath;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.DocumentControllerFramework;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Generator
{
    /// <summary>
    /// Writes a story part again: everything as it was, but the Story element's content, which the output visitor
    /// rebuilds from the story (its paragraphs translated where they have a translation).
    /// </summary>
    internal sealed class WriteStory : XPathProcessor
    {
        public WriteStory(CDataProcessor dataProcessor) : base(dataProcessor)
        {
        }

        protected override void MainProcessing(XPathNavigator navigator, TextWriter result)
        {
            ForEach(navigator, "child::node()", ProcessRoot, result);
        }

        private void ProcessRoot(XPathNavigator navigator, TextWriter result)
        {
            // Non-element nodes (declaration, comments, white space) and elements outside the
            // package namespace are copied whole; only the package root is gone into.
            if (navigator.NodeType != XPathNodeType.Element || navigator.NamespaceURI != PackageNamespace)
            {
                CopyEntireTag(navigator, result);
                return;
            }
            WriteFullTagStart(navigator, result);
            // The root's own tags are written around its children, so only the children are walked
            // for the Story element.
            ForEach(navigator, "child::node()", ProcessStoryElement, result);
            WriteFullTagEnd(navigator, result);
        }

        private void ProcessStoryElement(XPathNavigator navigator, TextWriter result)
        {
            // Children other than Story are copied whole, with their content as read.
            if (navigator.Name != "Story")
            {
                CopyEntireTag(navigator, result);
                return;
            }
            // A new visitor for each story, so its Content holds only this story's markup;
            // Processor.Current is cast to CStory, so the current object must be the story being
            // written.
            var visitor = Processor.Factory.CreateBuildOutputVisitor();
            ((CStory)Processor.Current).Accept(visitor);
            // The Story element's tags come from the read part, while its content is only the
            // visitor's output and none of the read children.
            WriteFullTagStart(navigator, result);
            result.Write(visitor.Content);
            WriteFullTagEnd(navigator, result);
        }
    }
}
