/*
 * Supplies subtitle-specific defaults for embedded-content regex settings: embedding is off, there
 * are no match rules, and there is one structure context, "garletor:section". Clone makes a copy
 * that shares no lists or rules with the original.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.Subtitles.Settings
{
	public class SubtitlesEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
	{
		protected override bool DefaultRegexEmbeddingEnabled => false;
		/// <summary>
		/// Each access creates a new list, so no two instances share a default collection.
		/// </summary>
		protected override List<MatchRule> DefaultMatchRules => new List<MatchRule>();
		protected override List<string> DefaultStructureInfos => GetDefaultContexts();

		public SubtitlesEmbeddedContentRegexSettings()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// Sealed because the constructor calls it; no subclass can override a method that runs
		/// before its own constructor.
		/// </summary>
		public override sealed void ResetToDefaults()
		{
			base.ResetToDefaults();
		}

		private static List<string> GetDefaultContexts()
		{
			return new List<string>
			{
				"garletor:section"
			};
		}

		public override object Clone()
		{
			return new SubtitlesEmbeddedContentRegexSettings
			{
				Enabled = Enabled,
				FilterByStructureInfo = FilterByStructureInfo,
				MatchRules = new List<MatchRule>(MatchRules.Select(x => (MatchRule)x.Clone())),
				StructureInfos = new List<string>(StructureInfos)
			};
		}
	}
}
