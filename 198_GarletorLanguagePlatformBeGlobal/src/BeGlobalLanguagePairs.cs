using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.BeGlobalCommunity.Data;
namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
    /// <summary>
    /// Holds the service's language pair list and maps a requested translation direction to one of
    /// its pair ids.
    /// </summary>
    public class BeGlobalLanguagePairs
    {
        private readonly List<LanguagePairInfo> languagePairInfos;
        internal BeGlobalLanguagePairs(List<LanguagePairInfo> languagePairInfos)
        {
            this.languagePairInfos = languagePairInfos;
        }
        /// <summary>
        /// Gets the map list of language pairs supported by BeGlobal
        /// </summary>
        public List<LanguagePairInfo> LanguagePairInfos
        {
            get { return this.languagePairInfos; }
        }
        /// <summary>
        /// For a given languagePair, get the correct BeGUIDE LanguagePairId that can be used to translate that language pair.
        /// 
        /// Algorithm
        /// ---------
        /// get the list of LanguagePairs that match the source and target language exactly. If one found, return Id
        /// get the list of LanguagePairs that match the target language. If the list is empty, return the original languageDirection Id
        /// get the list of LanguagePairs that match the source language. If the list is empty, return the original languageDirection Id
        /// </summary>
        /// <param name="languagePair"></param>
        /// <returns></returns>
        public string GetLanguagePairId(LanguagePair languagePair)
        {
            var checkingLanguagePair = Utilities.CreateNeutralLanguagePair(languagePair);
            // Only compatible pairs are candidates; the steps below choose among them by exact
            // names, then target, then source, then neutral cultures.
            var languagePairInfosMatched = this.LanguagePairInfos.FindAll(info => info.LanguagePair.IsCompatible(checkingLanguagePair));
            var count = languagePairInfosMatched.Count();
            // Returns null, not the requested direction, when the service offers no compatible
            // pair.
            if (count == 0)
            {
                return null;
            }
            else if (count == 1)
            {
                return languagePairInfosMatched[0].LanguagePairId;
            }
            //Exact match found, return id
            var perfectMatchedInfo = languagePairInfosMatched.Find(info => info.LanguagePair.SourceCulture.Name == checkingLanguagePair.SourceCulture.Name &&
            info.LanguagePair.TargetCulture.Name == checkingLanguagePair.TargetCulture.Name);
            if (perfectMatchedInfo != null)
            {
                return perfectMatchedInfo.LanguagePairId;
            }
            // If nothing is exact, the target culture decides first, so output lands in the
            // requested target variant.
            var languagePairInfo = languagePairInfosMatched.Find(info => info.LanguagePair.TargetCulture.Name == checkingLanguagePair.TargetCulture.Name);
            if (languagePairInfo != null)
            {
                return languagePairInfo.LanguagePairId;
            }
            // Only when no target name matches does the source culture choose.
            languagePairInfo = languagePairInfosMatched.Find(info => info.LanguagePair.SourceCulture.Name == checkingLanguagePair.SourceCulture.Name);
            if (languagePairInfo != null)
            {
                return languagePairInfo.LanguagePairId;
            }
            // A specific culture steps up to its parent here. If the culture is already neutral it
            // is used as is.
            var neutralSource = checkingLanguagePair.SourceCulture.IsNeutralCulture ? checkingLanguagePair.SourceCulture : checkingLanguagePair.SourceCulture.Parent;
            var neutralTarget = checkingLanguagePair.TargetCulture.IsNeutralCulture ? checkingLanguagePair.TargetCulture : checkingLanguagePair.TargetCulture.Parent;

            // Skips the neutral lookup when either side has an empty name, which a parent of a
            // neutral culture would give.
            if (!string.IsNullOrEmpty(neutralSource.Name) && !string.IsNullOrEmpty(neutralTarget.Name))
            {
                languagePairInfo = languagePairInfosMatched.Find(info => info.LanguagePair.SourceCulture.Name == neutralSource.Name &&
                info.LanguagePair.TargetCulture.Name == neutralTarget.Name);
                if (languagePairInfo != null)
                {
                    return languagePairInfo.LanguagePairId;
                }
            }

            // When no rule picks one, the first compatible pair in list order is used, so the list
            // order decides this case.
            return languagePairInfosMatched[0].LanguagePairId;
        }
        /// <summary>
        /// Gets a list of a core language pairs supported by Community
        /// </summary>
        /// <returns></returns>
        public List<LanguagePair> GetCoreLanguagePairs()
        {
            return this.LanguagePairInfos.Select(z => z.LanguagePair).ToList();
        }
        public bool SupportsLanguageDirection(LanguagePair languagePair)
        {
            // Uses the same neutral conversion and compatibility test as GetLanguagePairId, so a
            // true result here means that method returns non-null for the same pair.
            var checkingLanguagePair = Utilities.CreateNeutralLanguagePair(languagePair);
            return this.LanguagePairInfos.Any(lp => lp.LanguagePair.IsCompatible(checkingLanguagePair));
        }
    }
}
