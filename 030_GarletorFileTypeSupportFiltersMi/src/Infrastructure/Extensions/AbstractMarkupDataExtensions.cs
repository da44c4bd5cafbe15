/*
 * Extension helpers for bilingual markup that test what kind of item a markup entry is and build a
 * new container from an existing one.
 */
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class AbstractMarkupDataExtensions
    {
        public static bool IsStructureTag(this IAbstractMarkupData abstractMarkupData) => abstractMarkupData is IStructureTag;

        public static IAbstractMarkupDataContainer Clone(this IAbstractMarkupDataContainer container)
        {
            // Always returns a new MarkupDataContainer, and the cast only picks which constructor
            // overload receives the source.
            if (container is MarkupDataContainer markupDataContainer)
            {
                return new MarkupDataContainer(markupDataContainer);
            }

            return new MarkupDataContainer(container);
        }

        /// <summary>
        /// Anything other than a tag pair gives false, and the id match is an exact, case-sensitive
        /// string comparison.
        /// </summary>
        public static bool IsTagPairWithId(this IAbstractMarkupData markup, string cfTagId) => markup is ITagPair tag && tag.TagProperties.TagId.Id == cfTagId;
    }
}
