/*
 * Combines several server-based translation memory language directions into one, so a single
 * server call can search them all. The factory creates the instance with one entry, which becomes
 * the default. CanAddLanguageDirection then vets each further direction, and AddLanguageDirection
 * appends it with its penalty. Searches go to the service of the first entry, with all language
 * direction ids and penalties in list order. Updates and deletes are routed to one entry by
 * matching the unit's OriginSystem to a memory name. Every other operation throws
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.Desktop.Platform.ServerConnectionPlugin.TMServer;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationResourcesApi.TM;

namespace Garletor.TranslationStudio.ProjectServerPlugin.TranslationMemory
{
    public class MultiTmLanguageDirection : IMultiTmLanguageDirection, ISubsegmentTranslationMemoryLanguageDirection, ITranslationMemoryLanguageDirection, ITranslationProviderLanguageDirection, ITranslationProviderLanguageDirectionWithDelete
    {
        /// <summary>
        /// Keeps the order of addition; the first entry supplies the languages, the provider and
        /// the search client.
        /// </summary>
        private readonly List<LanguageDirectionWithPenalty> _translationProviderLanguageDirections;

        public MultiTmLanguageDirection()
        {
            _translationProviderLanguageDirections = new List<LanguageDirectionWithPenalty>();
        }

        /// <summary>
        /// The first added entry. The language and provider properties all read from it, so they
        /// throw InvalidOperationException while the list is empty.
        /// </summary>
        private ITranslationProviderLanguageDirection DefaultLanguageDirection
        {
            get
            {
                if (!_translationProviderLanguageDirections.Any())
                {
                    throw new InvalidOperationException("No translation provider language directions available.");
                }

                return _translationProviderLanguageDirections[0].LanguageDirection;
            }
        }

        public ITranslationMemory TranslationProvider
        {
            // Returns null when the default provider is not an ITranslationMemory.
            get { return DefaultLanguageDirection.TranslationProvider as ITranslationMemory; }
        }

        public CultureCode SourceLanguage
        {
            get { return DefaultLanguageDirection.SourceLanguage; }
        }

        public CultureCode TargetLanguage
        {
            get { return DefaultLanguageDirection.TargetLanguage; }
        }

        ITranslationProvider ITranslationProviderLanguageDirection.TranslationProvider
        {
            get { return TranslationProvider; }
        }

        #region IMultiTmLanguageDirection

        /// <summary>
        /// Accepts only a server-based direction whose service supports multiple TM searches, on
        /// the same host as the default (case ignored), with the same source and target languages.
        /// Because the host check reads the default entry, calling this on an empty instance throws
        /// InvalidOperationException.
        /// </summary>
        public bool CanAddLanguageDirection(ITranslationProviderLanguageDirection translationProviderLanguageDirection)
        {
            var languageDirection = translationProviderLanguageDirection as ServerBasedTranslationMemoryLanguageDirection;
            if (languageDirection == null || !languageDirection.TranslationProviderServer.Service.SupportsMultipleTmSearches)
            {
                return false;
            }

            if (String.Compare(translationProviderLanguageDirection.TranslationProvider.Uri.Host,
                    DefaultLanguageDirection.TranslationProvider.Uri.Host, StringComparison.InvariantCultureIgnoreCase) !=
                0)
            {
                return false;
            }

            return translationProviderLanguageDirection.SourceLanguage.Equals(SourceLanguage) &&
                   translationProviderLanguageDirection.TargetLanguage.Equals(TargetLanguage);
        }

        /// <summary>
        /// Only null is rejected here. Compatibility and duplicates are not checked, so
        /// CanAddLanguageDirection is the gate.
        /// </summary>
        public void AddLanguageDirection(ITranslationProviderLanguageDirection translationProviderLanguageDirection, int providerPenalty)
        {
            if (translationProviderLanguageDirection == null)
            {
                throw new ArgumentNullException("translationProviderLanguageDirection");
            }

            _translationProviderLanguageDirections.Add(new LanguageDirectionWithPenalty
            {
                LanguageDirection = translationProviderLanguageDirection,
                Penalty = providerPenalty
            });
        }

        /// <summary>
        /// With no entries the result is empty. Otherwise each segment is wrapped as a translation
        /// unit, with its side chosen by search mode, and searched like a translation unit.
        /// </summary>
        public SegmentAndSubsegmentSearchResults[] SearchSegmentsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, Segment[] segments, bool[] mask)
        {
            if (_translationProviderLanguageDirections == null || !_translationProviderLanguageDirections.Any())
            {
                return new SegmentAndSubsegmentSearchResults[] { };
            }

            var units = segments.Select(s => CreateTu(settings, s)).ToArray();
            return SearchTranslationUnitsMasked(settings, subsegmentSettings, condition, units, mask);
        }

        /// <summary>
        /// Searches without subsegment settings. The result array is returned as SearchResults[]
        /// through C# array covariance.
        /// </summary>
        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            var results = SearchTranslationUnitsMasked(settings, null, SubsegmentSearchCondition.NoneOrAny, translationUnits, mask);
            return results;
        }

        public SegmentAndSubsegmentSearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, SubsegmentSearchSettings subsegmentSettings, SubsegmentSearchCondition condition, TranslationUnit[] translationUnits, bool[] mask)
        {
            if (_translationProviderLanguageDirections == null || !_translationProviderLanguageDirections.Any())
            {
                return new SegmentAndSubsegmentSearchResults[] { };
            }

            IServerBasedTranslationMemoryClient sbtmClient;
            List<LanguageDirectionIdentity> languageDirectionIds;
            List<int> providerPenalties;
            // Ids and penalties line up by index. For example, entries A with penalty 0 and B with
            // penalty 5 give ids [A, B] and penalties [0, 5].
            GetServerBasedTranslationMemoryClientAndLanguageDirectionInfo(out sbtmClient, out languageDirectionIds, out providerPenalties);
            // Returns no results, rather than throwing, when no client was found.
            if (sbtmClient == null)
            {
                return new SegmentAndSubsegmentSearchResults[] { };
            }

            return sbtmClient.SearchTranslationUnitsMasked(languageDirectionIds.ToArray(), providerPenalties.ToArray(),
                settings, subsegmentSettings, translationUnits, mask);
        }

        /// <summary>
        /// Supports exactly one unit per call; null, empty or multi-unit arrays throw
        /// NotSupportedException.
        /// </summary>
        public ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            if (translationUnits == null || translationUnits.Length != 1)
            {
                throw new NotSupportedException();
            }

            // The unit's OriginSystem selects the target memory; an unknown origin yields an empty
            // result.
            var ld = GetServerBasedTranslationMemoryLanguageDirection(translationUnits[0].OriginSystem);
            return ld != null
                ? ld.TranslationProviderServer.Service.UpdateTranslationUnits(ld.Entity.LanguageDirectionIdentity, translationUnits)
                : new ImportResult[] { };
        }

        /// <summary>
        /// Deletes by the unit's ResourceId in the memory named by its OriginSystem; an unknown
        /// origin returns false without a call.
        /// </summary>
        public bool DeleteTranslationUnit(TranslationUnit translationUnit)
        {
            if (translationUnit == null)
            {
                throw new ArgumentNullException("translationUnit");
            }

            var ld = GetServerBasedTranslationMemoryLanguageDirection(translationUnit.OriginSystem);
            return ld != null && ld.TranslationProviderServer.Service.DeleteTranslationUnit(ld.Entity.LanguageDirectionIdentity, translationUnit.ResourceId);
        }

        #endregion

        #region helper methods

        /// <summary>
        /// Returns the first entry whose memory name equals originSystem, ignoring case. When two
        /// entries share a name, the earlier one wins.
        /// </summary>
        private ServerBasedTranslationMemoryLanguageDirection GetServerBasedTranslationMemoryLanguageDirection(string originSystem)
        {
            foreach (var languageDirection in _translationProviderLanguageDirections)
            {
                var sbtmLd = languageDirection.LanguageDirection as ServerBasedTranslationMemoryLanguageDirection;

                if (sbtmLd.TranslationProvider.Name.Equals(originSystem, StringComparison.InvariantCultureIgnoreCase))
                {
                    return sbtmLd;
                }
            }

            return null;
        }

        /// <summary>
        /// The client comes from the first entry only; later entries add just their ids and
        /// penalties. This relies on all entries sharing the default's host, which
        /// CanAddLanguageDirection checks.
        /// </summary>
        private void GetServerBasedTranslationMemoryClientAndLanguageDirectionInfo(out IServerBasedTranslationMemoryClient sbtmClient,
            out List<LanguageDirectionIdentity> languageDirectionIds,
            out List<int> providerPenalties)
        {
            sbtmClient = null;
            languageDirectionIds = new List<LanguageDirectionIdentity>();
            providerPenalties = new List<int>();

            foreach (var languageDirection in _translationProviderLanguageDirections)
            {
                var sbtmLd = languageDirection.LanguageDirection as ServerBasedTranslationMemoryLanguageDirection;

                languageDirectionIds.Add(sbtmLd.Entity.LanguageDirectionIdentity);
                providerPenalties.Add(languageDirection.Penalty);

                if (sbtmClient == null)
                {
                    sbtmClient = sbtmLd.TranslationProviderServer.Service;
                }
            }
        }

        /// <summary>
        /// A target concordance search puts the segment on the target side; any other mode puts it
        /// on the source side.
        /// </summary>
        private static TranslationUnit CreateTu(SearchSettings settings, Segment segment)
        {
            if (settings.Mode != SearchMode.TargetConcordanceSearch)
            {
                return new TranslationUnit(segment, null);
            }

            return new TranslationUnit(null, segment);
        }

        #endregion

        #region not supported

        /// <summary>
        /// Every member from here to the end throws NotSupportedException, including single-segment
        /// search and delete by token.
        /// </summary>
        public ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public bool ApplyFieldsToTranslationUnit(FieldValues values, bool overwrite, PersistentObjectToken translationUnitId)
        {
            throw new NotSupportedException();
        }

        public int ApplyFieldsToTranslationUnits(FieldValues values, bool overwrite, PersistentObjectToken[] translationUnitIds)
        {
            throw new NotSupportedException();
        }

        public int DeleteAllTranslationUnits()
        {
            throw new NotSupportedException();
        }

        public bool DeleteTranslationUnit(PersistentObjectToken translationUnitId)
        {
            throw new NotSupportedException();
        }

        public int DeleteTranslationUnits(PersistentObjectToken[] translationUnitIds)
        {
            throw new NotSupportedException();
        }

        public int DeleteTranslationUnitsWithIterator(ref RegularIterator iterator)
        {
            throw new NotSupportedException();
        }

        public int EditTranslationUnits(EditScripts.EditScript editScript, EditScripts.EditUpdateMode updateMode, PersistentObjectToken[] translationUnitIds)
        {
            throw new NotSupportedException();
        }

        public int EditTranslationUnitsWithIterator(EditScripts.EditScript editScript, EditScripts.EditUpdateMode updateMode, ref RegularIterator iterator)
        {
            throw new NotSupportedException();
        }

        public TranslationUnit[] GetDuplicateTranslationUnits(ref DuplicateIterator iterator)
        {
            throw new NotSupportedException();
        }

        public TranslationUnit GetTranslationUnit(PersistentObjectToken translationUnitId)
        {
            throw new NotSupportedException();
        }

        public int GetTranslationUnitCount()
        {
            throw new NotSupportedException();
        }

        public TranslationUnit[] GetTranslationUnits(ref RegularIterator iterator)
        {
            throw new NotSupportedException();
        }

        public TranslationUnit[] PreviewEditTranslationUnitsWithIterator(EditScripts.EditScript editScript, ref RegularIterator iterator)
        {
            throw new NotSupportedException();
        }

        public bool ReindexTranslationUnits(ref RegularIterator iterator)
        {
            throw new NotSupportedException();
        }

        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            throw new NotSupportedException();
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            throw new NotSupportedException();
        }

        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            throw new NotSupportedException();
        }

        public int DeleteTranslationUnits(TranslationUnit[] translationUnits)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
