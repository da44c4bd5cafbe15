/*
 * Regex settings for Author-IT embedded content: resetting loads values from the Author-IT default
 * settings bundle, and cloning copies the flags, rules and structure infos.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Framework.Core.Settings.Serialization;

namespace Garletor.FileTypeSupport.Filters.Xml.AuthorIt.Settings
{
	public class AuthorItRegexProcessorSettings : EmbeddedContentRegexSettings
	{
		public override void ResetToDefaults()
		{
			// Base defaults are restored first, then the Author-IT bundle is applied on top.
			base.ResetToDefaults();
			var defaults = new AuthorItDefaultSettings();
			var bundle = defaults.GetDefaultSettingsBundle(AuthorItConstants.FileTypeDefinitionId);
			PopulateFromSettingsBundle(bundle, AuthorItConstants.FileTypeDefinitionId);
		}

		public override object Clone()
		{
			return new AuthorItRegexProcessorSettings
			{
				Enabled = Enabled,
				FilterByStructureInfo = FilterByStructureInfo,
				MatchRules = MatchRules.Select<MatchRule, MatchRule>(r => r.Clone() as MatchRule).ToList(),
				StructureInfos = new List<string>(StructureInfos),
			};
		}
	}
}
