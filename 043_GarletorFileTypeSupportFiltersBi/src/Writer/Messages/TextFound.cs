/*
 * Wraps a single text element in a message, so it can travel through the routing infrastructure.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Messages
{
    class TextFound : IMessage
    {
        public IText Text { get; }

        public TextFound(IText text)
        {
            Text = text;
        }
    }
}
