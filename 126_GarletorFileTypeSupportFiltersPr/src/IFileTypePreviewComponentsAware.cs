/*
 * Exposes preview component ids and builds the preview component that matches a given id.
 */
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon
{
	public interface IFileTypePreviewComponentsAware
    {
        IReadOnlyList<string> GetFileTypePreviewComponentIds();

        IFileTypePreviewComponent BuildFileTypePreviewComponent(string fileTypePreviewComponentId);
	}
}
