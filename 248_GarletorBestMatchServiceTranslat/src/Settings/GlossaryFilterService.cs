/*
 * Filters objects by glossary name. Filter stays a fixed delegate that defers to the replaceable
 * _filter, so each SetFilter call changes the matching without reassigning Filter.
 */
using System;
using Garletor.BestMatchService.TranslationProvider.Settings.Model;
using Garletor.MultiSelectComboBox.API;

namespace Garletor.BestMatchService.TranslationProvider.Settings
{
    public class GlossaryFilterService : IFilterService
    {
        private const StringComparison Culture = StringComparison.InvariantCultureIgnoreCase;

        private Func<object, bool> _filter;

        public GlossaryFilterService()
        {
            // Until SetFilter is called, _filter is null and every object passes.
            Filter = o => _filter?.Invoke(o) ?? true;
        }

        public Predicate<object> Filter { get; set; }

        public void SetFilter(string criteria)
        {
            _filter = current =>
            {
                var glossaryItem = current as GlossaryItem;
                // Once a filter is set, objects that are not GlossaryItem instances never match,
                // and null or empty criteria match every glossary item.
                return glossaryItem != null && IsMatching(criteria, glossaryItem);
            };
        }

        private static bool IsMatching(string criteria, GlossaryItem li)
        {
            return string.IsNullOrEmpty(criteria) || IsMatchingName(criteria, li);
        }

        private static bool IsMatchingName(string criteria, GlossaryItem li)
        {
            // This is a case-insensitive prefix test, so criteria "ter" matches a name "Terms" but
            // not "Filter".
            return li.Name.StartsWith(criteria, Culture);
        }
    }
}
