/*
 * Serves language resources from a list supplied at construction and does no loading of its own.
 * Each lookup scans the list for the first resource of the requested type whose culture fits. The
 * status, byte and stream methods all take their answers from that one search, and treat a missing
 * or empty data array as absent.
 */
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	internal class CachedResourceDataAccessor : IResourceDataAccessorAsync
	{
		public CachedResourceDataAccessor(IList<LanguageResource> resources)
		{
			_resources = resources;
		}

		#region private members

		/// <summary>
		/// Returns the first fitting entry in list order, so ordering decides between a
		/// culture-neutral resource and a culture-specific one. Entries with no culture name, and
		/// any Variables entry, fit every culture.
		/// </summary>
		private LanguageResource FindResource(CultureCode culture, LanguageResourceType t)
		{
			if (_resources == null || _resources.Count == 0)
			{
				return null;
			}

			foreach (LanguageResource r in _resources)
			{
				if (r != null && r.Type == t)
				{
					if (string.IsNullOrEmpty(r.CultureName) || t == LanguageResourceType.Variables)
					{
						return r;
					}

					if (CulturesMatch(culture, r.CultureName))
					{
						return r;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Exact equality wins first; otherwise only the language part is compared, so fr-CA
		/// matches fr-FR.
		/// </summary>
		private bool CulturesMatch(CultureCode c1, CultureCode c2)
		{
			if (c1.Equals(c2))
			{
				return true;
			}

			return string.CompareOrdinal(GetPrefix(c1.Name), GetPrefix(c2.Name)) == 0;
		}

		/// <summary>
		/// Takes the text before the first hyphen, or at most the first three characters when there
		/// is none, lower-cased: EN-us gives en.
		/// </summary>
		private static string GetPrefix(string cultureName)
		{
			int i = cultureName.IndexOf('-');

			if (i == -1)
			{
				i = System.Math.Min(cultureName.Length, 3);
			}

			return cultureName.Substring(0, i).ToLowerInvariant();
		}

		#endregion

		#region IResourceDataAccessorAsync

		public Task<ResourceStatus> GetResourceStatusAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			LanguageResource resource = FindResource(culture, t);

			if ((resource == null) || (resource.Data == null) || (resource.Data.Length == 0))
			{
				return Task.FromResult(ResourceStatus.NotAvailable);
			}

			return Task.FromResult(ResourceStatus.Loaded);
		}

		public async Task<Stream> ReadResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			byte[] bytes = await this.GetResourceDataAsync(culture, t, fallback);

			if (bytes == null)
			{
				return null;
			}

			// The stream is read-only and wraps the resource's own array rather than a copy.
			return new MemoryStream(bytes, false);
		}

		public Task<byte[]> GetResourceDataAsync(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			LanguageResource resource = FindResource(culture, t);

			if ((resource == null) || (resource.Data == null) || (resource.Data.Length == 0))
			{
				return Task.FromResult<byte[]>(null);
			}

			return Task.FromResult(resource.Data);
		}

		public List<CultureCode> GetSupportedCultures(LanguageResourceType t)
		{
			return null;
		}

		#endregion

		private readonly IList<LanguageResource> _resources;
	}
}
