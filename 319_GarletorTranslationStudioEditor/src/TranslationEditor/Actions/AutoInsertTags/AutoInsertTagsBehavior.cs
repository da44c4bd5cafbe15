/*
 * Supplies the checks and alignment steps behind the 'Auto-Insert Tags' action for one
 * source/target culture pair. The action is enabled when the segment's source contains a tag pair.
 * AlignTranslationUnit first validates the target segment (not empty, not copied from source,
 * editable). It then keeps only TMs with an aligner definition and builds a translation unit from
 * the segment pair. Next it asks the TM the segment was pre-translated from to align that unit,
 * falling back to the other alignable TMs only when none has that name. VerifyTagResults then
 * judges the later tag-placement results.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.FineGrainedAlignment;
using Garletor.Core.Globalization;
using Garletor.Core.LanguageProcessing.Segmentation;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryTools;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.AutoInsertTags
{
	internal class AutoInsertTagsBehavior
	{
		/// <summary>
		/// Culture pair fixed at construction; GetTranslationUnit casts both to CultureCode to form
		/// the unit's language pair.
		/// </summary>
		internal CultureInfo Source { get;}
		internal CultureInfo Target { get;}
		
		private readonly ILogger _logger;

		public AutoInsertTagsBehavior(CultureInfo source, CultureInfo target, ILogger logger)
		{
			Source = source;
			Target = target;
			_logger = logger;
		}

		/// <summary>
		/// For an adapted origin the name comes from the origin before adaptation, otherwise from
		/// the origin itself. AlignTranslationUnit compares this OriginSystem value with TM names.
		/// </summary>
		private string FindTmName(ITranslationOrigin tmOrig)
		{
			return tmOrig.OriginBeforeAdaptation is null
				? tmOrig.OriginSystem
				: tmOrig.OriginBeforeAdaptation.OriginSystem;
		}

		/// <summary>
		/// Aligns a single unit in the given TM and returns that same unit object when at least one
		/// result is Aligned, else null. An empty result array is logged as a segment needing no
		/// alignment. Mixed results are logged as a failure but still return the unit: for example,
		/// results [Aligned, non-Aligned] log the failure and return the unit.
		/// </summary>
		private TranslationUnit AlignTranslationUnits(
			IFileBasedTranslationMemory tm, 
			TranslationUnit translationUnit)
		{
			var alignResults =
				tm.AlignTranslationUnits(new[]
				{
					translationUnit
				});
		
			if (alignResults.Length == 0)
			{
				_logger.LogInformation($"'Auto-Insert Tags' action attempted to process a segment that doesn't require alignment.\n" +
						$"    Tm name: '{tm.Name}'\n" +
						$"    Source segment: {translationUnit.SourceSegment}");
				return null;
			}

			if (alignResults.Any(ar => ar != AlignResult.Aligned))
			{
				_logger.LogInformation($"'Auto-Insert Tags' action failed for TM: '{tm.Name}'\n" +
						$"    Source segment: {translationUnit.SourceSegment}.");
			}
		
			return alignResults.Any(ar => ar == AlignResult.Aligned)
				? translationUnit
				: null;
		}

		/// <summary>
		/// Only TMs with an aligner definition are kept. The filter is lazy, so it is re-evaluated
		/// each time AlignTranslationUnit enumerates the sequence.
		/// </summary>
		private IEnumerable<IFileBasedTranslationMemory> FilterTMs(IEnumerable<IFileBasedTranslationMemory> fileBasedTms)
		{
			return fileBasedTms.Where(tm => tm.AlignerDefinition != null);
		}

		public bool IsActionEnabled(ISegmentContainerNode targetSegment)
		{
			return SourceHasTags(targetSegment);
		}

		/// <summary>
		/// Finds the segment pair through the target segment's id in its parent paragraph unit,
		/// then checks whether any source item casts to a tag pair.
		/// </summary>
		internal bool SourceHasTags(ISegmentContainerNode targetSegment)
		{
			var id = targetSegment.Segment.Properties.Id;
			var source = targetSegment.Segment.ParentParagraphUnit.GetSegmentPair(id).Source;
			return source.Any(markupData => markupData.AsTagPair() != null);
		}

		/// <summary>
		/// The checks run in a fixed order and the first failure wins, e.g. a segment that is both
		/// empty and read-only reports SegmentEmpty.
		/// </summary>
		internal TargetSegmentValidationStatus ValidateTargetSegmentNode(ISegmentContainerNode targetSegment)
		{
			if (HasNoTranslation(targetSegment))
			{
				_logger.LogInformation("'Auto-Insert Tags' action has been called on an untranslated segment, and will exit.");
				return TargetSegmentValidationStatus.SegmentEmpty;
			}
			
			if (TargetIsCopiedFromSource(targetSegment))
			{
				_logger.LogInformation("'Auto-Insert Tags' action has been called on an untranslated segment, and will exit.");
				return TargetSegmentValidationStatus.TargetCopiedFromSource;
			}

			if (TargetIsNotEditable(targetSegment))
			{
				_logger.LogInformation("'Auto-Insert Tags' action has been called on an segment that cannot be translated, and will exit.");
				return TargetSegmentValidationStatus.SegmentNotEditable;
			}

			return TargetSegmentValidationStatus.Valid;
		}

		internal bool HasNoTranslation(ISegmentContainerNode targetSegment)
		{
			return string.IsNullOrEmpty(targetSegment.Segment.ToString());
		}

		internal bool TargetIsNotEditable(ISegmentContainerNode targetSegment)
		{
			return targetSegment.IsReadOnly;
		}

		/// <summary>
		/// Only an origin type of exactly "source" counts; the string comparison is ordinal and
		/// case-sensitive.
		/// </summary>
		internal bool TargetIsCopiedFromSource(ISegmentContainerNode targetSegment)
		{
			return targetSegment.Segment.Properties
				.TranslationOrigin.OriginType == "source";
		}
		
		/// <summary>
		/// Returns either a validation status (when validation fails or no TM can align) or the TM
		/// used together with the aligned unit. Validation runs before the TM check, so an empty
		/// segment reports SegmentEmpty even when no alignable TM exists. A TM whose name matches
		/// is returned even if its alignment yields null, and no other TM is tried. The loop runs
		/// only when no name matches and stops at the first TM that aligns. If none aligns,
		/// TranslationMemory and TranslationUnit are left unset.
		/// </summary>
		public AlignTuResult 
            AlignTranslationUnit(
                IEnumerable<IFileBasedTranslationMemory> fileBasedTms, 
                ISegmentContainerNode targetSegment)
		{
			var result = new AlignTuResult();
			var TMsToAlign = FilterTMs(fileBasedTms);
			
			var validationStatus = ValidateTargetSegmentNode(targetSegment);
			if (validationStatus != TargetSegmentValidationStatus.Valid)
			{
				result.OriginalTargetSegmentValidationStatus = validationStatus;
				return result;
			}
				
			if (!TMsToAlign.Any())
			{
				result.OriginalTargetSegmentValidationStatus = TargetSegmentValidationStatus.NoAlignableTm;
				return result;
			}

			var translationUnit = GetTranslationUnit(targetSegment.Segment);
			var tmOrig = targetSegment.Segment.Properties.TranslationOrigin;
			var tmName = FindTmName(tmOrig);
			
			// Try first to find the exact TM from which the segment was pre-translated from
			var tm = TMsToAlign.FirstOrDefault(tm => tm.Name == tmName);
			if (tm != null)
			{
				result.TranslationMemory = tm;
				result.TranslationUnit = AlignTranslationUnits(tm, translationUnit);
				return result;
			}
				
			foreach (var fileBasedTm in TMsToAlign)
			{
				var resultTu = AlignTranslationUnits(fileBasedTm, translationUnit);
				if (resultTu != null)
				{
					result.TranslationMemory = fileBasedTm;
					result.TranslationUnit = resultTu;
					return result;
				}
			}

			return result;
		}

		/// <summary>
		/// Builds the unit from the segment pair with tags kept and aligned and track changes
		/// included and accepted. This is the form AlignTranslationUnits passes to the TM.
		/// </summary>
		public TranslationUnit GetTranslationUnit(ISegment segment)
		{
			ISegmentPair segmentPair = segment.ParentParagraphUnit.GetSegmentPair(segment.Properties.Id);
			LinguaTuBuilderSettings settings = new()
			{
				StripTags = false,
				ExcludeTagsInLockedContentText = false,
				IncludeTrackChanges = true,
				AlignTags = true,
				AcceptTrackChanges = true
			};

			return TUConverter
				.BuildLinguaTranslationUnit(
					new LanguagePair(
						(CultureCode)Source, 
						(CultureCode)Target), 
					segmentPair, 
					segment.ParentParagraphUnit.Properties, 
					settings);
		}

		/// <summary>
		/// Returns false when the repairer gave null, gave an empty list, or no placement
		/// succeeded. A single Success among failures is enough to return true.
		/// </summary>
		internal bool VerifyTagResults(List<Garletor.Core.MatchRepair.Core.TagPlacementResult> tagResults)
		{
			if (tagResults == null)
			{
				_logger.LogInformation("'Auto-Insert Tags' action will exit; TagRepairer has returned null.");
				return false;
			}

			if (tagResults.Count == 0)
			{
				_logger.LogInformation("'Auto-Insert Tags' action will exit; all tag pairs in source already have corresponding tags in target.");
				return false;
			}

			if (tagResults.All(tagResult => tagResult.ResultType != Garletor.Core.MatchRepair.Core.TagPlacementResultType.Success))
			{
				_logger.LogInformation("'Auto-Insert Tags' could not place missing tags in target.");
				return false;
			}

			return true;
		}
	}
}
