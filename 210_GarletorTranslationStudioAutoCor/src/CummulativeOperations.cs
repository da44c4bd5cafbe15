/*
 * Runs every given operation against the same Text and combines all non-null results. An operation
 * that throws is logged and skipped, so the remaining operations still run. No results gives null,
 * and one result is returned unchanged. Several results go to MergeResults, which builds a single
 * result covering all of them, cut from text.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;

namespace Garletor.TranslationStudio.AutoCorrect
{
  internal class CummulativeOperations
  {
    private readonly IEnumerable<IAutoCorrectOperation> _autoCorrectOperations;
    private readonly ILogger _log;

    public CummulativeOperations(IEnumerable<IAutoCorrectOperation> autoCorrectOperations, ILogger logger)
    {
      _autoCorrectOperations = autoCorrectOperations;
      _log = logger;
    }

    /// <returns>null if there are not invoked operations</returns>
    public AutoCorrectOperationResult TryCorrect(Text text)
    {
      var autoCorrectResults = new List<AutoCorrectOperationResult>();
      foreach (var operation in _autoCorrectOperations)
      {
        try
        {
          var result = operation.TryCorrect(text);
          if (result != null)
          {
            autoCorrectResults.Add(result);
            _log.LogDebug(
              "AutoCorrect applied {0}. Segment '{1}' corrected to '{2}'. Offsets({3}, {4}).",
              operation.Id, text.Original, text.Current, result.StartOffset, result.EndOffset);
          }
        }
        catch (Exception e)
        {
          _log.LogError(e, "AutoCorrect task for text '" + text.Original + "' failed. Error: ");
        }
      }

      if (autoCorrectResults.Count == 0)
      {
        return null;
      }

      if (autoCorrectResults.Count == 1)
      {
        return autoCorrectResults[0];
      }

      return MergeResults(autoCorrectResults, text);
    }

    private AutoCorrectOperationResult MergeResults(IEnumerable<AutoCorrectOperationResult> autoCorrectResults,
      Text text)
    {
      // The merged span runs from the smallest start offset to the largest end offset. The cursor
      // distance comes from the first result that ends at that largest end.
      int startOffsetMerged = autoCorrectResults.Min(r => r.StartOffset);
      int endOffsetMerged = autoCorrectResults.Max(r => r.EndOffset);
      var lastResult = autoCorrectResults.First(r => r.EndOffset == endOffsetMerged);
      var keepCursorDistance = lastResult.KeepCursorDistance;
      // The cursor position is kept only when every result asks for it.
      var keepCursorPosition = autoCorrectResults.All(r => r.KeepCursorPosition);
      // Each result changes the length by its text length minus its inclusive span. For example,
      // replacing offsets 2..4 (3 characters) with 5 characters adds 2.
      var addition = autoCorrectResults.Select(r => r.Text.Length - (r.EndOffset - r.StartOffset + 1)).Sum();
      // The length is the merged span plus all length changes. For example, start 2, end 10 and
      // addition 2 give 11. The two checks after this keep Substring inside text.Current.
      int lenth = endOffsetMerged + addition - startOffsetMerged + 1;
      if (lenth > text.Current.Length)
      {
        lenth = text.Current.Length;
      }

      if (startOffsetMerged + lenth > text.Current.Length)
      {
        lenth -= startOffsetMerged;
      }

      // The merged text is read from text.Current, not built from the texts of the individual
      // results.
      string result = text.Current.Substring(startOffsetMerged, lenth);
      return new AutoCorrectOperationResult(result, startOffsetMerged, endOffsetMerged, keepCursorPosition,keepCursorDistance);
    }
  }
}
