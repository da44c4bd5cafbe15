/*
 * Builds the dependency container for the Office filters by creating one container and passing
 * that same instance to each registrar in turn. The registrations pile up in it, and the filled
 * container is returned to the caller.
 */
using System.Diagnostics.CodeAnalysis;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.ContextInformation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Interfaces;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Loader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.PlaceholderFound;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.ProcessParagraph;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Shared;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Shared.Application;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.Writer;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Bootstrap
{
    /// <summary>
    /// Code coverage tools skip this class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    class BootRegistry
    {
        /// <summary>
        /// Each call builds and returns a new container, so calling it twice gives two separate
        /// containers with their own registrations.
        /// </summary>
        public static Container Configure()
        {
            var container = new Container();

            ParserRegistrar.Register(container);

            WriterRegistrar.Register(container);

            DispatchRegistrar.Register(container);

            ParserRoutesRegistrar.Register(container);

            WriterRoutesRegistrar.Register(container);

            ServicesRegistrar.Register(container);

            SharedRegistrar.Register(container);

            ContextInformationRegistrar.Register(container);

            ProcessParagraphRegistrar.Register(container);

            PlaceholderFoundRegistrar.Register(container);

            // By this point every registrar has added its entries.
            return container;
        }
    }
}
