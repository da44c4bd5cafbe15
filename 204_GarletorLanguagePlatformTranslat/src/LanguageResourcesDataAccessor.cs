/*
 * Answers a memory's resource requests from language resources that a delegate supplies, calling
 * it again on each request so later changes are seen. Every lookup goes through Find, which keeps
 * resources of the asked type that have data and picks one by culture. Status, bytes and stream
 * all follow from that choice.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core.Resources;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// Reads the language resources a local memory keeps (or those of several memories, in their order), as they are
	/// when asked: for a language the first resource of its own culture, else one of the same language, else one of no
	/// culture.
	/// </summary>
	public class LanguageResourcesDataAccessor : IResourceDataAccessor
	{
		private readonly Func<LanguageResource[]> _resources;

		public LanguageResourcesDataAccessor(Func<LanguageResource[]> resources)
		{
			_resources = resources;
		}

		public ResourceStatus GetResourceStatus(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			return Find(culture, t, fallback) == null ? ResourceStatus.NotAvailable : ResourceStatus.Loaded;
		}

		public Stream ReadResourceData(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			byte[] data = GetResourceData(culture, t, fallback);
			// With writable set to false, a reader can't write back into the resource's Data array
			// through the stream.
			return data == null ? null : new MemoryStream(data, false);
		}

		public byte[] GetResourceData(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			return Find(culture, t, fallback)?.Data;
		}

		public List<CultureInfo> GetSupportedCultures(LanguageResourceType t)
		{
			return Resources().Where(r => r.Type == t && !string.IsNullOrEmpty(r.CultureName))
				.Select(r => CultureInfo.GetCultureInfo(r.CultureName)).Distinct().ToList();
		}

		private IEnumerable<LanguageResource> Resources()
		{
			// A null list counts as empty, and resources that are null or have no bytes are never
			// found.
			return (_resources() ?? new LanguageResource[0]).Where(r => r != null && r.Data != null && r.Data.Length > 0);
		}

		private LanguageResource Find(CultureCode culture, LanguageResourceType t, bool fallback)
		{
			List<LanguageResource> ofType = Resources().Where(r => r.Type == t).ToList();
			// An exact culture name wins, ignoring case; then, with fallback only, the same
			// language (asked "de-AT" takes "de-DE"); then a resource with no culture, even
			// without fallback.
			return ofType.FirstOrDefault(r => !string.IsNullOrEmpty(r.CultureName) && string.Equals(r.CultureName, culture.Name, StringComparison.OrdinalIgnoreCase))
				?? (fallback ? ofType.FirstOrDefault(r => !string.IsNullOrEmpty(r.CultureName) && Neutral(r.CultureName) == Neutral(culture.Name)) : null)
				?? ofType.FirstOrDefault(r => string.IsNullOrEmpty(r.CultureName));
		}

		private static string Neutral(string cultureName)
		{
			// "pt-BR" gives "pt"; a name without a dash is returned whole, in lower case.
			int dash = cultureName.IndexOf('-');
			return (dash < 0 ? cultureName : cultureName.Substring(0, dash)).ToLowerInvariant();
		}
	}
}
