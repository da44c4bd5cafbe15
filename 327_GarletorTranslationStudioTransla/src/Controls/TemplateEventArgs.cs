/*
 * Event argument types that carry a language resources template; because TemplateEditedEventArgs
 * derives from TemplateChangedEventArgs, a handler testing for the changed type also accepts
 * edited ones.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	public abstract class TemplateEventArgs : EventArgs
	{
		protected TemplateEventArgs(ILanguageResourcesTemplate template)
		{
			Template = template;
		}

		/// <summary>
		/// Set only by the constructor; null is stored as given.
		/// </summary>
		public ILanguageResourcesTemplate Template { get; private set; }
	}

	public class TemplateChangedEventArgs : TemplateEventArgs
	{
		public TemplateChangedEventArgs(ILanguageResourcesTemplate template)
			: base(template)
		{
		}
	}

	public class TemplateEditedEventArgs : TemplateChangedEventArgs
	{
		public TemplateEditedEventArgs(ILanguageResourcesTemplate template)
			: base(template)
		{
		}
	}
}
