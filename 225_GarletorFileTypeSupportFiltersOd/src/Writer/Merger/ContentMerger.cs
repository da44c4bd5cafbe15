/*
 * Copies an ODF part from the source file to the writer, with the translatable body left to other
 * code. A single TagParser is built over the file, and its position carries over from one call to
 * the next. CopyUntilContent writes the tags before the content body start tag and stops on that
 * tag without writing it. CopySinceContentEnd then skips ahead to the body end tag and writes
 * everything after it. CopyAll is for parts with no translatable body and passes every tag through
 * StylesMerger.
 */
using Garletor.FileTypeSupport.Filters.Odf.Common;
using Garletor.FileTypeSupport.Filters.Odf.Datacontainers;
using Garletor.FileTypeSupport.Filters.Odf.Parser;
using Garletor.FileTypeSupport.Filters.Odf.Parser.Feeder;
using Garletor.FileTypeSupport.Filters.Odf.Parser.StyleManager;

namespace Garletor.FileTypeSupport.Filters.Odf.Writer.Merger
{
    internal class ContentMerger
    {
        private StylesManager styleManager;
        private NativeWriter writer;
        private ITagParser parser;
        private StylesUpdater styleUpdater;
        public ContentMerger(string sourceFilePath, NativeWriter writer, StylesManager styleManager, StylesUpdater styleUpdater, OdfSubFileInfo subFileInfo)
        {
            this.writer = writer;
            var feeder = new StreamFeeder(sourceFilePath);
            // IgnoreSpace is false so that whitespace between tags is kept in the copied output.
            parser = new TagParser(feeder, subFileInfo)
            {
                IgnoreSpace = false
            };
           
            parser.SetStyleManager(styleManager);
            this.styleManager = styleManager;
            this.styleUpdater = styleUpdater;
        }

        public void CopyUntilContent()
        {
            bool end = true;
            var stylesMerger = new StylesMerger(parser, writer, styleManager, styleUpdater);
            do
            {
                end = parser.Next();
                // Every tag goes to HandleStyle first. The raw text is written only when
                // StylesMerger reports it left the part unchanged, because otherwise it has
                // already written the updated style itself.
                if (!IsBeginingOfTranslatableContent())
                {
                    stylesMerger.HandleStyle();
                    if (stylesMerger.IsNotChangedPart)
                    {
                        writer.WriteString(parser.ParsedText);
                    }                    
                }
            } while (end && !IsBeginingOfTranslatableContent());
        }

        public void CopyAll()
        {
            bool end = true;
            var stylesMerger = new StylesMerger(parser, writer, styleManager, styleUpdater);
            do
            {
                end = parser.Next();
                stylesMerger.HandleStyle();
                if (stylesMerger.IsNotChangedPart)
                {
                    writer.WriteString(parser.ParsedText);
                }
            } while (end);
        }

        public void CopySinceContentEnd()
        {
            bool end = true;
            // The current tag is checked before advancing, so a parser already on the end tag
            // stays there.
            while (end)
            {
                if (TagDirectory.IsContentBodyEndTag(parser.TagID))
                {
                    break;
                }
                end = parser.Next();
            }

            // Next advances before each write, so the body end tag itself is not written here, and
            // no style handling is applied.
            while (parser.Next())
            {
                var tag = parser.ParsedText;
                writer.WriteString(tag);
            }
        }

        private bool IsBeginingOfTranslatableContent()
        {
            Tags id = parser.TagID;
            return TagDirectory.IsContentBodyStartTag(id);
        }
    }
}
