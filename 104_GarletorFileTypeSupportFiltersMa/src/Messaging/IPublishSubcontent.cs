/*
 * Subcontent publisher contract that adds a method to publish content described by
 * ProcessSubContentEventArgs.
 */
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Messaging
{
    internal interface IPublishSubcontent : ISubContentPublisher
    {
        void PublishContent(ProcessSubContentEventArgs eventArgs);
    }
}
