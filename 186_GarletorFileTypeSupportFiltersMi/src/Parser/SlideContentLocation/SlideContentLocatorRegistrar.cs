/*
 * Registers SlideContentLocator in the container as a single instance, so every resolution returns
 * the same locator. It is built from eight contexts resolved from the container: slide templates,
 * presentation, slide layout, slide master, handout master, notes master, notes, and the parser
 * context. Because the locator receives these shared context objects, it works on whatever state
 * parsing has stored in them.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Notes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideLayouts;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideMasters;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideContentLocation
{
    internal static class SlideContentLocatorRegistrar
    {
        public static void Register(Container container)
        {
            // The resolved contexts are passed by position, so their order must match the
            // parameter order of the SlideContentLocator constructor.
            container
                .Register(c => new SlideContentLocator(c.Resolve<SlideTemplatesContext>(),
                        c.Resolve<PresentationContext>(), c.Resolve<SlideLayoutContext>(), c.Resolve<SlideMasterContext>(),
                        c.Resolve<HandoutMasterContext>(), c.Resolve<NotesMasterContext>(), c.Resolve<NotesContext>(),
                        c.Resolve<PowerPointParserContext>()))
                .AsSingleInstance();
        }
    }
}
