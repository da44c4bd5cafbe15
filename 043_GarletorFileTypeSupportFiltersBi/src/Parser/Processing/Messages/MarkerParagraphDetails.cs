/*
 * Holds a marker's type, text and placeholder id as freely settable properties, sent as an
 * IMessage.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages
{
    internal class MarkerParagraphDetails : IMessage
    {
        public string MarkerType { get; set; }

        public string Text { get; set; }

        public string PlaceholderId { get; set; }
    }
}
