/*
 * Takes no argument, so the paragraph unit it outputs is state held by the implementation.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    internal interface IParagraphUnitOutputService
    {
        void OutputCurrentParagraphUnit();
    }
}
