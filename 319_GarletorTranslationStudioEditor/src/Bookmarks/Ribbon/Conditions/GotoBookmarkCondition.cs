/*
 * Ribbon condition that is true while the bookmark service reports a last segment, re-evaluated
 * whenever that service raises LastSegmentChanged.
 */
namespace Garletor.TranslationStudio.Editor.Bookmarks.Ribbon.Conditions
{
	internal class GoToBookmarkCondition : Desktop.Platform.Extensions.AbstractCondition
	{
		private readonly IBookmarkService _bookmarkService;
		
		public GoToBookmarkCondition(IBookmarkService bookmarkService)
		{
			_bookmarkService = bookmarkService;

		    _bookmarkService.LastSegmentChanged += (sender, args) => UpdateValue();
		}

		protected override bool GetValue()
		{
		    return _bookmarkService.HasLastSegment;
		}
	}
}
