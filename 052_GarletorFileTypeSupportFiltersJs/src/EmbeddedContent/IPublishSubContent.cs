/*
 * Extends ISubContentPublisher with a method that publishes sub-content described by event
 * arguments.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Json.EmbeddedContent
{
    internal interface IPublishSubContent : ISubContentPublisher
    { 
        void PublishContent(ProcessSubContentEventArgs eventArgs);
    }
}
