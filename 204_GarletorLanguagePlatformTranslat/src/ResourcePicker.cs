/*
 * Resolves a translation provider's language resource bundles and built-in recognizers from an
 * untyped object. It tests the object first as ITranslationMemory, then as ISupportPlaceables, and
 * reads the property from the first interface it implements.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.Core.Tokenization;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Translation provider resources
	/// </summary>
	public class ResourcePicker
	{
		public ResourcePicker()
		{
		}

		/// <summary>
		/// Pick specific resource bundles
		/// </summary>
		/// <param name="provider">translation provider</param>
		/// <returns>resource bundle collection</returns>
		public LanguageResourceBundleCollection PickBundles(object provider)
		{
			ITranslationMemory tm = provider as ITranslationMemory;
			if (tm != null)
			{
				return tm.LanguageResourceBundles;
			}
			ISupportPlaceables supportPlaceables = provider as ISupportPlaceables;
			if (supportPlaceables != null)
			{
				return supportPlaceables.LanguageResourceBundles;
			}
			// A null provider, or one implementing neither interface, yields null.
			return null;
		}

		public BuiltinRecognizers PickRecognizers(object provider)
		{
			ITranslationMemory tm = provider as ITranslationMemory;
			if (tm != null)
			{
				return tm.Recognizers;
			}

			ISupportPlaceables supportPlaceables = provider as ISupportPlaceables;
			if (supportPlaceables != null)
			{
				return supportPlaceables.Recognizers;
			} 

			// Unlike PickBundles, an unmatched or null provider gets RecognizeNone rather than
			// null.
			return BuiltinRecognizers.RecognizeNone;
		}
	}
}
