/*
 * Searches the open document interactively in two passes that together wrap around a start
 * position: the first range runs from that position to the document end (or to its start when
 * searching up), and the second covers the remainder. FindNext works on whichever finder is still
 * live, accepting only matches in visible rows and moving on to the second range once the first is
 * used up. Finished turns true after the second finder is exhausted.
 */
using System;

using Garletor.Desktop.IntegrationApi;
using Garletor.DesktopEditor.EditorApi;
using Garletor.LanguagePlatform.Core;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.SearchFramework;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	internal class FindInDocument : AbstractFindIn
	{
		private bool _matchFound;
		private IFind _firstFind;
		private IFind _secondFind;

		public FindInDocument(IFindArgs args, GetActiveSideBySideEditor getActiveSideBySideEditor) : this(args, getActiveSideBySideEditor, null)
		{
		}
		public FindInDocument(IFindArgs args, GetActiveSideBySideEditor getActiveSideBySideEditor, Position from)
			: base(args, getActiveSideBySideEditor)
		{
			// With no explicit start, the search begins at the editor's current selection start.
			if (from == null)
			{
				from = FrameworkEditControl.Selection.From;
			}

			if (!args.SearchUp)
			{
				// Searching down, the first pass runs from the start position to the deepest last
				// node, and the second runs from the document's first node back to the start
				// position.
				ContentRange firstRange = new ContentRange(new Position(from), new Position(RecurseToEnd(FrameworkDocument.RootContainer)));
				_firstFind = new InteractiveFind(firstRange, args, args.Criterion);
                
                ContentRange secondRange = new ContentRange(new Position(FrameworkDocument.RootContainer.StartNode),
				                                            new Position(from));
                _secondFind = new InteractiveFind(secondRange, args, args.Criterion);
			}
			else
			{
				ContentRange firstRange = new ContentRange(new Position(from),
				                                           new Position(FrameworkDocument.RootContainer.StartNode));
				_firstFind = new InteractiveFind(firstRange, args, args.Criterion);

                ContentRange secondRange = new ContentRange(new Position(RecurseToEnd(FrameworkDocument.RootContainer)),
                                                            new Position(from.Node));
                _secondFind = new InteractiveFind(secondRange, args, args.Criterion);
			}
		}

		public override bool FindNext()
		{
			IFind finder = _firstFind ?? _secondFind;
			bool res = false;
			if (finder != null)
			{
				res = DoFind(finder);

				if (res)
				{
					//if there's a match in the first range there's no need to continue the second range
					if(_secondFind != null && _firstFind != null && !_matchFound)
					{						
						_secondFind.UpdateRangeUpTo(FindArgs.SearchUp ? finder.MatchRange.Upto : finder.MatchRange.From);
					}
				}
				else if (finder.Finished)
				{
					// A finder that ends without a visible match is dropped, so the next call
					// continues in the second range; once the second range is dropped too,
					// Finished reports true.
					if (_firstFind != null)
					{
						_firstFind = null;
						finder = _secondFind;
					}
					else
					{
						_secondFind = null;
						finder = null;
					}
				}
			}
			return res;
		}
		public override void UpdateRangeFrom(ContentRange range)
		{
			IFind firstRange = _firstFind ?? _secondFind;
            // Moves the live finder's start past the given range: to its Upto end when searching
            // down and its From end when searching up, falling back to the other end if one is
            // null.
            firstRange.UpdateRangeFrom(FindArgs.SearchUp ? (range.From ?? range.Upto) : (range.Upto ?? range.From));
            // If that move leaves the second range invalid, its end is reset from the opposite
            // side of the given range.
            if (!_secondFind.Range.IsValid)
            {
                _secondFind.UpdateRangeUpTo(FindArgs.SearchUp ? (range.Upto ?? range.From) : (range.From ?? range.Upto));
            }
		}
		/// <summary>
		/// Repoints any end of either range that referred to a replaced node, so the ranges keep
		/// following the edited document.
		/// </summary>
		public override void FixBrokenNode(IAbstractContentNode oldNode, IAbstractContentNode newNode)
		{
			if (_firstFind != null && _firstFind.Range.Upto.Node == oldNode)
			{
				_firstFind.Range.Upto.Node = newNode;
			}

			if (_firstFind != null && _firstFind.Range.From.Node == oldNode)
			{
				_firstFind.Range.From.Node = newNode;
			}

			if (_secondFind.Range.Upto.Node == oldNode)
			{
				_secondFind.Range.Upto.Node = newNode;
			}

			if (_secondFind.Range.From.Node == oldNode)
			{
				_secondFind.Range.From.Node = newNode;
			}

		}
		public override bool Finished
		{
			get { return _secondFind == null; }
		}
		public override bool Found
		{
			get { return _matchFound; }
		}

		/// <summary>
		/// Steps through matches until one lies in a visible row, records it as the current match
		/// and raises the found event; returns false when the finder runs out of matches.
		/// </summary>
		private bool DoFind(IFind finder)
		{
			while (finder.NextMatch())
			{
				IRowInfo row = FrameworkEditControl.FindRow(finder.MatchRange.From);
				if (row.IsVisible())
				{
					_matchFound = true;
					Match = finder.Match;
					MatchRange = finder.MatchRange;
					
					RaiseMatchFoundEvent(finder.MatchRange);

					return true;
				}
			}
			return false;
		}
	}
}
