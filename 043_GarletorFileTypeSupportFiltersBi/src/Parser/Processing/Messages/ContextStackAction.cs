/*
 * Pop or push action on a context stack; Pop is zero.
 */
namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages
{
    internal enum ContextStackAction
    {
        Pop,
        Push
    }
}
