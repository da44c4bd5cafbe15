using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository
{
	/// <summary>
	/// A collection of information on available translation memories named filters.
	/// </summary>
	public class TranslationMemoryNamedFilterInfoCollection : ReadOnlyCollection<ITranslationMemoryNamedFilterInfo>
	{
		/// <summary>
		/// Wraps the caller's list without copying; adding or removing filters needs the underlying
		/// list.
		/// </summary>
		internal TranslationMemoryNamedFilterInfoCollection(List<ITranslationMemoryNamedFilterInfo> list) : base(list) {}
	}
}
