using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.NotesMaster
{
    /// <summary>
    /// The notes master: its content, its placeholders and the text styles its notes inherit.
    /// </summary>
    internal class NotesMasterContext
    {
        private readonly List<PlaceholderShapeData> _placeholderShapes = new List<PlaceholderShapeData>();

        public NotesMaster CurrentNotesMaster { get; private set; }

        /// <summary>
        /// The master's default text styles (its p:txStyles or a:lstStyle).
        /// </summary>
        public TextListStyles DefaultTextStyles { get; set; }

        /// <summary>
        /// The styles of the notes' text (its p:notesStyle).
        /// </summary>
        public TextListStyles NotesTextStyles { get; set; }

        public void PrepareNotesMaster(Relationship relationship, bool isRightToLeftContent, string themeId)
        {
            CurrentNotesMaster = new NotesMaster(relationship, isRightToLeftContent, themeId);
            _placeholderShapes.Clear();
        }

        public void AddNotesMasterPlaceholderShapeData(PlaceholderShapeData placeholderShapeData)
        {
            _placeholderShapes.Add(placeholderShapeData);
        }

        public PlaceholderShapeData GetPlaceholderShapeData(PlaceholderShapeType type, uint index = 0)
        {
            return _placeholderShapes.FirstOrDefault(shape => shape.Matches(type, index));
        }

        /// <summary>
        /// Gives the body placeholders the notes text styles.
        /// </summary>
        public void UpdatePlaceholderShapesFromNotesMasterTextStyles()
        {
            foreach (var placeholderShape in _placeholderShapes.Where(shape => shape.Type == PlaceholderShapeType.body))
            {
                placeholderShape.TextStyles = NotesTextStyles;
            }
        }
    }
}
