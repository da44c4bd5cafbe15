/*
 * Maps XLIFF state qualifiers and match data onto segment properties and turns segment ids into
 * marker ids. A qualifier attribute is parsed into the enum, and MapStateQualifiers then writes
 * its meaning to each target segment given. SettingsOnTranslationOrigin fills one segment pair's
 * translation origin and can change the caller's origin type through its ref parameter.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Framework.Native;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Common;
using Garletor.Core.Globalization;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.BuilderHelpers.Segment
{
	internal class PropertiesHelper
	{
		const byte ExactMatchPercent = 100;
		const byte FuzzyMatchPercent = 80;
		const string TranslationMemoryType = "tm";
		const string MachineTransType = "mt";

		internal void MapStateQualifiers(XliffStateQualifier stateQualifier,             List<ISegment> allSegmentsFromTarget)
		{
			// Exact-match sets 100 with tm. Fuzzy, leveraged-tm and tm-suggestion set 80 with tm,
			// and leveraged-mt and mt-suggestion set 80 with mt. The four rejected values only set
			// the rejected confirmation level, and any other value leaves the segments unchanged.
			switch (stateQualifier)
			{
				case XliffStateQualifier.exact_match:
					MapStateQualifierInDrarovex(ExactMatchPercent, TranslationMemoryType, allSegmentsFromTarget);
					break;
				case XliffStateQualifier.fuzzy_match:
					MapStateQualifierInDrarovex(FuzzyMatchPercent, TranslationMemoryType, allSegmentsFromTarget);
					break;
				case XliffStateQualifier.leveraged_mt:
					MapStateQualifierInDrarovex(FuzzyMatchPercent, MachineTransType, allSegmentsFromTarget);
					break;
				case XliffStateQualifier.leveraged_tm:
					MapStateQualifierInDrarovex(FuzzyMatchPercent, TranslationMemoryType, allSegmentsFromTarget);
					break;
				case XliffStateQualifier.mt_suggestion:
					MapStateQualifierInDrarovex(FuzzyMatchPercent, MachineTransType, allSegmentsFromTarget);
					break;
				case XliffStateQualifier.rejected_grammar:
					MapRejectedStateQualifierInDrarovex(allSegmentsFromTarget);
					break;
				case XliffStateQualifier.rejected_inaccurate:
					MapRejectedStateQualifierInDrarovex(allSegmentsFromTarget);
					break;
				case XliffStateQualifier.rejected_length:
					MapRejectedStateQualifierInDrarovex(allSegmentsFromTarget);
					break;
				case XliffStateQualifier.rejected_spelling:
					MapRejectedStateQualifierInDrarovex(allSegmentsFromTarget);
					break;
				case XliffStateQualifier.tm_suggestion:
					MapStateQualifierInDrarovex(FuzzyMatchPercent, TranslationMemoryType, allSegmentsFromTarget);
					break;
			}
		}

		internal bool TryConvertToXliffStateQualifier(string stateQualifierAttribute, out XliffStateQualifier stateQualifier)
		{
			// Attribute values use hyphens where enum names use underscores, so "leveraged-tm"
			// parses as leveraged_tm; case is ignored, and a null attribute throws on Replace.
			return Enum.TryParse(stateQualifierAttribute.Replace("-", "_"), true, out stateQualifier);
		}

		void MapStateQualifierInDrarovex(byte matchPercent, string originType, List<ISegment> allSegmentsFromTarget)
		{
			foreach (var targetSd in allSegmentsFromTarget)
			{
				targetSd.Properties.TranslationOrigin.MatchPercent = matchPercent;
				targetSd.Properties.TranslationOrigin.OriginType = originType;
			}
		}

		void MapRejectedStateQualifierInDrarovex(List<ISegment> allSegmentsFromTarget)
		{
			foreach (var segment in allSegmentsFromTarget)
				segment.Properties.ConfirmationLevel=ConfirmationLevel.RejectedTranslation;
		}

		internal void SettingsOnTranslationOrigin(
			ISegmentPairProperties currentProperties,
			ref string originType,
			byte matchPercent)
		{
			var translationOrigin = currentProperties.TranslationOrigin;
			translationOrigin.OriginType = originType;

			translationOrigin.MatchPercent = matchPercent;

			HandleInteractiveAdaptation(currentProperties, originType, matchPercent);

			// The match percentage overrides the given origin type: 102 or more gives
			// document-match, 101 gives tm with source-and-target context, 1 to 100 gives tm, and
			// 0 keeps the given type. For example, interactive at 95 first records tm/95 as the
			// origin before adaptation and then becomes tm.
			if (translationOrigin.MatchPercent >= 102)
				translationOrigin.OriginType = "document-match";
			else if (translationOrigin.MatchPercent == 101)
			{
				translationOrigin.OriginType = TranslationMemoryType;
				translationOrigin.TextContextMatchLevel = TextContextMatchLevel.SourceAndTarget;
			}
			else if (translationOrigin.MatchPercent > 0)
				translationOrigin.OriginType = TranslationMemoryType;

			// The auto-propagated check can only fire when the percentage was 0, since every other
			// value has replaced the origin type by now.
			HandleAutoPropagated(currentProperties, ref originType);
		}

		void HandleInteractiveAdaptation(
			ISegmentPairProperties currentProperties,
			string originType,
			byte matchPercent)
		{
			if (originType == "interactive" && matchPercent != 0)
			{
				currentProperties.TranslationOrigin.OriginBeforeAdaptation =
					new TranslationOrigin()
					{
						OriginType = TranslationMemoryType,
						MatchPercent = matchPercent
					};
			}
		}

		void HandleAutoPropagated(ISegmentPairProperties currentProperties, ref string originType)
		{
			// Sets the match to 100 and reports unknown to the caller through the ref parameter,
			// while the stored origin type stays auto-propagated.
			if (currentProperties.TranslationOrigin.OriginType == "auto-propagated")
			{
				currentProperties.TranslationOrigin.MatchPercent = ExactMatchPercent;
				originType = "unknown";
			}
		}

		internal SegmentMarkerId SetCurrentSegmentId(string id)
		{
			if (id != null)
			{
				// Splits at the first underscore, so "abc_12" gives type "abc" and value "12".
				// Without an underscore the index is -1, so the value is the whole id and the type
				// is empty; a null id yields null.
				var index = id.IndexOf("_", StringComparison.Ordinal);

				return new SegmentMarkerId
				{
					Value = id.Substring(index + 1),
					Type = index >= 0 ? id.Substring(0, index) : string.Empty
				};
			}

			return null;
		}
	}
}
