using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>Deals with file based translation memories.</summary>
	public static class FileBasedTranslationMemoryUtils
	{
		/// <summary>
		/// Gets all the available file access modes for a translation memory.
		/// </summary>
		/// <returns>The file access modes.</returns>
		public static IList<TranslationMemoryFileAccessMode> GetAllAccessModes()
		{
			// A new list is built on each call, so callers may change it freely.
			List<TranslationMemoryFileAccessMode> accessModes = new List<TranslationMemoryFileAccessMode>(
				new TranslationMemoryFileAccessMode[] {
					TranslationMemoryFileAccessMode.ReadOnly,
					TranslationMemoryFileAccessMode.ReadWrite,
					TranslationMemoryFileAccessMode.Maintenance,
					TranslationMemoryFileAccessMode.Administrator
				});
			// Order is ReadOnly, ReadWrite, Maintenance, then Administrator.
			return accessModes;
		}

		/// <summary>
		/// Gets the display name for a file access mode.
		/// </summary>
		/// <param name="accessMode">The file access mode.</param>
		/// <returns>The display name.</returns>
		public static string GetDisplayName(TranslationMemoryFileAccessMode accessMode)
		{
			switch (accessMode)
			{
				case(TranslationMemoryFileAccessMode.Administrator): return StringResources.TranslationMemoryFileAccessMode_Administrator;
				case(TranslationMemoryFileAccessMode.Maintenance): return StringResources.TranslationMemoryFileAccessMode_Maintenance;
				case(TranslationMemoryFileAccessMode.ReadWrite): return StringResources.TranslationMemoryFileAccessMode_ReadWrite;
				case(TranslationMemoryFileAccessMode.ReadOnly): return StringResources.TranslationMemoryFileAccessMode_ReadOnly;
				// Any unmatched value, including an undefined number cast to the enum, gets the
				// None text rather than an exception.
				default: return StringResources.TranslationMemoryFileAccessMode_None;
			}
		}
	}
}
