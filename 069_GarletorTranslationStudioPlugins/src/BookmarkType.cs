namespace Garletor.TranslationStudio.Plugins.Bookmarks
{
  /// <summary>
  /// Specifies the type of a Bookmark: manually added or automatically added as last segment,
  /// in which case a specific type indicates the scope of automatic addition (last segment in document
  /// or last segment in project).
  /// </summary>
    public enum BookmarkType
  {
    /// <summary>
    /// Members keep their default numbering from 0, so reordering them changes any stored numeric
    /// value.
    /// </summary>
    Manual,
    LastSegmentInDocument,
    LastSegmentInProject,
    /// <summary>
    /// Unlike the other two last segment types, this one has no matching string in StringResources.
    /// </summary>
    LastSegmentAnywhere
  }
}
