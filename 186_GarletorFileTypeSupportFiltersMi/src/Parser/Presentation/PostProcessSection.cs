/*
 * A message that wraps a single Section, fixed at construction and exposed read-only. It is sent
 * through the IMessage infrastructure.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PostProcessSection : IMessage
    {
        private readonly Section _section;

        public Section Section
        {
            get { return _section; }
        }

        public PostProcessSection(Section section)
        {
            _section = section;
        }
    }
}
