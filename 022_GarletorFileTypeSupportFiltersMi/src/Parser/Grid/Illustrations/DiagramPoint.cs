/*
 * Describes one point of a diagram data model with its position, alternative text, hyperlink and
 * text body entities. Equality and hashing rest only on the model id, compared ordinally. Two
 * points with the same id therefore count as equal whatever else differs, and sets or dictionaries
 * treat them as one entry.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Grid.Illustrations
{
    internal class DiagramPoint
    {
        public string ModelId { get; set; }

        public IllustrationPosition Position { get; set; }

        /// <summary>
        /// The index of the NonVisualProperties or GroupMasterNonVisualProperties Entity of the master point in diagramPointProcessingMetadata.
        /// </summary>
        public int NonVisualPropertiesEntityPosition { get; set; }

        public string AlternativeTextTitle { get; set; }
        
        public string AlternativeTextDescription { get; set; }

        public int HyperlinkEntityPosition { get; set; }

        public IllustrationHyperlink Hyperlink { get; set; }

        public IEnumerable<Entity> TextBodyEntities { get; set; }

        public DiagramPoint()
        {
            // Position starts as a new object, so sorting a fresh point by position, as Diagram
            // does, does not meet a null position.
            Position = new IllustrationPosition();
        }

        private bool Equals(DiagramPoint other)
        {
            return string.Equals(ModelId, other.ModelId, System.StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The runtime types must match exactly, so an instance of a derived type never equals
            // a DiagramPoint, even with the same model id.
            return obj.GetType() == GetType() && Equals((DiagramPoint) obj);
        }

        public override int GetHashCode()
        {
            return ModelId.GetHashCode();
        }
    }
}
