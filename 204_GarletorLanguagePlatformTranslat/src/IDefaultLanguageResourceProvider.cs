using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>Interface providing access to default language resources.</summary>
	public interface IDefaultLanguageResourceProvider
	{
		/// <summary>Gets the default resources.</summary>
		/// <value>The default resources.</value>
		ReadOnlyCollection<ILanguageResource> DefaultResources { get; }

		/// <summary>Gets the default resources for a type.</summary>
		/// <param name="type">The resource type.</param>
		/// <returns>The default resources.</returns>
		ReadOnlyCollection<ILanguageResource> GetDefaultResources(LanguageResourceType type);

		/// <summary>Gets the default resources for a culture.</summary>
		/// <param name="culture">The culture.</param>
		/// <returns>The default resources.</returns>
		ReadOnlyCollection<ILanguageResource> GetDefaultResources(CultureInfo culture);

		/// <summary>Gets the default resources using a predicate.</summary>
		/// <param name="predicate">The predicate.</param>
		/// <returns>The default resources.</returns>
		ReadOnlyCollection<ILanguageResource> GetDefaultResources(Predicate<ILanguageResource> predicate);

		/// <summary>Gets a specific default resource.</summary>
		/// <param name="type">The resource type.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>The default resource.</returns>
		ILanguageResource GetDefaultLanguageResource(LanguageResourceType type, CultureInfo culture);
	}
}
