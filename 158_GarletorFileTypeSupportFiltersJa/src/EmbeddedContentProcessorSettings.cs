using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Processors;

namespace Garletor.FileTypeSupport.Filters.JavaResource
{
    /// <summary>
    /// The rules that turn markup inside values (placeholders such as {0}, HTML tags) into tags. They
    /// are off until the user turns them on, and apply to values (and to comments offered for
    /// translation).
    /// </summary>
    public class EmbeddedContentProcessorSettings : EmbeddedContentRegexSettings
    {
        protected override List<string> DefaultStructureInfos
        {
            get { return new List<string> { JavaResourceParser.ValueContextType, JavaResourceParser.CommentContextType }; }
        }

        public EmbeddedContentProcessorSettings()
        {
            ResetToDefaults();
        }

        public override object Clone()
        {
            return new EmbeddedContentProcessorSettings
            {
                Enabled = Enabled,
                FilterByStructureInfo = FilterByStructureInfo,
                MatchRules = new List<MatchRule>(MatchRules.Select(rule => (MatchRule)rule.Clone())),
                StructureInfos = new List<string>(StructureInfos)
            };
        }
    }
}
