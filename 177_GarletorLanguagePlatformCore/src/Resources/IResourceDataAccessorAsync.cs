using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Garletor.Core.Globalization;

namespace Garletor.LanguagePlatform.Core.Resources
{
    /// <summary>
    ///     Abstraction layer to expose language resource repositories.
    ///     This interface is relevant for pluhinggable language resource types.
    /// </summary>
    public interface IResourceDataAccessorAsync
    {
        /// <summary>
        /// Gets a resource status.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="t">The type.</param>
        /// <param name="fallback">if set to <c>true</c> [fallback].</param>
        /// <returns></returns>
        Task<ResourceStatus> GetResourceStatusAsync(CultureCode culture, LanguageResourceType t, bool fallback);

        /// <summary>
        /// Attempts to create a resource stream.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="t">The type.</param>
        /// <param name="fallback">if set to <c>true</c> [fallback].</param>
        /// <returns></returns>
        Task<Stream> ReadResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback);

        /// <summary>
        /// Gets the resource data.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="t">The type.</param>
        /// <param name="fallback">if set to <c>true</c> [fallback].</param>
        /// <returns></returns>
        Task<byte[]> GetResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback);

        /// <summary>
        /// Gets the supported cultures.
        /// </summary>
        /// <param name="t">The type.</param>
        /// <returns></returns>
        List<CultureCode> GetSupportedCultures(LanguageResourceType t);
    }
}
