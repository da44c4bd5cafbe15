using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Common;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	/// <summary>
	/// Finds and replaces in the side-by-side editor a view shows (<see cref="GetActiveSideBySideEditor"/>): a search
	/// starts at the selection, goes round the document once and selects each match it finds; replacing changes the
	/// selected match and goes on to the next one.
	/// </summary>
	public abstract class AbstractFindAndReplaceProvider : IFindAndReplaceProvider
	{
		private IFindArgs _args;
		private AbstractFindIn _findIn;

		public event EventHandler FindStarted;

		public event EventHandler<IFindCompleteEventArgs> FindComplete;

		/// <summary>
		/// The side-by-side editor searched; null when the view shows none.
		/// </summary>
		protected abstract SideBySideEditor GetActiveSideBySideEditor();

		/// <summary>
		/// The side-by-side editor searched, for the view's action handlers; null when the view shows none.
		/// </summary>
		public ISideBySideEditor GetActiveSideBySideEditorImpl()
		{
			return GetActiveSideBySideEditor();
		}

		public bool CanFindAgain => _args != null;

		public void Find(IFindArgs args)
		{
			_args = args;
			_findIn = null;
			FindStarted?.Invoke(this, EventArgs.Empty);
			Search(args.SearchUp);
		}

		public void FindNext()
		{
			Search(false);
		}

		public void FindPrevious()
		{
			Search(true);
		}

		public void Replace(IReplaceEventArgs args)
		{
			var findIn = _findIn;
			if (findIn?.MatchRange == null || !IsSelected(findIn.FrameworkEditControl, findIn.MatchRange))
			{
				return;
			}
			args.Range = ReplaceMatch(findIn, args.Replacement);
			findIn.UpdateRangeFrom(args.Range);
			findIn.FrameworkEditControl.Selection.MoveTo(args.Range);
		}

		public int ReplaceAll(IFindArgs findArgs, IReplaceEventArgs args)
		{
			if (GetActiveSideBySideEditor() == null)
			{
				return 0;
			}
			var findIn = findArgs.Scope == FindScope.Range ? InActiveSegment(new FindEventArgs(findArgs, false)) : FindInRange.Document(new FindEventArgs(findArgs, false), GetActiveSideBySideEditor);
			int count = 0;
			while (findIn != null && !findIn.Finished)
			{
				if (findIn.FindNext())
				{
					args.Range = ReplaceMatch(findIn, args.Replacement);
					findIn.UpdateRangeFrom(args.Range);
					count++;
				}
			}
			_findIn = null;
			return count;
		}

		public void Reset()
		{
			_args = null;
			_findIn = null;
		}

		private void Search(bool searchUp)
		{
			if (_args == null || GetActiveSideBySideEditor() == null)
			{
				return;
			}
			if (_findIn == null || _findIn.Finished || _findIn.FindArgs.SearchUp != searchUp)
			{
				_findIn = CreateFindIn(new FindEventArgs(_args, searchUp));
			}
			while (_findIn != null)
			{
				if (_findIn.FindNext())
				{
					var selection = _findIn.FrameworkEditControl.Selection;
					selection.MoveTo(_findIn.MatchRange);
					selection.ScrollIntoView();
					return;
				}
				if (_findIn.Finished)
				{
					FindComplete?.Invoke(this, new FindCompleteEventArgs(_findIn.Found));
					return;
				}
			}
		}

		/// <summary>
		/// A search from the selection of the side searched: from its start searching up, from its end searching down,
		/// so that a match selected is not found again.
		/// </summary>
		private AbstractFindIn CreateFindIn(IFindArgs args)
		{
			if (args.Scope == FindScope.Range)
			{
				return InActiveSegment(args);
			}
			var editor = GetActiveSideBySideEditor();
			var control = args.Target == FindTarget.Source ? editor.Source : editor.Target;
			var selection = new ContentRange(control.Selection);
			selection.Normalize();
			return new FindInDocument(args, GetActiveSideBySideEditor, args.SearchUp ? selection.From : selection.Upto);
		}

		private AbstractFindIn InActiveSegment(IFindArgs args)
		{
			var editor = GetActiveSideBySideEditor();
			var segment = (args.Target == FindTarget.Source ? editor.Source : editor.Target).ActiveRow?.SegmentContainer;
			return segment == null ? null : new FindInRange(args, GetActiveSideBySideEditor, new ContentRange(segment.StartNode, segment.EndNode));
		}

		private static bool IsSelected(IFrameworkEditControl control, ContentRange range)
		{
			var selection = new ContentRange(control.Selection);
			selection.Normalize();
			return Equals(selection.From, range.From) && Equals(selection.Upto, range.Upto);
		}

		/// <summary>
		/// Replaces the match in the document searched: a regular expression's replacement may refer to the match's
		/// groups. Gives the range of what was put in its place.
		/// </summary>
		private static ContentRange ReplaceMatch(AbstractFindIn findIn, string replacement)
		{
			var text = findIn.FindArgs.Type == FindType.Regexp && findIn.Match != null ? findIn.Match.Result(replacement ?? string.Empty) : replacement;
			var document = findIn.FrameworkDocument;
			document.MoveActiveRange(findIn.MatchRange);
			using (var fragment = document.CreateDocumentFragment())
			{
				if (!string.IsNullOrEmpty(text))
				{
					fragment.Add(fragment.NodeFactory.CreateText(text));
				}
				document.Replace(fragment);
			}
			return (ContentRange)document.ActiveRange.Clone();
		}
	}
}
