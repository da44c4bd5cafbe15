using System.Collections.Generic;
using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;

namespace Garletor.TranslationStudio.AutoCorrect;

/// <summary>
/// Runs the given correction operations over one segment; the cursor position lets operations act
/// on where the user is currently typing.
/// </summary>
internal interface IAutoCorrectEngine
{
    /// <summary>
    /// Derived classes should override this function to perform concrete auto translation
    /// on a translatable text.
    /// </summary>
    /// <param name="cursorPosition"> The cursor position in the segment as passed in by DrarovexAutoCorrect from
    /// for example where the user is typing at the moment.</param>
    /// <param name="autoCorrectOperations">A list of auto correct operations that should run</param>
    /// <param name="segment">A string with translatable text</param>
    AutoCorrectOperationResult ExecuteOn(string segment, int cursorPosition, IEnumerable<IAutoCorrectOperation> autoCorrectOperations);
}
