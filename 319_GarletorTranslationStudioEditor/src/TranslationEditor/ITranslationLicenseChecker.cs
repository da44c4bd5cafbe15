/*
 * Returns whether the translation license check passes for a project.
 */
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor;

internal interface ITranslationLicenseChecker
{
		bool Check(IProject project);
}
