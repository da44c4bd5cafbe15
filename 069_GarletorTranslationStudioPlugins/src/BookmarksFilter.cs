/*
 * Enumerates four scopes, from any document down to the current document or project.
 */
namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
  public enum BookmarksFilter
  {
    AnyDocument,
    AllOpenDocuments,
    CurrentDocument,
    CurrentProject,
  };
}
