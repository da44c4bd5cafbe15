using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Html.Infrastructure.Messages
{
    /// <summary>
    /// A tag pair met in a paragraph unit's content.
    /// </summary>
    internal class TagPairFound
    {
        public TagPairFound(ITagPair tag)
        {
            Tag = tag;
        }

        public ITagPair Tag { get; }

        public override string ToString() => Tag.StartTagProperties.TagContent;
    }
}
