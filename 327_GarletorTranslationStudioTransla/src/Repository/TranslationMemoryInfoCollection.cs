using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
	/// <summary>
	/// A collection of information on available translation memories.
	/// </summary>
	public class TranslationMemoryInfoCollection : ReadOnlyCollection<ITranslationMemoryInfo>
	{
		/// <summary>
		/// Wraps the caller's list without copying, so this read-only view still reflects any
		/// changes made through that list.
		/// </summary>
		internal TranslationMemoryInfoCollection(List<ITranslationMemoryInfo> list) : base(list) {}

		/// <summary>
		/// Get the <see cref="ITranslationMemoryInfo" /> for a particular translation memory. 
		/// </summary>
		/// <param name="tmUri">The <see cref="Uri" /> of the translation memory for which
		/// information must be returned.</param>
		/// <returns>The <see cref="ITranslationMemoryInfo" /> for the translation memory,
		/// or <c>null</c> if the translation memory cannot be found in this repository.</returns>
		public ITranslationMemoryInfo this[Uri tmUri]
		{
			get
			{
				// Returns null rather than throwing when the memory is not in this collection.
				int index = IndexOf(tmUri);
				if (index == -1)
				{
					return null;
				}
				else
				{
					// The index is an int, so this calls the base indexer, not this Uri indexer.
					return this[index];
				}
			}
		}

		/// <summary>
		/// Get the index of the information for a particular translation memory. 
		/// </summary>
		/// <param name="tmUri">The <see cref="Uri" /> of the translation memory for which the
		/// index is requested.</param>
		/// <returns>The index of the <see cref="ITranslationMemoryInfo" /> for the translation
		/// memory, or <c>-1</c> if the translation memory cannot be found in this
		/// collection.</returns>
		public int IndexOf(Uri tmUri)
		{
			for (int index = 0; index < Count; index++)
			{
				// URIs match by AbsoluteUri text, so equivalent URIs written differently miss. A
				// null tmUri, or an entry with a null Uri, throws.
				if (this[index].Uri.AbsoluteUri == tmUri.AbsoluteUri)
				{
					return index;
				}
			}
			return -1;
		}      
	}
}
