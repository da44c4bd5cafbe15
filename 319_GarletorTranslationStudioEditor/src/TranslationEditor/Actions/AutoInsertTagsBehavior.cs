using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.Core;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using Garletor.Core.MatchRepair.Core;
using Garletor.Desktop.Logger;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.Core.FineGrainedAlignment;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// This is a behavior class to process the 'Auto-Insert Tags' action.
    /// </summary>
    internal class AutoInsertTagsBehavior
    {
        private readonly ILog _logger;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoInsertTagsBehavior"/> class.
        /// </summary>
        /// <param name="source">The source <see cref="CultureInfo"/>.</param>
        /// <param name="target">The target <see cref="CultureInfo"/>.</param>
        /// <param name="logger">The logger implementation where all error, information and/or warning messages will be recorded.</param>
        public AutoInsertTagsBehavior(CultureInfo source, CultureInfo target, ILog logger)
        {
            Source = source;
            Target = target;
            _logger = logger;
        }

        /// <summary>
        /// The source <see cref="CultureInfo"/>.
        /// </summary>
        internal CultureInfo Source { get; }

        /// <summary>
        /// The target <see cref="CultureInfo"/>.
        /// </summary>
        internal CultureInfo Target { get; }

        /// <summary>
        /// Finds the name of the tm provider from the <see cref="ITranslationOrigin"/>.
        /// </summary>
        /// <param name="tmOrig"><see cref="ITranslationOrigin"/></param>
        /// <returns>The origin system of the connected tm provider.</returns>
        private string FindTmName(ITranslationOrigin tmOrig)
        {
            return tmOrig.OriginBeforeAdaptation == null ? tmOrig.OriginSystem : tmOrig.OriginBeforeAdaptation.OriginSystem;
        }

        /// <summary>
        /// This will align tags in the <see cref="TranslationUnit"/>.
        /// </summary>
        /// <param name="tm">A <see cref="IFileBasedTranslationMemory"/> alignable translation.</param>
        /// <param name="translationUnit">The <see cref="TranslationUnit"/> to align.</param>
        /// <returns>Returns the aligned <see cref="TranslationUnit"/>.</returns>
        private TranslationUnit AlignTranslationUnits(IFileBasedTranslationMemory tm, TranslationUnit translationUnit)
        {
            
            AlignResult[] alignResults = tm.AlignTranslationUnits(new []{translationUnit});
            if (!alignResults.Any())
            {
                _logger.Info(
                    $"'Auto-Insert Tags' action attempted to process a segment that doesn't require alignment.\n" +
                    $"    Tm name: '{((ITranslationProvider) tm).Name}'\n" +
                    $"    Source segment: {translationUnit.SourceSegment}");
                return null;
            }
            if (alignResults.Any(ar => ar != AlignResult.Success))
            {
                _logger.Info(
                    $"'Auto-Insert Tags' action failed for TM: '{((ITranslationProvider) tm).Name}'\n" +
                    $"    Source segment: {translationUnit.SourceSegment}.");
            }
            return alignResults.Any(ar => ar == AlignResult.Success) ? translationUnit : null;
        }

        /// <summary>
        /// This will filter all <see cref="IFileBasedTranslationMemory"/> to only include alignable
        /// translation memories.
        /// </summary>
        /// <param name="fileBasedTms">A range of <see cref="IFileBasedTranslationMemory"/>.</param>
        /// <returns>Returns an alignable <see cref="IFileBasedTranslationMemory"/>. <seealso cref="IAlignableTranslationMemory"/></returns>
        private IEnumerable<IFileBasedTranslationMemory> FilterTMs(IEnumerable<IFileBasedTranslationMemory> fileBasedTms)
        {
            return fileBasedTms.Where(tm => ((IAlignableTranslationMemory) tm).AlignerDefinition != null);
        }

        /// <summary>
        /// Indicates whether the source of the <see cref="ISegmentContainerNode"/> has tags.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if the source segment contains tags.</returns>
        public bool IsActionEnabled(ISegmentContainerNode targetSegment)
        {
            return SourceHasTags(targetSegment);
        }

        /// <summary>
        /// Indicates whether the target <see cref="ISegmentContainerNode"/> source has tags.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if source segment contains tags.</returns>
        internal bool SourceHasTags(ISegmentContainerNode targetSegment)
        {
            var targetId = targetSegment.Segment.Properties.Id;
            var sourceSegment = targetSegment.Segment.ParentParagraphUnit.GetSegmentPair(targetId).Source;
            return sourceSegment.Any(markupData => markupData.AsTagPair() != null);
        }

        /// <summary>
        /// Indicates whether <see cref="ISegmentContainerNode"/> is translated, not copied from source
        /// and not read-only. If some conditions are met it will log a message.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if segment container is valid and no conditions are met.</returns>
        internal bool ValidateTargetSegmentNode(ISegmentContainerNode targetSegment)
        {
            if (HasNoTranslation(targetSegment))
            {
                _logger.Info("'Auto-Insert Tags' action has been called on an untranslated segment, and will exit.");
                return false;
            }

            if (TargetIsCopiedFromSource(targetSegment))
            {
                _logger.Info("'Auto-Insert Tags' action has been called on an untranslated segment, and will exit.");
                return false;
            }

            if (TargetIsNotEditable(targetSegment))
            {
                _logger.Info("'Auto-Insert Tags' action has been called on an segment that cannot be translated, and will exit.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates whether the target <see cref="ISegmentContainerNode"/> has a translation.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if has no translation.</returns>
        internal bool HasNoTranslation(ISegmentContainerNode targetSegment)
        {
            return string.IsNullOrEmpty(targetSegment.Segment.ToString());    
        }

        /// <summary>
        /// Indicates whether the target <see cref="ISegmentContainerNode"/> is translatable.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if segment isn't translatable.</returns>
        internal bool TargetIsNotEditable(ISegmentContainerNode targetSegment)
        {
            return targetSegment.IsReadOnly;
        }

        /// <summary>
        /// Indicates whether the target <see cref="ISegmentContainerNode"/> was copied from the source.
        /// </summary>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns true if the translation origin type is "source".</returns>
        internal bool TargetIsCopiedFromSource(ISegmentContainerNode targetSegment)
        {
            return targetSegment.Segment.Properties.TranslationOrigin.OriginType == "source";
        }

        /// <summary>
        /// This will checks whether run through TranslationMemoryTools will produce a valid
        /// translation unit, also it checks the translation unit together with the
        /// <see cref="IFileBasedTranslationMemory"/> whether it can be aligned.
        /// </summary>
        /// <param name="fileBasedTms">A range of <see cref="IFileBasedTranslationMemory"/></param>
        /// <param name="targetSegment">The target <see cref="ISegmentContainerNode"/> to process.</param>
        /// <returns>Returns aligned <see cref="TranslationUnit"/></returns>
        public TranslationUnit AlignTranslationUnit(IEnumerable<IFileBasedTranslationMemory> fileBasedTms, ISegmentContainerNode targetSegment)
        {
            IEnumerable<IFileBasedTranslationMemory> alignableTms = FilterTMs(fileBasedTms);
            if (!ValidateTargetSegmentNode(targetSegment) || !alignableTms.Any())
            {
                return null;
            }
            TranslationUnit translationUnit = GetTranslationUnit(targetSegment.Segment);
            ITranslationOrigin tmOrig = targetSegment.Segment.Properties.TranslationOrigin;
            string tmName = FindTmName(tmOrig);
            var getOriginalTm =
                alignableTms.FirstOrDefault(tm => ((ITranslationProvider) tm).Name == tmName);
            if (getOriginalTm != null)
            {
                return AlignTranslationUnits(getOriginalTm, translationUnit);
            }
            return alignableTms.Select(tm => AlignTranslationUnits(tm, translationUnit)).FirstOrDefault(tu => tu != null);
        }
        
        /// <summary>
        /// Setup the translation unit for processing.
        /// </summary>
        /// <param name="segment"><see cref="ISegment"/> To gather translation unit, source and target language.</param>
        /// <returns>Returns a <see cref="TranslationUnit"/> to be consumed.</returns>
        private TranslationUnit GetTranslationUnit(ISegment segment)
        {
            var id = segment.Properties.Id;
            var sp = segment.ParentParagraphUnit.GetSegmentPair(id);
            var settings = new LinguaTuBuilderSettings
            {
                StripTags = false,
                ExcludeTagsInLockedContentText = false,
                IncludeTrackChanges = true,
                AlignTags = true,
                AcceptTrackChanges = true
            };
            return TUConverter.BuildLinguaTranslationUnit(new LanguagePair(Source, Target), sp,
                segment.ParentParagraphUnit.Properties, settings);
        }

        /// <summary>
        /// Checks if tags have been added to target, and if it matches the required tags to consider the operation successful.
        /// </summary>
        /// <param name="tagResults">The tag placement results to check.</param>
        /// <returns>Returns true if tags have been added.</returns>
        internal bool VerifyTagResults(List<TagPlacementResult> tagResults)
        {
            if (tagResults == null)
            {
                _logger.Info("'Auto-Insert Tags' action will exit; TagRepairer has returned null.");
                return false;
            }

            if (tagResults.Count == 0)
            {
                _logger.Info("'Auto-Insert Tags' action will exit; all tag pairs in source already have corresponding tags in target.");
                return false;
            }

            if (tagResults.All(tagResult => tagResult.ResultType != TagPlacementResultType.None))
            {
                _logger.Info("'Auto-Insert Tags' could not place missing tags in target.");
                return false;
            }

            return true;
        }
    }
}
