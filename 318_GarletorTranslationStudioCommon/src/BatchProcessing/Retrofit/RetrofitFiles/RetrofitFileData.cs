/*
 * Keeps retrofit mappings, each linking a target-language project file, by Guid and local path, to
 * a review file path. It also exposes the project as one lazily built folder tree per target
 * language, with each root tagged with its language code. Adding or removing mappings ends in
 * OnFilesChanged, which raises FilesChanged and then recounts how many files in each folder are
 * mapped. If any folder label changed, FoldersChanged follows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using IFileData = Garletor.TranslationStudio.Common.Files.IFileData;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit.RetrofitFiles
{
    public class RetrofitFileData : IInterimFileData, IFileData
    {
        private readonly IProject _project;
        private readonly ImageList _imageList;
        private List<Folder> _rootFolders;

        public event FolderEventHandler FolderChanged;
        public event EventHandler FoldersChanged;
        public event EventHandler FilesChanged;

        /// <summary>
        /// AddFile updates an existing item with the same Guid rather than adding a second one.
        /// </summary>
        public List<IFileMappingItem> FileMappingItems { get; } = new List<IFileMappingItem>();

        public RetrofitFileData(IProject project, ImageList imageList)
        {
            _project = project;
            _imageList = imageList;
        }

        public RetrofitFileData(IProject project, ITranslatableFile[] selectedFiles, ImageList imageList) : this(project, imageList)
        {
            SelectedFiles = selectedFiles;
        }

        /// <summary>
        /// Reads the language code that Initialize stored in the root's Tag, so every folder in a
        /// tree maps to that tree's target language. A null folder yields a default Language.
        /// </summary>
        public static Language GetFolderLanguage(Folder f) =>
        f == null ? new Language() : new Language(f.Root.Tag as string);

        public ITranslatableFile[] SelectedFiles { get; }

        /// <summary>
        /// With no selection, all project files of the source language are returned. If every
        /// selected file is a source file, the selection is returned as is. Otherwise only the
        /// selected files in targetLanguage remain. For example, a source file plus German and
        /// French targets gives just the German file for the German tree.
        /// </summary>
        protected IProjectFile[] GetSelectedProjectFiles(Language sourceLanguage, Language targetLanguage)
        {
            if (SelectedFiles == null || SelectedFiles.Length == 0)
            {
                return _project.GetProjectFiles(sourceLanguage);
            }
            if (Array.Find(SelectedFiles, tf => !tf.IsSource) == null)
            {
                return SelectedFiles;
            }
            var ret = Array.FindAll(SelectedFiles, file => file.Language.Equals(targetLanguage));
            return ret.Cast<IProjectFile>().ToArray();
        }

        /// <summary>
        /// Maps each file in filesInProject whose language equals language to filesToAdd[0],
        /// ignoring any further entries. At least one entry is needed once a file matches. Returns
        /// true and raises the change events only if some file matched.
        /// </summary>
        public bool AddFile(Language language, ITranslatableFile[] filesInProject, string[] filesToAdd)
        {
            var ret = false;
            foreach (var file in filesInProject)
            {
                if (file.Language.Equals(language))
                {
                    var existingMapping = FileMappingItems.Find(item => item.Guid.Equals(file.Guid));
                    if (existingMapping != null)
                    {
                        existingMapping.ReviewFileFullPath = filesToAdd[0];
                        existingMapping.XliffFilePath = file.LocalFilePath;
                    }
                    else
                    {
                        FileMappingItems.Add(new RetrofitFileMappingItem(file.LocalFilePath, file.Guid, filesToAdd[0]));
                    }
                    ret = true;
                }
            }
            if (ret)
            {
                OnFilesChanged();
            }
            return ret;
        }

        public void RemoveAllReviewMappingsInProject()
        {
            FileMappingItems.Clear();
            OnFilesChanged();
        }

        /// <summary>
        /// Each item is expected to be a RetrofitFileMappingListItem; its
        /// TargetTranslatableFileGuid selects the mapping to drop.
        /// </summary>
        public void RemoveBilingualReviewFile(FileListItem[] items)
        {
            var fileMappingItems = items.Select(i => i as RetrofitFileMappingListItem).ToList();
            foreach (var mappingItem in fileMappingItems)
            {
                RemoveReviewFileByGuid(mappingItem.TargetTranslatableFileGuid);
            }
            OnFilesChanged();
        }

        /// <summary>
        /// For a source file, drops the mappings of its target files in the folder's language; for
        /// a target file in that language, drops its own mapping.
        /// </summary>
        public void RemoveAllMappingsInFolder(Folder folder)
        {
            var folderLanguage = GetFolderLanguage(folder);
            foreach (var projectFile in folder.GetFiles())
            {
                var translatable = projectFile as ITranslatableFile;
                if (translatable != null)
                {
                    ITranslatableFile[] filesToDelete = null;
                    if (translatable.IsSource)
                    {
                        filesToDelete = translatable.TargetLanguageFiles.Where(item => item.Language.Equals(folderLanguage)).ToArray();
                    } 
                    else if (translatable.Language.Equals(folderLanguage))
                    {
                        filesToDelete = new [] { translatable };
                    }
                    if (filesToDelete == null)
                    {
                        return;
                    }
                    foreach (var fileToDelete in filesToDelete)
                    {
                        RemoveReviewFileByGuid(fileToDelete.Guid);
                    }
                }
            }
            OnFilesChanged();
        }

        /// <summary>
        /// A Guid with no mapping leaves the list unchanged, because Find returns null and
        /// List.Remove(null) returns false. Labels are recounted here but no event is raised.
        /// </summary>
        public void RemoveReviewFileByGuid(Guid guid)
        {
            FileMappingItems.Remove(FileMappingItems.Find(mappingItem => mappingItem.Guid.Equals(guid)));
            UpdateBilingualCounts();
        }

        #region private methods

        private List<Folder> RootFolders
        {
            get
            {
                if (_rootFolders == null) Initialize();
                return _rootFolders;
            }
        }

        private void Initialize()
        {
            if (_rootFolders != null) return;
            // Assigned before the loop so that UpdateBilingualCounts, which reads RootFolders at
            // the end, finds the list and does not re-enter Initialize.
            _rootFolders = new List<Folder>();
            foreach (Language l in _project.TargetLanguages)
            {
                IProjectFile[] projectFiles = GetSelectedProjectFiles(_project.SourceLanguage, l);
                // Target languages with nothing to show get no folder at all.
                if (projectFiles == null || projectFiles.Length == 0)
                {
                    continue;
                }
                var folder = Folder.CreateFileStructure(projectFiles, l.DisplayName);
                folder.Tag = l.IsoAbbreviation;
                if (_imageList != null)
                {
                    // Flag images are keyed by language code and added only once, so trees for the
                    // same language share one image index.
                    var index = _imageList.Images.IndexOfKey(l.IsoAbbreviation);
                    if (index < 0)
                    {
                        _imageList.Images.Add(l.IsoAbbreviation, new FlagResources(l).Image);
                        index = _imageList.Images.IndexOfKey(l.IsoAbbreviation);
                    }
                    folder.ImageIndex = index;
                    folder.SelectedImageIndex = index;
                }
                _rootFolders.Add(folder);
            }
            UpdateBilingualCounts();
        }

        public List<Folder> GetRootFolders()
        {
            return RootFolders;
        }

        public List<IProjectFile> GetFiles(Folder folder, bool allDescendants)
        {
            return folder.GetFiles(allDescendants);
        }

        public List<IProjectFile> GetFiles(Folder folder, bool allDescendants, IProjectFileFilter filter)
        {
            return folder.GetFiles(allDescendants, filter);
        }

        public void Refresh()
        {
        }

        /// <summary>
        /// Subfolder counts are added into subwith and subtotal before this folder's own files, so
        /// each label covers the whole subtree. For example, a subfolder with 1 of 2 files mapped
        /// plus one mapped file here gives labels "(1/2)" and "(2/3)". Returns true if any label in
        /// the subtree changed and adds the totals to the caller's counts.
        /// </summary>
        private bool UpdateBilingualCounts(Folder folder, ref int with, ref int total)
        {
            var changed = false;
            var subwith = 0;
            var subtotal = 0;
            foreach (var subfolder in folder.GetFolders())
            {
                changed |= UpdateBilingualCounts(subfolder, ref subwith, ref subtotal);
            }
            var l = GetFolderLanguage(folder);
            foreach (var projectFile in folder.GetFiles())
            {
                var tf = projectFile as ITranslatableFile;
                if (tf != null)
                {
                    ProcessTranslatableFile(ref subwith, ref subtotal, l, tf);
                }
            }
            var newLabel = $"({subwith}/{subtotal})";
            if (folder.LabelText != newLabel)
            {
                folder.LabelText = newLabel;
                changed = true;
            }
            with += subwith;
            total += subtotal;
            return changed;
        }

        /// <summary>
        /// A source file adds one to the total, plus one mapped count for each of its targets in
        /// language l that has a mapping. A target file counts as mapped when its own Guid has a
        /// mapping.
        /// </summary>
        private void ProcessTranslatableFile(ref int subwith, ref int subtotal, Language l, ITranslatableFile tf)
        {
            if (tf.IsSource)
            {
                foreach (var workingfile in tf.TargetLanguageFiles.Where(test => test.Language.Equals(l)))
                {
                    if (FileMappingItems.Find(fish => fish.Guid.Equals(workingfile.Guid)) != null)
                    {
                        subwith++;
                    }
                }
            }
            else if (FileMappingItems.Find(fish => fish.Guid.Equals(tf.Guid)) != null)
            {
                subwith++;
            }
            subtotal++;
        }

        /// <summary>
        /// Each root starts from zero, so counts never mix across languages. The result decides
        /// whether the On methods raise FoldersChanged.
        /// </summary>
        private bool UpdateBilingualCounts()
        {
            var changed = false;
            foreach (var folder in RootFolders)
            {
                var subwith = 0;
                var subtotal = 0;
                changed |= UpdateBilingualCounts(folder, ref subwith, ref subtotal);
            }
            return changed;
        }

        /// <summary>
        /// FolderChanged handlers run before the recount, so they still see the old labels.
        /// </summary>
        public void OnFolderChanged(Folder f)
        {
            FolderChanged?.Invoke(f);
            if (UpdateBilingualCounts())
            {
                FoldersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void OnFilesChanged()
        {
            FilesChanged?.Invoke(this, EventArgs.Empty);
            if (UpdateBilingualCounts())
            {
                FoldersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
