/*
 * Both public wrappers build a marker from the item factory's revision or feedback properties and
 * pass it to CreatePreviewSegment. CreatePreviewSegment splits the sample text into a plain
 * prefix, the marker holding the bracketed text, and a plain suffix.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Common.Settings
{
  // utility methods for creating segments with preview text in the form of "xxx<yyy>zzz", where yyy
  // is the revision or feedback segment in the sample
  public static class PreviewSegment
  {
    public static ISegment CreatePreviewSegmentWithRevision(IDocumentItemFactory itemFactory, string sampleText, RevisionType revisionType)
    {
      IRevisionMarker revisionMarker = CreateRevisionMarker(itemFactory, revisionType);
      return CreatePreviewSegment(itemFactory, sampleText, revisionMarker);
    }

    private static IRevisionMarker CreateRevisionMarker(IDocumentItemFactory itemFactory, RevisionType revisionType)
    {
      IRevisionProperties properties = itemFactory.PropertiesFactory.CreateRevisionProperties(revisionType);
      return itemFactory.CreateRevision(properties);
    }

    /// <summary>
    /// Rejects a bracket that IndexOf did not find (-1), naming the whole sample text in the
    /// message.
    /// </summary>
    private static void CheckValidIndex(int index, string sampleText)
    {
      if (index < 0 || index >= sampleText.Length)
      {
        throw new ArgumentException(String.Format("Invalid edit distance sample text: '{0}'", sampleText));
      }
    }

    public static ISegment CreatePreviewSegmentWithFeedback(IDocumentItemFactory itemFactory, string sampleText, RevisionType revisionType)
    {
      IRevisionMarker revisionMarker = CreateFeedbackMarker(itemFactory, revisionType);
      return CreatePreviewSegment(itemFactory, sampleText, revisionMarker);
    }

    public static ISegment CreatePreviewSegment(IDocumentItemFactory itemFactory, string sampleText, IRevisionMarker revisionMarker)
    {
      // Example "ab<cd>ef": indexBefore is 2 and indexAfter is 5, giving text "ab", a marker
      // holding "cd", then text "ef". The check runs before the second IndexOf, so a missing '<'
      // never reaches it as a -1 start index.
      int indexBefore = sampleText.IndexOf('<');
      CheckValidIndex(indexBefore, sampleText);
      // The search for '>' starts at the '<', so any '>' before it is ignored.
      int indexAfter = sampleText.IndexOf('>', indexBefore);
      CheckValidIndex(indexAfter, sampleText);

      ISegment segment = itemFactory.CreateSegment(null);
      // With '<' as the first character there is no prefix, so no empty text is added. The suffix
      // is always added, even when empty, as for "ab<cd>".
      if (indexBefore > 0)
      {
        segment.Add(CreateText(itemFactory, sampleText, 0, indexBefore));
      }
      IText revisionContent = CreateText(itemFactory, sampleText, indexBefore + 1, indexAfter);  // don't include the <>'s
      revisionMarker.Add(revisionContent);
      segment.Add(revisionMarker);
      segment.Add(CreateText(itemFactory, sampleText, indexAfter + 1, sampleText.Length));

      return segment;
    }

    private static IRevisionMarker CreateFeedbackMarker(IDocumentItemFactory itemFactory, RevisionType revisionType)
    {
      IRevisionProperties properties = itemFactory.PropertiesFactory.CreateFeedbackProperties(revisionType);
      return itemFactory.CreateFeedback(properties);
    }

    /// <summary>
    /// endIndex is exclusive: the text runs from startIndex up to, but not including, endIndex.
    /// </summary>
    private static IText CreateText(IDocumentItemFactory itemFactory, string sampleText, int startIndex, int endIndex)
    {
      var propertiesFactory = itemFactory.PropertiesFactory;
      return itemFactory.CreateText(propertiesFactory.CreateTextProperties(sampleText.Substring(startIndex, endIndex - startIndex)));
    }
  }
}
