/*
 * Declares one content-control step, Process, which takes no input and returns nothing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.ContentControls
{
    internal interface IContentControlProcessingService
	{
        void Process();
    }
}
