/*
 * Links a project's languages to the language indexes of a termbase, and turns project language
 * codes into display names. AddTermbase first reads the termbase's code-to-index map into
 * _termbaseLanguageMap. It then calls AddToProject for the source language and for each target
 * language, and AddToProject relies on that map already being loaded. Each language either updates
 * its existing TermbaseLanguageIndex or gets a new one, and the changed configuration is written
 * back to the project. The static GetBestMatch stands apart and resolves a code through
 * DrarovexMapper alone.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.Core
{
    internal class LanguageMapper
    {
        #region Member fields

        /// <summary>
        /// Termbase language map filled by AddTermbase. Lookups in the two-argument GetBestMatch
        /// only hit keys stored in upper case, because the project code is upper-cased first.
        /// </summary>
        private Dictionary<string, string> _termbaseLanguageMap;

        #endregion

        #region Public methods

        public bool AddTermbase(FileBasedProject project, TermbaseConfiguration termbaseConfig, string termbasePath)
        {
            var success = true;
            _termbaseLanguageMap = ReadTermbaseLanguages(termbasePath);

            // The source language's index is set as well, but its match result is not combined
            // into success, so the returned flag reflects the target languages only.
            AddToProject(termbaseConfig, project.GetProjectInfo().SourceLanguage);
            foreach (var lng in project.GetProjectInfo().TargetLanguages)
            {
                // &= keeps success false once any target language has no matching termbase index,
                // and the loop still processes the remaining languages.
                success &= AddToProject(termbaseConfig, lng);
            }
            project.UpdateTermbaseConfiguration(termbaseConfig);

            return success;
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Tries four steps in order: the code as a Drarovex code, the code as a culture name, the
        /// part before the first hyphen, then the first row of DrarovexLanguages whose second
        /// column starts with that part (case-insensitive, current culture), returning that row's
        /// first column. Returns null if every step fails. For example, "pt-BR" that fails the
        /// first two steps is retried as "pt".
        /// </summary>
        public static string GetBestMatch(string projectCode)
        {
            var drarovexCode = projectCode;

            if (DrarovexMapper.IsValidDrarovexCode(projectCode))
            {
                return DrarovexMapper.DrarovexCodeToEnglishName(projectCode);
            }
            drarovexCode = DrarovexMapper.CultureNameToDrarovexCode(projectCode);
            if (drarovexCode != null)
            {
                return DrarovexMapper.DrarovexCodeToEnglishName(drarovexCode);
            }
            drarovexCode = projectCode.Split(new char[] { '-' })[0];
            if (DrarovexMapper.IsValidDrarovexCode(drarovexCode))
            {
                return DrarovexMapper.DrarovexCodeToEnglishName(drarovexCode);
            }
            for (int i = 0; i < DrarovexMapper.DrarovexLanguages.GetLength(0); i++)
            {
                if (DrarovexMapper.DrarovexLanguages[i, 1].StartsWith(drarovexCode, StringComparison.CurrentCultureIgnoreCase))
                {
                    return DrarovexMapper.DrarovexLanguages[i, 0];
                }
            }
            return null;
        }

        #endregion

        #region Private methods

        private bool AddToProject(TermbaseConfiguration termbaseConfig, Language lng)
        {
            // Calls the two-argument instance overload against the loaded termbase map, not the
            // static overload.
            var termBaseCode = GetBestMatch(lng.IsoAbbreviation, _termbaseLanguageMap);
            var tliRef = (TermbaseLanguageIndex)null;
            // If several indexes share the ISO abbreviation, the last one enumerated is the one
            // updated.
            foreach (var tli in termbaseConfig.LanguageIndexes)
            {
                if (tli.ProjectLanguage.IsoAbbreviation == lng.IsoAbbreviation)
                {
                    tliRef = tli;
                }
            }
            if (tliRef == null)
            {
                // A null TermbaseIndex is stored when no termbase language matched, so the
                // language stays in the configuration without an index; the else branch clears an
                // existing index the same way.
                termbaseConfig.LanguageIndexes.Add(new TermbaseLanguageIndex(lng, termBaseCode == null ? null : new TermbaseIndex(termBaseCode)));
            }
            else
            {
                tliRef.TermbaseIndex = termBaseCode == null ? null : new TermbaseIndex(termBaseCode);
            }

            return termBaseCode != null;
        }

        /// <summary>
        /// Tries the exact upper-case code, then the part before the hyphen, then any key starting
        /// with that part; if several keys start with it, the one the dictionary enumerates last
        /// wins. Example: "en-us" becomes "EN-US"; if that is absent, "EN" is tried, then keys such
        /// as "EN-GB".
        /// </summary>
        private string GetBestMatch(string projectCode, Dictionary<string, string> termbaseLanguageMap)
        {
            string foundIndex = null;

            projectCode = projectCode.ToUpper();
            if (termbaseLanguageMap.ContainsKey(projectCode))
            {
                foundIndex = termbaseLanguageMap[projectCode];
            }
            else
            {
                var shortCode = projectCode.Split(new char[] { '-' })[0];
                if (termbaseLanguageMap.ContainsKey(shortCode))
                {
                    foundIndex = termbaseLanguageMap[shortCode];
                }
                else
                {
                    foreach (var tbLanguage in termbaseLanguageMap.Keys)
                    {
                        if (tbLanguage.StartsWith(shortCode))
                        {
                            foundIndex = termbaseLanguageMap[tbLanguage];
                        }
                    }
                }
            }

            return foundIndex;
        }

        private Dictionary<string, string> ReadTermbaseLanguages(string termbasePath)
        {
            // The MultiTerm instance is disposed as soon as the languages are read.
            using (var mt = MultiTermFactory.GetMultiTerm())
            {
                return mt.ReadTermbaseLanguages(termbasePath);
            }
        }

        #endregion
    }
}
