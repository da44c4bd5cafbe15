/*
 * Supplies the SubRip embedded-content processor with its regex settings. The processor's only
 * override returns a fresh EmbeddedContentProcessorSettings, whose defaults turn regex embedding
 * on, start with no match rules and list one structure context, "garletor:section".
 */
using Garletor.FileTypeSupport.Filters.Processors;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.SubRip
{
	internal class EmbeddedContentProcessor : RegexEmbeddedNativeProcessor
	{
		protected override EmbeddedContentRegexSettings GetProcessorSettings()
		{
			return new EmbeddedContentProcessorSettings();
		}
	}

	public class EmbeddedContentProcessorSettings : EmbeddedContentRegexSettings
	{
		protected override bool DefaultRegexEmbeddingEnabled
		{
			get { return true; }
		}

		/// <summary>
		/// A new empty list is built on every read, so later changes to one returned list never
		/// carry over to another read.
		/// </summary>
		protected override List<MatchRule> DefaultMatchRules
		{
			get { return new List<MatchRule>();	}
		}

		protected override List<string> DefaultStructureInfos
		{
			get { return GetDefaultContexts(); }
		}

		/// <summary>
		/// Running ResetToDefaults here means a new instance starts from the default values
		/// declared above instead of from unset state.
		/// </summary>
		public EmbeddedContentProcessorSettings()
		{
			ResetToDefaults();
		}

		private static List<string> GetDefaultContexts()
		{
			return new List<string> { "garletor:section" };
		}

		/// <summary>
		/// Builds a deep copy: each match rule is cloned and the structure list is copied, so
		/// editing the copy never changes this instance's rules or contexts.
		/// </summary>
		public override object Clone()
		{
			return new EmbeddedContentProcessorSettings
				                                            {
					                                            Enabled = Enabled,
					                                            MatchRules = new List<MatchRule>(
						                                            from matchRule in MatchRules
						                                            select (MatchRule) matchRule.Clone()),
					                                            StructureInfos = new List<string>(StructureInfos)
				                                            };
		}
	}
}
