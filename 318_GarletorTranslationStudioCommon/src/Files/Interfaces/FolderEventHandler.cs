/*
 * Event signature that passes the affected Folder directly instead of a sender and EventArgs.
 */
namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
	public delegate void FolderEventHandler(Folder folder);
}
