/*
 * Shared writer state that counts the nested text insets still open and remembers the location of
 * the last entity copied.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer.Contexts
{
    internal class TextInsetWriterContext
    {
        public int NumberOfOpenTextInsets { get; set; }

        public EntityLocation LastCopiedEntityLocation { get; set; }

        public bool IsInsideTextInset()
        {
            return NumberOfOpenTextInsets > 0;
        }
    }
}
