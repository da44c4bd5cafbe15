/*
 * Renders a paragraph's markup tree as a readable string of pseudo-tags. A fresh instance walks
 * the tree through the visitor callbacks, appending to one shared StringBuilder, and ToString
 * returns the accumulated text. Segments, comments, other markers and revisions are wrapped in
 * their own named elements, tag pairs and placeholders use the framework's own ToString text, text
 * nodes add their raw text, and locked content adds nothing.
 */
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.ProjectApi.AutomaticTasks.MelsaRia.Visitors
{
	//This class is used for debugging
	internal class ParagraphDebug : IMarkupDataVisitor
	{
		private readonly StringBuilder _stringBuilder = new StringBuilder();

		/// <summary>
		/// Each call uses a new instance, so output from earlier calls never carries over into the
		/// result.
		/// </summary>
		public static string GetString(IAbstractMarkupDataContainer paragraph)
		{
			ParagraphDebug paragraphDebug = new ParagraphDebug();
			paragraphDebug.ProcessParagraph(paragraph);
			return paragraphDebug.ToString();
		}

		public static void Log(IAbstractMarkupDataContainer paragraph, string prompt)
		{
		}

		public static void Log(IAbstractMarkupDataContainer paragraph)
		{
		}

		private void ProcessParagraph(IAbstractMarkupDataContainer paragraph)
		{
			VisitChildren(paragraph);
		}

		public override string ToString()
		{
			return _stringBuilder.ToString();
		}

		private void VisitChildren(IAbstractMarkupDataContainer container)
		{
			foreach (IAbstractMarkupData data in container)
			{
				data.AcceptVisitor(this);
			}
		}

		#region IMarkupDataVisitor Members

		public void VisitTagPair(ITagPair tagPair)
		{
			if (tagPair.StartTagProperties != null)
			{
				_stringBuilder.Append(tagPair.StartTagProperties.ToString());
				// When the start tag text ends with '>', that character is dropped and the tag id
				// is added as an attribute, so a start tag rendered as "<b>" with TagId 3 becomes
				// <b id="3">.
				if (_stringBuilder.Length > 0 && _stringBuilder[_stringBuilder.Length - 1] == '>')
				{
					_stringBuilder.Length--;
					_stringBuilder.AppendFormat(" id=\"{0}\">", tagPair.StartTagProperties.TagId);
				}
			}

			VisitChildren(tagPair);

			if (tagPair.EndTagProperties != null)
			{
				_stringBuilder.Append(tagPair.EndTagProperties.ToString());
			}
		}

		public void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			_stringBuilder.Append(tag.ToString());
		}

		public void VisitText(IText text)
		{
			_stringBuilder.Append(text.Properties.Text);
		}

		public void VisitSegment(ISegment segment)
		{
			_stringBuilder.Append("<Segment>");
			VisitChildren(segment);
			_stringBuilder.Append("</Segment>");
		}

		public void VisitLocationMarker(ILocationMarker location)
		{
			_stringBuilder.Append("<Loc/>");
		}

		public void VisitCommentMarker(ICommentMarker commentMarker)
		{
			_stringBuilder.AppendFormat("<Comment>");
			VisitChildren(commentMarker);
			_stringBuilder.Append("</Comment>");
		}

		public void VisitOtherMarker(IOtherMarker marker)
		{
			// The marker type is written as an attribute so different kinds of other markers can
			// be told apart in the output.
			_stringBuilder.AppendFormat("<Mark type='{0}'>", marker.MarkerType.ToString());
			VisitChildren(marker);
			_stringBuilder.Append("</Mark>");
		}

		public void VisitLockedContent(ILockedContent lockedContent)
		{
		}

		public void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			_stringBuilder.AppendFormat("<Revision type='{0}'>", revisionMarker.Properties.RevisionType.ToString());
			VisitChildren(revisionMarker);
			_stringBuilder.Append("</Revision>");
		}

		#endregion
	}
}
