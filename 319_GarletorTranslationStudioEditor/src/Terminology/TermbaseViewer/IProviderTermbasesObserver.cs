/*
 * Registers a callback for each translatable document, which is invoked with that document, and
 * removes it again on Unsubscribe.
 */
using System;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	public interface IProviderTermbasesObserver
	{
		void Subscribe(ITranslatableDocument doc, Action<ITranslatableDocument> action);
		void Unsubscribe(ITranslatableDocument doc);
	}
}
