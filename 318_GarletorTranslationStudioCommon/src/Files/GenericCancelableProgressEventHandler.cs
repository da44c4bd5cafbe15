/*
 * Progress callback with a description and a percent; the ref cancel flag carries the handler's
 * choice back to the caller.
 */
namespace Garletor.TranslationStudio.Common.Files
{
	public delegate void GenericCancelableProgressEventHandler(string description, int percent, ref bool cancel);
}
