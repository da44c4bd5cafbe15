using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;

namespace Garletor.TranslationStudio.AutoCorrect
{
  /// <summary>
  /// Tries to perform AutoCorrect operations in the order provided, if the operation succeed result is returned, otherwise next operation is tried.
  /// if an operation raises errors it is skipped.
  /// </summary>
  internal class FirstMatchingOperation
  {
    private readonly IEnumerable<IAutoCorrectOperation> _autoCorrectOperations;
    private readonly ILogger _log;

    public FirstMatchingOperation(IEnumerable<IAutoCorrectOperation> autoCorrectOperations, ILogger logger)
    {
      _autoCorrectOperations = autoCorrectOperations;
      _log = logger;
    }

    /// <summary>
    /// Returns the first non-null result in the given order, or null if none applies.
    /// </summary>
    public AutoCorrectOperationResult TryCorrect(Text text)
    {
      var original = text.Original;
      foreach (var operation in _autoCorrectOperations)
      {
        try
        {
          // Exceptions are caught per operation, so a failing step only moves on to the next one.
          var result = operation.TryCorrect(text);
          if (result != null)
          {
            _log.LogDebug(
              $"AutoCorrect applied {operation.Id}. Segment '{original}' corrected to '{text.Current}'." +
              $" Offsets({result.StartOffset}, {result.EndOffset}).");
            return result;
          }
        }
        catch (Exception e)
        {
          _log.LogError(e, "AutoCorrect task for text '" + text.Original + "' failed. Error: ");
        }
      }

      return null;
    }
  }
}
