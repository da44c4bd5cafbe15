/*
 * Regex embedded-content settings whose defaults switch off both regex embedding and filtering by
 * structure info. The constructor applies these defaults through ResetToDefaults. Clone builds a
 * new instance that copies the flags, clones each match rule and copies the structure-info list
 * into a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
	public class GenericDelimitedEmbeddedContentRegexSettings : EmbeddedContentRegexSettings
	{
		protected override bool DefaultRegexEmbeddingEnabled => false;
	    protected override bool DefaultFilterByStructureInfo => false;

        public GenericDelimitedEmbeddedContentRegexSettings()
		{
			ResetToDefaults();
		}

		/// <summary>
		/// Sealing this override means the constructor's virtual call cannot dispatch to an
		/// override in a derived class that has not finished construction.
		/// </summary>
		public sealed override void ResetToDefaults()
		{
			base.ResetToDefaults();
		}

		/// <summary>
		/// The new instance's lists are separate from this one's, so adding or removing rules or
		/// structure infos on the copy leaves the original unchanged.
		/// </summary>
		public override object Clone()
		{
			return new GenericDelimitedEmbeddedContentRegexSettings
			{
				Enabled = Enabled,
                FilterByStructureInfo = FilterByStructureInfo,
				MatchRules = new List<MatchRule>(MatchRules.Select(x => x.Clone()).Cast<MatchRule>()),
                StructureInfos = new List<string>(StructureInfos)
            };
		}
	}
}
