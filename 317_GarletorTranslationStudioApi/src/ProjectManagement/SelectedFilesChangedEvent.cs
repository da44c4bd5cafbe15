/*
 * Holds a file selection change: the project's Guid, the selected files, and whether a source file
 * is selected, which defaults to false.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class SelectedFilesChangedEvent
    {
        public SelectedFilesChangedEvent(Guid projectGuid, List<IProjectFile> selectedFiles, bool isSourceFileSelected = false)
        {
            ProjectGuid = projectGuid;
            // The list is stored as given, not copied, so later changes to it show through
            // SelectedFiles.
            SelectedFiles = selectedFiles;
            IsSourceFileSelected = isSourceFileSelected;
        }

        public List<IProjectFile> SelectedFiles { get; }

        public bool IsSourceFileSelected { get; }

        public Guid ProjectGuid { get; }
    }
}
