/*
 * Declares nothing beyond ICondition; it exists as a type of its own.
 */
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Api.TranslationMemory.TranslationMemoryManager.Conditions.Interfaces
{
    public interface ICanRevertCurrentFilterCondition : ICondition
    {
    }
}
