using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using Garletor.Desktop.Platform.ServerConnectionPlugin.Entities;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>The LanguageResourceGroup.</summary>
	public interface ILanguageResourceGroup
	{
		/// <summary>Gets the resource for a type and culture.</summary>
		/// <param name="type">The resource type.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>The LanguageResource.</returns>
		ILanguageResource GetLanguageResource(LanguageResourceType type, CultureInfo culture);

		/// <summary>Gets the resource for a type and culture.</summary>
		/// <param name="type">The resource type.</param>
		/// <param name="culture">The culture.</param>
		/// <param name="fallbackToNeutralCulture">Whether to fall back to the neutral culture.</param>
		/// <returns>The LanguageResource.</returns>
		ILanguageResource GetLanguageResource(LanguageResourceType type, CultureInfo culture, bool fallbackToNeutralCulture);

		/// <summary>The resources.</summary>
		ReadOnlyCollection<ILanguageResource> Resources { get;}

		/// <summary>Gets the resources for a type.</summary>
		/// <param name="type">The resource type.</param>
		/// <returns>The resources.</returns>
		ReadOnlyCollection<ILanguageResource> GetResources(LanguageResourceType type);

		/// <summary>Gets all resources for a culture.</summary>
		/// <param name="culture">The culture.</param>
		/// <returns>All resources using the language.</returns>
		ReadOnlyCollection<ILanguageResource> GetResources(CultureInfo culture);

		/// <summary>Gets the resources using a predicate.</summary>
		/// <param name="predicate">The predicate.</param>
		/// <returns>The resources that match the predicate.</returns>
		ReadOnlyCollection<ILanguageResource> GetResources(Predicate<ILanguageResource> predicate);

		/// <summary>
		/// Gets the ResourceDataAccessor.
		/// </summary>
		/// <value>
		/// The ResourceDataAccessor.
		/// </value>
		IResourceDataAccessor ResourceDataAccessor { get;}

		/// <summary>Adds a resource.</summary>
		/// <param name="type">The resource type.</param>
		/// <param name="data">The data.</param>
		/// <param name="culture">The culture.</param>
		/// <returns>The new resource.</returns>
		ILanguageResource AddResource(LanguageResourceType type, byte[] data, CultureInfo culture);

		/// <summary>Removes a resource.</summary>
		/// <param name="resource">Your resource.</param>
		void RemoveResource(ILanguageResource resource);

		/// <summary>Update the list of the resources for this group (symmetrically to AddResource, RemoveResource etc).</summary>
		/// <param name="languageResources">The new list of resources.</param>
		void UpdateLanguageResources(System.Collections.Generic.IEnumerable<LanguageResourceEntity> languageResources);

		/// <summary>Update the list of resources for this group at the DataSet level, not at the LRG template level.
		/// The language resources do not affect the shared version of the LRG templates.</summary>
		/// <param name="languageResources">The new list of resources.</param>
		void UpdateLanguageResourcesFromTemplate(System.Collections.Generic.IEnumerable<LanguageResourceEntity> languageResources);

		/// <summary>
		/// Saves the current group to a stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		void Save(Stream stream);
	}
}
