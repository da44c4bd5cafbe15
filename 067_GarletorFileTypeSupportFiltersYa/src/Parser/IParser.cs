/*
 * Defines a path-entry source and a callback taking a paragraph unit and an integer parsing
 * position.
 */
namespace Garletor.FileTypeSupport.Filters.Yaml.Parser
{
    using Garletor.FileTypeSupport.Framework.BilingualApi;

    internal interface IParserState
    {
        IPathEntry GetPathEntry();
    }

    internal delegate void OutputParagraphUnitDelegate(IParagraphUnit paragraphUnit, int sourceFileParsingPosition);
}
