/*
 * Holds the writer's shared hyperlink state: the paragraph units flagged by the paragraph-unit
 * route and the IllustrationHyperlink entries added through AddHyperlink. Its lookups match units
 * to a drawing file and links to a drawing plus a relationship id. Both lists only grow, because
 * nothing is ever removed.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Hyperlinks
{
    internal class HyperlinksContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;
        private readonly List<IllustrationHyperlink> _hyperlinks;

        public List<IllustrationHyperlink> Hyperlinks => _hyperlinks;

        public HyperlinksContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
            _hyperlinks = new List<IllustrationHyperlink>();
        }

        public void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public void AddHyperlink(IllustrationHyperlink hyperlink)
        {
            _hyperlinks.Add(hyperlink);
        }

        /// <summary>
        /// Gets a list of paragraph units for the drawing file name.
        /// </summary>
        public List<IParagraphUnit> GetParagraphUnitsByDrawingFileName(string currentRelativeDrawingFilePath)
        {
            // Matching is a substring test: a unit is returned when its DrawingFileName metadata
            // occurs anywhere in the given path, e.g. drawing1.xml inside
            // ppt/drawings/drawing1.xml. No match gives an empty list.
            return _paragraphUnits.FindAll(p =>
                currentRelativeDrawingFilePath.Contains(p.GetDefaultContextMetadata("DrawingFileName")));
        }

        public IllustrationHyperlink GetHyperlink(string drawingFileName, string relationshipId)
        {
            // Both the relationship id and the drawing file name must match, since relationship
            // ids are scoped to their own part. Without a match, the default value is returned.
            return _hyperlinks.FirstOrDefault(h => h.Relationship.Id == relationshipId && h.DrawingFileName == drawingFileName);
        }
    }
}
