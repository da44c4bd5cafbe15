/*
 * Folding filter that keeps a segment row visible when its translation origin marks it as either a
 * perfect match or a context match. Non-segment rows and segments with no translation origin are
 * folded away.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.FoldingFilters.Filters
{
	internal class ContextAndPerfectMatchSegmentFilter : IFoldingFilterDropDownElement, IFoldingFilter
	{
		public string Id
		{
			get
			{
				return "FoldingFilter_ContextAndPerfectMatch";
			}
		}

		public string Name
		{
			get
			{
				return StringResources.FoldingFilterContextAndPerfectMatchSegment_Name;
			}
		}

		public string GroupId
		{
			get
			{
				return "FoldingFilterHeaderSegmentTypes";
			}
		}

		public bool Visible
		{
			get
			{
				return true;
			}
		}

		public bool SetRowVisibility(IRowInfo row)
		{
			if (row.IsSegment)
			{
				ITranslationOrigin translationOrigin = row.SegmentContainer.Segment.Properties.TranslationOrigin;
				if (translationOrigin != null)
				{
					return ContextAndPerfectMatchSegmentFilter.IsContextMatch(translationOrigin) || ContextAndPerfectMatchSegmentFilter.IsPerfectMatch(translationOrigin);
				}
			}
			return false;
		}

		private static bool IsPerfectMatch(ITranslationOrigin origin)
		{
			return origin.OriginType == "document-match";
		}

		private static bool IsContextMatch(ITranslationOrigin origin)
		{
			// A context match is at least 100 percent with source-and-target context.
			// Document-match origins are excluded here so that no row counts as both kinds; either
			// kind on its own keeps the row visible.
			return origin.OriginType != "document-match" && origin.MatchPercent >= 100 && origin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget;
		}
	}
}
