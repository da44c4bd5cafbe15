/*
 * Collects what a Word comment parse produces: paragraph units tagged with the current comment id,
 * author and date, comment properties keyed by id, first-seen start and end positions per comment
 * reference, and comment range ids. PushState parks the current collections and comment fields on
 * a stack and starts fresh empty ones, and PopState restores them, so nested content is gathered
 * separately; each push needs a matching pop. The open-paragraph counter, the inside-range flag
 * and HighestCommentId are not saved or reset by push and pop, so they span all states.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context
{
	internal class CommentParserContext
	{
		/// <summary>
		/// Holds only the current state's units; an outer state's units sit in the stacked copy
		/// until PopState brings them back.
		/// </summary>
		private List<IParagraphUnit> _paragraphUnits = new List<IParagraphUnit>();
		private Dictionary<string, ICommentProperties> _comments = new Dictionary<string, ICommentProperties>();
		private List<string> _commentRangeIds = new List<string>();
		private readonly Stack<CommentParserContext> _states = new Stack<CommentParserContext>();
		private Dictionary<string, string> _commentReferenceParagraphStart = new Dictionary<string, string>();
		private Dictionary<string, string> _commentReferenceParagraphEnd = new Dictionary<string, string>();
		private string _commentId;
		private int _paragraphsOpened;

		public CommentParserContext()
		{
			CommentReferenceIds = new List<string>();
		}

		public string CommentId
		{
			get { return _commentId; }
			set
			{
				_commentId = value;
				int val;
				// A null or non-numeric id leaves val at 0, and HighestCommentId starts at 0 and
				// only grows, so such ids never change it; ids "3", "x", "7" give 3, then 3, then
				// 7.
				int.TryParse(_commentId, out val);
				if (val > HighestCommentId)
				{
					HighestCommentId = val;
				}
			}
		}

		public int HighestCommentId { get; private set; }

		public List<string> CommentReferenceIds { get; private set; }

		public string Author { get; private set; }

		public string Date { get; private set; }

		public bool CommentRangeEndIsOutsideParagraph { get; set; }

		public bool CommentRangeStartIsOutsideParagraph { get; set; }

		public int CommentsCount
		{
			get { return _comments.Count; }
		}

		public virtual bool IsInsideCommentRange { get; private set; }

		public void RemoveComment(string id)
		{
			_comments.Remove(id);
		}

		public virtual string CurrentCommentReferenceId { get; set; }

		public int ParagraphUnitsCount
		{
			get { return _paragraphUnits.Count; }
		}

		public void SetCommentAuthor(string author)
		{
			Author = author;
		}

		public void SetCommentDate(string date)
		{
			Date = date;
		}

		public List<IParagraphUnit> ParagraphUnits
		{
			get { return _paragraphUnits; }
		}

		public virtual void PushState()
		{
			// The stacked copy holds references to the current collections, not copies, so the
			// outer data stays intact while fresh collections are made below.
			_states.Push(new CommentParserContext
			{
				_commentRangeIds = _commentRangeIds,
				CommentReferenceIds = CommentReferenceIds,
				_commentReferenceParagraphStart = _commentReferenceParagraphStart,
				_commentReferenceParagraphEnd = _commentReferenceParagraphEnd,
				_comments = _comments,
				_paragraphUnits = _paragraphUnits,
				Author = Author,
				CommentId = CommentId,
				CommentRangeEndIsOutsideParagraph = CommentRangeEndIsOutsideParagraph,
				CommentRangeStartIsOutsideParagraph = CommentRangeStartIsOutsideParagraph,
				CurrentCommentReferenceId = CurrentCommentReferenceId,
				Date = Date
			});

			_commentRangeIds = new List<string>();
			CommentReferenceIds = new List<string>();
			_comments = new Dictionary<string, ICommentProperties>();
			_commentReferenceParagraphStart = new Dictionary<string, string>();
			_commentReferenceParagraphEnd = new Dictionary<string, string>();
			_paragraphUnits = new List<IParagraphUnit>();
			CommentId = null;
			CommentRangeEndIsOutsideParagraph = false;
			CommentRangeStartIsOutsideParagraph = false;
			CurrentCommentReferenceId = null;
			Date = null;
		}

		public virtual void PopState()
		{
			// Stack.Pop throws InvalidOperationException when no PushState came before.
			var previousState = _states.Pop();
			_commentRangeIds = previousState._commentRangeIds;
			CommentReferenceIds = previousState.CommentReferenceIds;
			_comments = previousState._comments;
			_paragraphUnits = previousState._paragraphUnits;
			// Goes through the setter, so restoring an id can only raise HighestCommentId, never
			// lower it.
			CommentId = previousState.CommentId;
			CommentRangeEndIsOutsideParagraph = previousState.CommentRangeEndIsOutsideParagraph;
			CommentRangeStartIsOutsideParagraph = previousState.CommentRangeStartIsOutsideParagraph;
			_commentReferenceParagraphStart = previousState._commentReferenceParagraphStart;
			_commentReferenceParagraphEnd = previousState._commentReferenceParagraphEnd;
			CurrentCommentReferenceId = previousState.CurrentCommentReferenceId;
			Author = previousState.Author;
			Date = previousState.Date;
		}

		public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
		{
			// FindByCommentId later matches units on this "CommentId" key; author is written even
			// when null, while date is written only when set.
			paragraphUnit.SetDefaultContextMetadata("CommentId", CommentId);
			paragraphUnit.SetDefaultContextMetadata("w:author", Author);

			if (Date != null)
			{
				paragraphUnit.SetDefaultContextMetadata("w:date", Date);
			}

			_paragraphUnits.Add(paragraphUnit);
		}

		public virtual List<IParagraphUnit> FindByCommentId(string commentId)
		{
			// Returns a new list, so it can be passed to RemoveSubParagraphUnits without changing
			// a collection while it is being enumerated.
			return _paragraphUnits.Where(paragraphUnit => MatchesCommentReferenceId(paragraphUnit, commentId)).ToList();
		}

		public void RemoveSubParagraphUnits(List<IParagraphUnit> paragraphUnits)
		{
			foreach (var paragraphUnit in paragraphUnits)
			{
				// List.Remove drops only the first equal entry and ignores units that aren't
				// present.
				_paragraphUnits.Remove(paragraphUnit);
			}
		}

		public void AddComment(string id, ICommentProperties comment)
		{
			// The first comment stored under an id wins; later ones with the same id are ignored
			// rather than throwing.
			if (_comments.ContainsKey(id))
			{
				return;
			}
			_comments.Add(id, comment);
		}

		public ICommentProperties GetComment(string id)
		{
			ICommentProperties comment;
			// TryGetValue leaves comment null when the id is unknown, so callers get null instead
			// of an exception.
			_comments.TryGetValue(id, out comment);

			return comment;
		}

		public void AddCommentReferenceParagraphStart(string id, string position)
		{
			// As with comments, only the first position recorded for an id is kept.
			if (_commentReferenceParagraphStart.ContainsKey(id))
			{
				return;
			}
			_commentReferenceParagraphStart.Add(id, position);
		}

		public string GetCommentReferenceParagraphStart(string id)
		{
			string comment;
			_commentReferenceParagraphStart.TryGetValue(id, out comment);

			return comment;
		}

		/// <summary>
		/// The first end position recorded for an id is kept; later ones are dropped.
		/// </summary>
		public void AddCommentReferenceParagraphEnd(string id, string position)
		{
			if (_commentReferenceParagraphEnd.ContainsKey(id))
			{
				return;
			}
			_commentReferenceParagraphEnd.Add(id, position);
		}

		public string GetCommentReferenceParagraphEnd(string id)
		{
			string comment;
			_commentReferenceParagraphEnd.TryGetValue(id, out comment);

			return comment;
		}

		public List<ICommentProperties> GetActiveComments()
		{
			return _comments.Values.ToList();
		}

		private bool MatchesCommentReferenceId(IParagraphUnit paragraphUnit, string commentId)
		{
			var commentReferenceId = paragraphUnit.GetDefaultContextMetadata("CommentId");

			return commentReferenceId == commentId;
		}

		public void AddCommentRangeId(string id)
		{
			// No duplicate check, so the same range id can be listed more than once;
			// ExistsCommentRangeId only tests presence.
			_commentRangeIds.Add(id);
		}

		public void AddCommentReferenceId(string id)
		{
			CommentReferenceIds.Add(id);
		}

		public bool ExistsCommentRangeId(string id)
		{
			return _commentRangeIds.Contains(id);
		}

		public void ResetCurrentCommentReferenceId()
		{
			// Sets an empty string, not null as PushState does, so callers checking for null alone
			// will see these two cases differently.
			CurrentCommentReferenceId = string.Empty;
		}

		public virtual void OpenParagraph()
		{
			_paragraphsOpened++;
		}

		public virtual void CloseParagraph()
		{
			_paragraphsOpened--;
		}

		public virtual bool AllParagraphsAreClosed()
		{
			// True only when every OpenParagraph has been balanced by a CloseParagraph.
			return _paragraphsOpened == 0;
		}

		public bool OnlyOneParagraphIsOpened()
		{
			return _paragraphsOpened == 1;
		}

		public virtual void SetMarkerInsideCommentRange(string entityName)
		{
			// Not nested: after two starts a single end clears the flag, and any other entity name
			// leaves it unchanged.
			if (entityName == "w:commentRangeStart")
				IsInsideCommentRange = true;
			if (entityName == "w:commentRangeEnd")
				IsInsideCommentRange = false;
		}
	}
}
