/*
 * Three fallback actions, numbered 0 to 2, when no memory match is found.
 */
namespace Garletor.Core.Package.Settings
{
	public enum NoTranslationMemoryMatchFoundAction
	{
		CopySourceToTarget = 0,
		ApplyAutomatedTranslation = 1,
		LeaveEmpty = 2
	}
}
