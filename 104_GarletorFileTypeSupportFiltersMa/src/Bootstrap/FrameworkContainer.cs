/*
 * Holds framework-supplied objects in settable properties. It is registered as a single instance,
 * and delegate registrations hand each property out as its interface, so the values can be
 * assigned after the container is built.
 */
using Garletor.FileTypeSupport.Filters.Markdown.Messaging;
using Garletor.FileTypeSupport.Filters.Markdown.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Bootstrap
{
    internal class FrameworkContainer
    {
        public IBilingualContentHandler Output { get; set; }

        public IDocumentItemFactory ItemFactory { get; set; }

        public IPropertiesFactory PropertiesFactory { get; set; }

        public IProgressReporter ProgressReporter { get; set; }

        public IPublishSubcontent PublishSubcontent { get; set; }

        public INativeOutputFileProperties OutputFileProperties { get; set; }
    }
}
