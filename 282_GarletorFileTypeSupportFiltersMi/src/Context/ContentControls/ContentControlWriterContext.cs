/*
 * Keeps the paragraph units added while writing in a list, so they can be found later by paragraph
 * unit id or by the placeholder id recorded in a unit's default context metadata.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context.ContentControls
{
    // Feature 1493 Rich text support for structured documents/nested and multilevel content controls
    internal class ContentControlWriterContext
    {
        private readonly List<IParagraphUnit> _paragraphUnits;

        public ContentControlWriterContext()
        {
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        public virtual IParagraphUnit GetParagraphUnitById(string paragraphUnitId)
        {
            // Scans the units in the order they were added and returns the first one whose id
            // matches, or null when none match.
            return _paragraphUnits.FirstOrDefault(p => p.Properties.ParagraphUnitId.Id == paragraphUnitId);
        }

        public virtual IParagraphUnit GetParagraphUnitAssociatedToPlaceholderId(string placeholderId)
        {
            // Uses the same first-match and null rules as the id lookup, but compares the unit's
            // "PlaceholderIdAssociatedToContentParagraph" context value.
            return _paragraphUnits.FirstOrDefault(p =>
                p.GetDefaultContextMetadata("PlaceholderIdAssociatedToContentParagraph") == placeholderId);
        }
    }
}
