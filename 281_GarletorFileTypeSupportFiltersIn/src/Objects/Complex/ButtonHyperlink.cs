/*
 * Turns the gurl attribute of a hyperlink button into editable text and puts it back on write. The
 * string constructor converts special symbols in the attribute value to text and wraps the result
 * in a single Paragraph, ParagraphPart and Text chain, so the parser emits it as content under a
 * lazily created hyperlink context. When writing, the Text values in the paragraphs are joined,
 * turned back into special symbols and stored as the new gurl in Header before the paragraphs are
 * dropped.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Common;
using Garletor.FileTypeSupport.Filters.Inx.Objects.Simple;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Complex
{
    /// <summary>
    /// Represents the hyperlink button
    /// </summary>
    public class ButtonHyperlink : ComplexObject
    {
        private IContextInfo contextInfo;

        public ButtonHyperlink() : base()
        {
        }

        /// <summary>
        /// Creates the hyperlink button with its gurl value as text
        /// </summary>
        /// <param name="startTag"></param>
        public ButtonHyperlink(string startTag)
        {
            string gurlValue = SpecSymbolManager.ReplaceSpecialSymbolsToText(StringHelper.AttributeValue(startTag, "gurl", true));

            // Construct the paragraph for output
            Paragraph paragraph = new Paragraph();
            ParagraphPart part = new ParagraphPart();
            Text text = new Text(gurlValue);

            paragraph.ParagraphParts = new List<IParagraphPart>();
            paragraph.ParagraphParts.Add(part);

            part.AddElement(text);
            AddParagraph(paragraph);
        }

        public override bool SkipParagraphContext
        {
            get
            {
                return true;
            }
        }

        public override IContextInfo GetContextInfo(IPropertiesFactory propertiesFactory)
        {
            if (contextInfo == null)
            {
                contextInfo = propertiesFactory.CreateContextInfo("garletor:hyperlink");
            }

            return contextInfo;
        }

        public override void Output(IInxParser parser)
        {
            base.Output(parser);
        }

        public override void Output(IInxWriter writer)
        {
            // Only Text elements count, and any other elements in the parts are skipped. Values
            // are concatenated in order, so parts holding "ab" and "cd" give "abcd".
            var texts = Paragraphs.SelectMany(paragraph => paragraph.ParagraphParts)
                .SelectMany(parPart => parPart.Elements)
                .OfType<Text>();

            string text = string.Empty;
            foreach (Text textTag in texts)
            {
                text += textTag.TextValue;
            }

            // Header is rewritten and Paragraphs cleared before base.Output, so the base writer
            // sees the new gurl and no paragraph content. A second call on the same object would
            // find no Text left to join.
            Header = StringHelper.ChangeAttributeValue(
                Header,
                "gurl",
                "c_" + SpecSymbolManager.ReplaceTextToSpecialSymbols(text));
            Paragraphs.Clear();
            base.Output(writer);
        }
    }
}
