/*
 * Creates MappingTargetFileListItem instances for project files, each using the factory's current
 * Language.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using IFileListItemFactory = Garletor.TranslationStudio.Common.Files.IFileListItemFactory;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    public class MappingTargetFileListItemFactory:IFileListItemFactory
    {
        public MappingTargetFileListItemFactory()
        {
            // Starts with an empty Language until a caller assigns one.
            Language = new Language();
        }

        public Language Language { get; set; }

        public FileListItem CreateFileListItem(IProjectFile projectFile)
        {
            // Each item keeps the Language the property held when the item was created, so
            // reassigning the property later does not change existing items.
            return new MappingTargetFileListItem(projectFile, Language);
        }

        public FileListItem CreateFileListItem(ITaskFile taskFile)
        {
            // Task files cannot be turned into mapping items.
            throw new NotSupportedException();
        }
    }
}
