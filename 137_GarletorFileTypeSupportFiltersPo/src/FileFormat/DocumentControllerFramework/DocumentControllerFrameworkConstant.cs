/*
 * Declares an empty class with only a public parameterless constructor.
 */
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	internal class DocumentControllerFrameworkConstant
	{
		public DocumentControllerFrameworkConstant()
		{
		}

	}
}
