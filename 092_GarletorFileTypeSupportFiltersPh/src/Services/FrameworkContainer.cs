/*
 * Holds the framework services that the Photoshop filter uses, as settable properties. Five of the
 * six are factory delegates that consumers call to get the output handler, message reporter, item
 * and properties factories, or file properties. The progress reporter is held as an instance
 * instead.
 */
using System;
using Garletor.FileTypeSupport.Filters.Photoshop.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Services
{
    internal class FrameworkContainer : IFrameworkContainer
    {
        public Func<IBilingualContentHandler> Output { get; set; }
        public Func<IBilingualContentMessageReporter> MessageReporter { get; set; }
        public Func<IDocumentItemFactory> ItemFactory { get; set; }
        public Func<IPropertiesFactory> PropertiesFactory { get; set; }
        public Func<IFileProperties> FileProperties { get; set; }
        public IProgressReporter ProgressReporter { get; set; }
    }
}
