/*
 * A message that carries one Section and never changes after construction. It has the same shape
 * as PostProcessSection and differs from it only by its type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Presentation
{
    internal class PreProcessSection : IMessage
    {
        private readonly Section _section;

        public Section Section
        {
            get { return _section; }
        }

        public PreProcessSection(Section section)
        {
            _section = section;
        }
    }
}
