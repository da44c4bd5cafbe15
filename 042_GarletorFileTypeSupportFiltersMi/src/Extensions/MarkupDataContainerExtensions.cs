/*
 * Decides whether a container's text is all hidden by walking its items recursively. Text counts
 * as hidden only under a tag pair whose start-tag metadata marks it hidden. Placeholders whose
 * skipped-content metadata gives the hidden-text reason also count as hidden content. The walk
 * stops at the first visible text it finds.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions
{
    /// <summary>
    /// What the content of a container is made of.
    /// </summary>
    internal static class MarkupDataContainerExtensions
    {
        /// <summary>
        /// Metadata key on a placeholder whose value is compared with the hidden-text reason.
        /// </summary>
        private const string SkippedContentKey = "SkippedContent";

        /// <summary>
        /// True when the container holds hidden text and no visible text: its text is in tag
        /// pairs marked hidden or was turned into placeholders for hidden text.
        /// </summary>
        public static bool IsAllContentInsideHidden(this IAbstractMarkupDataContainer container)
        {
            // Needed so that a container with no text at all gives false: an empty container
            // leaves this false even though no visible text was found.
            var foundHidden = false;
            return container != null && !HasVisibleText(container, false, ref foundHidden) && foundHidden;
        }

        /// <summary>
        /// Returns true at the first text found outside a hidden pair, and sets foundHidden for
        /// text and placeholders that are hidden.
        /// </summary>
        private static bool HasVisibleText(IAbstractMarkupDataContainer container, bool insideHidden, ref bool foundHidden)
        {
            foreach (var item in container)
            {
                switch (item)
                {
                    case IText _:
                        if (!insideHidden)
                        {
                            return true;
                        }

                        foundHidden = true;
                        break;
                    case IPlaceholderTag placeholder:
                        if (placeholder.Properties.GetMetaData(SkippedContentKey) == WordFormattingConstants.ReasonToSkipText.HiddenText)
                        {
                            foundHidden = true;
                        }

                        break;
                    case ITagPair tagPair:
                        // Hidden is only ever added, never cleared, so every pair nested inside a
                        // hidden pair is hidden even without its own mark.
                        var hidden = insideHidden || tagPair.StartTagProperties.GetMetaData(WordFormattingConstants.ReasonToSkipText.HiddenText) == bool.TrueString;
                        if (HasVisibleText(tagPair, hidden, ref foundHidden))
                        {
                            return true;
                        }

                        break;
                    // Tag pairs are matched above, so this case handles other nested containers
                    // and passes the hidden flag through unchanged.
                    case IAbstractMarkupDataContainer innerContainer:
                        if (HasVisibleText(innerContainer, insideHidden, ref foundHidden))
                        {
                            return true;
                        }

                        break;
                }
            }

            return false;
        }
    }
}
