/*
 * Three-way outcome of comparing a resulting string's length with the original's.
 */
namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure.Models
{
    public enum ResultingStringLength
    {
        ShorterThanOriginal = 0,
        Equal = 1,
        LongerThanOriginal = 2
    }
}
