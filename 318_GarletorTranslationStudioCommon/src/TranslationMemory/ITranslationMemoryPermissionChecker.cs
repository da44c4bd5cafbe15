/*
 * Contract that checks whether a TM grants a named permission; the longer overload adds flags for
 * file password prompting and unlocked permissions.
 */
namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	using Garletor.LanguagePlatform.TranslationMemoryApi;

	public interface ITranslationMemoryPermissionChecker
	{
		bool CheckPermission(ITranslationMemory tm, string permission);
	    bool CheckPermission(ITranslationMemory tm, string permission, bool alwaysPromptForFilePassword, bool setUnlockedPermissions);
	}
}
