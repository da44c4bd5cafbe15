/*
 * Searches one range with an InteractiveFind, swapping the range's ends for upward searches.
 * FindNext passes over matches in rows that aren't visible and raises MatchFound for the first
 * visible one. After a replacement, UpdateRangeFrom and FixBrokenNode keep the search's position
 * and ends pointing into the edited content.
 */
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.SearchFramework;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// Searches one range once, without going round: the active segment when the search is limited to it, or the
	/// whole document for replacing every match.
	/// </summary>
	internal class FindInRange : AbstractFindIn
	{
		private readonly IFind _find;
		private bool _matchFound;

		public FindInRange(IFindArgs args, GetActiveSideBySideEditor getActiveSideBySideEditor, ContentRange range)
			: base(args, getActiveSideBySideEditor)
		{
			// Going up, the search starts at the range's end and works back to its start.
			_find = new InteractiveFind(args.SearchUp ? new ContentRange(range.Upto, range.From) : range, args, args.Criterion);
		}

		/// <summary>
		/// The whole document of the side the arguments name.
		/// </summary>
		public static FindInRange Document(IFindArgs args, GetActiveSideBySideEditor getActiveSideBySideEditor)
		{
			var editor = getActiveSideBySideEditor();
			var document = (args.Target == FindTarget.Source ? editor.Source : editor.Target).Document;
			// The range runs from the root's start node to its last content node, found through
			// RecurseToEnd.
			return new FindInRange(args, getActiveSideBySideEditor,
				new ContentRange(new Position(document.RootContainer.StartNode), new Position(RecurseToEnd(document.RootContainer))));
		}

		public override bool FindNext()
		{
			while (_find.NextMatch())
			{
				// A row that can't be found counts as visible; only a row reported as not visible
				// is skipped.
				if (FrameworkEditControl.FindRow(_find.MatchRange.From)?.IsVisible() != false)
				{
					_matchFound = true;
					Match = _find.Match;
					MatchRange = _find.MatchRange;
					RaiseMatchFoundEvent(MatchRange);
					return true;
				}
			}
			return false;
		}

		public override void UpdateRangeFrom(ContentRange range)
		{
			// Going down the search goes on after the replaced range, going up before it; the
			// other end is used when that one is null.
			_find.UpdateRangeFrom(FindArgs.SearchUp ? (range.From ?? range.Upto) : (range.Upto ?? range.From));
		}

		public override void FixBrokenNode(IAbstractContentNode oldNode, IAbstractContentNode newNode)
		{
			// Each end is checked on its own, since one node can hold both.
			if (_find.Range.From.Node == oldNode)
			{
				_find.Range.From.Node = newNode;
			}
			if (_find.Range.Upto.Node == oldNode)
			{
				_find.Range.Upto.Node = newNode;
			}
		}

		public override bool Finished => _find.Finished;

		public override bool Found => _matchFound;
	}
}
