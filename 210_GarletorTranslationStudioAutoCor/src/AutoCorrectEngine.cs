/*
 * Runs autocorrect operations against a segment, up to the cursor, and returns one result or null.
 * Operations marked replace-as-you-type all run in Order through CummulativeOperations, which
 * merges their results. The other operations run in Order through FirstMatchingOperation, which
 * stops at the first result. A result from that second group replaces the merged one.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;

namespace Garletor.TranslationStudio.AutoCorrect
{
  internal class AutoCorrectEngine : IAutoCorrectEngine
  {
    private readonly ILogger _log;

    public AutoCorrectEngine(ILogger log)
    {
      _log = log;
    }

    public AutoCorrectOperationResult ExecuteOn(
      string segment,
      int cursorPosition,
      IEnumerable<IAutoCorrectOperation> autoCorrectOperations)
    {
      // Empty or whitespace input returns null before any operation runs, which also keeps the
      // Substring(0, 1) below in range.
      if (string.IsNullOrWhiteSpace(segment))
      {
        return null;
      }

      if (!autoCorrectOperations.Any())
      {
        return null;
      }

      // Cursor 0 takes only the first character and passes null as the second argument. For
      // example, segment "Hello" with cursor 3 gives "Hel", and a cursor of 5 or more uses the
      // whole segment.
      var text = cursorPosition == 0
        ? new Text(segment.Substring(0, 1), null)
        : cursorPosition < segment.Length
          ? new Text(segment.Substring(0, cursorPosition), segment)
          : new Text(segment, segment);

      var replaceAsYouType = autoCorrectOperations.Where(op => op.IsReplaceAsYouType).OrderBy(x => x.Order);
      AutoCorrectOperationResult replaceAsYouTypeResult = null;
      if (replaceAsYouType.Any())
      {
        var ct = new CummulativeOperations(replaceAsYouType, _log);
        replaceAsYouTypeResult = ct.TryCorrect(text);
      }

      var operations = autoCorrectOperations.Where(op => !op.IsReplaceAsYouType).OrderBy(x => x.Order);

      if (!operations.Any())
      {
        return replaceAsYouTypeResult;
      }

      var fm = new FirstMatchingOperation(operations, _log);
      var result = fm.TryCorrect(text);
      return result ?? replaceAsYouTypeResult;
    }
  }
}
