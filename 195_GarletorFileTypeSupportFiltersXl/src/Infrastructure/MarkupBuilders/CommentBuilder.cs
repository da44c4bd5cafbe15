/*
 * Turns note data into framework comments and attaches them to the current paragraph unit held in
 * the shared containers context. A comment that annotates the target becomes a comment marker
 * added to the target content. Any other comment, and every group comment, goes into the paragraph
 * unit's comment properties, which are created on first use.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Severity = Garletor.FileTypeSupport.Framework.NativeApi.Severity;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
	internal partial class CommentBuilder : BaseBuilder
	{
		private readonly IDocumentItemFactory _documentItemFactory;
		private readonly IPropertiesFactory _propertiesFactory;

		public CommentBuilder(IDocumentItemFactory documentItemFactory, IPropertiesFactory propertiesFactory, ContainersContext containersContext, PropertiesContext propertiesContext) : base(containersContext, propertiesContext)
		{
			_documentItemFactory = documentItemFactory;
			_propertiesFactory = propertiesFactory;
		}

		/// <summary>
		/// A missing severity falls back to Low and gets NoteWithoutPriority metadata set to
		/// "True", so a defaulted Low can be told apart from an explicit one; annotates is stored
		/// only when non-empty, with its casing kept.
		/// </summary>
		internal IComment CreateComment(string text, string author, Severity? severity, string annotates = "")
		{
			var sev = severity ?? Severity.Low;
			var comment = _propertiesFactory.CreateComment(text, author, sev);
			if (!severity.HasValue)
			{
				comment.SetMetaData("NoteWithoutPriority", bool.TrueString);
			}
			if (!string.IsNullOrEmpty(annotates))
			{
				comment.SetMetaData("annotates", annotates);
			}
			return comment;
		}

		internal ICommentProperties CreateCommentProperties()
		{
			return _propertiesFactory.CreateCommentProperties();
		}

		internal virtual void AddComment(string text, string author, Severity? severity, string annotates = "")
		{
			// Matching is case-insensitive, so "Target" also goes to the target; a null annotates
			// falls through to the paragraph-level branch.
			var severityType = annotates?.ToLowerInvariant();
			var comment = CreateComment(text, author, severity, annotates);
			if (severityType == "target")
			{
				var commentProperties = CreateCommentProperties();
				commentProperties.Add(comment);
				var commentMarker = _documentItemFactory.CreateCommentMarker(commentProperties);
				AddCommentMarker(ContainersContext.CurrentParagraphUnit.Target, commentMarker);
			}
			else
			{
				GetComments(ContainersContext.CurrentParagraphUnit).Add(comment);
			}
		}

		public virtual void AssignGroupComments(IEnumerable<IComment> groupComments)
		{
			var commentProperties = GetComments(ContainersContext.CurrentParagraphUnit);
			// Index metadata goes on the paragraph unit's first context info, so at least one
			// context must already be present or the indexer throws.
			var contextInfo = ContainersContext.CurrentParagraphUnit.Properties.Contexts.Contexts[0];
			foreach (var comment in groupComments)
			{
				commentProperties.Add(comment);
				// Count is read after Add, so the key holds the comment's one-based position: with
				// two comments already present, the first group comment writes
				// Ignore_Comment_Index_3 with value "3".
				var commentIndex = commentProperties.Count;
				var commentKey = string.Format("{0}{1}", "Ignore_Comment_Index_", commentIndex);
				contextInfo.SetMetaData(commentKey, System.Convert.ToString(commentIndex));
			}
		}

		/// <summary>
		/// Creates and stores the comment properties on first use, so repeated calls return the
		/// same collection.
		/// </summary>
		private ICommentProperties GetComments(IParagraphUnit paragraphUnit)
		{
			return paragraphUnit.Properties.Comments ?? (paragraphUnit.Properties.Comments = _propertiesFactory.CreateCommentProperties());
		}
	}
}
