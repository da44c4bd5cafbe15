/*
 * Extends a dependency container with the PowerPoint filter's registrations by passing it to three
 * registrar classes in turn, common ones first, then parser, then writer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint
{
    internal static class BootRegistryPowerPoint
    {
        public static Container Extend(Container container)
        {
            CommonRegistrar.Register(container);
            PowerPointParserRegistrar.Register(container);
            PowerPointWriterRegistrar.Register(container);

            // Returns the instance passed in rather than a new one, so further extensions can be
            // chained.
            return container;
        }
    }
}
