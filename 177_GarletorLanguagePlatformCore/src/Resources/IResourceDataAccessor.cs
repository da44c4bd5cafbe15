using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core.Resources
{
	/// <summary>
	/// Abstraction layer to expose language resource repositories.
	/// This interface is relevant for pluhinggable language resource types. 
	/// </summary>
	public interface IResourceDataAccessor
    {
        /// <summary>
        /// Gets the resource status.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="t">The resource type.</param>
        /// <param name="fallback">if set to <c>true</c> [fallback].</param>
        /// <returns></returns>
        ResourceStatus GetResourceStatus(CultureCode culture, LanguageResourceType t, bool fallback);

		/// <summary>
		/// Attempts to create a resource stream.
		/// </summary>
		/// <param name="culture">The culture.</param>
		/// <param name="t">The resource type.</param>
		/// <param name="fallback">if set to <c>true</c> [fallback].</param>
		/// <returns></returns>
		Stream ReadResourceData(CultureCode culture, LanguageResourceType t, bool fallback);

		/// <summary>
		/// Gets the resource data.
		/// </summary>
		/// <param name="culture">The culture.</param>
		/// <param name="t">The type.</param>
		/// <param name="fallback">if set to <c>true</c> [fallback].</param>
		/// <returns></returns>
		byte[] GetResourceData(CultureCode culture, LanguageResourceType t, bool fallback);

        /// <summary>
        /// Gets the supported cultures.
        /// </summary>
        /// <param name="t">The resource type.</param>
        /// <returns></returns>
        List<CultureInfo> GetSupportedCultures(LanguageResourceType t);
	}

}
