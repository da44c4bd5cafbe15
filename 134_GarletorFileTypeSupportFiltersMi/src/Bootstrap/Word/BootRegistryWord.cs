/*
 * Extends a dependency container for Word handling by passing it through nine registrars in a
 * fixed sequence (parsers, writers, dispatch, routes, services, context, paragraph processing,
 * placeholders), then hands the same container back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap.Word
{
    static class BootRegistryWord
    {
        public static Container Extend(Container container)
        {
            ParserRegistrar.Register(container);
            WriterRegistrar.Register(container);
            DispatchRegistrar.Register(container);
            ParserRoutesRegistrar.Register(container);
            WriterRoutesRegistrar.Register(container);
            ServicesRegistrar.Register(container);
            ContextInformationRegistrar.Register(container);
            ProcessParagraphRegistrar.Register(container);
            PlaceholderFoundRegistrar.Register(container);
                
            // Returning the instance it was given lets a caller chain further extensions onto one
            // container.
            return container;
        }
    }
}
