using System;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Common.TranslationMemory.Upgrade
{
	/// <summary>
	/// A translation memory that an upgrade makes from a language direction of a legacy memory: how it is set up,
	/// the creator that makes it and, once made, the memory the legacy units are imported into.
	/// </summary>
	public interface IOutputTranslationMemory
	{
		ITranslationMemorySetupOptions Setup { get; }

		/// <summary>The memory once it is created (or when it existed before); null until then.</summary>
		ITranslationMemory TranslationMemory { get; }

		/// <summary>The legacy language direction whose units go into the memory.</summary>
		IInputLanguageDirectionData InputLanguageDirection { get; }

		IFileBasedTranslationMemoryCreator TranslationMemoryCreator { get; set; }

		/// <summary>How many units the legacy language direction holds.</summary>
		int ExpectedTUCount { get; }

		/// <summary>Creates the memory as <see cref="Setup"/> describes, through <see cref="TranslationMemoryCreator"/>.</summary>
		void CreateTranslationMemory();

		/// <summary>
		/// Imports the units of the legacy language direction into the memory, keeping its statistics and reporting
		/// progress to <paramref name="progressHandler"/>, which can cancel the import.
		/// </summary>
		void Import(IInputLanguageDirectionData inputLanguageDirection, EventHandler<ProgressEventArgs> progressHandler);
	}
}
