/*
 * Reads typed values out of a native-API metadata container of string key/value pairs, so callers
 * can ask about a tag or element without knowing the key names. Boolean flags are read by first
 * checking that the key exists and then converting its text. Identifiers come from attribute
 * entries whose keys carry an "attribute:" prefix, and sub-flow locations come from keys ending in
 * "_found_at_offset". The wrapper keeps no state of its own beyond the container it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
	internal class MetadataWrapper
	{
		private readonly IMetaDataContainer _container;

		public MetadataWrapper(IMetaDataContainer container)
		{
			_container = container;
		}

		public IEnumerable<KeyValuePair<string, string>> Collection => _container.MetaData;

		public IEnumerable<KeyValuePair<string, string>> Attributes => Collection.GetAttributes();

		/// <summary>
		/// Each flag method follows this pattern: a missing key means false, and a present value
		/// goes through Convert.ToBoolean, which accepts "True" or "False" in any case and throws
		/// FormatException for other text.
		/// </summary>
		public bool HasDisplayText() => HasKey("hasDisplayText") && Convert.ToBoolean(Metadata("hasDisplayText"));

		public string DisplayText() => Metadata("displayText");

		public bool IsStartElement() => HasKey("isStartElement") && Convert.ToBoolean(Metadata("isStartElement"));

		public bool IsEndElement() => HasKey("isEndElement") && Convert.ToBoolean(Metadata("isEndElement"));

		public bool IsCData() => HasKey("isCData") && Convert.ToBoolean(Metadata("isCData"));

		public string Namespace() => Metadata("namespaces");

		public string LocalName() => Metadata("localName");

		public string Prefix() => Metadata("prefix");

		public string Metadata(string key) => _container.GetMetaData(key);

		private bool HasKey(string key) => _container.MetaDataContainsKey(key);

		public bool IsEmpty() => _container.MetaDataCount == 0;

		/// <summary>
		/// The suffix match is ordinal and case-sensitive, so a key ending in "_FOUND_AT_OFFSET"
		/// does not count.
		/// </summary>
		internal bool HasSubOffsets() =>
			_container.MetaData.Any(c => c.Key.EndsWith("_found_at_offset", StringComparison.Ordinal));

		internal IEnumerable<SubFlowLocation> SubOffsets() =>
			_container.MetaData.Where(c => c.Key.EndsWith("_found_at_offset", StringComparison.Ordinal))
				.Select(c => new SubFlowLocation(c));

		internal bool IsSubTag() => HasKey("isSubTag") && Convert.ToBoolean(Metadata("isSubTag"));

		internal bool TargetExists() => HasKey("targetExists") && Convert.ToBoolean(Metadata("targetExists"));

		internal bool SegSourceExists() => HasKey("segSourceExists") && Convert.ToBoolean(Metadata("segSourceExists"));

		internal string Id()
		{
			return GetIdFromMetadata();
		}

		/// <summary>
		/// Takes the first non-empty value in the order mid, rid, id; for example an element with
		/// rid="4" and id="9" yields "4". Returns an empty string when none is set.
		/// </summary>
		private string GetIdFromMetadata()
		{
			var mid = GetAttributeFromMetadata("mid");
			if (!string.IsNullOrEmpty(mid))
			{
				return mid;
			}

			var rid = GetAttributeFromMetadata("rid");
			if (!string.IsNullOrEmpty(rid))
			{
				return rid;
			}

			var id = GetAttributeFromMetadata("id");
			if (!string.IsNullOrEmpty(id))
			{
				return id;
			}

            return string.Empty;
		}

		internal string MType() => GetAttributeFromMetadata("mtype");

		private string GetAttributeFromMetadata(string attributeName)
		{
			// Looks up "attribute:" plus the name ignoring case, so "Attribute:MID" also matches
			// mid; when nothing matches, FirstOrDefault gives a default pair whose null Value
			// becomes an empty string.
			return Collection.FirstOrDefault(c => c.Key.Equals("attribute:" + attributeName, StringComparison.OrdinalIgnoreCase)).Value ?? string.Empty;
		}
	}
}
