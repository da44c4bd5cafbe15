/*
 * Gathers the framework services the Visio filter uses behind settable properties, most of them as
 * factory delegates that a consumer calls when it needs the object.
 */
using System;
using Garletor.FileTypeSupport.Filters.Visio.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Services
{
    internal class FrameworkContainer : IFrameworkContainer
    {
        public Func<IBilingualContentHandler> Output { get; set; }

        public Func<IDocumentItemFactory> ItemFactory { get; set; }
        public Func<IPropertiesFactory> PropertiesFactory { get; set; }
        public Func<IFileProperties> FileProperties { get; set; }
        /// <summary>
        /// The progress reporter and output file properties are held as instances, so readers get
        /// whatever object was last assigned.
        /// </summary>
        public IProgressReporter ProgressReporter { get; set; }
        public Func<IBilingualContentMessageReporter> MessageReporter { get; set; }
        public INativeOutputFileProperties OutputFileProperties { get; set; }
    }
}
