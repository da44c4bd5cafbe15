/*
 * Carries one Id string, set by the constructor but still writable through the public setter, as
 * paragraph line content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class FNoteReference : IParaLineContent, IMessage
    {
        public string Id { get; set; }

        public FNoteReference(string id)
        {
            this.Id = id;
        }
    }
}
