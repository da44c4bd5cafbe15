/*
 * When file-info processing is enabled, marks the DocFileInfo leaf tag and its closing "# end of
 * DocFileInfo" comment as handled. The copy route skips handled entities, so it does not write
 * them. With the setting off, both pass through unchanged.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Routes
{
    internal class SkipDocFileInfoRoute : FilterRoute<MifEntity>
    {
        private readonly FrameMakerSettingsContext _settingsContext;

        public SkipDocFileInfoRoute(FrameMakerSettingsContext settingsContext)
        {
            _settingsContext = settingsContext;
        }

        protected override bool CanHandle(MifEntity message)
        {
            // The setting check comes first, so no entity matches while file info is not being
            // processed.
            if (!_settingsContext.CommonSettings.ProcessFileInfo) return false;

            var docFileInfoTag = message.Type == EntityType.LeafTag && message.Name == "DocFileInfo";
            var docFileInfoEndTag = message.Type == EntityType.Comment && message.FullTag == "# end of DocFileInfo";

            return docFileInfoTag || docFileInfoEndTag;
        }
        
        protected override void Handle(MifEntity message)
        {
            // Only the flag is set; nothing is written here.
            message.IsHandled = true;
        }
    }
}
