/*
 * Registers one shared PowerPointParserContext in the container and makes ISourceLanguageProvider
 * resolve to that same object. As a result, the source language set on the context is what
 * providers return.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Context
{
    internal static class PowerPointContextRegistrar
    {
        public static void Register(Container container)
        {
            container.Register(c =>
                {
                    return new PowerPointParserContext();
                })
                .AsSingleInstance();
            container.Register<ISourceLanguageProvider>(c => { return c.Resolve<PowerPointParserContext>(); });
        }
    }
}
