using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Files
{
	/// <summary>
	/// A folder of the project's file tree, built from the folder paths of the project files
	/// (<see cref="IProjectFile.PathInProject"/>, such as "a\b\"). The root stands for the project
	/// itself and carries the name the caller gives it; its full path is empty. A folder keeps what a
	/// tree view shows with it: a label beside its name (such as a count), a tag and image indexes.
	/// </summary>
	public class Folder : IProjectFolder
	{
		private const char PathSeparator = '\\';

		/// <summary>
		/// The separators a path in the project may hold: the backslash, and the slash of the paths made under Mono.
		/// </summary>
		internal static readonly char[] PathSeparators = { PathSeparator, '/' };

		private readonly List<Folder> _folders = new List<Folder>();
		private readonly List<IProjectFile> _files = new List<IProjectFile>();

		private Folder(string name, Folder parent)
		{
			Name = name;
			Parent = parent;
		}

		public string Name { get; }

		/// <summary>
		/// What a tree shows for the folder: its name, with its label when it has one.
		/// </summary>
		public string DisplayName => ToString();

		/// <summary>
		/// Every folder of the tree is a folder of the project's files.
		/// </summary>
		public ProjectFolderType FolderType => ProjectFolderType.Project;

		/// <summary>
		/// The folder's path in the project with a trailing separator ("a\b\"); empty for the root.
		/// </summary>
		public string FullPath => Parent == null ? string.Empty : Parent.FullPath + Name + PathSeparator;

		public Folder Parent { get; }

		IProjectFolder IProjectFolder.Parent => Parent;

		public Folder Root => Parent == null ? this : Parent.Root;

		IProjectFolder IProjectFolder.Root => Root;

		/// <summary>
		/// The text a tree shows beside the folder's name; none until a caller sets one.
		/// </summary>
		public string LabelText { get; set; }

		/// <summary>
		/// Data the caller keeps with the folder, such as the ISO code of the language a root stands for.
		/// </summary>
		public object Tag { get; set; }

		public int ImageIndex { get; set; }

		public int SelectedImageIndex { get; set; }

		public IProjectFile[] Files => GetFiles();

		public IProjectFile[] AllFiles => GetFiles(true).ToArray();

		public IProjectFolder[] Folders => _folders.Cast<IProjectFolder>().ToArray();

		/// <summary>
		/// The folders directly under this one, for the trees that show the folders.
		/// </summary>
		public IEnumerable<Folder> Children => _folders;

		/// <summary>
		/// Whether the folder is the one picked in the tree that shows it.
		/// </summary>
		public bool IsSelected { get; set; }

		/// <summary>
		/// The files directly in this folder.
		/// </summary>
		public IProjectFile[] GetFiles()
		{
			return _files.ToArray();
		}

		/// <summary>
		/// The files of this folder and, when <paramref name="allDescendants"/> is set, those of all its
		/// subfolders, the folder's own files first.
		/// </summary>
		public List<IProjectFile> GetFiles(bool allDescendants)
		{
			var files = new List<IProjectFile>(_files);
			if (allDescendants)
			{
				foreach (var folder in _folders)
				{
					files.AddRange(folder.GetFiles(true));
				}
			}
			return files;
		}

		/// <summary>
		/// As <see cref="GetFiles(bool)"/>, keeping only the files the filter accepts.
		/// </summary>
		public List<IProjectFile> GetFiles(bool allDescendants, IProjectFileFilter filter)
		{
			return GetFiles(allDescendants).Where(filter.Check).ToList();
		}

		/// <summary>
		/// The direct subfolders, in the order they were first met.
		/// </summary>
		public List<Folder> GetFolders()
		{
			return new List<Folder>(_folders);
		}

		/// <summary>
		/// The direct subfolder of that name (compared without case); null when there is none.
		/// </summary>
		public Folder SubFolder(string name)
		{
			return _folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// The direct subfolder of that name, made (empty) when there is none yet.
		/// </summary>
		public Folder AddSubFolder(string name)
		{
			var folder = SubFolder(name);
			if (folder == null)
			{
				folder = new Folder(name, this);
				_folders.Add(folder);
			}
			return folder;
		}

		/// <summary>
		/// Takes the subfolder, with what it holds, out of this folder.
		/// </summary>
		public bool RemoveSubFolder(Folder folder)
		{
			return _folders.Remove(folder);
		}

		/// <summary>
		/// The folder at the path (names separated by backslashes, as <see cref="FullPath"/> gives them) under this
		/// folder; this folder for an empty path, null when a folder on the path is missing.
		/// </summary>
		public Folder GetFolder(string path)
		{
			var folder = this;
			foreach (var name in (path ?? string.Empty).Split(PathSeparators, StringSplitOptions.RemoveEmptyEntries))
			{
				folder = folder?.SubFolder(name);
			}
			return folder;
		}

		/// <summary>
		/// Builds the tree of the given files under a root of the given name.
		/// </summary>
		public static Folder CreateFileStructure(IProjectFile[] files, string rootFolderName)
		{
			return CreateFileStructure(files, rootFolderName, FileStructureMode.Hierarchical);
		}

		/// <summary>
		/// Builds the tree of the given files under a root of the given name: each file goes into the
		/// folder its path in the project names, and the folders on that path are made as they are met.
		/// A merged file's children are shown under it, not in their folders.
		/// </summary>
		public static Folder CreateFileStructure(IProjectFile[] files, string rootFolderName, FileStructureMode mode)
		{
			var root = new Folder(rootFolderName, null);
			var children = new HashSet<Guid>(files.OfType<IMergedTranslatableFile>().SelectMany(file => file.ChildFiles).Select(file => file.Guid));
			foreach (var file in files.Where(file => !children.Contains(file.Guid)))
			{
				AddToFileStructure(root, file, out _);
			}
			return root;
		}

		/// <summary>
		/// Adds the file to the folder its path names under <paramref name="rootFolder"/>, making the
		/// folders on the way that are missing. Returns false, and adds nothing, when the folder already
		/// holds the file.
		/// </summary>
		public static bool AddToFileStructure(Folder rootFolder, IProjectFile file, out Folder folder)
		{
			folder = rootFolder;
			foreach (var name in GetFolderNames(file))
			{
				var subfolder = folder._folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
				if (subfolder == null)
				{
					subfolder = new Folder(name, folder);
					folder._folders.Add(subfolder);
				}
				folder = subfolder;
			}

			if (folder._files.Contains(file))
			{
				return false;
			}
			folder._files.Add(file);
			return true;
		}

		/// <summary>
		/// Takes the file (the folder's file of its id) out of the folder its path names. With
		/// <paramref name="removeEmptyFolders"/>, that folder and the parents it leaves empty go too (the root stays).
		/// Returns false when no folder held the file; <paramref name="folder"/> is the folder that held it, or null.
		/// </summary>
		public static bool RemoveFromFileStructure(Folder rootFolder, IProjectFile file, bool removeEmptyFolders, out Folder folder)
		{
			folder = rootFolder;
			foreach (var name in GetFolderNames(file))
			{
				folder = folder._folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
				if (folder == null)
				{
					return false;
				}
			}

			if (folder._files.RemoveAll(f => f.Guid == file.Guid) == 0)
			{
				folder = null;
				return false;
			}

			if (removeEmptyFolders)
			{
				var emptyFolder = folder;
				while (emptyFolder.Parent != null && emptyFolder._files.Count == 0 && emptyFolder._folders.Count == 0)
				{
					emptyFolder.Parent._folders.Remove(emptyFolder);
					emptyFolder = emptyFolder.Parent;
				}
			}
			return true;
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(LabelText) ? Name : Name + " " + LabelText;
		}

		private static IEnumerable<string> GetFolderNames(IProjectFile file)
		{
			return (file.PathInProject ?? string.Empty).Split(PathSeparators, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
