/*
 * Returns all preview transformation components at once as a list, instead of building one per id.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	[System.Obsolete("Use IFileTypePreviewComponentsAware instead")]
	public interface IPreviewTransformationComponentsAware
	{
		List<IPreviewTransformationComponent> GetPreviewTransformationComponents();
	}
}
