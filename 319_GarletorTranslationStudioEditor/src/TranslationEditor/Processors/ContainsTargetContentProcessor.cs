/*
 * Scans bilingual paragraph units and records whether any segment pair holds target content. A
 * pair counts when its confirmation level is anything but Unspecified, unless it is Draft and its
 * target holds only location markers. The flag can only switch on and never resets, and the file
 * and completion callbacks do nothing, so the answer is read from ContainsTargetContent after
 * processing.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Processors
{
  public class ContainsTargetContentProcessor : IBilingualContentHandler
  {
    private bool _containsTargetContent;

    public ContainsTargetContentProcessor()
    {
    }

    public bool ContainsTargetContent
    {
      get
      {
        return _containsTargetContent;
      }
    }


    public void Initialize(IDocumentProperties documentInfo)
    {
    }

    public void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
    {
      if (paragraphUnit == null)
        return;

      if (paragraphUnit.IsStructure)
        return;

      // After the first match, later units are skipped because the result can no longer change.
      if (_containsTargetContent)
        return;

      foreach (ISegmentPair segmentPair in paragraphUnit.SegmentPairs)
      {
        if (segmentPair.Properties.ConfirmationLevel == ConfirmationLevel.Unspecified)
          continue;

        // Skip segment pairs with ConfirmationLevel.Draft that are empty
        if (segmentPair.Properties.ConfirmationLevel == ConfirmationLevel.Draft && IsEmpty(segmentPair.Target))
          continue;

        _containsTargetContent = true;
        break;
      }
    }

    public void SetFileProperties(IFileProperties fileInfo)
    {
    }

    public void FileComplete()
    {
    }

    public void Complete()
    {
    }

    /// <summary>
    /// Returns true when every sub-item is a location marker, so a segment with no sub-items at all
    /// also counts as empty.
    /// </summary>
    private bool IsEmpty(ISegment segment)
    {
      foreach (IAbstractMarkupData data in segment.AllSubItems)
      {
        if (!(data is ILocationMarker))
          return false;
      }

      return true;
    }
  }
}
