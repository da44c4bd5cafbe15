/*
 * Holds the text rectangle currently being parsed, shared by the routes that create it, attach it
 * and fill it in.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Parsing.TextRectangle
{
    internal class TextRectangleCreationContext
    {
        public MifObjectModel.TextRectangle TextRectangleInProgress { get; private set; }

        /// <summary>
        /// Each call replaces the previous instance. Objects already attached to a page or frame
        /// keep their own reference.
        /// </summary>
        public void PrepareTextRectangle()
        {
            TextRectangleInProgress = new MifObjectModel.TextRectangle();
        }
    }
}
