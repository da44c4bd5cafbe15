/*
 * Keeps one TermbasesChanged handler per document, stored by document so Unsubscribe can detach
 * the same delegate that Subscribe attached; subscribing again replaces the earlier handler.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	/// <summary>
	/// Runs a document's action when the termbases of the document's termbase provider change.
	/// </summary>
	public class ProviderTermbasesObserver : IProviderTermbasesObserver
	{
		private readonly Dictionary<ITranslatableDocument, EventHandler> _handlers = new Dictionary<ITranslatableDocument, EventHandler>();

		public void Subscribe(ITranslatableDocument doc, Action<ITranslatableDocument> action)
		{
			if (doc?.TermbaseProvider == null)
			{
				return;
			}
			// Without this, a second Subscribe would leave the earlier handler attached and run
			// the action twice.
			Unsubscribe(doc);
			EventHandler handler = (sender, e) => action(doc);
			_handlers[doc] = handler;
			doc.TermbaseProvider.TermbasesChanged += handler;
		}

		public void Unsubscribe(ITranslatableDocument doc)
		{
			if (doc != null && _handlers.TryGetValue(doc, out var handler))
			{
				_handlers.Remove(doc);
				doc.TermbaseProvider.TermbasesChanged -= handler;
			}
		}
	}
}
