/*
 * Tracks the entities of Word run markup and groups them into batches. Each batch is reported to
 * the shared ReferenceContentContext as content outside a run or inside one. A run start tag, or
 * an entity of type None, flushes the batch gathered so far as outside-run content. A run end tag,
 * or the end of a footnote or endnote, flushes it as inside-run content. A w:rStyle entity also
 * updates the context's current run style name.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
	internal class ReferenceContentConsumer
	{
		private readonly ReferenceContentContext _referenceContentContext;

		private readonly StyleContext _styleContext;

		public ReferenceContentConsumer(ReferenceContentContext referenceContentContext, StyleContext styleContext)
		{
			_referenceContentContext = referenceContentContext;
			_styleContext = styleContext;
		}

		public virtual void Consume(Entity entity)
		{
			if (IsRunStyle(entity))
			{
				var value = entity.GetAttributeByName("w:val").Value;
				// The mapped name stays on the context until a later w:rStyle replaces it, because
				// nothing in this class resets it.
				_referenceContentContext.RunStyleName = _styleContext.GetStyleName(value);
			}
			// The order matters because the flush before Track clears the buffer first, so a w:r
			// start tag becomes the first entity of the new batch. The check after Track runs once
			// the entity is tracked, so the closing w:r tag is part of the batch reported as
			// inside-run.
			OnBeforeTrackEntity(entity);
			_referenceContentContext.Track(entity);
			OnAfterTrackEntity(entity);
		}

		protected virtual void OnBeforeTrackEntity(Entity entity)
		{
			// An entity of type None is handled like a run start here: whatever was gathered since
			// the last flush is reported as outside-run content.
			if (IsDocumentProcessingFinished(entity) || IsStartRun(entity))
			{
				NotifyOnStartTag();
			}
		}

		protected void NotifyOnStartTag()
		{
			_referenceContentContext.NotifyOutsideRunContentProcessed();
			_referenceContentContext.ClearTrackedEntities();
		}

		protected virtual void OnAfterTrackEntity(Entity entity)
		{
			// A footnote or endnote end tag flushes with the footnote flag set. Its name is never
			// w:r, so at most one of the two flush branches fires for a given entity.
			if (IsEndOfFootnote(entity))
			{
				NotifyFootnoteEnded();
			}
			if (!IsEndRun(entity))
			{
				return;
			}
			NotifyOnEndTag();
		}

		private void NotifyFootnoteEnded()
		{
			_referenceContentContext.NotifyInsideRunContentProcessed(isEndOfFootnote: true);
			_referenceContentContext.ClearTrackedEntities();
		}

		private bool IsEndOfFootnote(Entity entity)
		{
			return entity.EntityType == EntityType.EndTag && (entity.Name == "w:footnote" || entity.Name == "w:endnote");
		}

		protected void NotifyOnEndTag()
		{
			_referenceContentContext.NotifyInsideRunContentProcessed();
			_referenceContentContext.ClearTrackedEntities();
		}

		private bool IsRunStyle(Entity entity)
		{
			return entity.Name == "w:rStyle";
		}

		protected bool IsDocumentProcessingFinished(Entity entity)
		{
			return entity.EntityType == EntityType.None;
		}

		private bool IsStartRun(Entity entity)
		{
			return entity.EntityType == EntityType.StartTag && entity.Name == "w:r";
		}

		private static bool IsEndRun(Entity entity)
		{
			return entity.EntityType == EntityType.EndTag && entity.Name == "w:r";
		}
	}
}
