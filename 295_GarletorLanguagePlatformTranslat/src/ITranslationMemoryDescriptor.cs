using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// Names one translation memory: the service and container it lives in, and how to get its setup.
	/// </summary>
	public interface ITranslationMemoryDescriptor
	{
		ITranslationMemoryService Service { get; }

		Container Container { get; }

		string Name { get; }

		/// <summary>
		/// The memory's setup, or null when there is no such memory.
		/// </summary>
		TranslationMemorySetup GetTranslationMemorySetup();
	}
}
