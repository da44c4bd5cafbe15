using System.Collections;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Idml.FileFormat.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Idml.FileFormat.Export
{
    /// <summary>
    /// The translated items of the file information in the order the parser sends them and the writer reads their
    /// translations: group by group, a list's items in the list's place.
    /// </summary>
    internal static class FileInfoItems
    {
        public static IEnumerable<FileInfoItem> Of(AItemContainer container)
        {
            if (container?.Items == null)
            {
                yield break;
            }
            foreach (var item in container.Items)
            {
                if (item is FileInfoItem fileInfoItem)
                {
                    if (!string.IsNullOrWhiteSpace(fileInfoItem.Content))
                    {
                        yield return fileInfoItem;
                    }
                }
                else if (item is AItemContainer inner)
                {
                    foreach (var innerItem in Of(inner))
                    {
                        yield return innerItem;
                    }
                }
            }
        }
    }
}
