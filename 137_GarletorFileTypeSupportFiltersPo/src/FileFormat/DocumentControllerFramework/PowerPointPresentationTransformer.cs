/*
 * A concrete AbstractTransformer subclass that adds no members, so all behaviour is inherited
 * unchanged.
 */
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	internal class PowerPointPresentationTransformer : AbstractTransformer
	{
	}
}
