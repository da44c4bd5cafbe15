/*
 * Settable holder for the bilingual output handler factory, the document item factory and the
 * sub-content publisher; the first two are delegates, so their values are produced only when a
 * consumer invokes them.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.Json.EmbeddedContent;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{

    internal class FrameworkContainer : IFrameworkContainer
    {
        public Func<IBilingualContentHandler> Output { get ; set ; }
         
        public Func<IDocumentItemFactory> ItemFactory { get; set; }

        public IPublishSubContent PublishSubContent { get; set; }
    }
}
