/*
 * Keeps a list of mappings from project target files (by Guid) to external review documents, and
 * builds a folder tree with one root per target language for the file explorer. AddFile, the
 * removal methods and the change events all change that list or report on it.
 * UpdateBilingualCounts then relabels each folder as "(mapped/total)". The root folders are built
 * lazily the first time they are read. Each root's Tag holds the language ISO code, which
 * GetFolderLanguage reads back from any nested folder through its root. FoldersChanged is raised
 * only when a label actually changed.
 */
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.BatchProcessing.FileExplorer;
using System.Linq;
using Garletor.ProjectApi;
using System.Windows.Forms;
using Garletor.Platform.UI.FlagsControls;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings
{
    public class ExternalReviewFileData : IInterimFileData, Garletor.TranslationStudio.Common.Files.Interfaces.IFileData, IExternalReviewFileData
    {
        private readonly IProject _project;
        private readonly ImageList _imageList;
        private List<Folder> _rootFolders;

        public event FolderEventHandler FolderChanged;
        public event EventHandler FoldersChanged;
        public event EventHandler FilesChanged;

        public List<ExternalReviewMappingItem> ExternalReviewMapping { get; } = new List<ExternalReviewMappingItem>();

        public ExternalReviewFileData(IProject project, ImageList imageList)
        {
            _project = project;
            _imageList = imageList;
        }

        public ExternalReviewFileData(IProject project, ITranslatableFile[] selectedFiles, ImageList imageList)
            : this(project, imageList)
        {
            SelectedFiles = selectedFiles;
        }

        /// <summary>
        /// A null folder gives a default Language. Any other folder gets the ISO code that
        /// Initialize stored in the Tag of its root folder.
        /// </summary>
        public static Language GetFolderLanguage(Folder f)
        {
            return f == null ? new Language() : new Language(f.Root.Tag as string);
        }

        public ITranslatableFile[] SelectedFiles { get; }

        /// <summary>
        /// With no selection, it returns every project file in the source language. If every
        /// selected file is a source file, the selection is returned unchanged. Otherwise it keeps
        /// only the selected files whose language equals the target language, so source files in a
        /// mixed selection are dropped.
        /// </summary>
        protected IProjectFile[] GetSelectedProjectFiles(Language sourceLanguage, Language targetLanguage)
        {
            if (SelectedFiles == null || SelectedFiles.Length == 0)
            {
                return _project.GetProjectFiles(sourceLanguage);
            }

            // Array.Find returns null when there is no file that is not a source file, so this
            // branch runs only for an all-source selection.
            if (Array.Find(SelectedFiles, tf => !tf.IsSource) == null)
            {
                return SelectedFiles;
            }

            ITranslatableFile[] result = Array.FindAll(SelectedFiles, file => file.Language.Equals(targetLanguage));
            return result.Cast<IProjectFile>().ToArray();
        }

        /// <summary>
        /// Only filesToAdd[0] is used. For each project file in the given language, an existing
        /// mapping is overwritten with no further check, while a new mapping is added only when the
        /// check below passes. FilesChanged is raised once at the end, and only if something
        /// changed.
        /// </summary>
        public bool AddFile(Language language, ITranslatableFile[] filesInProject, string[] filesToAdd)
        {
            bool modified = false;

            foreach (var file in filesInProject)
            {
                if (!file.Language.Equals(language))
                {
                    continue;
                }

                if (!file.Filename.Equals(file.Filename))
                {
                    continue;
                }

                var existing = ExternalReviewMapping.Find(item => item.Guid.Equals(file.Guid));
                if (existing != null)
                {
                    existing.ReviewFileFullPath = filesToAdd[0];
                    existing.XliffFilePath = file.LocalFilePath;
                    modified = true;
                }
                else
                {
                    // A document that is not a target review file is always accepted. A target
                    // review file is accepted only if its embedded path and language match this
                    // file's local path and culture name.
                    if (!ExternalReviewFileDataController.IsTargetReviewFile(filesToAdd[0]) ||
                        CheckTargetReviewFile(filesToAdd[0], file.LocalFilePath, language.CultureInfo.Name))
                    {
                        var toAdd = new ExternalReviewMappingItem
                        {
                            Guid = file.Guid,
                            ReviewFileFullPath = filesToAdd[0],
                            XliffFilePath = file.LocalFilePath
                        };

                        ExternalReviewMapping.Add(toAdd);
                        modified = true;
                    }
                }
            }

            if (modified)
            {
                OnFilesChanged();
            }

            return modified;
        }

        /// <summary>
        /// Opens the Word document read-only and looks for a custom XML part whose data store item
        /// id equals the fixed constant. It reads the file and lang attributes of the first "list"
        /// element that has attributes, then returns. If no such part or element exists, both
        /// outputs stay null.
        /// </summary>
        private static void FetchTargetReviewFileIdentification(string targetReviewFilePath, out string originalFilePath, out string language)
        {
            const string arrowlistGuid = "{88E81A45-98C0-4D79-952A-E8203CE59AAC}";

            originalFilePath = null;
            language = null;

            using (WordprocessingDocument acDoc = WordprocessingDocument.Open(targetReviewFilePath, false))
            {
                foreach (CustomXmlPart ccp in acDoc.MainDocumentPart.CustomXmlParts)
                {
                    if (ccp.CustomXmlPropertiesPart == null || ccp.CustomXmlPropertiesPart.DataStoreItem == null)
                    {
                        continue;
                    }

                    if (ccp.CustomXmlPropertiesPart.DataStoreItem.ItemId != arrowlistGuid)
                    {
                        continue;
                    }

                    using (Stream stream = ccp.GetStream())
                    {
                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(streamReader);

                            while (reader.Read())
                            {
                                switch (reader.NodeType)
                                {
                                    // list is the node name; file and lang are the attributes names
                                    case System.Xml.XmlNodeType.Element:
                                        if (reader.Name == "list" && reader.HasAttributes)
                                        {
                                            reader.MoveToAttribute("file");
                                            // original file path
                                            originalFilePath = reader.GetAttribute("file");
                                            reader.MoveToAttribute("lang");
                                            // language identification
                                            language = reader.GetAttribute("lang");
                                            return;
                                        }

                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static bool CheckTargetReviewFile(string targetReviewFilePath, string fileOriginalPath, string language)
        {
            // Both comparisons ignore case and use the invariant culture. A document with no
            // identification gives nulls, which do not match the non-null path and culture name
            // that AddFile passes.
            FetchTargetReviewFileIdentification(targetReviewFilePath, out var fileOriginalPath_1, out var language_1);
            return string.Compare(fileOriginalPath, fileOriginalPath_1, StringComparison.InvariantCultureIgnoreCase) == 0 &&
                   string.Compare(language, language_1, StringComparison.InvariantCultureIgnoreCase) == 0;
        }

        public void RemoveAllReviewMappingsInProject()
        {
            ExternalReviewMapping.Clear();
            OnFilesChanged();
        }

        /// <summary>
        /// Every item is cast to MappingTargetFileListItem in the foreach, and its
        /// TargetTranslatableFileGuid is the key to remove.
        /// </summary>
        public void RemoveBilingualReviewFile(FileListItem[] items)
        {
            foreach (MappingTargetFileListItem tfi in items)
            {
                RemoveReviewFileByGuid(tfi.TargetTranslatableFileGuid);
            }

            OnFilesChanged();
        }

        /// <summary>
        /// For a source file, its target files in the folder's language are removed. A target file
        /// is removed only if it is in that language.
        /// </summary>
        public void RemoveAllMappingsInFolder(Folder folder)
        {
            Language folderLanguage = GetFolderLanguage(folder);

            IProjectFile[] filesInFolder = folder.GetFiles();
            foreach (IProjectFile projectFile in filesInFolder)
            {
                if (projectFile is not ITranslatableFile tf)
                {
                    continue;
                }

                ITranslatableFile[] files = null;
                if (tf.IsSource)
                {
                    files = tf.TargetLanguageFiles
                        .Where(item => item.Language.Equals(folderLanguage))
                        .ToArray();
                }
                else if (tf.Language.Equals(folderLanguage))
                {
                    files = new[] { tf };
                }

                if (files == null)
                {
                    return;
                }

                foreach (ITranslatableFile tfToRemove in files)
                {
                    RemoveReviewFileByGuid(tfToRemove.Guid);
                }
            }

            OnFilesChanged();
        }

        /// <summary>
        /// Find returns null when there is no match, and Remove then finds nothing to remove.
        /// Counts are recomputed on every removal, but no event is raised here.
        /// </summary>
        public void RemoveReviewFileByGuid(Guid guid)
        {
            ExternalReviewMapping.Remove(ExternalReviewMapping.Find(mappingItem => mappingItem.Guid.Equals(guid)));

            // ensure folders are updated too
            UpdateBilingualCounts();
        }

        #region IInterimFileData implementation

        private List<Folder> RootFolders
        {
            get
            {
                // The first read builds the tree. Initialize assigns _rootFolders before its loop,
                // so its own closing call to UpdateBilingualCounts reads this property without
                // building the tree again.
                if (_rootFolders == null)
                {
                    Initialize();
                }

                return _rootFolders;
            }
        }

        public List<IFileMappingItem> FileMappingItems => ExternalReviewMapping.Select(m => (IFileMappingItem) m).ToList();

        private void Initialize()
        {
            if (_rootFolders != null)
            {
                return;
            }

            _rootFolders = new List<Folder>();

            // One root folder is made per target language that has matching files. Its Tag holds
            // the ISO code, which GetFolderLanguage relies on.
            foreach (Language targetLanguage in _project.TargetLanguages)
            {
                IProjectFile[] projectFiles = GetSelectedProjectFiles(_project.SourceLanguage, targetLanguage);
                if (projectFiles == null || projectFiles.Length == 0)
                {
                    // No matching files for this language is valid input: it simply gets no folder.
                    continue;
                }

                Folder folder = Folder.CreateFileStructure(projectFiles, targetLanguage.DisplayName);
                folder.Tag = targetLanguage.IsoAbbreviation;

                //are we putting stuff in image lists
                if (_imageList != null)
                {
                    //Create the flag image for the target language..
                    string languageIso = targetLanguage.IsoAbbreviation;
                    // A flag image is added only the first time an ISO key is missing. Later
                    // folders with the same language reuse that key's index.
                    int index = _imageList.Images.IndexOfKey(languageIso);
                    if (index < 0)
                    {
                        _imageList.Images.Add(languageIso, new FlagResources(targetLanguage).Image);
                        index = _imageList.Images.IndexOfKey(languageIso);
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
        /// Recurses into child folders first and combines their "modified" results. The label
        /// counts only the files directly in this folder. A source file adds one to the total but
        /// adds one mapped hit for each of its mapped targets in the folder's language. For
        /// example, 3 files with 2 of them mapped gives the label "(2/3)".
        /// </summary>
        private bool UpdateBilingualCounts(Folder folder, ref int with, ref int total)
        {
            bool modified = false;
            int withNested = 0;
            int totalNested = 0;
            foreach (Folder f in folder.GetFolders())
            {
                modified |= UpdateBilingualCounts(f, ref withNested, ref totalNested);
            }

            Language folderLang = GetFolderLanguage(folder);

            // count
            int localWith = 0;
            int localTotal = 0;
            foreach (IProjectFile pf in folder.GetFiles())
            {
                if (pf is not ITranslatableFile tf)
                {
                    continue;
                }

                if (tf.IsSource)
                {
                    foreach (ITranslatableFile workingfile in tf.TargetLanguageFiles.Where(test => test.Language.Equals(folderLang)))
                    {
                        if (ExternalReviewMapping.Find(fish => fish.Guid.Equals(workingfile.Guid)) != null)
                        {
                            localWith++;
                        }
                    }
                }
                else
                {
                    if (ExternalReviewMapping.Find(fish => fish.Guid.Equals(tf.Guid)) != null)
                    {
                        localWith++;
                    }
                }

                localTotal++;
            }

            // The label is written only when the text differs, so the return value tells callers
            // whether any folder's text actually changed.
            string n = $"({localWith}/{localTotal})";

            if (folder.LabelText != n)
            {
                folder.LabelText = n;
                modified = true;
            }

            with += localWith;
            total += localTotal;

            return modified;
        }

        /// <summary>
        /// Reading RootFolders here builds the tree if it is not built yet. Each root starts with
        /// fresh counters.
        /// </summary>
        private bool UpdateBilingualCounts()
        {
            bool modified = false;
            foreach (Folder rf in RootFolders)
            {
                int with = 0;
                int total = 0;
                modified |= UpdateBilingualCounts(rf, ref with, ref total);
            }

            return modified;
        }

        /// <summary>
        /// FolderChanged is always raised. FoldersChanged follows only if recomputing the counts
        /// changed at least one label.
        /// </summary>
        public void OnFolderChanged(Folder f)
        {
            FolderChanged?.Invoke(f);
            if (UpdateBilingualCounts() && FoldersChanged != null)
            {
                FoldersChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribers to FilesChanged run before the counts are recomputed. FoldersChanged is
        /// raised only when a folder label changed.
        /// </summary>
        public void OnFilesChanged()
        {
            FilesChanged?.Invoke(this, EventArgs.Empty);
            if (UpdateBilingualCounts() && FoldersChanged != null)
            {
                FoldersChanged(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
