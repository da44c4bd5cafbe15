/*
 * Passes each "w:pStyle" element, the paragraph style reference, to ParagraphStyleConsumer. The
 * route adds no checks of its own beyond the exact name match.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
    internal class ParagraphStyleRoute : IRoute<Entity>
    {
        private readonly ParagraphStyleConsumer _paragraphStyleConsumer;

        public ParagraphStyleRoute(ParagraphStyleConsumer paragraphStyleConsumer)
        {
            _paragraphStyleConsumer = paragraphStyleConsumer;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so "w:pstyle" or an unprefixed "pStyle"
        /// would not match.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "w:pStyle";
        }

        public void Handle(Entity entity)
        {
            _paragraphStyleConsumer.Consume(entity);
        }
    }
}
