using System;
using System.Collections.ObjectModel;
using Garletor.Core.Globalization;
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

		/// <summary>The bundle for <paramref name="language"/>, else null.</summary>
		public LanguageResourceBundle this[CultureCode language]
		{
			get
			{
				foreach (LanguageResourceBundle bundle in Items)
				{
					if (string.Equals(bundle.Language?.Name, language?.Name, StringComparison.OrdinalIgnoreCase))
					{
						return bundle;
					}
				}
				return null;
			}
		}
	}
}
