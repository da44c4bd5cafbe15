/*
 * Wraps a sequence of translation units so that each is yielded as a ReversedTranslationUnit; a
 * null source acts as an empty one.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    class ReversedTranslationUnits : IEnumerable<TranslationUnit>
    {
        private readonly IEnumerable<TranslationUnit> _source;

        public ReversedTranslationUnits(IEnumerable<TranslationUnit> source)
        {
            _source = source ?? Enumerable.Empty<TranslationUnit>();
        }

        public IEnumerator<TranslationUnit> GetEnumerator()
        {
            // Deferred: the wrappers are created while enumerating, and each new enumeration
            // creates fresh wrapper objects.
            return _source.Select(tu => new ReversedTranslationUnit(tu)).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
