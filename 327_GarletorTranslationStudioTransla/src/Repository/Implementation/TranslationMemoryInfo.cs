/*
 * Stores the Uri of one translation memory, given directly or derived from a file path, and
 * exposes it with a file path when it is file-based and a named filter set.
 */
using System;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
	internal class TranslationMemoryInfo : ITranslationMemoryInfo
	{
		private readonly Uri _tmUri;
		private readonly TranslationMemoryNamedFilters _filters;
		
		/// <summary>
		/// Both public constructors chain to this one, so Filters is set whichever is used.
		/// </summary>
		private TranslationMemoryInfo()
		{
			_filters = new TranslationMemoryNamedFilters();
		}

		public TranslationMemoryInfo(Uri tmUri) : this()
		{
			_tmUri = tmUri;
		}

    public TranslationMemoryInfo(string tmFilePath) : this()
    {
      _tmUri = FileBasedTranslationMemory.GetFileBasedTranslationMemoryUri(tmFilePath);
    }

		/// <inheritdoc />
		public Uri Uri
		{
			get { return _tmUri; }
		}

    /// <inheritdoc />
    public string FilePath
    {
      get
      {
        // Translation memories that are not file-based have no local path, so null is returned.
        if (FileBasedTranslationMemory.IsFileBasedTranslationMemory(_tmUri))
        {
          return FileBasedTranslationMemory.GetFileBasedTranslationMemoryFilePath(_tmUri);
        }
        return null;
      }
    }

		/// <inheritdoc />
		public ITranslationMemoryNamedFilters Filters
		{
			get { return _filters; }
		}
	}
}
