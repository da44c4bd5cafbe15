/*
 * Adds translation children under a source node when the ShowTranslation setting is on. For a hit,
 * it collects the terms from the entry's languages that match the target language or an
 * alternative target language. It builds one Target node per term and has the shared field builder
 * attach that term's fields. Exact target-language terms take precedence: alternative-language
 * terms are used only when the entry has no term in the target language.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;
using Garletor.TranslationStudio.Terminology.HitList;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers
{
    /// <summary>
    /// Builds translation nodes for term hits, including translations from target and alternative languages.
    /// </summary>
    internal class TranslationNodeBuilder
    {
        private readonly IHitListSettings _settings;
        private readonly FieldNodeBuilder _fieldNodeBuilder;
        private readonly string _targetLanguage;
        private readonly List<string> _alternativeTargetLanguages;

        public TranslationNodeBuilder(IHitListSettings settings, FieldNodeBuilder fieldNodeBuilder, string targetLanguage, List<string> alternativeTargetLanguages)
        {
            _settings = settings;
            _fieldNodeBuilder = fieldNodeBuilder;
            _targetLanguage = targetLanguage;
            // A null alternative list becomes an empty list, so IsTargetLanguage can call Contains
            // without a null check.
            _alternativeTargetLanguages = alternativeTargetLanguages ?? new List<string>();
        }

        /// <summary>
        /// Adds translation nodes to a source node based on settings.
        /// </summary>
        public void AddTranslations(HitListTreeNode sourceNode, TermHit hit)
        {
            if (!_settings.ShowTranslation)
            {
                return;
            }

            var translations = GetTranslations(hit);
            foreach (var translation in translations)
            {
                var translationNode = CreateTranslationNode(translation, hit);
                _fieldNodeBuilder.AddTranslationFields(translationNode, translation, hit);
                sourceNode.Children.Add(translationNode);
            }

            // The source node is expanded only when at least one translation node was added.
            if (translations.Count > 0)
            {
                sourceNode.IsExpanded = true;
            }
        }

        /// <summary>
        /// Creates a translation node.
        /// </summary>
        private HitListTreeNode CreateTranslationNode(TermHit translation, TermHit sourceHit)
        {
            return new HitListTreeNode
            {
                Text = translation.Text,
                Type = HitListNodeType.Target,
                Hit = translation,
                IsGrayed = !sourceHit.MatchesFilter,
                UseFallbackFont = true
            };
        }

        private List<TermHit> GetTranslations(TermHit hit)
        {
            var translations = new List<TermHit>();
            var alternativeTranslations = new List<TermHit>();

            // Without a target language or an entry there is nothing to look up, so no translation
            // nodes are added.
            if (string.IsNullOrEmpty(_targetLanguage) || hit.Entry == null)
            {
                return translations;
            }

            foreach (var entryIndex in hit.Entry.Languages)
            {
                if (!IsTargetLanguage(entryIndex.Name))
                {
                    continue;
                }

                foreach (var entryTerm in entryIndex.Terms)
                {
                    var translatedTerm = CreateTargetTerm(hit, entryIndex, entryTerm);

                    // Only names exactly equal to the target language count as main translations.
                    // Every other matched language counts as an alternative.
                    if (entryIndex.Name == _targetLanguage)
                    {
                        translations.Add(translatedTerm);
                    }
                    else
                    {
                        alternativeTranslations.Add(translatedTerm);
                    }
                }
            }

            // For example, with one target-language term and two alternative-language terms, one
            // node is shown. With no target-language term, both alternative terms are shown.
            return translations.Any() ? translations : alternativeTranslations;
        }

        private bool IsTargetLanguage(string languageName)
        {
            // The main target is compared as given. The alternative list is checked against the
            // upper-cased language name.
            return languageName == _targetLanguage || _alternativeTargetLanguages.Contains(languageName.ToUpper());
        }

        private static TermHit CreateTargetTerm(TermHit hit, EntryLanguage index, EntryTerm term)
        {
            // Each translation copies Id, termbase and entry from the source hit and gets a fixed
            // Score of 100. SourceIndex is the termbase language whose name equals the entry
            // language, and Single throws if there is no such language or more than one.
            return new TermHit
            {
                Id = hit.Id,
                SourceIndex = hit.Termbase.GetLanguages().Single(idx => idx.Name == index.Name),
                TargetIndex = index,
                Score = 100,
                Termbase = hit.Termbase,
                TermbaseName = hit.TermbaseName,
                Text = term.Value,
                Entry = hit.Entry
            };
        }
    }
}
