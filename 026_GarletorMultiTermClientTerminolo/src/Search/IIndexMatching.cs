/*
 * Narrows a list of termbase search parameters to the languages (indexes) in each termbase that
 * fit a requested source and, optionally, a target language. MatchIndexes hands each entry to
 * MatchIndexForTermbase, which uses the three-tier MatchIndex lookup: same name, then same locale,
 * then same region-neutral locale. Each entry becomes one copy per matching source index, and
 * termbases with no usable index are dropped. The caller's list is replaced through the ref
 * parameter.
 */
using System;
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    internal static class IIndexExtension
    {
        /// <summary>
        /// Feeds the Major tier of MatchIndex, which compares this value case-insensitively.
        /// </summary>
        public static string Major(this ILanguage idx)
        {
            return idx.Locale.RegionNeutralName;
        }
    }

    public class IndexMatching
    {
        /// <summary>
        /// Builds a new list and assigns it back to the ref argument, so afterwards the caller
        /// holds only matched entries; an input with no matches ends up as an empty list.
        /// </summary>
        public static void MatchIndexes(ILanguage source, ILanguage target, bool targetRequired, ref List<TermbaseSearchParams> tbsParams)
        {
            var newParams = new List<TermbaseSearchParams>();

            foreach (var p in tbsParams)
            {
                MatchIndexForTermbase(newParams, p, source, target, targetRequired);
            }

            tbsParams = newParams;
        }

        /// <summary>
        /// Appends nothing when the termbase has no languages, when a required target cannot be
        /// matched, or when the source cannot be matched; otherwise it appends one entry per
        /// matched source index.
        /// </summary>
        private static void MatchIndexForTermbase(List<TermbaseSearchParams> newTBParams, TermbaseSearchParams tsp, ILanguage source, ILanguage target, bool targetRequired)
        {
            // check if tb contains source index
            var indexes = tsp.TermbaseContext.Termbase.GetLanguages();

            if (indexes.Count == 0)
                return;

            ILanguage tgt = null;
            // The target is only looked up when it is required and given; otherwise the copied
            // context keeps whatever TargetIndex it already had. When several indexes match the
            // target, only the first one is used.
            if (targetRequired && target != null)
            {
                var tgts = MatchIndex(target, indexes);
                if (tgts.Count == 0)
                    return;

                tgt = tgts[0];
            }

            var srcs = MatchIndex(source, indexes);
            if (srcs.Count == 0)
                return;

            var count = srcs.Count;
            for (var i = 0; i < count; i++)
            {
                var pp = srcs[i];
                // Each matched source index gets its own copy of the parameters, so a termbase
                // with two matching source indexes is searched twice.
                var npr = new TermbaseSearchParams(tsp);
                npr.TermbaseContext.SourceIndex = pp;

                if (tgt != null)
                    npr.TermbaseContext.TargetIndex = tgt;

                newTBParams.Add(npr);
            }
        }

        private enum MatchType { Name, Locale, Major }
        /// <summary>
        /// Tries the tiers in order and stops at the first one that finds anything, so a looser
        /// tier is only used when every stricter one found nothing.
        /// </summary>
        private static IList<ILanguage> MatchIndex(ILanguage refIndex, IList<ILanguage> indexes)
        {
            var result = MatchIndex(refIndex, indexes, MatchType.Name);
            if (result.Count == 0)
            {
                result = MatchIndex(refIndex, indexes, MatchType.Locale);
                if (result.Count == 0)
                {
                    result = MatchIndex(refIndex, indexes, MatchType.Major);
                }
            }
            return result;
        }

        private static IList<ILanguage> MatchIndex(ILanguage refIndex, IList<ILanguage> indexes, MatchType matchType)
        {
            var list = new List<ILanguage>();
            // A null reference matches nothing, which makes MatchIndexForTermbase drop the
            // termbase.
            if (refIndex == null) return list;
            foreach (var index in indexes)
            {
                // The Name tier also needs the locale or the region-neutral locale to agree. The
                // break keeps only the first index that matches this way.
                if ((matchType == MatchType.Name) && (index.Name == refIndex.Name) &&
                    (string.Equals((string)index.Locale, (string)refIndex.Locale, StringComparison.InvariantCultureIgnoreCase) ||
                     string.Equals(index.Major(), refIndex.Major(), StringComparison.InvariantCultureIgnoreCase)))
                {
                    list.Add(index);
                    break;

                }

                // The Locale and Major tiers collect every index that matches, not just the first.
                if (((matchType == MatchType.Locale) && string.Equals((string)index.Locale, (string)refIndex.Locale, StringComparison.InvariantCultureIgnoreCase))
                    || ((matchType == MatchType.Major) && string.Equals(index.Major(), refIndex.Major(), StringComparison.InvariantCultureIgnoreCase)))
                {
                    list.Add(index);
                }

            }
            return list;
        }

    }
}
