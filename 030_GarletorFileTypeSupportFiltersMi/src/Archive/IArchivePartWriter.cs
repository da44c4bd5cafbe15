/*
 * Parameterless Execute contract, so implementers must hold whatever state the work needs.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive
{
    internal interface IArchivePartWriter
    {
        void Execute();
    }
}
