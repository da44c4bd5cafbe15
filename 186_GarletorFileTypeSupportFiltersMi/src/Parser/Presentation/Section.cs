/*
 * Holds a section's id and name plus the growing list of slide relationship ids placed in it; the
 * list is exposed as mutable so SectionContext can append to it.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class Section
    {
        private readonly string _id;
        private readonly string _name;
        private readonly List<string> _slideIds;

        public Section(string id, string name)
        {
            _id = id;
            _name = name;
            _slideIds = new List<string>();
        }

        public string Id => _id;

        public string Name => _name;

        public List<string> SlideIds => _slideIds;
    }
}
