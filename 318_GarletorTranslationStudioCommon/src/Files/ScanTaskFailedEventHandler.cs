/*
 * Delegate for handlers told which automatic scan task failed.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.Files
{
	public delegate void ScanTaskFailedEventHandler(IAutomaticTask scanTask);
}
