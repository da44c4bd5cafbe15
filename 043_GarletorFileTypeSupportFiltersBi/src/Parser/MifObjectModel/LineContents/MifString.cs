/*
 * Wraps one string Value, fixed at construction because the property has no setter, as text or
 * paragraph line content.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class MifString : ITextLineContent, IMessage, IParaLineContent
    {
        public string Value { get; }

        public MifString(string value)
        {
            this.Value = value;
        }
    }
}
