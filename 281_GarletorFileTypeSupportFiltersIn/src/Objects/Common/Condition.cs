/*
 * Reads a condition's name from pnam and its id from Self, then wraps conditional text in a
 * matching pair of inline cnt start and end tags. OutputConditionStart must be called before
 * OutputConditionEnd. Both tags carry the same CntName and CntSelf metadata.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Common;
using Garletor.FileTypeSupport.Filters.Inx.Parser;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects.Common
{
    public sealed class Condition
    {
        public Condition(string tagContent)
        {
            // The raw pnam value passes through XmlTagsToText and then SepToUnderscore. The result
            // is used both in the tag content and as the tag's display text.
            ConditionName = StringHelper.SepToUnderscore(StringHelper.XmlTagsToText(StringHelper.AttributeValue(tagContent, "pnam", true), false));            
            ConditionSelf = StringHelper.AttributeValue(tagContent, "Self", true);            
        }

        public string ConditionName { get; private set; }

        public string ConditionSelf { get; private set; }

        internal void OutputConditionStart(IInxParser parser)
        {
            string tagContent = string.Format(CultureInfo.InvariantCulture, "{0} name=\"{1}\">", "<cnt", ConditionName);

            var tag = TagFactory.CreateInlineTagStart(tagContent, ConditionName, parser.PropertiesFactory);
            tag.SetMetaData("CntName", ConditionName);
            tag.SetMetaData("CntSelf", ConditionSelf);
            parser.Output.InlineStartTag(tag, true);
        }

        internal void OutputConditionEnd(IInxParser parser)
        {
            // The end tag repeats the metadata instead of depending on the start tag, so each tag
            // of the pair identifies the condition by itself.
            var tag = TagFactory.CreateInlineTagEnd("</cnt>", ConditionName, parser.PropertiesFactory);
            tag.SetMetaData("CntName", ConditionName);
            tag.SetMetaData("CntSelf", ConditionSelf);
            parser.Output.InlineEndTag(tag, true);
        }
    }
}
