/*
 * Declares a progress callback that receives one int file number.
 */
namespace Garletor.ProjectApi
{
	public delegate void SplitIntoTargetLanguagesProgressHandler(int fileNumber);
}
