/*
 * Couples a tag pair with run properties; the tag pair is set once in the constructor, while
 * RunProperties stays writable.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting
{
    internal class FormattingTagPair
    {
        public ITagPair TagPair { get; }

        public RunProperties RunProperties
        {
            get;
            set;
        }

        public FormattingTagPair(ITagPair tagPair, RunProperties runProperties)
        {
            TagPair = tagPair;
            RunProperties = runProperties;
        }
    }
}
