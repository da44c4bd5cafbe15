using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.DrawingML
{
    /// <summary>
    /// Writes the run properties (a:rPr) of DrawingML text from the formatting in effect: the
    /// attributes ("b=\"1\"") and children (their markup) kept for the tag pairs around the run.
    /// The language of the text is the target language.
    /// </summary>
    internal class DrawingFormattingService : IParagraphFormattingBuilder
    {
        private static readonly Regex AttributeRegex = new Regex("^(?<name>[\\w:]+)=\"[^\"]*\"$", RegexOptions.Compiled);

        /// <summary>
        /// The order the schema gives the children of a:rPr.
        /// </summary>
        private static readonly string[] ChildOrder =
        {
            "a:ln", "a:noFill", "a:solidFill", "a:gradFill", "a:blipFill", "a:pattFill", "a:grpFill", "a:effectLst", "a:effectDag",
            "a:highlight", "a:uLnTx", "a:uLn", "a:uFillTx", "a:uFill", "a:latin", "a:ea", "a:cs", "a:sym", "a:hlinkClick",
            "a:hlinkMouseOver", "a:rtl", "a:extLst"
        };

        private readonly DocxWriterContext _docxWriterContext;

        public DrawingFormattingService(DocxWriterContext docxWriterContext)
        {
            _docxWriterContext = docxWriterContext;
        }

        /// <summary>
        /// The a:rPr for the formatting given, or for the formatting in effect when none is given;
        /// an empty string when there is none.
        /// </summary>
        public virtual string GetFormattingIfExists(List<string> entities)
        {
            var formatting = entities ?? (_docxWriterContext.FormattingGroupCount != 0 ? _docxWriterContext.PeekFormattingGroup() : new List<string>());
            var attributes = GetStartTagFormattingAttributes(formatting);
            var content = GetRunPropertiesFormattingTagsContent(formatting);
            return attributes.Length == 0 && content.Length == 0 ? string.Empty : BuildRunProperties(attributes, content);
        }

        /// <summary>
        /// The attributes of a:rPr (each after a space), the last value of an attribute winning;
        /// the language is the target language.
        /// </summary>
        public virtual string GetStartTagFormattingAttributes(List<string> entities)
        {
            var attributes = new Dictionary<string, string>();
            foreach (var item in entities ?? new List<string>())
            {
                var match = AttributeRegex.Match(item ?? string.Empty);
                if (match.Success)
                {
                    attributes[match.Groups["name"].Value] = item;
                }
            }

            if (attributes.ContainsKey("lang") && _docxWriterContext.TargetLanguage != null)
            {
                attributes["lang"] = string.Format("lang=\"{0}\"", _docxWriterContext.TargetLanguage.IsoAbbreviation);
            }

            return string.Concat(attributes.Values.Select(attribute => " " + attribute));
        }

        /// <summary>
        /// The children of a:rPr in the order of the schema, one of each kind (the last one).
        /// </summary>
        public virtual string GetRunPropertiesFormattingTagsContent(List<string> entities)
        {
            var children = new Dictionary<string, string>();
            foreach (var item in entities ?? new List<string>())
            {
                if (item == null || !item.StartsWith("<"))
                {
                    continue;
                }

                children[TagName(item)] = item;
            }

            return string.Concat(children.OrderBy(child => OrderOf(child.Key)).Select(child => child.Value));
        }

        public virtual string BuildRunProperties(string startTagAttributes, string content)
        {
            return string.IsNullOrEmpty(content)
                ? string.Format("<a:rPr{0}/>", startTagAttributes)
                : string.Format("<a:rPr{0}>{1}</a:rPr>", startTagAttributes, content);
        }

        /// <summary>
        /// The effects are written together in one effect list, in place of their separate tags.
        /// </summary>
        public virtual void CreateAndAddEffectListFormatting(List<string> formatting, List<string> effects)
        {
            formatting.RemoveAll(effects.Contains);
            formatting.Add("<a:effectLst>" + string.Concat(effects) + "</a:effectLst>");
        }

        /// <summary>
        /// The paragraph properties of DrawingML text are written as they were kept (a:pPr with
        /// its content).
        /// </summary>
        public virtual string GetParagraphFormattingIfExists(IList<Entity> entities)
        {
            return entities == null ? string.Empty : string.Concat(entities.Select(entity => entity.ToString()));
        }

        private static string TagName(string markup)
        {
            var end = markup.IndexOfAny(new[] { ' ', '/', '>' }, 1);
            return end < 0 ? markup.Substring(1) : markup.Substring(1, end - 1);
        }

        private static int OrderOf(string tagName)
        {
            var index = System.Array.IndexOf(ChildOrder, tagName);
            return index < 0 ? ChildOrder.Length : index;
        }
    }
}
