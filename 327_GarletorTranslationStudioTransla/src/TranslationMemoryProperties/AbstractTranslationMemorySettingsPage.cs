/*
 * Base for translation memory settings pages. It treats the page's data source as a setup context
 * and reaches the translation memory through that context.
 */
using Garletor.Core.Settings;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties
{
	public abstract class AbstractTranslationMemorySettingsPage : AbstractSettingsPage
	{
		public new ITranslationMemorySetupContext Context
		{
			// A DataSource of any other type makes this cast throw.
			get => (ITranslationMemorySetupContext)DataSource;
			set => DataSource = value;
		}

		public ITranslationMemory TranslationMemory
		{
			get
			{
				return Context.TranslationMemoryManagementObject.TranslationMemory;
			}
		}
	}
}
