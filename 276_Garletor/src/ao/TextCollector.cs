/*
 * Builds a flat string from markup data by walking it depth-first and appending text and tag
 * content in document order. Tag pairs put their start-tag content, then their inner content, then
 * their end-tag content. Segments, comment markers, other markers, revision markers and locked
 * content add only what they hold, and location markers add nothing. The buffer is never cleared,
 * so a collector that visits twice returns both results joined together.
 */
using System;
using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace ao
{
	internal class TextCollector :
		IMarkupDataVisitor
	{
		public TextCollector()
		{
			this._StringBuilder = new StringBuilder();
		}

		/// <summary>
		/// Builds a new string from everything appended so far; reading it does not reset the
		/// buffer.
		/// </summary>
		public string Text
		{
			get
			{
				string Result = _StringBuilder.ToString();
				GC.KeepAlive(this);
				return Result;
			}
		}

		/// <summary>
		/// Example: a bold pair around "Hi" adds the start tag content, then "Hi", then the end tag
		/// content, in that order.
		/// </summary>
		public virtual void VisitTagPair(ITagPair tagPair)
		{
			this._StringBuilder.Append(((IAbstractBasicTagProperties)tagPair.StartTagProperties).TagContent);
			this.VisitMarkupDataContainerContent(tagPair);
			this._StringBuilder.Append(((IAbstractBasicTagProperties)tagPair.EndTagProperties).TagContent);
			GC.KeepAlive(this);
		}

		public virtual void VisitPlaceholderTag(IPlaceholderTag tag)
		{
			this._StringBuilder.Append(((IAbstractBasicTagProperties)tag.Properties).TagContent);
			GC.KeepAlive(this);
		}

		public virtual void VisitText(IText text)
		{
			this._StringBuilder.Append(text.Properties.Text);
			GC.KeepAlive(this);
		}

		public virtual void VisitSegment(ISegment segment)
		{
			this.VisitMarkupDataContainerContent(segment);
		}

		public virtual void VisitLocationMarker(ILocationMarker location)
		{
		}

		public virtual void VisitCommentMarker(ICommentMarker marker)
		{
			this.VisitMarkupDataContainerContent(marker);
		}

		public virtual void VisitOtherMarker(IOtherMarker marker)
		{
			this.VisitMarkupDataContainerContent(marker);
		}

		/// <summary>
		/// Locked content passes its Content container to the walk, not the locked-content object
		/// itself.
		/// </summary>
		public virtual void VisitLockedContent(ILockedContent lockedContent)
		{
			VisitMarkupDataContainerContent(lockedContent.Content);
			GC.KeepAlive(this);
		}

		public virtual void VisitRevisionMarker(IRevisionMarker revisionMarker)
		{
			this.VisitMarkupDataContainerContent(revisionMarker);
		}

		/// <summary>
		/// Each item calls back into the matching Visit method, which may call this method again,
		/// so nesting of any depth is walked.
		/// </summary>
		public void VisitMarkupDataContainerContent(IAbstractMarkupDataContainer container)
		{
			foreach (IAbstractMarkupData MarkupData in container)
				MarkupData.AcceptVisitor(this);
			GC.KeepAlive(this);
		}

		private StringBuilder _StringBuilder;
	}
}
