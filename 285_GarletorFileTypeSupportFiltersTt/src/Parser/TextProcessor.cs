/*
 * Turns an XML text node into a bilingual text item. CanProcess accepts only text nodes. Process
 * adds the item to the current output container with the active TTX formatting, while GetNodeData
 * builds the same item without touching the output.
 */
using System.Xml;

using Garletor.FileTypeSupport.Filters.Ttx.Entities;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Ttx.Parser
{
    public class TextProcessor : AbstractNodeProcessor
    {
        public static bool CanProcess(XmlReader reader)
        {
            if (reader.NodeType == XmlNodeType.Text)
            {
                return true;
            }

            return false;
        }

        public override int Process(XmlReader reader)
        {
            string nodeValue = reader.Value;
            ITextProperties textProperties = PropertiesFactory.CreateTextProperties(nodeValue);
            IText currentText = DocumentItemFactory.CreateText(textProperties);
            Context.Comments.ProcessComments(nodeValue, Comments.EContext.Neutral);
            Context.OutputContainer.AddTagToCurrentContainer(currentText);
            Context.OutputContainer.UpdateFormattingForCurrentText(currentText, Context.TtxFormatting.FormattingGroup);
            // The result is the character count of the raw node value, so a text node "Hello"
            // yields 5.
            return nodeValue.Length;
        }

        /// <summary>
        /// This builds the same item as Process, but nothing is added to the container, comments or
        /// formatting.
        /// </summary>
        public override IAbstractMarkupData GetNodeData(XmlReader reader)
        {
            string nodeValue = reader.Value;
            ITextProperties textProperties = PropertiesFactory.CreateTextProperties(nodeValue);
            return DocumentItemFactory.CreateText(textProperties);
        }
    }
}
