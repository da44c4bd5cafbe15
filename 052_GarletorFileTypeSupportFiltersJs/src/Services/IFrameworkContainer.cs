/*
 * Gives filter components settable access to the framework item factory, the bilingual output
 * handler and a sub-content publisher.
 */
using System;
using Garletor.FileTypeSupport.Filters.Json.EmbeddedContent;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Json.Services
{
    internal interface IFrameworkContainer
    {
        /// <summary>
        /// As delegates, each object is obtained when invoked, not when assigned.
        /// </summary>
        Func<IDocumentItemFactory> ItemFactory { get; set; }

        Func<IBilingualContentHandler> Output { get; set; }

        IPublishSubContent PublishSubContent { get; set; }
    }
}
