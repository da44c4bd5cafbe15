using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	/// <summary>
	/// Factory class that creates <see cref="ILanguageResourceEditor"/> instances.
	/// </summary>
	public class LanguageResourceEditorFactory : ILanguageResourceEditorFactory
	{
		/// <summary>
		/// Creates an instance of the <see cref="LanguageResourceEditorFactory"/> class.
		/// </summary>
		public LanguageResourceEditorFactory()
		{
		}

		#region ILanguageResourceEditorFactory Members
		/// <summary>
		/// Creates a <see cref="ILanguageResourceEditor"/> instance for specified resource type and bundle.
		/// </summary>
		/// <param name="languageResourceType">The type of the language resource.</param>
		/// <param name="languageResourceBundle">The resource bundle containing the language resource.</param>
		/// <returns>A <see cref="ILanguageResourceEditor"/> instance.</returns>
		public ILanguageResourceEditor CreateLanguageResourceEditor(LanguageResourceType languageResourceType,
		                                                            LanguageResourceBundle languageResourceBundle)
		{
			// Each call returns a new editor built on the given bundle, and no editor is cached or
			// reused between calls.
			switch (languageResourceType)
			{
				// Variables, abbreviations and ordinal followers are all plain word lists, so one
				// editor type serves all three and tells them apart only through the bundle it is
				// given.
				case LanguageResourceType.Variables:
				case LanguageResourceType.Abbreviations:
				case LanguageResourceType.OrdinalFollowers:
					return new WordListLanguageResourceEditor(languageResourceBundle);
				// Long and short formats share one editor per category, so time and date each need
				// just one editor for both lengths.
				case LanguageResourceType.LongTimeFormats:
				case LanguageResourceType.ShortTimeFormats:
					return new TimeFormatsResourceEditor(languageResourceBundle);
				case LanguageResourceType.LongDateFormats:
				case LanguageResourceType.ShortDateFormats:
					return new DateFormatsResourceEditor(languageResourceBundle);
				case LanguageResourceType.Numbers:
					return new NumbersLanguageResourceEditor(languageResourceBundle);
				case LanguageResourceType.MeasurementUnits:
					return new MeasurementUnitsResourceEditor(languageResourceBundle);
				case LanguageResourceType.SegmentationRules:
					return new SegmentationRulesLanguageResourceEditor(languageResourceBundle);
				case LanguageResourceType.CurrencyFormats:
					return new CurrencyFormatsLanguageResourceEditor(languageResourceBundle);
				default: 
					// Any kind with no case of its own ends up here, so adding a value to
					// LanguageResourceType without a case makes this throw ArgumentException
					// instead of returning null.
					throw new System.ArgumentException(
							"LanguageResourceEditorFactory cannot create a language resource editor for the language resource type; " +
							languageResourceType.ToString());
			}
		}
		#endregion
	}
}
