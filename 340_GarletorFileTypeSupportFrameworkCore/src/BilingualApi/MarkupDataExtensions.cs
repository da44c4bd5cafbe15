namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// Typed views of markup data items.
    /// </summary>
    public static class MarkupDataExtensions
    {
        /// <summary>
        /// The item as a tag pair; null when it is another kind of markup.
        /// </summary>
        public static ITagPair AsTagPair(this IAbstractMarkupData markupData)
        {
            return markupData as ITagPair;
        }
    }
}
