/*
 * Maps a language to one of a termbase's indexes. Guess looks the language up in a table built
 * once, on first use, from the termbase's indexes. The table is keyed both by the full lower-cased
 * ISO abbreviation and by its part before the first hyphen. The matched index name is then passed
 * to the configuration factory, which makes the index object.
 */
using System;
using System.Collections.Generic;
using Garletor.Terminology.TerminologyProvider.Core;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.ProjectApi.Implementation.TermbaseApi;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    public class ProjectTermbaseLanguageIndexGuessor
    {
        private ITermbase _termbase;
        private IDictionary<string, string> _languageIndexNameDictionary;

        private ProjectTermbaseConfigurationFactory _factory = new ProjectTermbaseConfigurationFactory();

        public ProjectTermbaseLanguageIndexGuessor(ITermbase termbase)
        {
            _termbase = termbase;
        }

        /// <summary>
        /// Returns null for a null language or abbreviation, and when neither key matches. The
        /// exact abbreviation is tried before the base code, so for "de-CH" with keys "de-de" and
        /// "de", "de-ch" misses and "de" picks its index.
        /// </summary>
        public IProjectTermbaseIndex Guess(Language language)
        {
            if (language == null || language.IsoAbbreviation == null)
            {
                return null;
            }
            var iso = language.IsoAbbreviation.ToLower();
            var code = GetLanguageCode(language).ToLower();
            if (LanguageIndexNameDictionary.ContainsKey(iso))
            {
                string idxName = LanguageIndexNameDictionary[iso];
                return _factory.CreateTermbaseIndex(idxName);
            }
            if (LanguageIndexNameDictionary.ContainsKey(code))
            {
                string idxName = LanguageIndexNameDictionary[code];
                return _factory.CreateTermbaseIndex(idxName);
            }
            return null;
        }

        /// <summary>
        /// Built on first access and kept, so indexes added to the termbase afterwards are not seen
        /// by later guesses.
        /// </summary>
        private IDictionary<string, string> LanguageIndexNameDictionary
        {
            get
            {
                if (_languageIndexNameDictionary == null)
                {
                    _languageIndexNameDictionary = GetLanguageIndexNameDictionary();
                }
                return _languageIndexNameDictionary;
            }
        }

        private IDictionary<string, string> GetLanguageIndexNameDictionary()
        {
            var ret = new Dictionary<string, string>();

            foreach (IIndex idx in _termbase.GetIndexes())
            {
                var l = new Language(idx.Locale);
                string iso = l.IsoAbbreviation.ToLower();
                // When several indexes share a key, the first index enumerated keeps it; "en-US"
                // and "en-GB" both produce "en", which stays with whichever came first.
                if (!ret.ContainsKey(iso))
                {
                    ret[iso] = idx.Name;
                }
                string code = GetLanguageCode(l).ToLower();
                if (!ret.ContainsKey(code))
                {
                    ret[code] = idx.Name;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the text before the first hyphen, so "pt-BR" gives "pt" and "fr" gives "fr";
        /// throws for a null language.
        /// </summary>
        private string GetLanguageCode(Language language)
        {
            if (language == null)
            {
                throw new ArgumentNullException("language");
            }
            if (language.IsoAbbreviation == null)
            {
                return null;
            }
            string[] parts = language.IsoAbbreviation.Split(new[] { '-' });
            if (parts.Length < 1)
            {
                return null;
            }
            return parts[0];
        }
    }
}
