/*
 * Pairs a structure Element with the cross-reference content that belongs to it, so both travel
 * together as one IMessage; both are set once and cannot be changed.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages
{
    internal class ExternalCrossReferenceWithElement : IMessage
    {
        public Element Element { get; }

        public ExternalCrossReferenceContent Content { get; }

        public ExternalCrossReferenceWithElement(Element element, ExternalCrossReferenceContent content)
        {
            Element = element;
            Content = content;
        }
    }
}
