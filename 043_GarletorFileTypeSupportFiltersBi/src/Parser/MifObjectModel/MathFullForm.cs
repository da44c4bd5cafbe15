/*
 * Holds a math full-form entry's name, its content text and the location in the markup where it
 * was found.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class MathFullForm
    {
        public string Name { get; set; }
        public string Content { get; set; }
        public EntityLocation Location { get; set; }
    }
}
