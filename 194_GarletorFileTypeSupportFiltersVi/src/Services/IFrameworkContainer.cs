/*
 * Holds the framework services the filter uses. Five of them are Func factories, so each service
 * is obtained only when its delegate is invoked. The output file properties and the progress
 * reporter are held as plain values instead, so they must be assigned before they are used.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.Visio.Parser;

namespace Garletor.FileTypeSupport.Filters.Visio.Services
{
    internal interface IFrameworkContainer
    {
        Func<IFileProperties> FileProperties { get; set; }

        Func<IDocumentItemFactory> ItemFactory { get; set; }

        Func<IBilingualContentMessageReporter> MessageReporter { get; set; }

        Func<IBilingualContentHandler> Output { get; set; }

        INativeOutputFileProperties OutputFileProperties { get; set; }

        IProgressReporter ProgressReporter { get; set; }

        Func<IPropertiesFactory> PropertiesFactory { get; set; }
    }
}
