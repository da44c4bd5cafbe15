/*
 * Carries no data; only its type distinguishes it among paragraph line content items.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class PrefixEnd : IParaLineContent, IMessage
    {
    }
}
