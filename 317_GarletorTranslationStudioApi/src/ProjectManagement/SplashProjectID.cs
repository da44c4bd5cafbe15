/*
 * Identifies the kinds of project on the splash screen.
 */
namespace Garletor.TranslationStudio.Api.ProjectManagement
{
	public enum SplashProjectID { SingleDocument, Local, Cloud }
}
