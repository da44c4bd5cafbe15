/*
 * Chooses which side a find runs on: source, target, or neither.
 */
namespace Garletor.TranslationStudio.Api.Common
{
	public enum FindTarget
	{
		Source,   
		Target,   
		None	
	}
}
