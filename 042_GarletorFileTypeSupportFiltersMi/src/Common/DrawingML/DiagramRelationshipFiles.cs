/*
 * Holds one string for each related part of a diagram: data model, colors, layout, quick style and
 * drawing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common.DrawingML
{
    class DiagramRelationshipFiles
    {
        public string DataModel { get; set; }

        public string Colors { get; set; }

        public string Layout { get; set; }

        public string QuickStyle { get; set; }

        public string Drawing { get; set; } 
    }
}
