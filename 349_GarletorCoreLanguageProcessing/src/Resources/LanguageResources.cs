using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.Core.LanguageProcessing.Resources
{
	/// <summary>
	/// The language resources of one language, read through a resource data accessor: the word
	/// lists that tell a sentence end from a full stop within a sentence. Without an accessor, or
	/// where it has no list for the language, the lists are empty.
	/// </summary>
	public class LanguageResources
	{
		private HashSet<string> _abbreviations;
		private HashSet<string> _ordinalFollowers;

		public LanguageResources(CultureCode culture)
			: this(culture, (IResourceDataAccessorAsync)null)
		{
		}

		public LanguageResources(CultureCode culture, IResourceDataAccessor resourceDataAccessor)
			: this(culture, ResourceDataAccessorAsyncWrapper.GetWrapper(resourceDataAccessor))
		{
		}

		public LanguageResources(CultureCode culture, IResourceDataAccessorAsync resourceDataAccessor)
		{
			Culture = culture ?? throw new ArgumentNullException(nameof(culture));
			ResourceDataAccessor = resourceDataAccessor;
		}

		public CultureCode Culture { get; }

		public IResourceDataAccessorAsync ResourceDataAccessor { get; }

		/// <summary>
		/// Abbreviations, such as "Dr." or "e.g.", whose full stop does not end a sentence.
		/// </summary>
		public ISet<string> Abbreviations => _abbreviations ?? (_abbreviations = ReadWordList(LanguageResourceType.Abbreviations));

		/// <summary>
		/// Words that may follow a number written as an ordinal with a full stop ("3. Oktober"),
		/// which then ends no sentence.
		/// </summary>
		public ISet<string> OrdinalFollowers => _ordinalFollowers ?? (_ordinalFollowers = ReadWordList(LanguageResourceType.OrdinalFollowers));

		/// <summary>
		/// A word list resource is text, one entry a line (as the word list editors import and
		/// export it); entries are compared ignoring case.
		/// </summary>
		private HashSet<string> ReadWordList(LanguageResourceType type)
		{
			HashSet<string> words = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			byte[] data = ResourceDataAccessor?.GetResourceDataAsync(Culture, type, true).GetAwaiter().GetResult();
			if (data == null || data.Length == 0)
				return words;
			using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					line = line.Trim();
					if (line.Length > 0)
						words.Add(line);
				}
			}
			return words;
		}
	}
}
