/*
 * Groups a marker's Type, Name and Text with an EntityLocation as plain settable properties, all
 * null until assigned, as an item of paragraph line content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class Marker : IParaLineContent, IMessage
    {
        public string Type { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public EntityLocation Location { get; set; }
    }
}
