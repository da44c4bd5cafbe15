/*
 * File phases in order, with explicit values 0 to 3, from Preparation to Finalisation.
 */
namespace Garletor.TranslationStudio.ProjectServerPlugin.Utilities
{
	public enum FilePhase
	{
		Preparation = 0,
		Translation = 1,
		Review = 2,
		Finalisation = 3
	}
}
