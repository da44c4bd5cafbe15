/*
 * Groups settable factory delegates for framework objects, so consumers obtain each object when
 * they invoke the delegate rather than when it is assigned.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal class FrameworkContainer : IFrameworkContainer
    {
        /// <summary>
        /// Each property stays null until a caller assigns it.
        /// </summary>
        public Func<IBilingualContentHandler> Output { get; set; }
        public Func<IDocumentItemFactory> ItemFactory { get; set; }
        public Func<IPropertiesFactory> PropertiesFactory { get; set; }
        public Func<IFileProperties> FileProperties { get; set; }
        public Func<IBilingualContentMessageReporter> MessageReporter { get; set; }
    }
}
