/*
 * Holds two lists: the translation memories, each with its named filters, and the language
 * resource group files. Both are written to one XML file and read back from it. Load runs only
 * from the constructor and goes through the same Add methods that callers use, so entries repeated
 * in the file merge into one. Save rewrites the whole file from the lists in memory, memories
 * first with their Filter children inside, then the groups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Garletor.Versioning;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
	/// <summary>
	/// The translation memories and language resource groups the translation memory manager lists, with the
	/// named filters of each memory, kept for the user in <c>TranslationMemoryRepository.xml</c> in this
	/// version's application data folder.
	/// </summary>
	internal class TranslationMemoryRepository : ITranslationMemoryRepository
	{
		private const string RepositoryFileName = "TranslationMemoryRepository.xml";
		private const string RootElement = "TranslationMemoryRepository";
		private const string TranslationMemoryElement = "TranslationMemory";
		private const string LanguageResourceGroupElement = "LanguageResourceGroup";
		private const string UriAttribute = "uri";
		private const string FilePathAttribute = "filePath";

		private readonly string _filePath;
		private readonly List<ITranslationMemoryInfo> _translationMemories = new List<ITranslationMemoryInfo>();
		private readonly List<IFileBasedLanguageResourceGroupInfo> _languageResourceGroups = new List<IFileBasedLanguageResourceGroupInfo>();

		/// <summary>
		/// A repository in the user's repository file: read from it when <paramref name="open"/> is set and the
		/// file is there, empty otherwise (it replaces the file when saved).
		/// </summary>
		public TranslationMemoryRepository(bool open)
			: this(Path.Combine(VersionedPaths.UserAppDataPath, RepositoryFileName), open)
		{
		}

		/// <summary>
		/// Any file path is taken. With open false, or no file at that path, the lists start empty,
		/// and the first Save writes the file there.
		/// </summary>
		internal TranslationMemoryRepository(string filePath, bool open)
		{
			_filePath = filePath;
			if (open && File.Exists(_filePath))
			{
				// Load catches nothing, so an unreadable file or a bad uri attribute throws out of
				// the constructor.
				Load();
			}
		}

		/// <inheritdoc />
		public TranslationMemoryInfoCollection TranslationMemories => new TranslationMemoryInfoCollection(_translationMemories);

		/// <inheritdoc />
		public LanguageResourceGroupInfoCollection LanguageResourceGroups => new LanguageResourceGroupInfoCollection(_languageResourceGroups);

		/// <summary>
		/// Registers the memory; one already registered is given back as it is, with its filters.
		/// </summary>
		public ITranslationMemoryInfo AddTranslationMemory(Uri tmUri)
		{
			// The lookup goes through the collection's indexer; when it gives null, a new entry is
			// added at the end.
			ITranslationMemoryInfo info = TranslationMemories[tmUri];
			if (info == null)
			{
				info = new TranslationMemoryInfo(tmUri);
				_translationMemories.Add(info);
			}
			return info;
		}

		/// <inheritdoc />
		public IFileBasedLanguageResourceGroupInfo AddLanguageResourceGroup(string languageResourceGroupFilePath)
		{
			// A path already listed gives back the entry held, so the list keeps one entry per
			// path, as the collection's IndexOf matches them.
			int index = LanguageResourceGroups.IndexOf(languageResourceGroupFilePath);
			if (index != -1)
			{
				return _languageResourceGroups[index];
			}
			var info = new FileBasedLanguageResourceGroupInfo(languageResourceGroupFilePath);
			_languageResourceGroups.Add(info);
			return info;
		}

		/// <inheritdoc />
		public void RemoveTranslationMemory(Uri tmUri)
		{
			// An address that isn't listed leaves the list unchanged.
			int index = TranslationMemories.IndexOf(tmUri);
			if (index != -1)
			{
				_translationMemories.RemoveAt(index);
			}
		}

		/// <inheritdoc />
		public void RemoveLanguageResourceGroup(string languageResourceGroupFilePath)
		{
			int index = LanguageResourceGroups.IndexOf(languageResourceGroupFilePath);
			if (index != -1)
			{
				_languageResourceGroups.RemoveAt(index);
			}
		}

		/// <inheritdoc />
		public void Save()
		{
			var settings = new XmlWriterSettings { Indent = true };
			// XmlWriter.Create overwrites the file, so afterwards it holds only what the two lists
			// held.
			using (XmlWriter writer = XmlWriter.Create(_filePath, settings))
			{
				writer.WriteStartElement(RootElement);
				foreach (ITranslationMemoryInfo translationMemory in _translationMemories)
				{
					writer.WriteStartElement(TranslationMemoryElement);
					writer.WriteAttributeString(UriAttribute, translationMemory.Uri.AbsoluteUri);
					// The filters go inside the memory's element, because Load hands that same
					// element to Deserialize.
					translationMemory.Filters.Serialize(writer);
					writer.WriteEndElement();
				}
				foreach (IFileBasedLanguageResourceGroupInfo languageResourceGroup in _languageResourceGroups)
				{
					writer.WriteStartElement(LanguageResourceGroupElement);
					writer.WriteAttributeString(FilePathAttribute, languageResourceGroup.FilePath);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		private void Load()
		{
			var document = new XmlDocument();
			document.Load(_filePath);
			// Elements other than TranslationMemory and LanguageResourceGroup are skipped.
			foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>())
			{
				if (element.Name == TranslationMemoryElement)
				{
					// The uri attribute must be an absolute address, since new Uri throws on an
					// empty or relative one.
					AddTranslationMemory(new Uri(element.GetAttribute(UriAttribute))).Filters.Deserialize(element);
				}
				else if (element.Name == LanguageResourceGroupElement)
				{
					// A missing filePath attribute reads as an empty string, and that empty string
					// is listed as a path.
					AddLanguageResourceGroup(element.GetAttribute(FilePathAttribute));
				}
			}
		}

		private class FileBasedLanguageResourceGroupInfo : IFileBasedLanguageResourceGroupInfo
		{
			public FileBasedLanguageResourceGroupInfo(string filePath)
			{
				FilePath = filePath;
			}

			public string FilePath { get; }
		}
	}
}
