/*
 * Shared state while section markup is read: SectionRoute sets CurrentSection at a start tag and
 * records it at the end tag. In between, SectionSlideIdRoute appends slide relationship ids to
 * that section.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class SectionContext
    {
        private readonly List<Section> _sections;

        public Section CurrentSection { private get; set; }
        public List<Section> Sections => _sections;

        public SectionContext()
        {
            _sections = new List<Section>();
        }

        public void RecordCurrentSection()
        {
            _sections.Add(CurrentSection);
        }

        public void AddSlideRelationIdInCurentSection(string slideRelationalId)
        {
            CurrentSection.SlideIds.Add(slideRelationalId);
        }
    }
}
