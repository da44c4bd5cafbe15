/*
 * Declares an internal contract with one parameterless Process operation returning nothing.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services.ContentControls
{
	internal interface IContentControlProcessingService
	{ 
		void Process();
	}
}
