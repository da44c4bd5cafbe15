using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// A translation memory's language resource bundles, one a language.
	/// </summary>
	public class LanguageResourceBundleCollection : Collection<LanguageResourceBundle>
	{
		/// <summary>
		/// Reads the data of the memory's language resources (segmentation rules, abbreviations …); set by the memory
		/// that owns the bundles.
		/// </summary>
		public IResourceDataAccessor ResourceDataAccessor { get; set; }
	}
}
