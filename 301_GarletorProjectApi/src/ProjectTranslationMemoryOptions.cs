/*
 * Lists translation memory choices for a project: none, use an existing one, or create a new one.
 */
namespace Garletor.ProjectApi
{
	public enum ProjectTranslationMemoryOptions
	{
		None,
		UseExisting,
		CreateNew
	}
}
