/*
 * Bus message announcing that a paragraph unit was found, carrying that unit to the consumers
 * registered for this type.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
namespace Garletor.FileTypeSupport.Filters.Photoshop.Messaging
{
    internal class ParagraphUnitFound : IMessage
    {
        public ParagraphUnitFound(IParagraphUnit paragraphUnit) => ParagraphUnit = paragraphUnit;

        public IParagraphUnit ParagraphUnit { get; }
    }
}
