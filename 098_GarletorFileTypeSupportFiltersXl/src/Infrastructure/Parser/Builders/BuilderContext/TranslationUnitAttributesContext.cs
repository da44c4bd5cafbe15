/*
 * Holds the unit attributes set by the attribute consumers until the markup builder copies them
 * onto each segment pair.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Infrastructure.Parser.Builders.BuilderContext
{
    internal class TranslationUnitAttributesContext
    {
        public bool Confirmed { get; set; }
        public bool Locked { get; set; }
        public string TranslationOriginType { get; set; }
        public byte GrossScore { get; set; }
    }
}
