using System;
using System.Globalization;
using System.IO;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.Core.Tokenization;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory in a file of its own on this machine, opened through the translation memory
	/// service in a file container. It is named by a URI of the scheme "sdltm.file" followed by the file's
	/// URI; the memory in the file has the file's name without its extension.
	/// </summary>
	public class FileBasedTranslationMemory : AbstractLocalTranslationMemory, IFileBasedTranslationMemory
	{
		private const string FileBasedTranslationMemoryScheme = "sdltm.file";
		private const string SchemePrefix = "sdltm.";

		/// <summary>Opens the memory in the file at <paramref name="filePath"/>.</summary>
		public FileBasedTranslationMemory(string filePath)
			: base(OpenMemory(filePath, false))
		{
			FilePath = filePath;
		}

		/// <summary>Creates a memory in a new file at <paramref name="filePath"/> for the languages given.</summary>
		public FileBasedTranslationMemory(string filePath, string description, CultureInfo sourceLanguage, CultureInfo targetLanguage,
			FuzzyIndexes indexes, BuiltinRecognizers recognizers)
			: base(OpenMemory(filePath, true))
		{
			FilePath = filePath;
			InternalTranslationMemory.Create(new TranslationMemorySetup
			{
				Name = NameOf(filePath),
				Description = description,
				LanguageDirection = new LanguagePair(sourceLanguage, targetLanguage),
				FuzzyIndexes = indexes,
				Recognizers = recognizers
			});
		}

		/// <summary>
		/// Creates a memory in a new file at <paramref name="filePath"/> for the languages given, that breaks words,
		/// counts them and matches their context as given; with <paramref name="canReverseLanguageDirection"/> it
		/// also serves lookups from its target language to its source language. The memory's service keeps one
		/// kind of context hashes: <paramref name="usesLegacyHashes"/>, which tells which kind a server memory
		/// keeps, changes nothing for a memory in a file.
		/// </summary>
		public FileBasedTranslationMemory(string filePath, string description, CultureInfo sourceLanguage, CultureInfo targetLanguage,
			FuzzyIndexes indexes, BuiltinRecognizers recognizers, TokenizerFlags tokenizerFlags, WordCountFlags wordCountFlags,
			bool canReverseLanguageDirection, TextContextMatchType textContextMatchType, bool usesIdContextMatching, bool usesLegacyHashes)
			: base(OpenMemory(filePath, true))
		{
			FilePath = filePath;
			InternalTranslationMemory.Create(new TranslationMemorySetup
			{
				Name = NameOf(filePath),
				Description = description,
				LanguageDirection = new LanguagePair(sourceLanguage, targetLanguage),
				FuzzyIndexes = indexes,
				Recognizers = recognizers,
				TokenizerFlags = tokenizerFlags,
				WordCountFlags = wordCountFlags,
				CanReverseLanguageDirection = canReverseLanguageDirection,
				TextContextMatchType = textContextMatchType,
				IdContextMatch = usesIdContextMatching
			});
		}

		private static TranslationMemory.TranslationMemory OpenMemory(string filePath, bool create)
		{
			if (string.IsNullOrEmpty(filePath))
				throw new ArgumentNullException(nameof(filePath));
			if (create)
			{
				// A new memory's file may be the first in its folder, as a project memory's in the project's folder.
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
			}
			return new TranslationMemory.TranslationMemory(new TranslationMemoryService(), new FileContainer(filePath, create), NameOf(filePath));
		}

		private static string NameOf(string filePath)
		{
			return Path.GetFileNameWithoutExtension(filePath);
		}

		public string FilePath { get; }

		/// <summary>
		/// The user the memory records as adding and changing units where they name none; the user running the
		/// program unless set.
		/// </summary>
		public string UserName
		{
			get => InternalTranslationMemory.Container.UserNameOverride;
			set => InternalTranslationMemory.Container.UserNameOverride = value;
		}

		public override Uri Uri => GetFileBasedTranslationMemoryUri(FilePath);

		public static bool IsFileBasedTranslationMemory(Uri uri)
		{
			return uri != null && string.Equals(uri.Scheme, FileBasedTranslationMemoryScheme, StringComparison.OrdinalIgnoreCase);
		}

		public static Uri GetFileBasedTranslationMemoryUri(string filePath)
		{
			return new Uri(SchemePrefix + new Uri(Path.GetFullPath(filePath)).AbsoluteUri);
		}

		public static string GetFileBasedTranslationMemoryFilePath(Uri uri)
		{
			if (!IsFileBasedTranslationMemory(uri))
				throw new ArgumentException("Not a file-based translation memory URI: " + uri, nameof(uri));
			return new Uri(uri.AbsoluteUri.Substring(SchemePrefix.Length)).LocalPath;
		}
	}
}
