using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Markdown.QuickTags
{
	internal class QuickTagMetadataRepository
	{
		#region Quick tag methods

		/// <summary>
		/// A list of all the known quick tag ids.
		/// </summary>
		static readonly IEnumerable<string> QuickTagMetaData = new List<string>
		{
			"Italic",
			"Bold",
			"NonBreakingHyphen",
			"OptionalHyphen",
			"Superscript",
			"Subscript",
			"Strikethrough"
		};

		/// <summary>
		/// Returns True if the specified value is a known quick tag definition id. 
		/// </summary>
		/// <param name="quickTagId">A quick tag definition id to test.</param>
		/// <returns>True if the value is a known quick tag identifier.</returns>
		public bool IsQuickTag(string quickTagId)
		{
			// Matching is ordinal and case-sensitive; null returns false.
			return QuickTagMetaData.Contains(quickTagId);
		}

		#endregion Quick tags

		#region Quick inserts

		/// <summary>
		/// Quick inserts not listed here have no id, so TryGetMetadataForQuickInsertId returns
		/// false for them.
		/// </summary>
		static readonly Dictionary<QuickInsertIds, string> QuickInsertMetadata = new Dictionary<QuickInsertIds, string>
		{
			{ QuickInsertIds.Italics, "Italic" },
			{ QuickInsertIds.Bold, "Bold" },
			{ QuickInsertIds.NonBreakHyphen, "NonBreakingHyphen" },
			{ QuickInsertIds.OptionalHyphen, "OptionalHyphen" },
			{ QuickInsertIds.Subscript, "Subscript" },
			{ QuickInsertIds.Superscript, "Superscript" },
			{ QuickInsertIds.Strikethrough, "Strikethrough" },
		};

		/// <summary>
		/// Maps the supplied strongly-typed quick insert enumeration to a quick insert id.
		/// It will return false if the specified enum does not have an appropriate id.
		/// </summary>
		/// <param name="tagId"></param>
		/// <param name="quickInsertResult"></param>
		/// <returns></returns>
		public bool TryGetMetadataForQuickInsertId(QuickInsertIds tagId, out string quickInsertResult)
		{
			return QuickInsertMetadata.TryGetValue(tagId, out quickInsertResult);
		}

		#endregion
	}
}
