/*
 * Routes translation memory operations to inner language directions that a subclass chooses per
 * call. Each public operation hands its input (text, a segment or a translation unit) to one of
 * the GetCurrentLanguageDirection overloads and delegates to the direction returned. When that
 * direction is null, it instead returns placeholder results built by Utils. The single-item and
 * unmasked shortcuts call the batch methods, passing a null mask where the batch method takes one.
 * As a result, subclasses that override the virtual add and update methods also change these
 * shortcuts.
 */
using System.Globalization;
using System.Linq;

using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public abstract class SwitchableLanguageDirection : ITranslationProviderLanguageDirection
    {
        protected abstract ITranslationProviderLanguageDirection GetCurrentLanguageDirection(string segment);

        protected abstract ITranslationProviderLanguageDirection GetCurrentLanguageDirection(Segment segment);

        /// <summary>
        /// isUpdate is true on the add and update paths and false when searching; tu can be null
        /// when a batch holds no non-null unit, since the array helper at the end passes that
        /// through.
        /// </summary>
        protected abstract ITranslationProviderLanguageDirection GetCurrentLanguageDirection(TranslationUnit tu, bool isUpdate);

        /// <summary>
        /// The cultures are converted to CultureCode once; the language properties have private
        /// setters, so they keep these values for the instance's lifetime.
        /// </summary>
        public SwitchableLanguageDirection(AbstractAnyTMTranslationProvider provider, CultureInfo sourceLanguage, CultureInfo targetLanguage)
        {
            TranslationProvider = provider;
            SourceLanguage = (CultureCode)sourceLanguage;
            TargetLanguage = (CultureCode)targetLanguage;
        }

        public virtual ImportResult[] AddOrUpdateTranslationUnitsMasked(TranslationUnit[] translationUnits,
            int[] previousTranslationHashes, ImportSettings settings, bool[] mask)
        {
            // Add-or-update chooses its direction with isUpdate set, the same as the plain add and
            // update methods.
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(translationUnits, true);

            return currentLanguageDirection != null
                       ? currentLanguageDirection.AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, mask)
                       : Utils.CreateFakeImportResult(translationUnits);
        }

        public virtual ImportResult[] AddTranslationUnitsMasked(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask)
        {
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(translationUnits, true);

            return currentLanguageDirection != null ? currentLanguageDirection.AddTranslationUnitsMasked(translationUnits, settings, mask) :
                                                      Utils.CreateFakeImportResult(translationUnits);
        }

        public SearchResults SearchSegment(SearchSettings settings, Segment segment)
        {
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(segment);
            
            return currentLanguageDirection != null 
                ? currentLanguageDirection.SearchSegment(settings, segment) 
                : Utils.CreateFakeSegmentSearchResult(segment);
        }

        public SearchResults[] SearchSegmentsMasked(SearchSettings settings, Segment[] segments, bool[] mask)
        {
            // The whole batch goes to the direction chosen for the first segment, so a batch
            // mixing languages is not split; an empty array throws IndexOutOfRangeException here.
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(segments[0]);

            return currentLanguageDirection != null ? currentLanguageDirection.SearchSegmentsMasked(settings, segments, mask) :
                                                      Utils.CreateFakeSearchResults(segments);
        }

        public SearchResults SearchText(SearchSettings settings, string segment)
        {
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(segment);
            
            // With no direction the fallback is built from a null cast to Segment, a cast that
            // also selects that overload of CreateFakeSegmentSearchResult.
            return currentLanguageDirection != null 
                ? currentLanguageDirection.SearchText(settings, segment) 
                : Utils.CreateFakeSegmentSearchResult((Segment)null);
        }

        public SearchResults[] SearchTranslationUnitsMasked(SearchSettings settings, TranslationUnit[] translationUnits, bool[] mask)
        {
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(translationUnits, false);

            return currentLanguageDirection != null ? currentLanguageDirection.SearchTranslationUnitsMasked(settings, translationUnits, mask) :
                                                      Utils.CreateFakeSearchResults(translationUnits);
        }

        public virtual ImportResult[] UpdateTranslationUnits(TranslationUnit[] translationUnits)
        {
            ITranslationProviderLanguageDirection currentLanguageDirection = GetCurrentLanguageDirection(translationUnits, true);

            return currentLanguageDirection != null ? currentLanguageDirection.UpdateTranslationUnits(translationUnits) :
                                                      Utils.CreateFakeImportResult(translationUnits);
        }

        /// <summary>
        /// Returning false reports that this wrapper cannot serve the reverse language pair;
        /// subclasses may override it.
        /// </summary>
        public virtual bool CanReverseLanguageDirection => false;

        public SearchResults[] SearchSegments(SearchSettings settings, Segment[] segments) => SearchSegmentsMasked(settings, segments, null);

        /// <summary>
        /// Wraps the unit in a one-element array and takes the first result, so it relies on the
        /// masked method returning at least one entry.
        /// </summary>
        public SearchResults SearchTranslationUnit(SearchSettings settings, TranslationUnit translationUnit) => SearchTranslationUnitsMasked(settings, new[] { translationUnit }, null)[0];

        public SearchResults[] SearchTranslationUnits(SearchSettings settings, TranslationUnit[] translationUnits) => SearchTranslationUnitsMasked(settings, translationUnits, null);

        public ImportResult AddTranslationUnit(TranslationUnit translationUnit, ImportSettings settings) => AddTranslationUnitsMasked(new[] { translationUnit }, settings, null)[0];

        public ImportResult[] AddTranslationUnits(TranslationUnit[] translationUnits, ImportSettings settings) => AddTranslationUnitsMasked(translationUnits, settings, null);

        public ImportResult[] AddOrUpdateTranslationUnits(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings) => AddOrUpdateTranslationUnitsMasked(translationUnits, previousTranslationHashes, settings, null);

        public ImportResult UpdateTranslationUnit(TranslationUnit translationUnit) => UpdateTranslationUnits(new[] { translationUnit })[0];

        public CultureCode SourceLanguage { get; private set; }

        public CultureCode TargetLanguage { get; private set; }

        public AbstractAnyTMTranslationProvider TranslationProvider { get; private set; }

        /// <summary>
        /// An explicit implementation lets the interface see the provider as the base
        /// ITranslationProvider while the public property keeps the concrete type.
        /// </summary>
        ITranslationProvider ITranslationProviderLanguageDirection.TranslationProvider => TranslationProvider;

        protected ITranslationProviderLanguageDirection GetCurrentLanguageDirection(TranslationUnit[] tus, bool isUpdate)
        {
            // The first non-null unit decides the direction for the whole batch; an empty or
            // all-null array gives null, and the abstract overload receives that null.
            TranslationUnit tu = tus.FirstOrDefault(t => t != null);
            return GetCurrentLanguageDirection(tu, isUpdate);
        }
    }
}
