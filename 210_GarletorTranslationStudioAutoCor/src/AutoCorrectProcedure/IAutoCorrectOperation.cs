using Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;

namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure;

/// <summary>
/// Interface specifying the signature for an AutoCorrectOperation
/// </summary>
public interface IAutoCorrectOperation
{
    /// <summary>
    /// Contains the name of the AutoCorrectOperation, which should equal the classname.
    /// </summary>
    string Id { get; }

    /// <summary>
    /// Contains wether or not this operation should be executed.
    /// </summary>
    bool ShouldExecute { get; }

    /// <summary>
    /// Contains wether or not this operation is a AutoReplaceAsYouType.
    /// </summary>
    bool IsReplaceAsYouType { get; }

    /// <summary>
    /// Contains wether or not this operation is a TriggeredByWhitespace.
    /// </summary>
    bool IsTriggeredByWhitespace { get; }

    /// <summary>
    /// Contains wether or not this operation is order.
    /// Position on list of executed tasks
    /// </summary>
    int Order { get; }

    /// <summary>
    /// Perform the specific corrections needed.
    /// This includes a replacement or something else
    /// </summary>
    /// <param name="text"> Position of the text in the translatable file</param>
    /// <returns>Correct text after the specific task took place</returns>
    AutoCorrectOperationResult TryCorrect(Text text);
}
