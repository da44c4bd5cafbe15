/*
 * Marks the place in a paragraph line where a table appears, referring to the table only by its
 * id.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class ATable : IParaLineContent, IMessage
    {
        public string Id { get; }

        public ATable(string id)
        {
            Id = id;
        }
    }
}
