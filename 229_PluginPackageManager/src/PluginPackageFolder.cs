/*
 * Builds a folder tree from package parts by splitting each part's directory on backslashes and
 * storing the part in the folder that path leads to. CreateFolderHierarchy starts from a nameless
 * root with no parent, then GetSubFolder walks or creates children by case-insensitive name, so
 * "Bin\x" and "bin\x" end up in one folder. The parent links set by AddChildFolder let
 * RelativePath rebuild a path upward, and GetAllParts collects parts depth-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework.PackageSupport;

namespace PluginPackageManager
{
    internal class PluginPackageFolder
    {
        public static PluginPackageFolder CreateFolderHierarchy(PluginPackagePart[] parts)
        {
            var root = new PluginPackageFolder(null);

            foreach (var part in parts)
            {
                var folderComponents = GetFolders(part.Directory);
                var folder = root.GetSubFolder(folderComponents, create: true);
                folder.Parts.Add(part);
            }

            return root;
        }

        private static string[] GetFolders(string relativeFolder)
        {
            if (string.IsNullOrEmpty(relativeFolder))
            {
                // A null or empty directory yields no components, so that part is stored in the
                // root itself.
                return new string[0];
            }
            
            // For example "a\b" gives ["a","b"], while a trailing backslash in "a\" gives ["a",""]
            // and so a child folder named with the empty string.
            return relativeFolder.Split(new[] { '\\' });
        }

        public PluginPackageFolder(string name)
        {
            Name = name;
            ChildFolders = new List<PluginPackageFolder>();
            Parts = new List<PluginPackagePart>();
        }

        public string Name { get; private set; }

        public List<PluginPackagePart> Parts { get; private set; }

        public IEnumerable<PluginPackagePart> GetAllParts()
        {
            var allParts = new List<PluginPackagePart>();
            // A folder's own parts come before each child's parts, and children are visited in the
            // order they were added.
            allParts.AddRange(Parts);
            foreach (var childFolder in ChildFolders)
            {
                allParts.AddRange(childFolder.GetAllParts());
            }
            return allParts;
        }

        public PluginPackageFolder ParentFolder { get; set; }

        public List<PluginPackageFolder> ChildFolders { get; private set; }

        public string RelativePath
        {
            get
            {
                // The root's name is never included, so for folder "c" under "b" under the root
                // the loop builds "c", then "b\c", and stops at the root.
                if (ParentFolder == null)
                {
                    return string.Empty;
                }
                var path = Name;
                PluginPackageFolder currentFolder = ParentFolder;
                while (currentFolder.ParentFolder != null)
                {
                    path = currentFolder.Name + "\\" + path;
                    currentFolder = currentFolder.ParentFolder;
                }
                return path;
            }
        }

        public PluginPackageFolder AddChildFolder(string name)
        {
            var childFolder = new PluginPackageFolder(name);
            // RelativePath follows this link upward, so a child without it would report a path as
            // if it were the root.
            childFolder.ParentFolder = this;
            ChildFolders.Add(childFolder);
            return childFolder;
        }

        public PluginPackageFolder GetSubFolder(string[] pathComponents, bool create)
        {
            PluginPackageFolder parentFolder = this;
            foreach (string pathComponent in pathComponents)
            {
                // Because matching ignores case, a lookup reuses the first child whose name
                // matches in any casing.
                var matchedSubFolder = parentFolder.ChildFolders.FirstOrDefault(f => string.Equals(f.Name, pathComponent, StringComparison.OrdinalIgnoreCase));
                if (matchedSubFolder != null)
                {
                    parentFolder = matchedSubFolder;
                }
                else if (create)
                {
                    parentFolder = parentFolder.AddChildFolder(pathComponent);
                }
                else
                {
                    // Without create, the first missing component returns null rather than the
                    // deepest folder that was found.
                    return null;
                }
            }
            // An empty component array returns this folder itself.
            return parentFolder;
        }
    }
}
