/*
 * Holds framework services as factory delegates rather than as instances, so that each consumer
 * obtains the file properties, item and property factories, the output content handler or the
 * message reporter only when it calls the delegate.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IFrameworkContainer
    {
        Func<IFileProperties> FileProperties { get; set; }

        Func<IDocumentItemFactory> ItemFactory { get; set; }

        Func<IBilingualContentHandler> Output { get; set; }

        Func<IPropertiesFactory> PropertiesFactory { get; set; }

        Func<IBilingualContentMessageReporter> MessageReporter { get; set; }
    }
}
