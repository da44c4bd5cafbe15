/*
 * Wraps a single tag pair in a message, so it can pass through the routing infrastructure to the
 * routes that handle it.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages
{
    class TagPairFound : IMessage
    {
        public ITagPair TagPair { get; }

        public TagPairFound(ITagPair tagPair)
        {
            TagPair = tagPair;
        }
    }
}
