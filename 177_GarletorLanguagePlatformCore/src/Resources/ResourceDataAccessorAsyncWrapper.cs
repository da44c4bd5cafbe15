/*
 * Adapts a synchronous IResourceDataAccessor to IResourceDataAccessorAsync: the three async
 * methods run the wrapped call on the calling thread and return an already-completed task, while
 * GetSupportedCultures stays synchronous and converts the accessor's culture values to
 * CultureCode.
 */
using Garletor.Core.Globalization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.Core.Resources
{
	[Obsolete("Use functions accepting IResourceDataAccessorAsync")]
	public class ResourceDataAccessorAsyncWrapper : IResourceDataAccessorAsync
	{
		IResourceDataAccessor resourceDataAccessor { get; }

		/// <summary>
		/// Yields null for a null accessor, whereas the constructor accepts null and fails only
		/// when a method is first called.
		/// </summary>
		public static IResourceDataAccessorAsync GetWrapper(IResourceDataAccessor accessor)
		{
			if (accessor == null)
				return null;
			return new ResourceDataAccessorAsyncWrapper(accessor);
		}

		public ResourceDataAccessorAsyncWrapper(IResourceDataAccessor accessor)
		{
			resourceDataAccessor = accessor;
		}

        public Task<byte[]> GetResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			// Because the call runs before Task.FromResult, any exception escapes this method
			// directly instead of faulting the returned task.
			return Task.FromResult(resourceDataAccessor.GetResourceData(culture, t, fallback));
		}

		public Task<ResourceStatus> GetResourceStatusAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			return Task.FromResult(resourceDataAccessor.GetResourceStatus(culture, t, fallback));
		}

		public List<CultureCode> GetSupportedCultures(LanguageResourceType t)
		{
			var supportedCultures = resourceDataAccessor.GetSupportedCultures(t);
            // Builds a fresh list on every call, constructing one CultureCode per returned value.
            return supportedCultures.Select(x => new CultureCode(x)).ToList();
        }

		public Task<System.IO.Stream> ReadResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			return Task.FromResult(resourceDataAccessor.ReadResourceData(culture, t, fallback));
		}
	}
}
