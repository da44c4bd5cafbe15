/*
 * Pairs a tag pair with run properties of type T; the tag pair is fixed at construction while the
 * run properties can be replaced.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    internal class FormattingTagPair<T> where T : IRunProperties<T>
    {

        private readonly ITagPair _tagPair;
        public ITagPair TagPair => _tagPair;

        public T RunProperties { get; set; }

        public FormattingTagPair(ITagPair tagPair, T runProperties)
        {
            _tagPair = tagPair;
            RunProperties = runProperties;
        }
    }
}
