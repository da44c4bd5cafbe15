/*
 * Command bound to a drop target that turns a drag-and-drop payload into file paths for an
 * IFileManager. Execute accepts only DragEventArgs whose FileDrop data is a string array. Each
 * dropped path is traced and classified as a directory, a file or neither. Depending on the
 * constructor flag, directories are either expanded through GetAllFiles or passed on as the folder
 * path itself. CanExecute always returns true.
 */
using Garletor.Platform.UI.Interfaces;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Platform.UI.Command
{
    public class DragAndDropCommand : ICommand
    {
        private readonly IFileManager _fileManagementViewModel;
        /// <summary>
        /// When true, a dropped folder is replaced by all files in it and in its subfolders at any
        /// depth. When false, the folder path itself is passed on.
        /// </summary>
        private readonly bool _collectFilesFromSubFolders;

        public DragAndDropCommand(IFileManager fileManagementViewModel, bool collectFilesFromSubFolders = false)
        {
            this._fileManagementViewModel = fileManagementViewModel;
            this._collectFilesFromSubFolders = collectFilesFromSubFolders;
        }

        public event System.EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var fileList = new List<string>();

            if (parameter != null)
            {
                if (parameter is DragEventArgs dragAndDropArguments)
                {
                    var filesData = dragAndDropArguments.Data.GetData(DataFormats.FileDrop, false);

                    // FileDrop data that is missing, is not a string array, or is an empty array
                    // adds nothing.
                    if (filesData is string[] files && files.Length > 0)
                    {
                        foreach (var parameterValue in files)
                        {
                            if (Directory.Exists(parameterValue))
                            {
                                System.Diagnostics.Trace.WriteLine(string.Format("{0} is a directory", parameterValue));

                                if (_collectFilesFromSubFolders)
                                {
                                    var directory = new DirectoryInfo(parameterValue);
                                    // Enumerating all levels may throw on unreadable or removed
                                    // folders; such a folder is skipped.
                                    foreach (var file in GetAllFiles(directory))
                                    {
                                        fileList.Add(file.FullName);
                                    }
                                }
                                else
                                {
                                    fileList.Add(parameterValue);
                                }
                            }
                            else if (File.Exists(parameterValue))
                            {
                                System.Diagnostics.Trace.WriteLine(string.Format("{0} is a file", parameterValue));

                                fileList.Add(parameterValue);
                            }
                            else
                            {
                                // Paths that are neither a file nor a directory are only traced
                                // and never reach the manager.
                                System.Diagnostics.Trace.WriteLine(string.Format("{0} is not a file and not a directory", parameterValue));
                            }
                        }
                    }
                }
            }

            // AddFiles is called only when at least one path was collected, so an empty or
            // unusable drop leaves the manager untouched.
            if (fileList.Count > 0)
            {
                _fileManagementViewModel.AddFiles(fileList);
            }
        }
        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged.Raise(this);
        }

        /// <summary>
        /// Works depth-first: a folder's own files come before its subfolders' files, so A/x.txt
        /// precedes A/B/y.txt. Each recursive call catches its own exceptions, so one unreadable
        /// subfolder does not stop its siblings. Files gathered before a throw are still returned.
        /// </summary>
        private static List<FileInfo> GetAllFiles(DirectoryInfo directory)
        {
            var files = new List<FileInfo>();
            try
            {
                files.AddRange(directory.GetFiles());
                foreach (var subDirectory in directory.GetDirectories())
                {
                    files.AddRange(GetAllFiles(subDirectory));
                }
            }
            catch (System.Exception ex) when (ex is System.UnauthorizedAccessException || ex is IOException || ex is System.Security.SecurityException)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("{0} could not be read: {1}", directory.FullName, ex.Message));
            }
            return files;
        }
    }
}
