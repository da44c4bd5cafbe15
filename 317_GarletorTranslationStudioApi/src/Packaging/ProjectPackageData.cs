/*
 * Holds one project package's settings and the project files it contains. AddProjectFile and
 * AddProjectFiles wrap each IProjectFile in a ProjectPackageFileData and add it to a private
 * FileList. That list links each wrapper to this package on insert or replace and unlinks it on
 * removal, so TaskFiles and each file's Package stay in step. GetTaskFile and IndexOfTaskFile find
 * files by project file Guid, scanning in list order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Packaging
{
    public class ProjectPackageData : IProjectPackageData
    {
        /// <summary>
        /// Exposed as TaskFiles, so direct Add, Insert, indexer set and Remove calls on that list
        /// also pass through FileList's overrides and keep the Package link.
        /// </summary>
        private readonly FileList _packageFiles;

        public ProjectPackageData(string name)
        {
            _packageFiles = new FileList(this);
            Name = name;
            Comment = string.Empty;
        }

        public string Name { get; set; }

        public string Comment { get; set; }

        public DateTime DueDate { get; set; }

        public IUser AssignToUser { get; set; }

        public IManualTaskTemplate ManualTaskTemplate { get; set; }

        public IList<IProjectPackageFileData> TaskFiles
        {
            get { return _packageFiles; }
        }

        public IProjectPackageFileData GetTaskFile(Guid projectFileId)
        {
            // Returns the first match in list order; if the same project file was added twice, the
            // later entry is never returned.
            foreach (IProjectPackageFileData pf in TaskFiles)
            {
                if (pf.ProjectFile.Guid == projectFileId)
                {
                    return pf;
                }
            }

            return null;
        }

        public int IndexOfTaskFile(Guid projectFileId)
        {
            for (int i = 0; i < TaskFiles.Count; i++)
            {
                if (TaskFiles[i].ProjectFile.Guid == projectFileId)
                {
                    return i;
                }
            }

            return -1;
        }

        public override string ToString()
        {
            return Name;
        }

        public void AddProjectFile(IProjectFile projectFile)
        {
            var packageFile = new ProjectPackageFileData(projectFile);
            _packageFiles.Add(packageFile);
        }

        public void AddProjectFiles(IEnumerable<IProjectFile> projectFiles)
        {
            if (projectFiles != null)
            {
                foreach (var projectFile in projectFiles)
                {
                    AddProjectFile(projectFile);
                }
            }
        }

        /// <summary>
        /// Overrided to automatically establish the parent package for all added files.
        /// </summary>
        private class FileList : Collection<IProjectPackageFileData>
        {
            private readonly IProjectPackageData _package;

            public FileList(IProjectPackageData package)
            {
                _package = package;
            }

            protected override void InsertItem(int index, IProjectPackageFileData item)
            {
                // Items must be ProjectPackageFileData, since SetPackage is reached through a cast
                // to that class.
                base.InsertItem(index, item);
                var file = (ProjectPackageFileData) item;
                file.SetPackage(_package);
            }

            protected override void RemoveItem(int index)
            {
                ((ProjectPackageFileData) Items[index]).SetPackage(null);
                // The link is cleared first, while Items[index] still refers to the outgoing item.
                base.RemoveItem(index);
            }

            protected override void SetItem(int index, IProjectPackageFileData item)
            {
                ((ProjectPackageFileData) Items[index]).SetPackage(null);
                // The replaced item is unlinked before the swap and the new one linked after, so
                // the old wrapper no longer reports this package.
                base.SetItem(index, item);
                ((ProjectPackageFileData) item).SetPackage(_package);
            }
        }
    }
}
