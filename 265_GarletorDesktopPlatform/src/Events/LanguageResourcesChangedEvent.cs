/*
 * Carries one Uri, given at construction and read-only afterwards; null is accepted unchecked.
 */
using System;

namespace Garletor.Desktop.Platform.Events
{
	public class LanguageResourcesChangedEvent
	{	
		public LanguageResourcesChangedEvent(Uri translationMemoryUri)
		{
			TranslationMemoryUri = translationMemoryUri;
		}

		public Uri TranslationMemoryUri { get; }
		
	}
}
