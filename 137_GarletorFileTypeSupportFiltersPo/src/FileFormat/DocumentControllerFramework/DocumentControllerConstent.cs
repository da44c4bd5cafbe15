/*
 * Holds the factory name used to fetch the resource processor, and a character style stack name.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	internal class DocumentControllerConstent
	{
		public const string RESOURCEPROCESSOR = "ResourceProcessor";
		public const string STACK_CHARACTERSTYLE = "CharacterStyleStack";
	}
}
