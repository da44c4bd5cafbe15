using System;

namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// Pairs a bilingual file of the project with the reviewed file that updates it.
    /// </summary>
    public interface IFileMappingItem
    {
        Guid Guid { get; set; }

        string XliffFilePath { get; set; }

        string ReviewFileFullPath { get; set; }
    }
}
