using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
    /// <summary>
    /// What a placeholder of a master or layout gives the shapes of slides that fill it: its
    /// position and the text styles of its kind.
    /// </summary>
    internal class PlaceholderShapeData
    {
        public PlaceholderShapeData(PlaceholderShapeType type, uint index)
        {
            Type = type;
            Index = index;
        }

        public PlaceholderShapeType Type { get; }

        public uint Index { get; }

        public IllustrationPosition Position { get; set; }

        public TextListStyles TextStyles { get; set; }

        /// <summary>
        /// A placeholder fills the one of its type and index; a body placeholder with no index of
        /// its own fills any body placeholder.
        /// </summary>
        public bool Matches(PlaceholderShapeType type, uint index)
        {
            return Type == type && (Index == index || index == 0);
        }

        public PlaceholderShapeData Clone()
        {
            return new PlaceholderShapeData(Type, Index) { Position = Position, TextStyles = TextStyles };
        }
    }
}
