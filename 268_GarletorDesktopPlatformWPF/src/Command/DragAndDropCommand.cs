/*
 * Turns a file drop into a list of existing paths and hands them to an IFileManager. Each dropped
 * entry is checked: files are kept, directories are either kept or expanded to their files
 * depending on the constructor flag, and anything else is only traced.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.WPF.Interfaces;

namespace Garletor.Desktop.Platform.WPF.Command
{
	public class DragAndDropCommand : ICommand
	{
		private readonly IFileManager _fileManagementViewModel;
		private readonly bool _collectFilesFromSubFolders;
		public event EventHandler CanExecuteChanged;

		public DragAndDropCommand(IFileManager fileManagementViewModel, bool collectFilesFromSubFolders = false)
		{
			_fileManagementViewModel = fileManagementViewModel;
			_collectFilesFromSubFolders = collectFilesFromSubFolders;
		}

		/// <summary>
		/// Always executable, and CanExecuteChanged fires only when RaiseCanExecuteChanged is
		/// called.
		/// </summary>
		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Does nothing unless the parameter is a DragEventArgs carrying a non-empty FileDrop
		/// string array.
		/// </summary>
		public void Execute(object parameter)
		{
			var pathsToAdd = new List<string>();
			
			if (parameter != null)
			{
				if (parameter is DragEventArgs dragEventArgs)
				{
					// Passing false means only data already in the file-drop format is returned,
					// with no conversion from other formats.
					var data = dragEventArgs.Data.GetData(DataFormats.FileDrop, false);
					if (data is string[] files && files.Length > 0)
					{
						foreach (var file in files)
						{
							if (Directory.Exists(file))
							{
								Trace.WriteLine(string.Format("{0} is a directory", file));
								// With subfolder collection on, a dropped folder is replaced by
								// every readable file beneath it, recursively; an empty folder adds
								// nothing. With it off, the folder path itself is passed on.
								if (_collectFilesFromSubFolders)
								{
									DirectoryInfo directoryInfo = new DirectoryInfo(file);
									FileInfo[] directoryFiles = GetAllFiles(directoryInfo);
									foreach (FileInfo directoryFile in directoryFiles)
									{
										pathsToAdd.Add(directoryFile.FullName);
									}
								}
								else
								{
									pathsToAdd.Add(file);
								}
							}
							else if (File.Exists(file))
							{
								Trace.WriteLine(string.Format("{0} is a file", file));
								pathsToAdd.Add(file);
							}
							else
							{
								Trace.WriteLine(string.Format("{0} is not a file and not a directory", file));
							}
						}
					}
				}
			}

			// AddFiles is called only when at least one path was collected, and its boolean result
			// is ignored.
			if (pathsToAdd.Count > 0)
			{
				_fileManagementViewModel.AddFiles(pathsToAdd);
			}
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Raise(this);
		}

		/// <summary>
		/// Walks the tree depth-first, taking a directory's own files before those of its
		/// subdirectories. An UnauthorizedAccessException drops only the rest of that one
		/// directory. If GetFiles succeeded but GetDirectories throws, those files are kept. If a
		/// subfolder fails, its siblings are still read. Other exceptions propagate to Execute.
		/// </summary>
		private static FileInfo[] GetAllFiles(DirectoryInfo directory)
		{
			var result = new List<FileInfo>();
			try
			{
				result.AddRange(directory.GetFiles());
				foreach (DirectoryInfo subDirectory in directory.GetDirectories())
				{
					result.AddRange(GetAllFiles(subDirectory));
				}
			}
			catch (UnauthorizedAccessException)
			{
				Trace.WriteLine(string.Format("{0} could not be read", directory.FullName));
			}
			return result.ToArray();
		}
	}
}
