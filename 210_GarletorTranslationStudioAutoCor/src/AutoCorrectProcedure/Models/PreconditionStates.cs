/*
 * Lists three outcomes a precondition check reports: error, non-whitespace, success.
 */
namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models;

public enum PreconditionStates
{
    Error,
    NotAWhitespace,
    Success
}
