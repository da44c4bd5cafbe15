/*
 * Decides, for a file-based translation memory, whether fragment alignment is on, whether a
 * translation model can or should be built, and whether one exists. The build checks combine the
 * FGA support mode, the model capability flags and a minimum translation unit count taken from
 * MinimumTuThreshold.
 */
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.TranslationMemoryManager.TranslationMemoryProperties.Extensions;

internal static class FragmentAlignmentExtensions
{
    /// <summary>
    /// Counts below this value block every build check, while a count of exactly 1000 passes; the
    /// field is mutable, so changing it shifts all checks at once.
    /// </summary>
    public static int MinimumTuThreshold = 1000;
    public static int RecommendedTuThreshold = 5000;

    /// <summary>
    /// True only for Automatic or NonAutomatic; any other FGASupport value counts as disabled.
    /// </summary>
    public static bool FGAIsEnabledFlag(this FileBasedTranslationMemory fileBasedTranslationMemory)
    {
        return fileBasedTranslationMemory.FGASupport == FGASupport.Automatic ||
               fileBasedTranslationMemory.FGASupport == FGASupport.NonAutomatic;
    }

    /// <summary>
    /// Reads capability and unit count from the memory itself; for example, 999 units gives false
    /// even with FGA on.
    /// </summary>
    public static bool CanBuildModelClientFlag(this FileBasedTranslationMemory fileBasedTranslationMemory)
    {
        return fileBasedTranslationMemory.FGAIsEnabledFlag() &&
               fileBasedTranslationMemory.CanBuildModel && !(fileBasedTranslationMemory.GetTranslationUnitCount() < MinimumTuThreshold);
    }

    /// <summary>
    /// Same rule as the overload above, but the caller supplies the capability and the unit count.
    /// </summary>
    public static bool CanBuildModelClientFlag(this FileBasedTranslationMemory fileBasedTranslationMemory, bool canBuildModel, int translationUnitCount)
    {
        return fileBasedTranslationMemory.FGAIsEnabledFlag() & canBuildModel &&
               !(translationUnitCount < MinimumTuThreshold);
    }

    /// <summary>
    /// The result comes only from the arguments; the FGA support mode is not consulted here.
    /// </summary>
    public static bool ShouldBuildModelClientFlag(this FileBasedTranslationMemory fileBasedTranslationMemory, bool canBuildModel, bool shouldBuildModel, int translationUnitCount)
    {
        return canBuildModel & shouldBuildModel && !(translationUnitCount < MinimumTuThreshold);
    }

    /// <summary>
    /// A model counts as existing only when FGA is enabled and the model details carry a date.
    /// </summary>
    public static bool TranslationModelExists(this FileBasedTranslationMemory fileBasedTranslationMemory)
    {
        return fileBasedTranslationMemory.FGAIsEnabledFlag() && fileBasedTranslationMemory.ModelDetails != null 
                                                             && fileBasedTranslationMemory.ModelDetails.ModelDate.HasValue;
    }

    public static bool IsMinimumTuThreshold(this FileBasedTranslationMemory fileBasedTranslationMemory, int translationUnitCount)
    {
        return translationUnitCount >= MinimumTuThreshold;
    }
}
