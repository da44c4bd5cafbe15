/*
 * Builds a text filter for language items in a multi-select combo box. SetFilter captures the
 * typed criteria in a predicate, and the public Filter delegate defers to it, so everything passes
 * until SetFilter is first called. An item passes when the criteria is empty, or when its ISO code
 * or its name starts with the criteria, ignoring case.
 */
namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service
{
    using System;

    using Garletor.MultiSelectComboBox.API;
    using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

    public class LanguageFilterService : IFilterService
    {
        private const StringComparison culture = StringComparison.InvariantCultureIgnoreCase;
        private Func<object, bool> _filter;

        public LanguageFilterService()
        {
            Filter = o => _filter?.Invoke(o) ?? true;
        }

        public Predicate<object> Filter { get; set; }

        public void SetFilter(string criteria)
        {
            // Once a filter is set, objects that are not LanguageItem are rejected.
            _filter = current => current is LanguageItem li && IsMatching(criteria, li);
        }

        private static bool IsMatching(string criteria, LanguageItem li)
        {
            return string.IsNullOrEmpty(criteria)
                   || IsMatchingIsoCode(criteria, li)
                   || IsMatchingName(criteria, li);
        }

        private static bool IsMatchingIsoCode(string criteria, LanguageItem li)
        {
            // A single character matches by name only; ISO codes are tried from two characters on.
            return criteria.Length > 1 && li.IsoCode.StartsWith(criteria, culture);
        }

        private static bool IsMatchingName(string criteria, LanguageItem li)
        {
            return li.Name.StartsWith(criteria, culture);
        }
    }
}
